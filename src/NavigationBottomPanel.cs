/*
 * Lays out, paints and handles the mouse for the strip along the bottom of an NLNavigationList: a
 * row of group icons ending just left of a custom button at the right edge. ReDisplayBottomGroups
 * gives each group that fits a 24-pixel slot and marks the rest as not shown. OnPaint then asks
 * the renderer to draw the strip and lets each showable group paint itself. A press on the custom
 * button rebuilds one reusable context menu and opens it beside the button. The menu holds
 * commands to show more or fewer groups, a submenu that toggles each group's visibility, and
 * entries for visible groups that did not fit.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using System.Drawing.Design;
  using Draterio.Windows.Forms.v1.Common;

  /// <summary>this class provides a base navigation panel</summary>
  public class NavigationBottomPanel
  {

    #region Variables

    /// <summary> Bottom Panel normal height</summary>
    public const int DEF_BOTTOM_HEIGHT = 30;
    /// <summary> Custom Button size</summary>
    public const int DEF_ITEM_SIZE = 24;
    /// <summary> Space between groups on the Panel</summary>
    public const int DEF_ITEM_SPACE = 6;

    /// <summary>get or set the list bar</summary>
    protected NLNavigationList POwnerListBar;

    /// <summary>
    /// Current look of the custom button (normal, hover or pressed), read and written through
    /// CustomButtPaintType.
    /// </summary>
    private CollapseButtonPaintType PCBPType;

    /// <summary>
    /// Created once in the constructor and reused; its items are rebuilt on every press of the
    /// custom button.
    /// </summary>
    protected ContextMenuStrip PContextMenuStrip;
    private ToolStripMenuItem PmnShowMoreGroup;
    private ToolStripMenuItem PmnShowFewerGroup;
    private ToolStripMenuItem PmnAddRemoveGroup;
    #endregion

    #region Init methods

    /// <summary>Initializes a new instance of the <see cref="NavigationBottomPanel" /> class.</summary>
    public NavigationBottomPanel(NLNavigationList Owner)
    {
      this.POwnerListBar = Owner;
      this.PContextMenuStrip = new ContextMenuStrip();
      // Each time the menu opens, every item's text color is reset to the system menu text color.
      this.PContextMenuStrip.Opening += delegate(object sender, System.ComponentModel.CancelEventArgs e)
      {
                foreach (ToolStripItem TSI in this.PContextMenuStrip.Items)
        {
          TSI.ForeColor = SystemColors.MenuText;
        }
      };
      this.PContextMenuStrip.Closed += delegate(object sender, ToolStripDropDownClosedEventArgs e)
      {
      };

      this.PmnShowMoreGroup = new ToolStripMenuItem();
      this.PmnShowMoreGroup.Text = "Show more Groups";
      // Show more Groups asks the owner for MoveUp and Show fewer Groups for MoveDown; the owner
      // decides what each move does.
      this.PmnShowMoreGroup.Click += delegate(object sender, EventArgs e)
                                     {
                                       this.POwnerListBar.MoveGroups(MoveType.MoveUp);
                                     };

      this.PmnShowFewerGroup = new ToolStripMenuItem();
      this.PmnShowFewerGroup.Text = "Show fewer Groups";
      this.PmnShowFewerGroup.Click += delegate(object sender, EventArgs e)
                                      {
                                        this.POwnerListBar.MoveGroups(MoveType.MoveDown);
                                      };

      // Gets no click handler of its own; BuildContextMenuItems fills its submenu with one toggle
      // per group.
      this.PmnAddRemoveGroup = new ToolStripMenuItem();
      this.PmnAddRemoveGroup.Text = "Add or Remove Group";
    }
    #endregion

    #region Properties

    /// <summary>get or set the NLListBar</summary>
    public NLNavigationList OwnerListBar
    {
      get { return this.POwnerListBar; }
      set { this.POwnerListBar = value; }
    }

    /// <summary>get the bounds of the Panel</summary>
    public Rectangle Bounds
    {
      get
      {
        // Empty when there is no owner; otherwise a strip of DEF_BOTTOM_HEIGHT along the owner's
        // bottom edge, so a 200 x 400 owner gives (0, 370, 200, 30).
        Rectangle R = Rectangle.Empty;
        if (this.POwnerListBar != null)
        {
          R = new Rectangle(0, this.POwnerListBar.Height - NavigationBottomPanel.DEF_BOTTOM_HEIGHT, this.POwnerListBar.Width, NavigationBottomPanel.DEF_BOTTOM_HEIGHT);
        }

        return R;
      }
    }

    
    /// <summary>get the bounds of the Custom Button</summary>
    public Rectangle CustomButtonRect
    {
      get
      {
        Rectangle R = Rectangle.Empty;

        // A slot DEF_ITEM_SIZE wide at the right end of Bounds, with the panel's full height: for
        // the 200 x 400 owner this is (176, 370, 24, 30). With no owner, Bounds is empty and this
        // rectangle has zero height, so Contains never matches it.
        Rectangle BottomPanelRect = this.Bounds;
        int iTop = BottomPanelRect.Top;
        int iLeft = BottomPanelRect.Width - NavigationBottomPanel.DEF_ITEM_SIZE;

        R = new Rectangle(iLeft, iTop, NavigationBottomPanel.DEF_ITEM_SIZE, BottomPanelRect.Height);

        return R;
      }
    }
    #endregion

    #region Misc methods

    #region ReDisplayBottomGroups

    /// <summary>
    /// Gives slots to the visible groups from startIndex onward (every group in design mode), at
    /// most bottomGroupsCount of them and no more than fit, and marks the later ones CanBeShown
    /// false. Hidden groups are left untouched, and an out-of-range startIndex changes nothing.
    /// </summary>
    internal void ReDisplayBottomGroups(int startIndex, int bottomGroupsCount)
    {

      if (this.POwnerListBar != null)
      {
        // Lets find out how much space there is for groups
        int iCurPos = 0;

        // Lets calculate how many groups can be fitted to the ListBar
        Rectangle BRect = this.Bounds;
        // The custom button and a 4-pixel gap are reserved first, so a width of 200 gives (200 -
        // 24 - 4) / 24 = 7 slots. Widths under 28 give 0 or a negative count, and then no group
        // gets a slot.
        int MaxFittableItems = (BRect.Width - (NavigationBottomPanel.DEF_ITEM_SIZE) - 4) / NavigationBottomPanel.DEF_ITEM_SIZE;

        if (MaxFittableItems > bottomGroupsCount)
        {
          MaxFittableItems = bottomGroupsCount;
        }

        NLNavigationListGroup CurrentGroup = null;

        if (startIndex >= 0 && startIndex < this.POwnerListBar.Groups.Count)
        {
          for (int i = startIndex; i < this.POwnerListBar.Groups.Count; i++)
          {
            CurrentGroup = this.POwnerListBar.Groups[i];
            if (CurrentGroup.Visible || OwnerListBar.DesignMode)
            {
              if (iCurPos < MaxFittableItems)
              {
                CurrentGroup.CanBeShown = true;
                // The icons stand in a row that ends at the custom button, in the order of the groups
                CurrentGroup.CaptionRectangle = new Rectangle(BRect.Width - NavigationBottomPanel.DEF_ITEM_SIZE - 4 - (MaxFittableItems - iCurPos) * NavigationBottomPanel.DEF_ITEM_SIZE,
                  BRect.Top + (BRect.Height - NavigationBottomPanel.DEF_ITEM_SIZE) / 2, NavigationBottomPanel.DEF_ITEM_SIZE, NavigationBottomPanel.DEF_ITEM_SIZE);
                // With width 200 and three fitting groups, the lefts are 100, 124 and 148, so the
                // last icon ends at 172, four pixels before the custom button at 176. Each icon
                // sits 3 pixels below the strip top, which centres it vertically. The caption
                // rectangle also becomes the group's bounds.
                CurrentGroup.Bounds = CurrentGroup.CaptionRectangle;
                iCurPos++;
              }
              else
              {
                CurrentGroup.CanBeShown = false;
              }
            }
          }
        }
      }
    }
    #endregion

    #region Handlers

    #region virtual OnPaint
    /// <summary> this method is called when the panel must be drawing</summary>
    public virtual void OnPaint(Graphics graphic)
    {
      // Draws nothing when there is no owner.
      if (this.OwnerListBar != null)
      {
        // first draw the navigation panel
        if (this.OwnerListBar.Renderer is NLNavigationBarRenderer)
        {
          (this.OwnerListBar.Renderer as NLNavigationBarRenderer).DrawBottomPanel(graphic, this);
        }

        // Only groups after the owner's last displayed group index are considered, and of those
        // only the ones ReDisplayBottomGroups marked as showable, so painting depends on that
        // layout having run.
        NLNavigationListGroup Group = null;

        // lets go through displayed groups and ask them to draw
        for (int i = this.OwnerListBar.NavigationModeLastDisplayedGroupIndex + 1; i < this.OwnerListBar.Groups.Count; i++)
        {
          Group =
            this.OwnerListBar.Groups[i];
          if ( (Group.Visible) || (OwnerListBar.DesignMode) )
          {
            if (Group.CanBeShown)
            {
              Group.OnPaint(graphic);
            }
          }
        }
      }
    }
    #endregion

    #region virtual OnMouseDown
    /// <summary> this method is called when the panel is clicked down</summary>
    public virtual void OnMouseDown(Point location)
    {
      // Check whether the location is inside the Custom Button
      if (this.CustomButtonRect.Contains(location))
      {
        // Shows the button pressed while the menu is built; OnMouseUp or OnMouseLeave later
        // returns it to Normal.
        this.CustomButtPaintType = CollapseButtonPaintType.Selected;
        
        BuildContextMenuItems();

        bool separatorAdded = false;
        NLNavigationListGroup Group = null;
        ToolStripMenuItem menuItem = null;

        // After the fixed commands, adds one separator and then an entry for each visible group
        // that did not fit in the bottom row; the separator is added once, and only if at least
        // one such group exists.
        for (int iGrpCtr = 0; iGrpCtr < this.POwnerListBar.Groups.Count; iGrpCtr++)
        {
          Group = this.POwnerListBar.Groups[iGrpCtr];

          if (Group.Visible)
          {
            if (!Group.CanBeShown)
            {
              if (!separatorAdded)
              {
                separatorAdded = !separatorAdded;
                this.PContextMenuStrip.Items.Add(new ToolStripSeparator());
              }

              menuItem = new ToolStripMenuItem(Group.Caption, Group.Image);
              // The group's GroupTagInfo.Index is stored in the item's Name; the click handler
              // parses it back and uses it as the position in Groups to select.
              menuItem.Name = Group.GroupTagInfo.Index.ToString();
              menuItem.Click += delegate(object sender, EventArgs e)
                                {
                                  if ((this.POwnerListBar != null) && (sender is ToolStripMenuItem))
                                  {
                                    ToolStripMenuItem msSender = sender as ToolStripMenuItem;
                                    int iIndex = int.Parse(msSender.Name);

                                    NLNavigationListGroup FoundGroup = this.POwnerListBar.Groups[iIndex];
                                    if (FoundGroup != null)
                                    {
                                      this.POwnerListBar.SelectGroup(iIndex);
                                      this.POwnerListBar.Invalidate();
                                    }
                                  }
                                };

              this.PContextMenuStrip.Items.Add(menuItem);
            }
          }
        }

        Rectangle R = this.CustomButtonRect;
        // Enable states are set once the items exist; the menu opens at the button's right edge,
        // halfway down its height.
        this.SetContextMenuStripEnableState();
        this.PContextMenuStrip.Show(this.POwnerListBar, R.Right, R.Top + R.Height / 2);
      }  
      
      // The owner is invalidated after every press, on or off the button, so the pressed look gets
      // drawn.
      if (this.POwnerListBar != null)
      {
        this.POwnerListBar.Invalidate();
      }
    }
    #endregion

    #region virtual OnMouseMove
    /// <summary> this method is called when the mouse moves over the panel</summary>
    public virtual void OnMouseMove(Point location)
    {
      if (this.POwnerListBar != null)
      {
        // Check whether the location is inside the Custom Button
        CollapseButtonPaintType Old = this.CustomButtPaintType;
        
        // Only hover versus normal is decided here, so a button in the Selected state becomes
        // MouseOver or Normal on the next move. The owner is invalidated only when the look
        // changes, so moving within one area causes no repaint.
        if (this.CustomButtonRect.Contains(location))
        {
          this.CustomButtPaintType = CollapseButtonPaintType.MouseOver;
        }
        else
        {
          this.CustomButtPaintType = CollapseButtonPaintType.Normal;
        }

        if (Old != this.CustomButtPaintType)
        {
          if (this.POwnerListBar != null)
          {
            this.POwnerListBar.Invalidate();
          }
        }
      }
    }
    #endregion

    #region OnMouseUp
    /// <summary> this method is called when the panel is clicked up</summary>
    public void OnMouseUp(Point location)
    {
      // Returns the button to Normal wherever the mouse is released, repainting only when that
      // changes its look.
      CollapseButtonPaintType Old = this.CustomButtPaintType;
      this.CustomButtPaintType = CollapseButtonPaintType.Normal;

      if (Old != this.CustomButtPaintType)
      {
        if (this.POwnerListBar != null)
        {
          this.POwnerListBar.Invalidate();
        }
      }
    }
    #endregion

    #region OnMouseLeave
    /// <summary> this method is called when the mouse leaves the panel</summary>
    public void OnMouseLeave(EventArgs e)
    {
      if (this.POwnerListBar != null)
      {
        CollapseButtonPaintType Old = this.CustomButtPaintType;
        
        this.CustomButtPaintType = CollapseButtonPaintType.Normal;

        if (Old != this.CustomButtPaintType)
        {
          if (this.POwnerListBar != null)
          {
            this.POwnerListBar.Invalidate();
          }
        }
      }
    }
    #endregion

    #endregion

    #region ContextMenu
    internal CollapseButtonPaintType CustomButtPaintType
    {
      get { return this.PCBPType; }
      set { this.PCBPType = value; }
    }

    /// <summary> Builds the list of context menu items</summary>
    private void BuildContextMenuItems()
    {
      // Both lists are cleared first so each press starts fresh; the three fixed commands always
      // come first, ahead of anything OnMouseDown appends.
      this.PContextMenuStrip.Items.Clear();
      this.PmnAddRemoveGroup.DropDownItems.Clear();


      // Fill in the Context Menu
      this.PContextMenuStrip.Items.Add(this.PmnShowMoreGroup);
      this.PContextMenuStrip.Items.Add(this.PmnShowFewerGroup);
      this.PContextMenuStrip.Items.Add(this.PmnAddRemoveGroup);

      ToolStripMenuItem menuItem = null;

      foreach (NLNavigationListGroup myGroup in this.POwnerListBar.Groups)
      {
        menuItem = new ToolStripMenuItem(myGroup.Caption, myGroup.Image);
        menuItem.Click += delegate(object sender, EventArgs e)
                          {
                            // Lets check that the passed item is a ToolStripMenuItem
                            if( (this.POwnerListBar != null) && (sender is ToolStripMenuItem))
                            {
                              // Lets store the passed item to a local variable
                              ToolStripMenuItem passedInItem = sender as ToolStripMenuItem;
                              int itmIndex = passedInItem.Owner.Items.IndexOf(passedInItem);

                              // The position of the item in the drop down matches the index of its group
                              NLNavigationListGroup FoundGroup = this.POwnerListBar.Groups[itmIndex];
                              if (FoundGroup != null)
                              {
                                FoundGroup.Visible = !FoundGroup.Visible;

                                // The recalculation block flag is raised only around
                                // UpdateGroupsBounds and cleared right after it, and then the
                                // owner repaints.
                                this.POwnerListBar.IsRecalcBlocked = true;
                                this.POwnerListBar.UpdateGroupsBounds();
                                this.POwnerListBar.IsRecalcBlocked = false;
                                this.POwnerListBar.Invalidate();
                              }
                            }
                          };

        // The check mark starts equal to the group's Visible flag; CheckOnClick flips the mark
        // while the handler flips Visible, so the two stay in agreement.
        menuItem.CheckOnClick = true;
        menuItem.CheckState = myGroup.Visible ? CheckState.Checked : CheckState.Unchecked;
        this.PmnAddRemoveGroup.DropDownItems.Add(menuItem);
      }
    }

    /// <summary>
    /// Sets the enabled state of the menu commands from V, the number of visible groups the
    /// renderer reports (0 for any other renderer), and D, the owner's
    /// NavigationModeDisplayedGroupCount. Add or Remove Group needs at least one group, and with V
    /// = 0 both show commands stay disabled. V = D enables only Show fewer, V &gt; D &gt; 0 enables
    /// both, and D = 0 enables only Show more. For example, V = 5 and D = 3 enable both commands.
    /// </summary>
    public void SetContextMenuStripEnableState()
    {
      if (this.PContextMenuStrip == null)
      {
        return;
      }

      int iVisGrpCount = 0;
      if (this.POwnerListBar.Renderer is NLNavigationBarRenderer)
      {
        iVisGrpCount = (this.POwnerListBar.Renderer as NLNavigationBarRenderer).GetVisibleGroupCount();
      }

      this.PmnAddRemoveGroup.Enabled = this.POwnerListBar.Groups.Count > 0;
      this.PmnShowFewerGroup.Enabled = iVisGrpCount > 0;
      this.PmnShowMoreGroup.Enabled = iVisGrpCount > 0;

      if (iVisGrpCount == this.POwnerListBar.NavigationModeDisplayedGroupCount && iVisGrpCount > 0)
      {
        this.PmnShowMoreGroup.Enabled = false;
        this.PmnShowFewerGroup.Enabled = true;
      }

      if (iVisGrpCount > this.POwnerListBar.NavigationModeDisplayedGroupCount && this.POwnerListBar.NavigationModeDisplayedGroupCount > 0)
      {
        this.PmnShowMoreGroup.Enabled = true;
        this.PmnShowFewerGroup.Enabled = true;
      }

      if (this.POwnerListBar.NavigationModeDisplayedGroupCount == 0 && iVisGrpCount > 0)
      {
        this.PmnShowMoreGroup.Enabled = true;
        this.PmnShowFewerGroup.Enabled = false;
      }
    }
    #endregion

    #endregion
  }

}
