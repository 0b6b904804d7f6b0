/*
 * Paints one alert item on its host control, using the AlertStyle of the alert that owns the item.
 * DrawAlert first sizes the content area, then, if the title is visible, lays out and paints the
 * title background, title text and title buttons. It then paints the body background, the
 * background image, the icon and the description text, and finally the border. The layout pass
 * stores a rectangle on each title button before that button's DrawButton is called. Each area is
 * clipped while it is drawn and the clip is reset afterwards.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using Draterio.Windows.Forms.v1.Common;

    /// <summary>
    /// Keeps no state but the owning item; sizes, styles and flags are read again from the item and
    /// its parent's AlertStyle on every paint.
    /// </summary>
    internal class NLAlertRenderer
    {

        #region ' Fields '

        private NLAlertItem POwnerItem;

        #endregion

        #region ' Constructors / Destructors '

        /// <summary>
        /// A null owner is accepted; DrawAlert then paints nothing.
        /// </summary>
        public NLAlertRenderer(NLAlertItem ownerItem)
        {
            this.POwnerItem = ownerItem;
        }

        #endregion

        #region ' Methods '

        internal void DrawAlert(Graphics MyGraphics)
        {
            // An item removed from its NLAlert has no style to paint with
            if (this.POwnerItem != null && this.POwnerItem.Parent != null)
            {
                // Rebuild the item's image styles if its images or the AlertStyle changed since
                this.POwnerItem.PrepareVisualItems();

                // The host's client area can be smaller than AlertStyle.Size in either dimension,
                // and the switch below handles that case.
                Rectangle MyContentRectangle = this.POwnerItem.AlertHostControl.ClientRectangle;

                // If this the boundries of the current rectangle are too small then create another client boundry
                if (MyContentRectangle.Width < this.POwnerItem.Parent.AlertStyle.Size.Width || MyContentRectangle.Height < this.POwnerItem.Parent.AlertStyle.Size.Height)
                {
                    // The animation direction chooses which edge the full-size area is anchored
                    // to; only the style-sized dimension is replaced, and any other AnimationType
                    // keeps the host rectangle. For example, a 200x40 host with a 200x100 style
                    // under TopToBottom gives Y = 40 - 100 = -60 and height 100, so only the
                    // bottom 40 rows of the alert fall inside the host.
                    switch (this.POwnerItem.AnimationType)
                    {
                        case AlertAnimationTypes.BottomToTop:
                            MyContentRectangle = new Rectangle(MyContentRectangle.X, MyContentRectangle.Y, MyContentRectangle.Width, this.POwnerItem.Parent.AlertStyle.Size.Height);
                            break;
                        case AlertAnimationTypes.LeftToRight:
                            // For example, host width 50 and style width 300 give X = 50 - 300 =
                            // -250, so the rightmost 50 columns are the visible part.
                            MyContentRectangle = new Rectangle(MyContentRectangle.Right - this.POwnerItem.Parent.AlertStyle.Size.Width, MyContentRectangle.Y, this.POwnerItem.Parent.AlertStyle.Size.Width, MyContentRectangle.Height);
                            break;
                        case AlertAnimationTypes.RightToLeft:
                            MyContentRectangle = new Rectangle(MyContentRectangle.X, MyContentRectangle.Y, this.POwnerItem.Parent.AlertStyle.Size.Width, MyContentRectangle.Height);
                            break;
                        case AlertAnimationTypes.TopToBottom:
                            MyContentRectangle = new Rectangle(MyContentRectangle.X, MyContentRectangle.Bottom - this.POwnerItem.Parent.AlertStyle.Size.Height, MyContentRectangle.Width, this.POwnerItem.Parent.AlertStyle.Size.Height);
                            break;
                    }
                }

                // Update the client rectangle, according to the alert's content
                Rectangle MyClientRectangle = MyContentRectangle;

                // Calculate Title Rectangle
                Rectangle MyTitleRectangle = new Rectangle(MyClientRectangle.Location, new Size(MyClientRectangle.Width, this.POwnerItem.Parent.AlertStyle.TitleVisible ? this.POwnerItem.Parent.AlertStyle.TitleHeight : 0));

                // The height is zero when TitleVisible is false, and then the whole title block,
                // including button layout, is skipped and the body fills the content area.
                if (MyTitleRectangle.Height > 0)
                {
                    // The body loses the title band from its top; a content area at Y 0 with
                    // height 100 and a 24-pixel title leaves a body at Y 24 with height 76.
                    MyClientRectangle.Height -= MyTitleRectangle.Height;
                    MyClientRectangle.Y += MyTitleRectangle.Height;

                    // Clip to the title area
                    MyGraphics.SetClip(MyTitleRectangle);

                    // Draw title background
                    switch (this.POwnerItem.Parent.AlertStyle.VisualStyle)
                    {
                        // Omni, the default, draws as Office2007
                        case ControlVisualStyles.Omni:
                        case ControlVisualStyles.Office2007:
                            this.POwnerItem.Parent.AlertStyle.TitleBackgroundStyle.PaintOffice2007Background(MyGraphics, MyTitleRectangle, this.POwnerItem.Parent.AlertStyle.TitleOffice2007Scheme, Office2007BackgroundItem.StatusBar, ControlStates.Normal);
                            break;
                        case ControlVisualStyles.Office2003:
                            this.POwnerItem.Parent.AlertStyle.TitleBackgroundStyle.PaintOffice2003(MyGraphics, MyTitleRectangle, this.POwnerItem.Parent.AlertStyle.TitleOffice2003Scheme, ControlStates.Normal);
                            break;
                        case ControlVisualStyles.Standard:
                            this.POwnerItem.Parent.AlertStyle.TitleBackgroundStyle.Paint(MyGraphics, MyTitleRectangle);
                            break;
                    }

                    // Calculate Title and buttons inner rectangle
                    Rectangle MyTitleButtonsRectangle;

                    // Set the inner rectangle to take care of the border line
                    MyTitleButtonsRectangle = this.POwnerItem.Parent.AlertStyle.BorderStyle.GetInnerRectangle(MyTitleRectangle);

                    // Calculate buttons size                       
                    Size MyButtonSize = Size.Empty;
                    // ButtonSize.Height is used only when it is positive and smaller than the
                    // inner title height; otherwise the button fills that height. With an inner
                    // height of 20, a setting of 16 gives 16, while 24 or 0 gives 20.
                    if (this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonSize.Height > 0)
                    {
                        if (MyTitleButtonsRectangle.Height > this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonSize.Height)
                        {
                            MyButtonSize.Height = this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonSize.Height;
                        }
                        else
                        {
                            MyButtonSize.Height = MyTitleButtonsRectangle.Height;
                        }
                    }
                    else
                    {
                        MyButtonSize.Height = MyTitleButtonsRectangle.Height;
                    }

                    // Width follows the same rule, capped by the inner title height. With an inner
                    // height of 20, a width setting of 12 gives 12, while 30 or 0 gives 20. Only
                    // the close-button rule below can make a button wider.
                    if (this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonSize.Width > 0)
                    {
                        if (MyTitleButtonsRectangle.Height > this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonSize.Width)
                        {
                            MyButtonSize.Width = this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonSize.Width;
                        }
                        else
                        {
                            MyButtonSize.Width = MyTitleButtonsRectangle.Height;
                        }
                    }
                    else
                    {
                        MyButtonSize.Width = MyTitleButtonsRectangle.Height;
                    }

                    // Calculate each button 
                    foreach (NLAlertButton MyNLButton in this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.Buttons)
                    {
                        // Calculate the actual content (mostly the text) size
                        Size MyButtonContentSize = MyNLButton.TextStyle.CalculateTextImageContentSize(MyGraphics, MyNLButton.ForegroundImageStyle.RealImageSize, this.POwnerItem.AlertHostControl.RightToLeft);

                        // Text that is empty or only whitespace gets no border allowance;
                        // otherwise the button width minus the inner width of a button-sized
                        // border box is added to the content width.
                        if (MyNLButton.Text.Trim() != string.Empty)
                        {
                            // Add the border width to the button 
                            MyButtonContentSize.Width += (MyButtonSize.Width - this.POwnerItem.Parent.AlertStyle.BorderStyle.GetInnerRectangle(new Rectangle(Point.Empty, MyButtonSize), MyTitleButtonsRectangle).Width);
                        }


                        // A separate value, so widening one close button leaves the shared
                        // MyButtonSize unchanged for the buttons after it.
                        Size MyRealButtonSize = new Size(MyButtonSize.Width, MyButtonSize.Height);
                        // if its a close button, make sure its wide enough to bear that text
                        if (MyNLButton.ButtonType == NLAlertButtonTypes.Close && MyRealButtonSize.Width < MyButtonContentSize.Width)
                            MyRealButtonSize.Width = MyButtonContentSize.Width;

                        // Calculate the position of the button
                        if (this.POwnerItem.AlertHostControl.InternalRtlTranslateLeftRight(this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonAlignment) == LeftRightAlignment.Right)
                        {
                            // Right-aligned buttons are placed from the right edge inward in
                            // collection order, so the first button ends up rightmost. Each button
                            // is centred vertically: inner top 2, height 20 and button height 16
                            // give Y = (20 - 16) / 2 + 2 = 4.
                            MyNLButton.MyButtonRectangle = new Rectangle(MyTitleButtonsRectangle.Right - MyRealButtonSize.Width, ((MyTitleButtonsRectangle.Height - MyRealButtonSize.Height) / 2) + MyTitleButtonsRectangle.Top, MyRealButtonSize.Width, MyRealButtonSize.Height);
                            // Shrinking the width by the button plus ButtonGap, while Left stays
                            // fixed, keeps later buttons and the title text clear of this button.
                            MyTitleButtonsRectangle.Width -= MyRealButtonSize.Width + this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonGap;
                        }
                        else
                        {
                            // Left-aligned buttons run left to right, and the remaining
                            // rectangle's Left moves past each button and gap, so the title text
                            // starts after the last button.
                            MyNLButton.MyButtonRectangle = new Rectangle(MyTitleButtonsRectangle.Left, ((MyTitleButtonsRectangle.Height - MyRealButtonSize.Height) / 2) + MyTitleButtonsRectangle.Top, MyRealButtonSize.Width, MyRealButtonSize.Height);
                            MyTitleButtonsRectangle = new Rectangle(MyTitleButtonsRectangle.Left + MyRealButtonSize.Width + this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonGap, MyTitleButtonsRectangle.Top, MyTitleButtonsRectangle.Width - MyRealButtonSize.Width - this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.ButtonGap, MyTitleButtonsRectangle.Height);
                        }
                    }

                    // Draw the title text
                    this.POwnerItem.Parent.AlertStyle.TitleTextStyle.PaintWithText(MyGraphics, MyTitleButtonsRectangle, this.POwnerItem.AlertHostControl.RightToLeft, this.POwnerItem.TitleText);

                    // Draw buttons
                    foreach (NLAlertButton MyNLButton in this.POwnerItem.Parent.AlertStyle.TitleButtonStyle.Buttons)
                    {
                        // Buttons are painted after the title text so they sit on top of it, and
                        // only once every button has its MyButtonRectangle from the layout loop.
                        MyNLButton.DrawButton(MyGraphics, this.POwnerItem.AlertHostControl.RightToLeft);
                    }

                    // Reset the clipping to get back ready for the next
                    MyGraphics.ResetClip();
                }

                // Update Client Rectangle clip
                MyGraphics.SetClip(MyClientRectangle);

                // Draw background 
                switch (this.POwnerItem.Parent.AlertStyle.VisualStyle)
                {
                    // As in the title, Omni paints the body with the Office2007 background.
                    case ControlVisualStyles.Omni:
                    case ControlVisualStyles.Office2007:
                        this.POwnerItem.Parent.AlertStyle.BackgroundStyle.PaintOffice2007Background(MyGraphics, MyClientRectangle, this.POwnerItem.Parent.AlertStyle.Office2007Scheme, Office2007BackgroundItem.Form, ControlStates.Normal);
                        break;
                    case ControlVisualStyles.Office2003:
                        this.POwnerItem.Parent.AlertStyle.BackgroundStyle.PaintOffice2003(MyGraphics, MyClientRectangle, this.POwnerItem.Parent.AlertStyle.Office2003Scheme, ControlStates.Normal);
                        break;
                    case ControlVisualStyles.Standard:
                        this.POwnerItem.Parent.AlertStyle.BackgroundStyle.Paint(MyGraphics, MyClientRectangle);
                        break;
                }

                // Draw background image
                this.POwnerItem.MyBackgroundImageStyle.Paint(MyGraphics, MyClientRectangle, this.POwnerItem.AlertHostControl.RightToLeft, MyClientRectangle);

                // Calculate Description Text area
                Rectangle MyDescriptionTextArea = this.POwnerItem.Parent.AlertStyle.BorderStyle.GetInnerRectangle(MyContentRectangle);
                // Keeps the border-inset left edge and width of the content area but starts at the
                // body top, so the description sits below the title. For example, an inner content
                // rectangle running from Y 1 to bottom 99 with the body top at 24 gives Y 24 and
                // height 75.
                MyDescriptionTextArea = new Rectangle(MyDescriptionTextArea.Left, MyClientRectangle.Top, MyDescriptionTextArea.Width, MyDescriptionTextArea.Bottom - MyClientRectangle.Top);

                // Draw icon and text
                TextStyle MyTextStyle = (TextStyle)this.POwnerItem.Parent.AlertStyle.DescriptionTextStyle.Clone();

                // The hover changes go only into the clone made above, so the shared
                // DescriptionTextStyle used for the non-hover state is not altered.
                if (this.POwnerItem.AlertHostControl.MyControlState == ControlStates.Hover)
                {
                    this.POwnerItem.Parent.AlertStyle.StateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
                }

                // Splits the description area between the foreground image and the text, using the
                // image's real size and its ImageAlign.
                RelationItemsRectangles MyRects = MyTextStyle.CalculateTextImageItemRectangle(MyGraphics, this.POwnerItem.DescriptionText, this.POwnerItem.MyForegroundImageStyle.RealImageSize, MyDescriptionTextArea, this.POwnerItem.AlertHostControl.RightToLeft, this.POwnerItem.MyForegroundImageStyle.ImageAlign);
                this.POwnerItem.MyForegroundImageStyle.Paint(MyGraphics, MyRects.ImageRectangle, this.POwnerItem.AlertHostControl.RightToLeft);
                MyTextStyle.PaintWithText(MyGraphics, MyRects.TextRectangle, this.POwnerItem.AlertHostControl.RightToLeft, this.POwnerItem.DescriptionText);

                // Disposes only the clone; the shared DescriptionTextStyle stays alive.
                MyTextStyle.Dispose();

                // Reset the clip for the next one 
                MyGraphics.ResetClip();

                // Draw border
                if (this.POwnerItem.Parent.AlertStyle.VisualStyle == ControlVisualStyles.Office2007 || this.POwnerItem.Parent.AlertStyle.VisualStyle == ControlVisualStyles.Omni)
                {
                    // The border uses the host's full client rectangle, not the possibly shifted
                    // content rectangle, and is drawn after the clip reset so it frames the whole
                    // visible host.
                    this.POwnerItem.Parent.AlertStyle.BorderStyle.PaintOffice2007(MyGraphics, this.POwnerItem.AlertHostControl.ClientRectangle, this.POwnerItem.AlertHostControl.ClientRectangle, this.POwnerItem.Parent.AlertStyle.Office2007Scheme, ControlStates.Normal);
                }
                else
                {
                    // Standard and Office2003 share the plain border painter; the boolean argument
                    // is true only for Office2003.
                    this.POwnerItem.Parent.AlertStyle.BorderStyle.Paint(MyGraphics, this.POwnerItem.AlertHostControl.ClientRectangle, (this.POwnerItem.Parent.AlertStyle.VisualStyle == ControlVisualStyles.Office2003), Office2003BorderColors.Default);
                }
            }
        }
        #endregion
    }
}
