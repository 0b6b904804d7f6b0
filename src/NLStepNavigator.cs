/*
 * Draws a row or column of equal cells, each with a sign centred on a shared connecting line and
 * the item's text and image on one side, and lets the user hover over and click cells to select
 * one. OnPaint does most of the work. It builds the border path and paints the background,
 * background image and border. It then splits the inner rectangle by item count, draws the line,
 * paints each item and records that item's hit rectangle in MyLastBounds. The mouse handlers test
 * the pointer against those recorded rectangles and the border path, so they always reflect the
 * most recent paint. Selection always goes through SelectedIndex, which raises a cancellable
 * SelectedItemChanging before it commits and then raises SelectedItemChanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	[ToolboxItem(true)]
	[Designer(typeof(Draterio.Windows.Forms.v1.NavigationLib.Design.NLStepNavigatorDesigner))]
		[LicenseProvider(typeof(KWF1LicenseProvider))]
	public class NLStepNavigator : KControlBase
	{
		#region MyMembers
		/// <summary>
		/// Fills the control's outline. The BackColor setter writes its SolidColor, because the
		/// control itself always reports a transparent BackColor.
		/// </summary>
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected BorderStyle PBorderStyle = new BorderStyle();
		/// <summary>
		/// Holds the container background image. The BackgroundImage setter is redirected here, and
		/// OnPaint draws it clipped to the border path.
		/// </summary>
		protected BackgroundImageStyle PBackgroundImageStyle = new BackgroundImageStyle();
		protected Office2003Schemes POffice2003Scheme = Office2003Schemes.OfficeXP;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Common;
		protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Office2007;

		/// <summary>
		/// Cursor shown while the pointer is inside the border path but not over an item. The
		/// Cursor property keeps this value separate from base.Cursor, which the mouse handlers
		/// overwrite.
		/// </summary>
		protected Cursor PCursor = Cursors.Default;

		protected NLStepNavigatorItemStyle PItemStyle = new NLStepNavigatorItemStyle();
		/// <summary>
		/// Created in the constructor with this control as owner. Its items carry the hover/pressed
		/// state (MyControlState) and last hit rectangle (MyLastBounds) used by painting and the
		/// mouse handlers.
		/// </summary>
		protected NLStepNavigatorItemCollection PItems;
		protected StepNavigatorOrientations POrientation = StepNavigatorOrientations.Horizontal;

		protected PaintStyle PLinePaintStyle = new PaintStyle();
		/// <summary>
		/// Thickness in pixels of the connecting line, measured across the line in either
		/// orientation.
		/// </summary>
		protected Int32 PLineSize = 2;
		protected StepNavigatorItemLineOrders PItemOrder = StepNavigatorItemLineOrders.After;

		/// <summary>
		/// Index into PItems of the selected item; -1 means nothing is selected, and SelectedItem
		/// returns null in that case.
		/// </summary>
		protected Int32 PSelectedIndex = -1;
		protected Boolean PAllowUserInteraction = true;

		/// <summary>
		/// Area inside the border. OnPaint recomputes it on every paint and lays all step cells out
		/// inside it.
		/// </summary>
		protected Rectangle MyContainerInnerRectangle = Rectangle.Empty;
		/// <summary>
		/// When false, OnPaint skips the container background image entirely; nothing in this class
		/// changes it from true.
		/// </summary>
		protected Boolean ShouldDrawContainerBackgroundImage = true;

		/// <summary>
		/// Outline of the control as last built by OnPaint from the border style. CheckPointInPath
		/// tests clicks and cursor changes against it.
		/// </summary>
		private GraphicsPath MyGraphicsPath = new GraphicsPath();
		/// <summary>
		/// Last pointer position seen by OnMouseMove. OnMouseDown, OnClick and OnDoubleClick use it
		/// instead of their own event coordinates.
		/// </summary>
		private Point MyCursorPosition = Point.Empty;

		/// <summary>
		/// Cursor to restore when the pointer is outside the border path. It is captured on mouse
		/// enter.
		/// </summary>
		private Cursor MyOldCursor = Cursors.Default;

		private System.ComponentModel.Container components;
		#endregion

		#region MyEvents
		[Description("Occurs whenever the SelectedItem is about to change."),
		Category("Action")]
		public event NLStepNavigatorCancelEventHandler SelectedItemChanging;
		[Description("Occurs whenever the SelectedItem is changed."), Category("Action")]
		public event NLStepNavigatorEventHandler SelectedItemChanged;
		#endregion

		#region MyConstructor
		public NLStepNavigator()
		{
			InitializeComponent();

			// The license check runs only when the constructor is called from another assembly;
			// instances created from inside this library skip it.
			if (Assembly.GetCallingAssembly() != typeof(NLStepNavigator).Assembly)
			{
					KWF1LicenseProvider.CheckLicense(typeof(NLStepNavigator), this);
			}
			
			// The collection is created here and not at the field, because it needs this instance
			// as its owner.
			PItems = new NLStepNavigatorItemCollection(this);
			// Every style object gets this control as Parent. The style property setters below
			// re-assign Parent whenever a style object is replaced.
			PBackgroundStyle.Parent = this;
			PBorderStyle.Parent = this;
			PBackgroundImageStyle.Parent = this;
			PItems.Parent = this;
			PItemStyle.Parent = this;
			PLinePaintStyle.Parent = this;
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region MyBaseProperties
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get
			{
				// Always reports Transparent so the control never paints a solid base colour. The
				// real colour lives in BackgroundStyle.
				return Color.Transparent;
			}
			set
			{
				// Redirects the assigned colour into the background paint style, then forces the
				// base colour to stay transparent.
				PBackgroundStyle.SolidColor = value;
				base.BackColor = Color.Transparent;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
		{
			get
			{
				// Always returns null so the base class never draws the image itself. The setter
				// stores the image in BackgroundImageStyle, which OnPaint paints.
				return null;
			}
			set
			{
				this.PBackgroundImageStyle.Image = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new Cursor Cursor
		{
			get
			{
				return PCursor;
			}
			set
			{
				// Kept in PCursor as well as base.Cursor. The mouse handlers replace base.Cursor
				// with the item cursor or MyOldCursor, so the getter must read PCursor.
				PCursor = value;
				base.Cursor = value;
			}
		}
		#endregion

		#region MyProperties
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the BackgroundStyle of the control.")]
		public PaintStyle BackgroundStyle
		{
			get
			{
				return PBackgroundStyle;
			}
			set
			{
				PBackgroundStyle = value;
				PBackgroundStyle.Parent = this;
				Refresh();
			}
		}
		/// <summary>
		/// Designer serialization hook: the style is written out only when IsDefault reports it
		/// differs from its defaults. The other ShouldSerialize methods follow the same rule.
		/// </summary>
		public Boolean ShouldSerializeBackgroundStyle()
		{
			return !PBackgroundStyle.IsDefault;
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the BorderStyle of the control.")]
		public BorderStyle BorderStyle
		{
			get
			{
				return PBorderStyle;
			}
			set
			{
				PBorderStyle = value;
				PBorderStyle.Parent = this;
				Refresh();
			}
		}
		public Boolean ShouldSerializeBorderStyle()
		{
			return !PBorderStyle.IsDefault;
		}
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the BackgroundImageStyle of the control.")]
		public BackgroundImageStyle BackgroundImageStyle
		{
			get
			{
				return PBackgroundImageStyle;
			}
			set
			{
				PBackgroundImageStyle = value;
				PBackgroundImageStyle.Parent = this;
				Refresh();
			}
		}
		public Boolean ShouldSerializeBackgroundImageStyle()
		{
			return !PBackgroundImageStyle.IsDefault;
		}

		[Category("Appearance"), Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
		[DefaultValue(Office2003Schemes.OfficeXP)]
		public Office2003Schemes Office2003Scheme
		{
			get
			{
				return POffice2003Scheme;
			}
			set
			{
				POffice2003Scheme = value;
				DoRefresh();
			}
		}
		[Category("Appearance"), Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
		[DefaultValue(Office2007Schemes.Common)]
		public Office2007Schemes Office2007Scheme
		{
			get
			{
				return POffice2007Scheme;
			}
			set
			{
				POffice2007Scheme = value;
				DoRefresh();
			}
		}
		[Category("Appearance"), Description("Indicates the VisualStyle of the Control.")]
		[DefaultValue(ControlVisualStyles.Office2007)]
		public ControlVisualStyles VisualStyle
		{
			get
			{
				return PVisualStyle;
			}
			set
			{
				PVisualStyle = value;
				DoRefresh();
			}
		}

		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates a Collection of NLStepNavigatorItems.")]
		public NLStepNavigatorItemCollection Items
		{
			get
			{
				return PItems;
			}
		}
		public Boolean ShouldSerializeItems()
		{
			// Items are serialized only when the collection is non-empty. ResetItems restores that
			// empty default by clearing it.
			return PItems.Count != 0;
		}
		public void ResetItems()
		{
			Items.Clear();
		}
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style of the Items.")]
		public NLStepNavigatorItemStyle ItemStyle
		{
			get
			{
				return PItemStyle;
			}
			set
			{
				PItemStyle = value;
				PItemStyle.Parent = this;
				DoRefresh();
			}
		}
		public Boolean ShouldSerializeItemStyle()
		{
			return !PItemStyle.IsDefault;
		}

		[Category("Appearance"), Description("Indicates the Orientation of the Line which is being drawn.")]
		[DefaultValue(StepNavigatorOrientations.Horizontal)]
		public StepNavigatorOrientations Orientation
		{
			get
			{
				return POrientation;
			}
			set
			{
				POrientation = value;
				DoRefresh();
			}
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the PaintStyle of the Step line drawn.")]
		public PaintStyle LinePaintStyle
		{
			get
			{
				return PLinePaintStyle;
			}
			set
			{
                PLinePaintStyle = value;
                PLinePaintStyle.Parent = this;
				Refresh();
			}
		}
		public Boolean ShouldSerializeLinePaintStyle()
		{
			return !PLinePaintStyle.IsDefault;
		}

		[Category("Appearance"), Description("Indicates the size of the Step line.")]
		[DefaultValue(2)]
		public Int32 LineSize
		{
			get
			{
				return PLineSize;
			}
			set
			{
				PLineSize = value;
				DoRefresh();
			}
		}

		[Category("Appearance"), Description("Indicates the order of the items in Step line.")]
		[DefaultValue(StepNavigatorItemLineOrders.After)]
		public StepNavigatorItemLineOrders ItemOrder
		{
			get
			{
				return PItemOrder;
			}
			set
			{
				PItemOrder = value;
				DoRefresh();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Int32 SelectedIndex
		{
			get
			{
				return PSelectedIndex;
			}
			set
			{
				// A value equal to Count or larger, or below -1, throws before any event is
				// raised; -1 clears the selection and the events then carry a null item.
				if ((value >= PItems.Count) || (value < -1))
				{
					throw new ArgumentException("Index exceeds the current item count.");
				}
                // Assigning the current index does nothing: no events are raised and no redraw
                // happens.
                if (PSelectedIndex != value)
                {
                    // Handlers receive the item about to become selected. Setting Cancel leaves
                    // PSelectedIndex unchanged and suppresses SelectedItemChanged and the redraw.
                    NLStepNavigatorCancelEventArgs MyNLStepNavigatorCancelEventArgs = new NLStepNavigatorCancelEventArgs((value > -1) ? Items[value] : null, false);
                    if (SelectedItemChanging != null)
                    {
                        SelectedItemChanging(this, MyNLStepNavigatorCancelEventArgs);
                    }
                    if (!MyNLStepNavigatorCancelEventArgs.Cancel)
                    {
                        // The index is committed before SelectedItemChanged fires, so handlers
                        // reading SelectedIndex or SelectedItem see the new value.
                        PSelectedIndex = value;
                        NLStepNavigatorEventArgs MyNLStepNavigatorEventArgs = new NLStepNavigatorEventArgs((value > -1) ? Items[value] : null);
                        if (SelectedItemChanged != null)
                        {
                            SelectedItemChanged(this, MyNLStepNavigatorEventArgs);
                        }
                        DoRefresh();
                    }
                }
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NLStepNavigatorItem SelectedItem
		{
			get
			{
				if (PSelectedIndex > -1)
				{
					return Items[PSelectedIndex];
				}
				return null;
			}
			set
			{
				// An item not in the collection gives -1 and throws. A found item goes through
				// SelectedIndex, so the changing/changed events and cancellation apply.
				Int32 MyIntIndex = Items.IndexOf(value);
				if ((MyIntIndex > -1) && (MyIntIndex < Items.Count))
				{
					SelectedIndex = MyIntIndex;
					return;
				}
				throw new ArgumentException("No such item in Items collection.");
			}
		}

		[Description("Indicates whether items should be allowed to be selected by user interaction."), Category("Behavior")]
		[DefaultValue(true)]
		public Boolean AllowUserInteraction
		{
			get
			{
				return PAllowUserInteraction;
			}
			set
			{
				PAllowUserInteraction = value;
				DoRefresh();
			}
		}
		#endregion

		#region MyGraphicsPath
		/// <summary>
		/// Releases the cached border path and the component container when disposing explicitly,
		/// then lets the base class clean up.
		/// </summary>
		protected override void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (MyGraphicsPath != null)
				{
					MyGraphicsPath.Dispose();
					MyGraphicsPath = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region MyMethods
		/// <summary>
		/// Returns false once the path has been disposed and set to null. Otherwise it tests the
		/// point against the outline built by the last paint, so rounded corners count as outside.
		/// </summary>
		private Boolean CheckPointInPath(Int32 MyX, Int32 MyY)
		{
			if (MyGraphicsPath == null)
            {
                return false;
            }
            if (MyGraphicsPath.IsVisible(MyX, MyY))
            {
                return true;
            }
			return false;
		}
		/// <summary>
		/// Called by the item collection after an item was inserted (change 1) or removed (change -1)
		/// at index, or after a clear (change 0). The selection keeps pointing at the same item; when
		/// that item is gone it becomes -1, without a cancellable SelectedItemChanging, and
		/// SelectedItemChanged reports the null item.
		/// </summary>
		internal void OnItemsChanged(Int32 index, Int32 change)
		{
			if (PSelectedIndex < 0)
			{
				return;
			}
			Boolean MyBlnSelectedGone = (change == 0) || ((change < 0) && (PSelectedIndex == index));
			if (!MyBlnSelectedGone)
			{
				if (PSelectedIndex >= index)
				{
					PSelectedIndex += change;
				}
				return;
			}
			PSelectedIndex = -1;
			if (SelectedItemChanged != null)
			{
				SelectedItemChanged(this, new NLStepNavigatorEventArgs(null));
			}
		}
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			// Captures the parent's cursor, or this control's own cursor when there is no parent.
			// OnMouseMove restores it when the pointer leaves the border path.
			if (Parent != null)
			{
				MyOldCursor = Parent.Cursor;
				return;
			}
			MyOldCursor = base.Cursor;
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// Stored for OnMouseDown and the click overrides, which rely on the most recent move
			// rather than their own arguments.
			MyCursorPosition = new Point(e.X, e.Y);
			Boolean MyBlnOurCursor = false;
			if (PAllowUserInteraction)
			{
				Boolean MyBlnChanged = false;
				lock (PItems)
				{
					// Hit-tests every item against the rectangle recorded by the last paint. Each
					// item ends up Hover or Normal, and a Pressed item under the pointer is turned
					// back to Hover on its next move.
					foreach (NLStepNavigatorItem MyStepItem in PItems)
					{
						if (MyStepItem.MyLastBounds.Contains(MyCursorPosition))
						{
							if (MyStepItem.MyControlState != ControlStates.Hover)
							{
								MyStepItem.MyControlState = ControlStates.Hover;
								MyBlnChanged = true;
							}
							// Over an item, the item style's cursor is shown and the fallback
							// logic below is skipped.
							base.Cursor = PItemStyle.Cursor;
							MyBlnOurCursor = true;
						}
						else if (MyStepItem.MyControlState != ControlStates.Normal)
						{
							MyStepItem.MyControlState = ControlStates.Normal;
							MyBlnChanged = true;
						}
					}
					// Redraws only when at least one item's state actually changed, so plain
					// movement within one item does not repaint.
					if (MyBlnChanged)
					{
						DoRefresh();
					}
				}
			}
			if (!MyBlnOurCursor)
            {
                // Not over an item, or interaction disabled: inside the outline shows the
                // control's Cursor, and outside it (for example a rounded corner) restores the
                // cursor captured on enter.
                if (CheckPointInPath(e.X, e.Y))
                {
                    base.Cursor = PCursor;
                }
                else
                {
                    base.Cursor = MyOldCursor;
                }
            }
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			lock (PItems)
			{
				Boolean MyBlnChanged = false;
				// Clears hover highlighting on exit, whether or not interaction is allowed.
				// Pressed items keep their state.
				foreach (NLStepNavigatorItem MyStepItem in PItems)
				{
					if (MyStepItem.MyControlState == ControlStates.Hover)
					{
						MyStepItem.MyControlState = ControlStates.Normal;
						MyBlnChanged = true;
					}
				}
				if (MyBlnChanged)
				{
					DoRefresh();
				}
			}
			base.OnMouseLeave(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (PAllowUserInteraction)
			{
				lock (PItems)
				{
					Boolean MyBlnChanged = false;
					// Uses MyCursorPosition from the last mouse move, not e.X and e.Y. Any mouse
					// button goes through this path.
					for (Int32 MyIntI = 0; MyIntI < PItems.Count; MyIntI++)
					{
						if (PItems[MyIntI].MyLastBounds.Contains(MyCursorPosition))
						{
							// Selection is attempted only when the item is not already Pressed. If
							// a SelectedItemChanging handler cancels, the item still shows as
							// Pressed until the pointer moves.
							if (PItems[MyIntI].MyControlState != ControlStates.Pressed)
							{
								PItems[MyIntI].MyControlState = ControlStates.Pressed;
								MyBlnChanged = true;
								if (MyIntI != PSelectedIndex)
								{
									SelectedIndex = MyIntI;
								}
							}
						}
						else if (PItems[MyIntI].MyControlState != ControlStates.Normal)
						{
							PItems[MyIntI].MyControlState = ControlStates.Normal;
							MyBlnChanged = true;
						}
					}
					if (MyBlnChanged)
					{
						DoRefresh();
					}
				}
			}
			base.OnMouseDown(e);
		}
		protected override void OnClick(EventArgs e)
		{
			// Click and double-click are raised only when the last known pointer position lies
			// inside the border outline.
			if (!CheckPointInPath(MyCursorPosition.X, MyCursorPosition.Y))
				return;
			base.OnClick(e);
		}
		protected override void OnDoubleClick(EventArgs e)
		{
			if (!CheckPointInPath(MyCursorPosition.X, MyCursorPosition.Y))
				return;
			base.OnDoubleClick(e);
		}
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The base background is painted only for a transparent style or when any corner has a
			// shape other than None. In those cases the filled outline does not cover the whole
			// rectangle and the area around it needs the base background.
			if ((PBackgroundStyle.PaintType == PaintTypes.Transparent) ||
				(PBorderStyle.BorderShape.BottomLeft != BorderShapes.None) ||
				(PBorderStyle.BorderShape.BottomRight != BorderShapes.None) ||
				(PBorderStyle.BorderShape.TopLeft != BorderShapes.None) ||
				(PBorderStyle.BorderShape.TopRight != BorderShapes.None))
			{
				base.OnPaintBackground(e);
			}
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			// The path is rebuilt from the border style on every paint. Hit tests between paints
			// use this shape.
			MyGraphicsPath.Dispose();
			MyGraphicsPath = PBorderStyle.GetGraphicsPath(new Rectangle(0, 0, Width, Height));

			// Picks the background painter by visual style. A Transparent paint type always falls
			// through to the plain PaintPath branch.
			// The last argument fills the whole rectangle instead of the path, which is right only
			// for a Flat border, whose outline is always the plain rectangle.
			if ((PVisualStyle == ControlVisualStyles.Office2007) && (PBackgroundStyle.PaintType != PaintTypes.Transparent))
			{
				PBackgroundStyle.PaintOffice2007BackgroundPath(e.Graphics, 
					new Rectangle(0, 0, Width, Height), 
					MyGraphicsPath, 
					POffice2007Scheme, 
					Office2007BackgroundItem.Element,
					ControlStates.Normal,
					(PBorderStyle.BorderType == BorderTypes.Flat));
			}
			else if ((PVisualStyle == ControlVisualStyles.Office2003) && (PBackgroundStyle.PaintType != PaintTypes.Transparent))
			{
				PBackgroundStyle.PaintOffice2003Path(e.Graphics, 
					new Rectangle(0, 0, Width, Height), 
					MyGraphicsPath, 
					POffice2003Scheme, 
					ControlStates.Normal,
					(PBorderStyle.BorderType == BorderTypes.Flat));
			}
			else
			{
				PBackgroundStyle.PaintPath(e.Graphics, 
					MyGraphicsPath, 
					new Rectangle(0, 0, Width, Height), 
					(PBorderStyle.BorderType == BorderTypes.Flat));
			}

			MyContainerInnerRectangle = PBorderStyle.GetInnerRectangle(new Rectangle(0, 0, Width, Height));

			if (ShouldDrawContainerBackgroundImage)
			{
				if (!PBackgroundImageStyle.IsEmpty())
				{
					// Clipping is applied and removed only when an image exists, so the clip never
					// stays set on the Graphics for later drawing.
					e.Graphics.SetClip(MyGraphicsPath);
				}
				PBackgroundImageStyle.Paint(e.Graphics, MyContainerInnerRectangle, RightToLeft, e.ClipRectangle);
				if (!PBackgroundImageStyle.IsEmpty())
				{
					e.Graphics.ResetClip();
				}
			}
			// The border is drawn before the line and items, so items are painted on top of it.
			if (PVisualStyle == ControlVisualStyles.Office2007)
			{
                PBorderStyle.PaintOffice2007WithGraphicsPath(e.Graphics, MyGraphicsPath, POffice2007Scheme, ControlStates.Normal);
			}
			else
			{
				PBorderStyle.Paint(e.Graphics, 
					new Rectangle(0, 0, Width, Height), 
					(PVisualStyle == ControlVisualStyles.Office2003), 
					Office2003BorderColors.Normal);
			}
			// The count check also guards the divisions below against division by zero.
			if (PItems.Count > 0)
			{
				Int32 MyIntStepWidth = 0;
				if (POrientation == StepNavigatorOrientations.Horizontal)
				{
					// Integer division, so a remainder is left unused at the far end. Example:
					// inner width 301 with 3 items gives cells of 100 and one spare pixel.
					MyIntStepWidth = MyContainerInnerRectangle.Width / this.PItems.Count;
				}
				else
				{
					MyIntStepWidth = MyContainerInnerRectangle.Height / this.PItems.Count;
				}

				// A single item gets no line.
				if (PItems.Count > 1)
				{
					Rectangle MyLineRectangle = Rectangle.Empty;
					if (this.POrientation == StepNavigatorOrientations.Horizontal)
					{
						// The line runs from the centre of the first cell to the centre of the
						// last and is centred across the other axis. Example: inner left 0, width
						// 300, height 60, 3 items, LineSize 2 gives x 50, y 29, width 200, height
						// 2.
						MyLineRectangle = new Rectangle((MyIntStepWidth / 2) + MyContainerInnerRectangle.Left, 
							(MyContainerInnerRectangle.Height - this.PLineSize) / 2 + MyContainerInnerRectangle.Top, 
							MyContainerInnerRectangle.Width - MyIntStepWidth, 
							PLineSize);
					}
					else
					{
						MyLineRectangle = new Rectangle((MyContainerInnerRectangle.Width - this.PLineSize) / 2 + MyContainerInnerRectangle.Left, 
							(MyIntStepWidth / 2) + MyContainerInnerRectangle.Top,
							PLineSize, 
							MyContainerInnerRectangle.Height - MyIntStepWidth);
					}

					// The Office styles take the line colour from the theme and use LinePaintStyle
					// only for its Transparent check. A Transparent line style falls through to
					// LinePaintStyle.Paint.
					if ((PVisualStyle == ControlVisualStyles.Office2007) && (PLinePaintStyle.PaintType != PaintTypes.Transparent))
					{
						Brush MyOffice2007Brush = new SolidBrush(PBorderStyle.GetOffice2007BorderColor(POffice2007Scheme, ControlStates.Normal));
						e.Graphics.FillRectangle(MyOffice2007Brush, MyLineRectangle);
						MyOffice2007Brush.Dispose();
					}
					else if ((PVisualStyle == ControlVisualStyles.Office2003) && (PLinePaintStyle.PaintType != PaintTypes.Transparent))
					{
						SolidBrush MySolidBrush = new SolidBrush(Office2003Colors.MenuBorder);
						e.Graphics.FillRectangle(MySolidBrush, MyLineRectangle);
						MySolidBrush.Dispose();
					}
					else
					{
						PLinePaintStyle.Paint(e.Graphics, MyLineRectangle);
					}
				}

				lock (PItems)
				{
					for (Int32 MyIntI = 0; MyIntI < PItems.Count; MyIntI++)
					{
						// Each item paints with clones of the shared item styles. The state
						// overrides below change only the clones, which are disposed at the end of
						// the iteration.
						BorderStyle MyBorderStyle = (BorderStyle)PItemStyle.SignBorderStyle.Clone();
						PaintStyle MyPaintStyle = (PaintStyle)PItemStyle.SignBackgroundStyle.Clone();
						TextStyle MyTextStyle = (TextStyle)PItemStyle.TextStyle.Clone();
						ForegroundImageStyle MyImageStyle = (ForegroundImageStyle)PItemStyle.ImageStyle.Clone();
						MyImageStyle.Image = PItems[MyIntI].Image.GetImage();
						ControlStates MyControlState = PItems[MyIntI].MyControlState;
						// Selected appearance is used only while the item is Normal, so hover and
						// pressed looks take precedence over selection.
						if ((MyIntI == PSelectedIndex) && (PItems[MyIntI].MyControlState == ControlStates.Normal))
						{
							MyControlState = ControlStates.Selected;
						}
						// Normal has no case, so a normal item paints with the unmodified base
						// styles.
						switch (MyControlState)
						{
							case ControlStates.Hover:
								PItemStyle.StateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyle);
								PItemStyle.StateStyles.HoverStyle.UpdateForegroundImageStyle(MyImageStyle);
								PItemStyle.StateStyles.HoverStyle.UpdatePaintStyle(MyPaintStyle);
								PItemStyle.StateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
								break;
							case ControlStates.Selected:
								PItemStyle.StateStyles.SelectedStyle.UpdateBorderStyle(MyBorderStyle);
								PItemStyle.StateStyles.SelectedStyle.UpdateForegroundImageStyle(MyImageStyle);
								PItemStyle.StateStyles.SelectedStyle.UpdatePaintStyle(MyPaintStyle);
								PItemStyle.StateStyles.SelectedStyle.UpdateTextStyle(MyTextStyle);
								break;
							case ControlStates.Pressed:
								PItemStyle.StateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyle);
								PItemStyle.StateStyles.PressedStyle.UpdateForegroundImageStyle(MyImageStyle);
								PItemStyle.StateStyles.PressedStyle.UpdatePaintStyle(MyPaintStyle);
								PItemStyle.StateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
								break;
						}
						Rectangle MyBoundsRectangle = Rectangle.Empty;
						// With RightToLeft set, horizontal cells are numbered from the right edge;
						// item 0 with cells of 100 occupies Right-100 to Right. Vertical layout is
						// the same in both directions.
						if (RightToLeft == RightToLeft.Yes)
						{
							if (POrientation == StepNavigatorOrientations.Horizontal)
							{
								MyBoundsRectangle = new Rectangle(MyContainerInnerRectangle.Right - ((MyIntI + 1) * MyIntStepWidth), 
									MyContainerInnerRectangle.Top, 
									MyIntStepWidth, 
									MyContainerInnerRectangle.Height);
							}
							else
							{
								MyBoundsRectangle = new Rectangle(MyContainerInnerRectangle.Left, 
									MyContainerInnerRectangle.Top + (MyIntI * MyIntStepWidth), 
									MyContainerInnerRectangle.Width, 
									MyIntStepWidth);
							}
						}
						else if (POrientation == StepNavigatorOrientations.Horizontal)
						{
							MyBoundsRectangle = new Rectangle(MyContainerInnerRectangle.Left + (MyIntI * MyIntStepWidth), 
								MyContainerInnerRectangle.Top, 
								MyIntStepWidth, 
								MyContainerInnerRectangle.Height);
						}
						else
						{
							MyBoundsRectangle = new Rectangle(MyContainerInnerRectangle.Left, 
								MyContainerInnerRectangle.Top + (MyIntI * MyIntStepWidth), 
								MyContainerInnerRectangle.Width, 
								MyIntStepWidth);
						}

						// The sign is centred in its cell. Example: a 100x60 cell at (0,0) with
						// SignSize 16x16 gives a sign at (42,22) sized 16x16.
						Rectangle MySignRectangle = new Rectangle((MyBoundsRectangle.Width - PItemStyle.SignSize.Width) / 2 + MyBoundsRectangle.Left, 
							(MyBoundsRectangle.Height - PItemStyle.SignSize.Height) / 2 + MyBoundsRectangle.Top, 
							PItemStyle.SignSize.Width, 
							PItemStyle.SignSize.Height);

						// The path comes from the base SignBorderStyle, not the state-adjusted
						// clone, so state overrides do not change the sign's shape.
						GraphicsPath MySignGraphicsPath = PItemStyle.SignBorderStyle.GetGraphicsPath(MySignRectangle);

						if (PVisualStyle == ControlVisualStyles.Office2007)
						{
							MyPaintStyle.PaintOffice2007BackgroundPath(e.Graphics, 
								MySignRectangle, 
								MySignGraphicsPath, 
								PItemStyle.Office2007Scheme, 
								Office2007BackgroundItem.ItemCheck, 
								MyControlState,
								(PItemStyle.SignBorderStyle.BorderType == BorderTypes.Flat));
							MyBorderStyle.PaintOffice2007WithGraphicsPath(e.Graphics, MySignGraphicsPath, PItemStyle.Office2007Scheme, MyControlState);
						}
						else
						{
							if (PVisualStyle == ControlVisualStyles.Office2003)
							{
								MyPaintStyle.PaintOffice2003Path(e.Graphics, 
									MySignRectangle, 
									MySignGraphicsPath, 
									PItemStyle.Office2003Scheme, 
									MyControlState,
									(PItemStyle.SignBorderStyle.BorderType == BorderTypes.Flat));
							}
							else
							{
								MyPaintStyle.PaintPath(e.Graphics, 
									MySignGraphicsPath, 
									MySignRectangle, 
									(PItemStyle.SignBorderStyle.BorderType == BorderTypes.Flat));
							}
							MyBorderStyle.PaintWithGraphicsPath(e.Graphics, 
								MySignGraphicsPath, 
								null, 
								(PVisualStyle == ControlVisualStyles.Office2003), 
								Office2003BorderColors.Normal);
						}
						MySignGraphicsPath.Dispose();

						// True, the Before order, places text below the sign (horizontal) or left
						// of it (vertical), and false places it above or to the right. After
						// therefore puts text above or to the right.
						Boolean MyBlnOrderBefore = true;
						switch (PItemOrder)
						{
							case StepNavigatorItemLineOrders.After:
								MyBlnOrderBefore = false;
								break;
							case StepNavigatorItemLineOrders.Before:
								MyBlnOrderBefore = true;
								break;
							case StepNavigatorItemLineOrders.CrossStartingAfter:
								// The cross orders alternate by index parity: CrossStartingAfter
								// gives false for index 0 and true for index 1, and
								// CrossStartingBefore the reverse.
								MyBlnOrderBefore = Convert.ToBoolean(MyIntI % 2);
								break;
							case StepNavigatorItemLineOrders.CrossStartingBefore:
								MyBlnOrderBefore = !Convert.ToBoolean(MyIntI % 2);
								break;
						}

						Rectangle MyTextImageRectangle = Rectangle.Empty;
						if (MyBlnOrderBefore)
						{
							if (POrientation == StepNavigatorOrientations.Horizontal)
							{
								MyTextImageRectangle = new Rectangle(MyBoundsRectangle.Left, 
									MySignRectangle.Bottom, 
									MyIntStepWidth, 
									MyBoundsRectangle.Bottom - MySignRectangle.Bottom);
							}
							else
							{
								MyTextImageRectangle = new Rectangle(MyBoundsRectangle.Left, 
									MyBoundsRectangle.Top, 
									MySignRectangle.Left - MyBoundsRectangle.Left, 
									MyBoundsRectangle.Height);
							}
						}
						else
						{
							if (POrientation == StepNavigatorOrientations.Horizontal)
							{
								MyTextImageRectangle = new Rectangle(MyBoundsRectangle.Left, 
									MyBoundsRectangle.Top, 
									MyIntStepWidth, 
									MySignRectangle.Top - MyBoundsRectangle.Top);
							}
							else
							{
								MyTextImageRectangle = new Rectangle(MySignRectangle.Right, 
									MyBoundsRectangle.Top, 
									MyBoundsRectangle.Right - MySignRectangle.Right, 
									MyBoundsRectangle.Height);
							}
						}

						// The layout uses the base TextStyle, while the paint below uses the
						// state-adjusted clone, so state overrides affect appearance but not
						// placement.
						RelationItemsRectangles MyItemRectangles = PItemStyle.TextStyle.CalculateTextImageItemRectangle(e.Graphics,
																					PItems[MyIntI].Text, 
																					MyImageStyle.RealImageSize, 
																					MyTextImageRectangle, 
																					RightToLeft, 
																					MyImageStyle.ImageAlign);
						MyTextStyle.PaintWithText(e.Graphics, MyItemRectangles.TextRectangle, RightToLeft, PItems[MyIntI].Text);
						MyImageStyle.Paint(e.Graphics, MyItemRectangles.ImageRectangle, RightToLeft);

						// The hit rectangle covers the sign and the text side, and leaves out the
						// empty part of the cell on the other side. Example: text below a sign at
						// y 22 in a cell of height 60 gives a hit area from y 22 to 60.
						if (MyBlnOrderBefore)
						{
							if (POrientation == StepNavigatorOrientations.Horizontal)
							{
								PItems[MyIntI].MyLastBounds = new Rectangle(MyBoundsRectangle.Left, 
									MySignRectangle.Top, 
									MyBoundsRectangle.Width, 
									MyBoundsRectangle.Bottom - MySignRectangle.Top);
							}
							else
							{
								PItems[MyIntI].MyLastBounds = new Rectangle(MyBoundsRectangle.Left, 
									MyBoundsRectangle.Top, 
									MySignRectangle.Right - MyBoundsRectangle.Left, 
									MyBoundsRectangle.Height);
							}
						}
						else
						{
							if (POrientation == StepNavigatorOrientations.Horizontal)
							{
								PItems[MyIntI].MyLastBounds = new Rectangle(MyBoundsRectangle.Left, 
									MyBoundsRectangle.Top, 
									MyBoundsRectangle.Width, 
									MySignRectangle.Bottom - MyBoundsRectangle.Top);
							}
							else
							{
								PItems[MyIntI].MyLastBounds = new Rectangle(MySignRectangle.Left, 
									MyBoundsRectangle.Top, 
									MyBoundsRectangle.Right - MySignRectangle.Left, 
									MyBoundsRectangle.Height);
							}
						}
						// The per-item clones are disposed here. The sign path was disposed right
						// after the sign was drawn.
						MyPaintStyle.Dispose();
						MyBorderStyle.Dispose();
						MyTextStyle.Dispose();
						MyImageStyle.Dispose();
					}
				}
			}
			// The base OnPaint is called last, so its Paint event handlers draw on top of
			// everything above.
			base.OnPaint(e);
		}
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			// The background image style refreshes its bitmap before the base class handles the
			// colour change.
			PBackgroundImageStyle.RefreshBitmap();
			base.OnSystemColorsChanged(e);
		}
		#endregion
	}
}
