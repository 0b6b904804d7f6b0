/*
 * Hosts one alert item as a WinForms control: painting is handed to the item's renderer, and mouse
 * input is sorted into title-button hits and clicks on the content area below the title. Mouse
 * moves update hover and pressed states and tooltips. A left mouse-down on an enabled button calls
 * OnTitleButtonClick, which hands the button to ProcessButtonAction to open or close a dropdown or
 * close the alert, and otherwise raises the parent's title-button event. The mouse handlers read
 * PAlert.Parent.AlertStyle directly, so an item with a parent must be assigned before the control
 * gets mouse input. While a dropdown is open, MyDropDownButton and MyDropDownContainer record it,
 * and the close handlers restore the button's state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Kept out of the designer and toolbox. Shared layout comes from the parent's AlertStyle, and
  /// each title button carries its own rectangle, hit-test path and state, which the handlers below
  /// change in place before invalidating.
  /// </summary>
  [DesignTimeVisible(false)]
  [ToolboxItem(false)]
  internal class NLAlertItemHostControl : Control
  {
    #region > globals <

    /// <summary>
    /// Alert being hosted; OnPaint tolerates null, but every mouse handler dereferences it and its
    /// Parent.
    /// </summary>
    protected NLAlertItem PAlert;
    
    /// <summary>
    /// Button whose tooltip was last shown, so CheckMouseMove does not reshow it on every move;
    /// HideToolTip resets it to null.
    /// </summary>
    private NLAlertButton MyLastToolTipButton;
    /// <summary>
    /// Popup created for a button's DropDownControl; non-null only from ProcessButtonAction opening
    /// it until MyDropDownContainer_DropDownClosed disposes it.
    /// </summary>
    private NLAlertDropDownContainer MyDropDownContainer;
    /// <summary>
    /// Button whose dropdown ProcessButtonAction last opened; a second click on the same button
    /// takes the closing branch, and OnMouseLeave skips its reset while this is set.
    /// </summary>
    private NLAlertButton MyDropDownButton;
    
    /// <summary>
    /// Hover state of the content area alone; title buttons keep their own state in
    /// MyButton.MyControlState.
    /// </summary>
    internal ControlStates MyControlState;

    #endregion

    #region > constructors <

    /// <summary>
    /// Specialized Control that just hosts an AlertItem!
    /// </summary>
    public NLAlertItemHostControl()
    {
      // ResizeRedraw repaints after a resize, and AllPaintingInWmPaint with DoubleBuffer draws
      // through a buffer in one pass to limit flicker; UserMouse lets the overrides below handle
      // the mouse.
      SetStyle(ControlStyles.ResizeRedraw |
                  ControlStyles.Selectable |
                  ControlStyles.UserMouse |
                  ControlStyles.AllPaintingInWmPaint |
                  ControlStyles.DoubleBuffer, true);
    }

    /// <summary>
    /// Runs the default constructor first, so the styles are set before the item is stored.
    /// </summary>
    public NLAlertItemHostControl(NLAlertItem alertItem)
      : this()
    {
      PAlert = alertItem;
    }

    #endregion

    #region > properties <


    /// <summary>
    /// Reads and writes the same field as PAlert; the setter does not invalidate, so a swapped item
    /// is drawn only at the next repaint.
    /// </summary>
    internal NLAlertItem AlertItem
    {
      get { return PAlert; }
      set { PAlert = value; }
    }

    #endregion

    #region > methods <

    /// <summary>
    /// Background erasing is skipped; everything visible comes from the renderer in OnPaint.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
      // Just do nothing so we get no background drawn!
    }

    /// <summary>
    /// Draws nothing when either the item or its renderer is null.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      if (PAlert != null)
      {
        if (PAlert.Renderer != null)
        {
          PAlert.Renderer.DrawAlert(e.Graphics);
        }
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      Point MyCursorPosition = new Point(e.X, e.Y);

      // Only the left button can press a title button; content clicks are handled in OnMouseClick.
      if (e.Button == MouseButtons.Left)
      {
        // Check all buttons and see if the mouse is hoovering a button
        CheckMouseDown(PAlert.Parent.AlertStyle.TitleButtonStyle.Buttons, MyCursorPosition);
      }
    }

    /// <summary>
    /// Marks the first enabled button under the cursor as Pressed and raises the click for it. A
    /// button already Pressed raises nothing; CheckMouseMove sets it back to Hover on the next move
    /// with no mouse button held.
    /// </summary>
    private void CheckMouseDown(NLAlertButtonCollection MyButtonCollection, Point MyCursorPosition)
    {
      foreach (NLAlertButton MyButton in MyButtonCollection)
      {
        if (MyButton.Enabled)
        {
          switch (MyButton.VisualStyle)
          {
            // The System style hit-tests against the plain rectangle, while the other styles use
            // the button's graphics path.
            case EditorButtonVisualStyles.System:
              // Handle System Click
              if (MyButton.MyButtonRectangle.Contains(MyCursorPosition))
              {
                if (MyButton.MyControlState != ControlStates.Pressed)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                  OnTitleButtonClick(new NLAlertButtonClickEventArgs(MyButton, PAlert));
                }
              }
              break;

            case EditorButtonVisualStyles.Standard:
              // Handle Standard Click
              if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition) )
              {
                if (MyButton.MyControlState != ControlStates.Pressed)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                  OnTitleButtonClick(new NLAlertButtonClickEventArgs(MyButton, PAlert));
                }
              }
              break;

            case EditorButtonVisualStyles.Office2003:
              // Handle Office2003 Click
              if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition) )
              {
                if (MyButton.MyControlState != ControlStates.Pressed)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                  OnTitleButtonClick(new NLAlertButtonClickEventArgs(MyButton, PAlert));
                }
              }
              break;

            case EditorButtonVisualStyles.Office2007:
              // Handle Office2007 Click
              if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition))
              {
                if (MyButton.MyControlState != ControlStates.Pressed)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                  OnTitleButtonClick(new NLAlertButtonClickEventArgs(MyButton, PAlert));
                }
              }
              break;
          }
        
        }
      }
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      base.OnMouseEnter(e);
      // Forgets the open dropdown on re-entry, so the next click on that button opens a dropdown
      // instead of taking the closing branch in ProcessButtonAction.
      if (MyDropDownButton != null)
      {
        MyDropDownButton = null;
      }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);

      // While a dropdown is open, leaving the control keeps the states, so the dropdown button
      // stays drawn as it is.
      if (MyDropDownButton == null)
      {
        if (MyControlState != ControlStates.Normal)
        {
          MyControlState = ControlStates.Normal;
          Invalidate();
        }
        // Resets hovered and pressed buttons and hides every button's tooltip, because no move
        // event arrives once the pointer is outside.
        foreach (NLAlertButton MyButton in PAlert.Parent.AlertStyle.TitleButtonStyle.Buttons)
        {
          if (MyButton.MyControlState == ControlStates.Hover || MyButton.MyControlState == ControlStates.Pressed)
          {
            MyButton.MyControlState = ControlStates.Normal;
            Invalidate(MyButton.MyButtonRectangle);
          }
          HideToolTip(MyButton);
        }
      }
    }

    /// <summary>
    /// First sets the cursor from the first button hit, or from the content or title area, and then
    /// always runs CheckMouseMove to update button states and tooltips.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
      // have we found the mouse hoover a button
      bool MyButtonFound = false;

      Point MyCursorPosition = new Point(e.X, e.Y);

      base.OnMouseMove(e);

      foreach (NLAlertButton MyButton in PAlert.Parent.AlertStyle.TitleButtonStyle.Buttons)
      {
        switch (MyButton.VisualStyle)
        {
          case EditorButtonVisualStyles.System:

            // Handle System Hover
            if (MyButton.MyButtonRectangle.Contains(MyCursorPosition))
            {
              Cursor = MyButton.Cursor;
              MyButtonFound = true;
            }
            break;

          case EditorButtonVisualStyles.Standard:
            // Handle Standard Hover
            if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition))
            {
              Cursor = MyButton.Cursor;
              MyButtonFound = true;
            }
            break;

          case EditorButtonVisualStyles.Office2003:
            // Handle Office2003 Hover
            if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition))
            {
              Cursor = MyButton.Cursor;
              MyButtonFound = true;
            }
            break;

          case EditorButtonVisualStyles.Office2007:
            // Handle Office2007 Hover
            if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition))
            {
              Cursor = MyButton.Cursor;
              MyButtonFound = true;
            }
            break;
        }
        // The break inside the switch only leaves the switch; this one stops the loop at the first
        // hit, so the first button in the collection wins when they overlap.
        if (MyButtonFound) break;
      }

      if (!MyButtonFound)
      {
        // The content area is the client area minus the title strip. For a 200x100 client and
        // TitleHeight 24 with the title visible, it becomes Y 24 and height 76; with the title
        // hidden or of height 0 the whole client counts.
        Rectangle MyContentRect = ClientRectangle;

        if (PAlert.Parent.AlertStyle.TitleHeight > 0 && PAlert.Parent.AlertStyle.TitleVisible)
        {
          MyContentRect.Height -= PAlert.Parent.AlertStyle.TitleHeight;
          MyContentRect.Y += PAlert.Parent.AlertStyle.TitleHeight;
        }

        // The content area takes the style's ContentCursor and goes to Hover only from Normal; the
        // title strip outside any button reverts to the default cursor and Normal.
        if (MyContentRect.Contains(MyCursorPosition))
        {
          Cursor = PAlert.Parent.AlertStyle.ContentCursor;
          if (MyControlState == ControlStates.Normal)
          {
            MyControlState = ControlStates.Hover;
            Invalidate();
          }
        }
        else
        {
          Cursor = Cursors.Default;
          if (MyControlState != ControlStates.Normal)
          {
            MyControlState = ControlStates.Normal;
            Invalidate();
          }
        }

        // Moving over no button drops the open-dropdown marker, so OnMouseLeave will reset states
        // again.
        if (MyDropDownButton != null)
        {
          MyDropDownButton = null;
        }
      }

      // Check all buttons and see if the mouse is hovering a button
      CheckMouseMove(PAlert.Parent.AlertStyle.TitleButtonStyle.Buttons, MyCursorPosition, e);

    }

    /// <summary>
    /// Computes the same content area as OnMouseMove; a left click inside it makes this item active
    /// and then raises the parent's content click, in that order.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      if (e.Button == MouseButtons.Left)
      {
        Rectangle MyContentRect = ClientRectangle;

        if (PAlert.Parent.AlertStyle.TitleHeight > 0 && PAlert.Parent.AlertStyle.TitleVisible)
        {
          MyContentRect.Height -= PAlert.Parent.AlertStyle.TitleHeight;
          MyContentRect.Y += PAlert.Parent.AlertStyle.TitleHeight;
        }

        if (MyContentRect.Contains(e.Location))
        {

          PAlert.Parent.SetActiveItem(PAlert);
          PAlert.Parent.RaiseContentClick(PAlert);
        }
      }
    }

    /// <summary>
    /// Updates every enabled button on each move. A hit with no mouse button held goes to Hover, a
    /// hit with the left button held goes to Pressed, and a miss goes back to Normal with its
    /// tooltip hidden.
    /// </summary>
    private void CheckMouseMove(NLAlertButtonCollection MyButtonCollection, Point MyCursorPosition, MouseEventArgs e)
    {
      foreach (NLAlertButton MyButton in MyButtonCollection)
      {
        if (MyButton.Enabled)
        {
          switch (MyButton.VisualStyle)
          {
            case EditorButtonVisualStyles.System:

              // Handle System Hover
              if (MyButton.MyButtonRectangle.Contains(MyCursorPosition))
              {
                if (MyButton.MyControlState != ControlStates.Hover && e.Button == MouseButtons.None)
                {
                  MyButton.MyControlState = ControlStates.Hover;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                else if (MyButton.MyControlState != ControlStates.Pressed && e.Button == MouseButtons.Left)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                // Shows the tooltip once per entry into a button; MyLastToolTipButton stays set
                // until HideToolTip runs.
                if (MyLastToolTipButton != MyButton)
                {
                  ShowToolTip(MyButton, e.Location);
                }
              }
              else
              {
                // Only a change to Normal hides the tooltip, so buttons already Normal do not call
                // HideToolTip on every move.
                if (MyButton.MyControlState != ControlStates.Normal)
                {
                  MyButton.MyControlState = ControlStates.Normal;
                  Invalidate(MyButton.MyButtonRectangle);
                  HideToolTip(MyButton);
                }
              }
              break;

            case EditorButtonVisualStyles.Standard:
              // Handle Standard Hover
              if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition) )
              {
                if (MyButton.MyControlState != ControlStates.Hover && e.Button == MouseButtons.None)
                {
                  MyButton.MyControlState = ControlStates.Hover;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                else if (MyButton.MyControlState != ControlStates.Pressed && e.Button == MouseButtons.Left)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                if (MyLastToolTipButton != MyButton)
                {
                  ShowToolTip(MyButton, e.Location);
                }
              }
              else
              {
                if (MyButton.MyControlState != ControlStates.Normal)
                {
                  MyButton.MyControlState = ControlStates.Normal;
                  Invalidate(MyButton.MyButtonRectangle);
                  HideToolTip(MyButton);
                }
              }
              break;

            case EditorButtonVisualStyles.Office2003:
              // Handle Office2003 Hover
              if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition) )
              {
                if (MyButton.MyControlState != ControlStates.Hover && e.Button == MouseButtons.None)
                {
                  MyButton.MyControlState = ControlStates.Hover;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                else if (MyButton.MyControlState != ControlStates.Pressed && e.Button == MouseButtons.Left)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                if (MyLastToolTipButton != MyButton)
                {
                  ShowToolTip(MyButton, e.Location);
                }
              }
              else
              {
                if (MyButton.MyControlState != ControlStates.Normal)
                {
                  MyButton.MyControlState = ControlStates.Normal;
                  Invalidate(MyButton.MyButtonRectangle);
                  HideToolTip(MyButton);
                }
              }
              break;

            case EditorButtonVisualStyles.Office2007:
              // Handle Office2007 Hover
              if (MyButton.MyGraphicsPath.IsVisible(MyCursorPosition))
              {
                if (MyButton.MyControlState != ControlStates.Hover && e.Button == MouseButtons.None)
                {
                  MyButton.MyControlState = ControlStates.Hover;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                else if (MyButton.MyControlState != ControlStates.Pressed && e.Button == MouseButtons.Left)
                {
                  MyButton.MyControlState = ControlStates.Pressed;
                  Invalidate(MyButton.MyButtonRectangle);
                }
                if (MyLastToolTipButton != MyButton)
                {
                  ShowToolTip(MyButton, e.Location);
                }
              }
              else
              {
                if (MyButton.MyControlState != ControlStates.Normal)
                {
                  MyButton.MyControlState = ControlStates.Normal;
                  Invalidate(MyButton.MyButtonRectangle);
                  HideToolTip(MyButton);
                }
              }
              break;
          }
        
        }
      }
    }

    /// <summary>
    /// Walks the button's tooltip extenders and uses the first one whose item for this button is
    /// not a default item. It converts the client point to screen coordinates and shows the tooltip
    /// with its delay; with no such extender, nothing is shown or recorded.
    /// </summary>
    private void ShowToolTip(NLAlertButton MyButton, Point MyLocation)
    {
      foreach (KRichToolTip MyToolTip in MyButton.MyRichToolTipExtenders)
      {
        KRichToolTipItem MyRichToolTipItem = MyToolTip.GetRichToolTip(MyButton);
        if (!MyRichToolTipItem.IsDefault)
        {
          MyRichToolTipItem.ShowWithDelay(PointToScreen(MyLocation));
          MyLastToolTipButton = MyButton;
          break;
        }
      }
    }

    /// <summary>
    /// Searches the extenders the same way as ShowToolTip and hides the first non-default item.
    /// MyLastToolTipButton is cleared only when one is found.
    /// </summary>
    private void HideToolTip(NLAlertButton MyButton)
    {
      foreach (KRichToolTip MyToolTip in MyButton.MyRichToolTipExtenders)
      {
        KRichToolTipItem MyRichToolTipItem = MyToolTip.GetRichToolTip(MyButton);
        if (!MyRichToolTipItem.IsDefault)
        {
          MyRichToolTipItem.Hide();
          MyLastToolTipButton = null;
          break;
        }
      }
    }

    /// <summary>
    /// Applies the control's own right-to-left mapping only when RightToLeft is Yes, and otherwise
    /// returns the alignment unchanged. It decides which way dropdowns open relative to the button.
    /// </summary>
    internal LeftRightAlignment InternalRtlTranslateLeftRight(LeftRightAlignment align)
    {
      // Mono swaps the alignment while RightToLeft is inherited, even when it resolves to No.
      return (RightToLeft == RightToLeft.Yes) ? RtlTranslateLeftRight(align) : align;
    }



    /// <summary>
    /// Hides the button's tooltip and makes this item active before the button's action runs. The
    /// parent's title-button event is raised only when ProcessButtonAction returns false: for a
    /// Close button, for other types, or for a dropdown button with no control or menu strip.
    /// </summary>
    protected virtual void OnTitleButtonClick(NLAlertButtonClickEventArgs e)
    {
      HideToolTip(e.NLAlertButton);
      PAlert.Parent.SetActiveItem(PAlert);
      if (!ProcessButtonAction(e.NLAlertButton))
      {
        PAlert.Parent.RaiseTitleButtonClick(PAlert, e.NLAlertButton);
      }
    }

    /// <summary>
    /// Returns true only when a dropdown was opened or closed by this click. MyDropDownButton keeps
    /// a value only in the opening case and is cleared otherwise.
    /// </summary>
    private bool ProcessButtonAction(NLAlertButton alertButton)
    {
      bool MyDropdownVisible = false;
      switch (alertButton.ButtonType)
      {

        case NLAlertButtonTypes.DropDown:

          // A second click on the button whose dropdown is open closes it. The container takes
          // priority because only one of it or the menu strip is in use per opening.
          if (MyDropDownButton != null && MyDropDownButton == alertButton)
          {
            // Closing already open dropdown
            if (MyDropDownContainer != null)
            {
              MyDropDownContainer.CloseDropDown();
            }
            else if (alertButton.DropDownContextMenuStrip != null)
            {
              alertButton.DropDownContextMenuStrip.Close();
            }
            MyDropDownButton = null;
            MyDropdownVisible = true;
          }
          else
          {
            MyDropDownButton = alertButton;

            // A dropdown button with neither a control nor a menu strip leaves MyDropdownVisible
            // false, so the click falls through to the parent's event.
            if (MyDropDownButton.DropDownControl != null || MyDropDownButton.DropDownContextMenuStrip != null)
            {
              Cursor = Cursors.Default;
              MyDropdownVisible = true;

              LeftRightAlignment MyAlignment = PAlert.Parent.AlertStyle.TitleButtonStyle.ButtonAlignment;

              // The position starts at the button's bottom-right corner in screen coordinates.
              // With the same dropdown and title alignment the dropdown's own width is subtracted,
              // so its right edge lines up with the button's right edge; otherwise the button
              // width is subtracted, so it starts at the button's left edge. Example: Right 100,
              // button width 16, dropdown width 150 gives X -50 or 84.
              if (MyDropDownButton.DropDownControl != null)
              {
                Point MyDropDownLocation = PointToScreen(new Point(MyDropDownButton.MyButtonRectangle.Right, MyDropDownButton.MyButtonRectangle.Bottom));

                if (MyDropDownButton.DropDownAlignment == LeftRightAlignment.Right)
                {
                  if (InternalRtlTranslateLeftRight(MyAlignment) == LeftRightAlignment.Right)
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.DropDownControl.Width, MyDropDownLocation.Y);
                  }
                  else
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.MyButtonRectangle.Width, MyDropDownLocation.Y);
                  }
                }
                else
                {
                  if (InternalRtlTranslateLeftRight(MyAlignment) == LeftRightAlignment.Right)
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.MyButtonRectangle.Width, MyDropDownLocation.Y);
                  }
                  else
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.DropDownControl.Width, MyDropDownLocation.Y);
                  }
                }

                // A new container is made on each opening; its closed handler disposes it, so the
                // handler is never attached twice.
                MyDropDownContainer = new NLAlertDropDownContainer();

                // Maps the button's shadow setting onto the container's shadow type: Normal to
                // None, Rounded to Rectangle, System to System. Any other value leaves the
                // container's default.
                switch (MyDropDownButton.DropDownShadowType)
                {
                  case DropDownShadowTypes.Normal:
                    MyDropDownContainer.ShadowType = DropDownShadowType.None;
                    break;
                  case DropDownShadowTypes.Rounded:
                    MyDropDownContainer.ShadowType = DropDownShadowType.Rectangle;
                    break;
                  case DropDownShadowTypes.System:
                    MyDropDownContainer.ShadowType = DropDownShadowType.System;
                    break;
                }

                // The interface is found by name, and a control that has it passes its region path
                // to the container.
                if (MyDropDownButton.DropDownControl.GetType().GetInterface("IRegionPath") != null)
                {
                  MyDropDownContainer.RegionPath = ((IRegionPath)MyDropDownButton.DropDownControl).RegionPath;
                }

                // The handler is attached before showing so that a close is always seen. Focus
                // goes to the hosted control after it is shown.
                MyDropDownContainer.DropDownClosed += new EventHandler(MyDropDownContainer_DropDownClosed);
                MyDropDownContainer.ShowDropDown(MyDropDownButton.DropDownControl, MyDropDownLocation, 255);
                MyDropDownButton.DropDownControl.Focus();

              }
              else if (MyDropDownButton.DropDownContextMenuStrip != null)
              {
                // Same placement rules as for a dropdown control, using the menu strip's width.
                Point MyDropDownLocation = PointToScreen(new Point(MyDropDownButton.MyButtonRectangle.Right, MyDropDownButton.MyButtonRectangle.Bottom));

                if (MyDropDownButton.DropDownAlignment == LeftRightAlignment.Right)
                {
                  if (InternalRtlTranslateLeftRight(MyAlignment) == LeftRightAlignment.Right)
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.DropDownContextMenuStrip.Width, MyDropDownLocation.Y);
                  }
                  else
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.MyButtonRectangle.Width, MyDropDownLocation.Y);
                  }
                }
                else
                {
                  if (InternalRtlTranslateLeftRight(MyAlignment) == LeftRightAlignment.Right)
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.MyButtonRectangle.Width, MyDropDownLocation.Y);
                  }
                  else
                  {
                    MyDropDownLocation = new Point(MyDropDownLocation.X - MyDropDownButton.DropDownContextMenuStrip.Width, MyDropDownLocation.Y);
                  }
                }
                MyDropDownButton.DropDownContextMenuStrip.Closed += new ToolStripDropDownClosedEventHandler(MyDropDownContextMenuStrip_Closed);
                MyDropDownButton.DropDownContextMenuStrip.Show(MyDropDownLocation);
              }
            }
          }
          break;

        // Closes the alert and returns false, so the parent's title-button event is still raised
        // for a Close button.
        case NLAlertButtonTypes.Close:
          
          PAlert.Close();
          break;
      }

      if (!MyDropdownVisible)
      {
        MyDropDownButton = null;
      }

      return MyDropdownVisible;
    }

    /// <summary>
    /// Runs when the container closes. The dropdown button returns to Hover if the cursor is still
    /// over it, and to Normal otherwise. MyDropDownButton stays set, so the next click on that
    /// button takes the closing branch unless a move or re-entry clears it.
    /// </summary>
    private void MyDropDownContainer_DropDownClosed(object sender, EventArgs e)
    {

      if (MyDropDownButton != null)
      {
        Point MyCursorPosition = PointToClient(Cursor.Position);
        if (MyDropDownButton.MyButtonRectangle.Contains(MyCursorPosition))
        {
          MyDropDownButton.MyControlState = ControlStates.Hover;
        }
        else
        {
          MyDropDownButton.MyControlState = ControlStates.Normal;
        }
      }
      // The container is disposed and released here, which ends the open state that
      // ProcessButtonAction checks.
      MyDropDownContainer.Dispose();
      MyDropDownContainer = null;
      Invalidate();
    }

    /// <summary>
    /// Detaches itself first, because the strip belongs to the button and gets another handler on
    /// every opening.
    /// </summary>
    private void MyDropDownContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      ((ToolStripDropDown)sender).Closed -= new ToolStripDropDownClosedEventHandler(MyDropDownContextMenuStrip_Closed);
      // Restores the button's state from the cursor position as in the container handler, but
      // repaints only when a dropdown button is still recorded.
      if (MyDropDownButton != null)
      {
        Point MyCursorPosition = PointToClient(Cursor.Position);
        if (MyDropDownButton.MyButtonRectangle.Contains(MyCursorPosition))
        {
          MyDropDownButton.MyControlState = ControlStates.Hover;
        }
        else
        {
          MyDropDownButton.MyControlState = ControlStates.Normal;
        }
        Invalidate();
      }
    }

    #endregion
  }
}
