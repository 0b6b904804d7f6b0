/*
 * Shows a caller's control as a pop-up at a screen point inside a ToolStripDropDown. It can add a
 * second, offset drop-down acting as a shadow, cut both to a region drawn from a path, and run a
 * fade or slide animation on opening and closing. ShowDropDown first clears any earlier show
 * through Dispose, then builds the drop-downs and starts a 10 ms timer. Each tick runs one step of
 * the chosen effect and restarts the timer until that step reaches its end. CloseDropDown runs the
 * effect backwards. When the real drop-down closes, its Closed handler detaches the control,
 * restores its size, hides the shadow and raises DropDownClosed.
 */
using System;
using Draterio.Windows.Forms.v1.Common;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents a dropdown container for the Alert Box.
	/// </summary>
	internal class NLAlertDropDownContainer: IDisposable
	{
        /// <summary>
        /// True while the drop-down is opening and false once CloseDropDown starts a closing
        /// animation; every step handler grows or shrinks according to this flag.
        /// </summary>
        private bool AnimationState = true;
        /// <summary>
        /// Target opacity as a byte; the fade runs between 0 and MaxAlpha/255, e.g. 204 gives 0.8.
        /// </summary>
        private byte MaxAlpha = 255;
        /// <summary>
        /// Full target position and size given to ShowDropDown; opening slides end on these values
        /// and closing slides start from them.
        /// </summary>
        private Point MyControlLocation = Point.Empty;
        private Size MyControlSize = Size.Empty;
        /// <summary>
        /// Current position and size during a slide; each tick moves them 10 pixels toward their
        /// end values and writes them to the control and the drop-down.
        /// </summary>
        private Point MyTempControlLocation = Point.Empty;
        private Size MyTempControlSize = Size.Empty;
        /// <summary>
        /// Given to the shadow drop-down only once an opening animation has finished, or straight
        /// away when there is no opening animation.
        /// </summary>
        private double PShadowOpacity = 0.4;
        private Point PShadowOffset = new Point(3,3);
        private Color PShadowColor = Color.Gray;
        /// <summary>
        /// Backing delegate for DropDownClosed, raised from the Closed handler of the real
        /// drop-down.
        /// </summary>
        private EventHandler MyDropDownClosed;
        private DropDownAnimationEffect PAnimationEffect = DropDownAnimationEffect.Fade;
        /// <summary>
        /// Created only while both AnimationEffect and AnimationType are not None; each tick stops
        /// it and the step handler restarts it until the animation ends.
        /// </summary>
        private Timer MyTimer;
        /// <summary>
        /// Current opacity during a fade, stepped by 0.1 per tick.
        /// </summary>
        private double CurrentAnimationStep;
        /// <summary>
        /// Set when CloseDropDown begins and cleared by the next ShowDropDown.
        /// </summary>
        internal bool IsClosing;
        /// <summary>
        /// The shadow is a separate pop-up holding a plain control filled with ShadowColor, shown
        /// at ShadowOffset from the real drop-down.
        /// </summary>
        private ToolStripControlHost MyShadowControlHost = null;
        private ToolStripDropDown MyShadowDropDown = null;
        private Control MyShadowControl;
        /// <summary>
        /// MyRealDropDown becomes null once released, and every later step checks that to know the
        /// pop-up is gone.
        /// </summary>
        private ToolStripControlHost MyRealControlHost = null;
        private ToolStripDropDown MyRealDropDown = null;
        private Control MyRealControl;
        /// <summary>
        /// Built from RegionPath at show time and given to both drop-downs; disposed only in
        /// Dispose.
        /// </summary>
        private Region MyRegion = null;
        private bool PIsOpened = false;
        private bool PCloseOnLostFocus = true;
        private DropDownShadowType PShadowType;
        private GraphicsPath PRegionPath = null;
        private DropDownAnimationType PAnimationType = DropDownAnimationType.OnOpeningAndClosing;
        /// <summary>
        /// Subscriptions combine under a lock on this instance; the event is raised only after the
        /// control has been released.
        /// </summary>
        public event EventHandler DropDownClosed
        {
            add
            {
                lock(this)
                {
                    MyDropDownClosed = (EventHandler) Delegate.Combine(MyDropDownClosed, value);
                }
            }
            remove
            {
                lock(this)
                {
                    MyDropDownClosed = (EventHandler) Delegate.Remove(MyDropDownClosed, value);
                }
            }
        }
        /// <summary>
		/// Initializes a new instance of the NLAlertDropDownContainer class.
		/// </summary>
		public NLAlertDropDownContainer() 
		{
		}
        /// <summary>
        /// Becomes true when the opening animation ends, or at once in ShowDropDown when the
        /// animation type has no opening part; the Closed handler sets it back to false.
        /// </summary>
        public bool IsOpened
        {
            get
            {
                return(PIsOpened);
            }
            set
            {
                PIsOpened=value;
            }
        }
        internal DropDownShadowType ShadowType
        {
            get
            {
                return(PShadowType);
            }
            set
            {
                PShadowType=value;
            }
        }
        /// <summary>
        /// Drawn in the control's own coordinates, since it is filled on a bitmap the size of the
        /// control; read only by ShowDropDown, and a null path leaves the drop-downs rectangular.
        /// </summary>
        public GraphicsPath RegionPath
        {
            get
            {
                return(PRegionPath);
            }
            set
            {
                PRegionPath=value;
            }
        }
        public double ShadowOpacity
        {
            get
            {
                return(PShadowOpacity);
            }
            set
            {
                PShadowOpacity=value;
            }
        }
        /// <summary>
        /// Read at show time and again whenever Location moves the drop-down, so a change made
        /// while shown appears on the next move.
        /// </summary>
        public Point ShadowOffset
        {
            get
            {
                return(PShadowOffset);
            }
            set
            {
                PShadowOffset=value;
            }
        }
        public Color ShadowColor
        {
            get
            {
                return(PShadowColor);
            }
            set
            {
                PShadowColor=value;
            }
        }
        /// <summary>
        /// Read by ShowDropDown to choose the opening animation and by CloseDropDown to choose the
        /// closing one.
        /// </summary>
        public DropDownAnimationType AnimationType
        {
            get
            {
                return(PAnimationType);
            }
            set
            {
                PAnimationType=value;
            }
        }
        /// <summary>
        /// Read by ShowDropDown, CloseDropDown and every timer tick, so changing it during an
        /// animation changes which step handler runs.
        /// </summary>
        public DropDownAnimationEffect AnimationEffect
        {
            get
            {
                return(PAnimationEffect);
            }
            set
            {
                PAnimationEffect=value;
            }
        }
        /// <summary>
        /// Copied into AutoClose only by ShowDropDown, so a change made while shown takes effect on
        /// the next show.
        /// </summary>
        public bool CloseOnLostFocus
        {
            get
            {
                return(PCloseOnLostFocus);
            }
            set
            {
                PCloseOnLostFocus=value;
            }
        }
        /// <summary>
        /// A null control, or a location equal to Point.Empty (0,0), makes the call do nothing. The
        /// alpha byte caps the opacity reached: with the Fade effect the drop-down ends at
        /// alpha/255, while the other effects ignore it.
        /// </summary>
        public void ShowDropDown(Control control,Point location, byte alpha)
        {
            if (control!=null)
            {
                if (location!=Point.Empty)
                {
                    // The timer, shadow, region and a drop-down still open from an earlier show go first
                    Dispose();
                    MaxAlpha=alpha;
                    if (PRegionPath!=null)
                    {
                        // The bitmap is one pixel larger than the control, so an outline reaching
                        // x = Width or y = Height still lands on it. The path is painted black on
                        // magenta with smoothing off, so no pixel is a blend, and BitmapRegion is
                        // given Magenta with ExactColor.
                        Bitmap regionBitmap = new Bitmap(control.Width+1,control.Height+1);
                        Graphics regionGraphics = Graphics.FromImage(regionBitmap);
                        regionGraphics.SmoothingMode=SmoothingMode.None;
                        regionGraphics.Clear(Color.Magenta);
                        regionGraphics.FillPath(Brushes.Black,PRegionPath);
                        regionGraphics.DrawPath(Pens.Black,PRegionPath);
                        MyRegion=BitmapRegion.ConvertBitmapToRegion(regionBitmap, Color.Magenta, TransparencyMode.ExactColor);
                        regionGraphics.Dispose();
                        regionBitmap.Dispose();
                    }
                    MyControlSize=Size.Empty;
                    // Reset so that Show below uses location, unless a BottomToTop or RightToLeft
                    // slide sets a start point.
                    MyTempControlLocation=Point.Empty;
                    // A container shown again opens, whatever its last close left
                    AnimationState=true;
                    // The fade starts from opacity 0.
                    CurrentAnimationStep=0.0;
                    IsClosing=false;
                    MyRealControl=control;
                    MyControlLocation=location;
                    MyControlSize=control.Size;
                    // The host holds a control of its own, which holds the control: a host keeps moving the control
                    // it holds and disposes it with itself, so the control leaves it when the drop-down has closed.
                    MyRealControlHost = new ToolStripControlHost(new Control(string.Empty,0,0,control.Width,control.Height));
                    MyRealControlHost.Control.Controls.Add(control);
                    // Placed at the top-left of the host's control, so the control's origin is the
                    // drop-down's origin.
                    control.Location=Point.Empty;
                    MyRealControlHost.AutoSize=false;
                    MyRealControlHost.Padding=new Padding(0);
                    MyRealControlHost.Margin=new Padding(0);
                    // Unsubscribed in ReleaseControl; while subscribed, every resize made by the
                    // slides also resizes the host.
                    control.SizeChanged+=new EventHandler(MyRealControl_SizeChanged);
                    MyRealDropDown=new ToolStripDropDown();
                    MyRealDropDown.Padding=new Padding(0);
                    MyRealDropDown.Margin=new Padding(0);
                    MyRealDropDown.Items.Add(MyRealControlHost);
                    // With an opening animation, the control starts collapsed or transparent.
                    // Without one, only Fade changes anything, showing the drop-down straight at
                    // alpha/255.
                    if((PAnimationType==DropDownAnimationType.OnOpening)||(PAnimationType==DropDownAnimationType.OnOpeningAndClosing))
                    {
                        SetInitializationEffect();
                    }
                    else
                    {
                        switch(PAnimationEffect)
                        {
                            case DropDownAnimationEffect.Fade:
                            {
                                // alpha 204 gives opacity 0.8 straight away.
                                MyRealDropDown.Opacity=Convert.ToDouble(alpha)/255.0;
                            }
                            break;
                        }
                    }
                    // With AutoClose on, losing focus closes the drop-down directly. That skips
                    // any closing animation and goes straight to the Closed handler.
                    MyRealDropDown.AutoClose=PCloseOnLostFocus;
                    if (MyRegion!=null)
                    {
                        MyRealDropDown.Region = MyRegion;
                    }
                    MyRealDropDown.Closed += new ToolStripDropDownClosedEventHandler(MyRealDropDown_Closed);
                    // Path and Rectangle both build the same shadow pop-up here, cut by MyRegion
                    // when RegionPath was set. The system shadow is turned off on the real
                    // drop-down so only one shadow shows.
                    if((ShadowType==DropDownShadowType.Path)||(ShadowType==DropDownShadowType.Rectangle))
                    {
                        MyRealDropDown.DropShadowEnabled=false;
                        MyShadowDropDown = new ToolStripDropDown();
                        MyShadowDropDown.Padding=new Padding(0);
                        MyShadowDropDown.Margin=new Padding(0);
                        MyShadowControl = new Control();
                        MyShadowControl.Size=control.Size;
                        MyShadowControl.BackColor=PShadowColor;
                        MyShadowControlHost = new ToolStripControlHost(MyShadowControl);
                        MyShadowControlHost.AutoSize=false;
                        MyShadowControlHost.Padding=new Padding(0);
                        MyShadowControlHost.Margin=new Padding(0);
                        MyShadowDropDown.Items.Add(MyShadowControlHost);
                        // The shadow stays invisible while the real drop-down animates open; the
                        // step handlers raise it to ShadowOpacity at the end.
                        if((PAnimationType==DropDownAnimationType.OnOpening)||(PAnimationType==DropDownAnimationType.OnOpeningAndClosing))
                        {
                            MyShadowDropDown.Opacity=0.0;
                        }
                        else
                        {
                            MyShadowDropDown.Opacity=PShadowOpacity;
                        }
                        // AutoClose is off so the shadow never closes on its own; the real
                        // drop-down's Closed handler hides it.
                        MyShadowDropDown.AutoClose=false;
                        MyShadowDropDown.DropShadowEnabled=false;
                        if (MyRegion!=null)
                        {
                            MyShadowDropDown.Region = MyRegion;
                        }
                    }
                    else if(ShadowType==DropDownShadowType.System)
                    {
                        MyRealDropDown.DropShadowEnabled=true;
                    }
                    else
                    {
                        MyRealDropDown.DropShadowEnabled=false;
                    }
                    // The timer exists only when both effect and type animate, and CloseDropDown
                    // relies on that when it starts the timer.
                    if((PAnimationEffect!=DropDownAnimationEffect.None)&&(PAnimationType!=DropDownAnimationType.None))
                    {
                        MyTimer=new Timer();
                        // 10 ms between steps; with steps of 10 pixels, a 120-pixel slide needs 12
                        // ticks.
                        MyTimer.Interval=10;
                        MyTimer.Tick+=new EventHandler(MyTimer_Tick);
                    }
                    if (MyShadowDropDown!=null)
                    {
                        // Shown before the real drop-down at the shadow offset, e.g. location
                        // (100,50) with offset (3,3) puts it at (103,53).
                        MyShadowDropDown.Show(location.X+PShadowOffset.X,location.Y+PShadowOffset.Y);
                    }
                    // The BottomToTop / RightToLeft slides start at the bottom / right edge set above
                    MyRealDropDown.Show((MyTempControlLocation!=Point.Empty)?MyTempControlLocation:location);
                    // Without an opening animation, IsOpened is true at once; otherwise it is left
                    // to the step that finishes opening.
                    if((PAnimationType==DropDownAnimationType.OnOpening)||(PAnimationType==DropDownAnimationType.OnOpeningAndClosing))
                    {
                        if((PAnimationEffect!=DropDownAnimationEffect.None)&&(MyTimer!=null))
                        {
                            MyTimer.Start();
                        }
                    }
                    else
                    {
                        PIsOpened=true;
                    }
                }
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        private void SetInitializationEffect()
        {
            // Puts the drop-down and control at the first frame of the chosen opening effect and
            // records it in MyTempControlSize and MyTempControlLocation, from which the tick
            // handlers grow. It runs before the drop-down is shown and before the shadow exists,
            // so the Location setter moves only the real drop-down.
            switch(PAnimationEffect)
            {
                case DropDownAnimationEffect.Fade:
                {
                    MyRealDropDown.Opacity=0.0;
                }
                break;
                case DropDownAnimationEffect.BottomToTop:
                {
                    // Starts at the bottom edge with height 0, e.g. location (100,50) and height
                    // 120 give (100,170); each tick then raises the top while the bottom stays
                    // put.
                    Location=new Point(MyControlLocation.X,MyControlLocation.Y+MyControlSize.Height);
                    MyTempControlLocation=Location;
                    MyRealControl.Height=0;
                    MyTempControlSize=MyRealControl.Size;
                }
                break;
                case DropDownAnimationEffect.TopToBottom:
                {
                    // The top-left stays fixed; only the height grows.
                    MyRealControl.Height=0;
                    MyTempControlSize=MyRealControl.Size;
                }
                break;
                case DropDownAnimationEffect.LeftToRight:
                {
                    MyRealControl.Width=0;
                    MyTempControlSize=MyRealControl.Size;
                }
                break;
                case DropDownAnimationEffect.RightToLeft:
                {
                    // Mirror of BottomToTop: starts at the right edge with width 0.
                    Location=new Point(MyControlLocation.X+MyControlSize.Width,MyControlLocation.Y);
                    MyTempControlLocation=Location;
                    MyRealControl.Width=0;
                    MyTempControlSize=MyRealControl.Size;
                }
                break;
            }
        }
        /// <summary>
        /// Reads the real drop-down's screen position, or Point.Empty when none is shown. Setting
        /// it also moves the shadow by ShadowOffset when there is one. Setting does nothing when
        /// the value equals the current position or no drop-down exists.
        /// </summary>
        public Point Location
        {
            get
            {
                Point point = Point.Empty;
                if (MyRealDropDown!=null)
                {
                    point=new Point(MyRealDropDown.Left,MyRealDropDown.Top);
                }
                return(point);
            }
            set
            {
                if (Location!=value)
                {
                    if (MyRealDropDown!=null)
                    {
                        MyRealDropDown.Left=value.X;
                        MyRealDropDown.Top=value.Y;
                        if((ShadowType==DropDownShadowType.Path)||(ShadowType==DropDownShadowType.Rectangle))
                        {
                            if (MyShadowDropDown!=null)
                            {
                                MyShadowDropDown.Left=value.X+PShadowOffset.X;
                                MyShadowDropDown.Top=value.Y+PShadowOffset.Y;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing when no drop-down is shown. With a closing animation, the step state is
        /// reset to its full values and the timer runs the effect backwards until the last step
        /// calls Close. Otherwise the drop-down closes at once, with any exception from Close
        /// swallowed. Either way, the Closed handler does the clean-up.
        /// </summary>
        public void CloseDropDown()
        {
            if (MyRealDropDown!=null)
            {
                IsClosing=true;
                if(PAnimationEffect!=DropDownAnimationEffect.None)
                {
                    if((PAnimationType==DropDownAnimationType.OnClosing)||(PAnimationType==DropDownAnimationType.OnOpeningAndClosing))
                    {
                        switch(PAnimationEffect)
                        {
                            // The shadow vanishes at once. The fade starts from MaxAlpha/255 even
                            // when a close interrupts an opening fade: 204 gives 0.8, which takes
                            // eight or nine ticks to reach 0 since summed 0.1 steps can leave a
                            // tiny remainder.
                            case DropDownAnimationEffect.Fade:
                            {
                                if (MyShadowDropDown!=null)
                                {
                                    MyShadowDropDown.Opacity=0.0;
                                }
                                AnimationState=false;
                                CurrentAnimationStep=MaxAlpha/255.0;
                                MyTimer.Start();
                            }
                            break;
                            case DropDownAnimationEffect.BottomToTop:
                            case DropDownAnimationEffect.TopToBottom:
                            {
                                // The slide restarts from the full size and target location, so a
                                // close during an opening slide jumps to full size first. The
                                // shadow stays visible until the Closed handler hides it.
                                AnimationState=false;
                                MyTempControlSize=MyControlSize;
                                MyTempControlLocation=MyControlLocation;
                                MyTimer.Start();
                            }
                            break;
                            case DropDownAnimationEffect.LeftToRight:
                            case DropDownAnimationEffect.RightToLeft:
                            {
                                AnimationState=false;
                                MyTempControlSize=MyControlSize;
                                MyTempControlLocation=MyControlLocation;
                                MyTimer.Start();
                            }
                            break;
                        }
                    }
                    else
                    {
                        if (MyRealDropDown!=null)
                        {
                            try
                            {
                                MyRealDropDown.Close();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else
                {
					if (MyRealDropDown!=null)
					{
                        try
                        {
                            MyRealDropDown.Close();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        private void MyRealDropDown_Closed(object sender,ToolStripDropDownClosedEventArgs e)
        {
            // Runs on each close of the real drop-down, whether from an animation end,
            // CloseDropDown or AutoClose. The control is detached and back at full size, and
            // MyRealDropDown is null, before DropDownClosed subscribers run. The shadow is only
            // hidden here and is disposed by the next Dispose.
            PIsOpened=false;
            ReleaseControl();
            if (MyShadowDropDown!=null)
            {
                MyShadowDropDown.Hide();
            }
            if (MyDropDownClosed!=null) 
            {
                MyDropDownClosed(this,EventArgs.Empty);
            }
        }
        /// <summary>
        /// Lets go of the control: it leaves the host at its own size (set while it has a parent: Mono
        /// sizes a control without one only later), and the drop-down and the host made for it are disposed.
        /// Mono's Application keeps a drop-down that Close() hid as its keyboard capture (the internal
        /// ToolStrip.KeyboardActive) and asks it for its Handle at the next key or mouse press, so the
        /// drop-down lets go of the capture before it is disposed.
        /// </summary>
        private void ReleaseControl()
        {
            if (MyRealDropDown!=null)
            {
                // Unsubscribed first, so restoring the size on the next line no longer resizes the
                // host that is about to be disposed.
                MyRealControl.SizeChanged-=new EventHandler(MyRealControl_SizeChanged);
                MyRealControl.Size=MyControlSize;
                MyRealControlHost.Control.Controls.Remove(MyRealControl);
                // The property is non-public and looked up by name; where ToolStrip has no such
                // property, the lookup gives null and the step is skipped.
                PropertyInfo MyKeyboardActive = typeof(ToolStrip).GetProperty("KeyboardActive",BindingFlags.Instance|BindingFlags.NonPublic);
                if (MyKeyboardActive!=null)
                {
                    MyKeyboardActive.SetValue(MyRealDropDown,false,null);
                }
                MyRealDropDown.Dispose();
                MyRealControlHost.Dispose();
                // Null marks the drop-down as released: a second call does nothing, and later
                // timer ticks return at once.
                MyRealDropDown=null;
            }
        }
        /// <summary>
        /// Keeps the host's own control and the host item (and so the drop-down) the size of the
        /// control while the slides resize it: Mono leaves the item at its first size.
        /// </summary>
        private void MyRealControl_SizeChanged(object sender,EventArgs e)
        {
            // Compared with the host item's size, so only a real change triggers the two
            // assignments; the inner control is sized first, then the item.
            if (MyRealControlHost.Size!=MyRealControl.Size)
            {
                MyRealControlHost.Control.Size=MyRealControl.Size;
                MyRealControlHost.Size=MyRealControl.Size;
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        private void MyTimer_Tick(object sender,EventArgs e)
        {
            // Stopped first so each tick runs a single step; the step handler restarts the timer
            // only while the animation is unfinished. After the drop-down has been released, e.g.
            // closed by AutoClose mid-animation, the tick just leaves the timer stopped.
            MyTimer.Stop();
            if (MyRealDropDown==null)
                return;
            // No case handles None, as the timer is never created for it.
            switch(PAnimationEffect)
            {
                case DropDownAnimationEffect.Fade:
                {
                    HandleFadeAnimation();
                }
                break;
                case DropDownAnimationEffect.BottomToTop:
                {
                    HandleBottomToTopAnimation();
                }
                break;
                case DropDownAnimationEffect.TopToBottom:
                {
                    HandleTopToBottomAnimation();
                }
                break;
                case DropDownAnimationEffect.LeftToRight:
                {
                    HandleLeftToRightAnimation();
                }
                break;
                case DropDownAnimationEffect.RightToLeft:
                {
                    HandleRightToLeftAnimation();
                }
                break;
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        private void HandleFadeAnimation()
        {
            // Steps 0.1 toward MaxAlpha/255 when opening, or toward 0 when closing, clamping at
            // the end so the exact equality tests below can hold. From 0 toward 1.0, ten summed
            // steps of 0.1 give just under 1.0, so an eleventh tick overshoots and is clamped to
            // exactly 1.0. With MaxAlpha 0 nothing moves and the first tick already finishes.
            if((AnimationState)&&(CurrentAnimationStep<MaxAlpha/255.0))
            {
                CurrentAnimationStep+=0.1;
                if (CurrentAnimationStep>MaxAlpha/255.0)
                {
                    CurrentAnimationStep=MaxAlpha/255.0;
                }
            }
            else if((!AnimationState)&&(CurrentAnimationStep>0.0))
            {
                CurrentAnimationStep-=0.1;
                if (CurrentAnimationStep<0.0)
                {
                    CurrentAnimationStep=0.0;
                }
            }
            // An exception from setting Opacity is swallowed so the end checks below still run.
            try
            {
                MyRealDropDown.Opacity=CurrentAnimationStep;
            }
            catch
            {
            }
            // Opening is done: the shadow appears, IsOpened is set and the timer is left stopped.
            if((AnimationState)&&(CurrentAnimationStep==MaxAlpha/255.0))
            {
                if (MyShadowDropDown!=null)
                {
                    MyShadowDropDown.Opacity=PShadowOpacity;
                }
                PIsOpened=true;
            }
            else if((!AnimationState)&&(CurrentAnimationStep==0.0))
            {
                // Closing is done: Close leads to the Closed handler, which releases the control.
                if (MyRealDropDown!=null)
                {
                    try
                    {
                        MyRealDropDown.Close();
                    }
                    catch
                    {
                    }					
                }
            }
            else
            {
                // Not finished yet, so the timer is restarted for the next step.
                MyTimer.Start();
            }        
        }
        /// <summary>
        /// Method
        /// </summary>
        private void HandleBottomToTopAnimation()
        {
            // Opening grows the height by 10 and raises the top by 10 per tick, clamped to the
            // full height and the target top, so the bottom edge stays fixed. Height 125 at top 50
            // starts at Y 175, reaches height 120 at Y 55 after 12 ticks, and is clamped to 125 at
            // Y 50 on the 13th.
            if((AnimationState)&&(MyTempControlSize.Height<MyControlSize.Height))
            {
                MyTempControlSize.Height+=10;
                MyTempControlLocation.Y-=10;
                if (MyTempControlSize.Height>MyControlSize.Height)
                {
                    MyTempControlSize.Height=MyControlSize.Height;
                }
                if (MyTempControlLocation.Y<MyControlLocation.Y)
                {
                    MyTempControlLocation.Y=MyControlLocation.Y;
                }
                try
                {
                    MyRealControl.Size=MyTempControlSize;
                    Location=MyTempControlLocation;
                }
                catch
                {
                }
            }
            else if((!AnimationState)&&(MyTempControlSize.Height>0))
            {
                // Closing runs the same steps backwards, shrinking by 10 and lowering the top by
                // 10, clamped at height 0 and the bottom edge; here the drop-down moves before the
                // control shrinks.
                MyTempControlSize.Height-=10;
                MyTempControlLocation.Y+=10;
                if (MyTempControlSize.Height<0)
                {
                    MyTempControlSize.Height=0;
                }
                if (MyTempControlLocation.Y>(MyControlLocation.Y+MyControlSize.Height))
                {
                    MyTempControlLocation.Y=MyControlLocation.Y+MyControlSize.Height;
                }
                try
                {
                    Location=MyTempControlLocation;
                    MyRealControl.Size=MyTempControlSize;
                }
                catch
                {
                }
            }
            // Opening ends when the height is full and closing when it is 0; a control of height 0
            // ends on the first tick either way.
            if((AnimationState)&&(MyTempControlSize.Height==MyControlSize.Height))
            {
                if (MyShadowDropDown!=null)
                {
                    MyShadowDropDown.Opacity=PShadowOpacity;
                }
                PIsOpened=true;
            }
            else if((!AnimationState)&&(MyTempControlSize.Height==0))
            {
                if (MyRealDropDown!=null)
                {
                    try
                    {
                        MyRealDropDown.Close();
                        MyRealControl.Size=MyControlSize;
                    }
                    catch
                    {
                    }					
                }
            }
            else
            {
                MyTimer.Start();
            }        
        }
        /// <summary>
        /// Method
        /// </summary>
        private void HandleTopToBottomAnimation()
        {
            // Only the height changes, by 10 per tick, clamped to 0 and the full height. The top
            // edge stays where ShowDropDown put it, so the control unrolls downward and rolls back
            // up.
            if((AnimationState)&&(MyTempControlSize.Height<MyControlSize.Height))
            {
                MyTempControlSize.Height+=10;
                if (MyTempControlSize.Height>MyControlSize.Height)
                {
                    MyTempControlSize.Height=MyControlSize.Height;
                }
            }
            else if((!AnimationState)&&(MyTempControlSize.Height>0))
            {
                MyTempControlSize.Height-=10;
                if (MyTempControlSize.Height<0)
                {
                    MyTempControlSize.Height=0;
                }
            }
            try
            {
                MyRealControl.Size=MyTempControlSize;
            }
            catch
            {
            }
            // Same end checks as the other slides: full height finishes opening, height 0 closes.
            if((AnimationState)&&(MyTempControlSize.Height==MyControlSize.Height))
            {
                if (MyShadowDropDown!=null)
                {
                    MyShadowDropDown.Opacity=PShadowOpacity;
                }
                PIsOpened=true;
            }
            else if((!AnimationState)&&(MyTempControlSize.Height==0))
            {
                if (MyRealDropDown!=null)
                {
                    try
                    {
                        MyRealDropDown.Close();
                        MyRealControl.Size=MyControlSize;
                    }
                    catch
                    {
                    }					
                }
            }
            else
            {
                MyTimer.Start();
            }        
        }
        /// <summary>
        /// Method
        /// </summary>
        private void HandleLeftToRightAnimation()
        {
            // Width counterpart of TopToBottom: the left edge stays put and the width moves 10
            // pixels per tick. A width of 95 takes ten ticks, the last clamped from 100 to 95.
            if((AnimationState)&&(MyTempControlSize.Width<MyControlSize.Width))
            {
                MyTempControlSize.Width+=10;
                if (MyTempControlSize.Width>MyControlSize.Width)
                {
                    MyTempControlSize.Width=MyControlSize.Width;
                }
            }
            else if((!AnimationState)&&(MyTempControlSize.Width>0))
            {
                MyTempControlSize.Width-=10;
                if (MyTempControlSize.Width<0)
                {
                    MyTempControlSize.Width=0;
                }
            }
            try
            {
                MyRealControl.Size=MyTempControlSize;
            }
            catch
            {
            }
            if((AnimationState)&&(MyTempControlSize.Width==MyControlSize.Width))
            {
                if (MyShadowDropDown!=null)
                {
                    MyShadowDropDown.Opacity=PShadowOpacity;
                }
                PIsOpened=true;
            }
            else if((!AnimationState)&&(MyTempControlSize.Width==0))
            {
                if (MyRealDropDown!=null)
                {
                    try
                    {
                        MyRealDropDown.Close();
                        MyRealControl.Size=MyControlSize;
                    }
                    catch
                    {
                    }					
                }
            }
            else
            {
                MyTimer.Start();
            }        
        }
        /// <summary>
        /// Method
        /// </summary>
        private void HandleRightToLeftAnimation()
        {
            // Width counterpart of BottomToTop: the left edge moves 10 to the left as the width
            // grows by 10, so the right edge stays at the target left plus the full width.
            if((AnimationState)&&(MyTempControlSize.Width<MyControlSize.Width))
            {
                MyTempControlSize.Width+=10;
                MyTempControlLocation.X-=10;
                if (MyTempControlSize.Width>MyControlSize.Width)
                {
                    MyTempControlSize.Width=MyControlSize.Width;
                }
                if (MyTempControlLocation.X<MyControlLocation.X)
                {
                    MyTempControlLocation.X=MyControlLocation.X;
                }
                try
                {
                    MyRealControl.Size=MyTempControlSize;
                    Location=MyTempControlLocation;
                }
                catch
                {
                }
            }
            else if((!AnimationState)&&(MyTempControlSize.Width>0))
            {
                // Closing shrinks the width and moves the left edge right, clamped at width 0 and
                // the right edge.
                MyTempControlSize.Width-=10;
                MyTempControlLocation.X+=10;
                if (MyTempControlSize.Width<0)
                {
                    MyTempControlSize.Width=0;
                }
                if (MyTempControlLocation.X>(MyControlLocation.X+MyControlSize.Width))
                {
                    MyTempControlLocation.X=MyControlLocation.X+MyControlSize.Width;
                }
                try
                {
                    Location=MyTempControlLocation;
                    MyRealControl.Size=MyTempControlSize;
                }
                catch
                {
                }
            }
            if((AnimationState)&&(MyTempControlSize.Width==MyControlSize.Width))
            {
                if (MyShadowDropDown!=null)
                {
                    MyShadowDropDown.Opacity=PShadowOpacity;
                }
                PIsOpened=true;
            }
            else if((!AnimationState)&&(MyTempControlSize.Width==0))
            {
                if (MyRealDropDown!=null)
                {
                    try
                    {
                        MyRealDropDown.Close();
                        MyRealControl.Size=MyControlSize;
                    }
                    catch
                    {
                    }					
                }
            }
            else
            {
                MyTimer.Start();
            }        
        }
        /// <summary>
        /// Method
        /// </summary>
        public void Dispose()
        {
            // Clears everything a show built, in this order: the shadow closes first, and
            // ReleaseControl detaches the control and disposes the real drop-down. Then the
            // shadow, timer and region are disposed, the region last since both drop-downs used
            // it. ShowDropDown calls this before each show, and each part is skipped when already
            // null, so repeated calls do nothing more.
            try
            {
                if (MyShadowDropDown!=null)
                {
                    MyShadowDropDown.Close();
                }
            }
            catch
            {
            }
            ReleaseControl();
            if (MyShadowDropDown!=null)
            {
                MyShadowDropDown.Dispose();
                MyShadowDropDown=null;
            }
            if (MyTimer!=null)
            {
                MyTimer.Dispose();
                MyTimer=null;
            }
            if (MyRegion!=null)
            {
                MyRegion.Dispose();
                MyRegion=null;
            }
        }
	}
}
