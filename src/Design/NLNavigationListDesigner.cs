/*
 * Design-time designer for NLNavigationList that keeps the control's group and item selection in
 * step with the designer's selection, and cascades deletions. Initialize fetches the designer
 * host, the change service and the selection service, then subscribes to ComponentRemoving and
 * SelectionChanged; Dispose unsubscribes. The Add Group verb creates a group inside one
 * transaction. Every edit of Groups or Items is bracketed by OnComponentChanging and
 * OnComponentChanged, so undo and code serialization see it. The subscriptions cover the whole
 * design surface, so each handler first checks that the component belongs to this list's Groups.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
  /// <summary>
  /// The designer for NLNavigationList
  /// </summary>
  internal class NLNavigationListDesigner : ControlDesigner
  {
    /// <summary>
    /// DesignerHost
    /// </summary>
    private IDesignerHost PDesignerHost;
    internal IDesignerHost DesignerHost
    {
      get { return PDesignerHost; }
    }

    /// <summary>
    /// ListBar
    /// </summary>
    private NLNavigationList PListBar;
    internal NLNavigationList ListBar
    {
      get { return PListBar; }
    }

    /// <summary>
    /// ChangeService
    /// </summary>
    private IComponentChangeService PChangeService;
    internal IComponentChangeService ChangeService
    {
      get { return PChangeService; }
    }

    private DesignerVerb PVerbAddGroup;

    private ISelectionService PService;

    /// <summary>
    /// Builds a fresh collection on each read; it holds the single Add Group verb created in the
    /// constructor.
    /// </summary>
    public override DesignerVerbCollection Verbs
    {
      get
      {
        DesignerVerbCollection collection = new DesignerVerbCollection();
        collection.Add(this.PVerbAddGroup);
        return collection;
      }
    }

    public override SelectionRules SelectionRules
    {
      get
      {
        return base.SelectionRules;
      }
    }

    /// <summary>
    /// base.Initialize runs first so that GetService can resolve through the component's site. Both
    /// subscriptions receive events for every component on the design surface, not only for this
    /// list's components.
    /// </summary>
    public override void Initialize(IComponent component)
    {
      base.Initialize(component);

      PDesignerHost = (IDesignerHost)GetService(typeof(IDesignerHost));

      PChangeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
      PChangeService.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);

      PService = (ISelectionService)GetService(typeof(ISelectionService));
      PService.SelectionChanged += new EventHandler(OnSelectionChanged);

      this.PListBar = component as NLNavigationList;
    }

    /// <summary>
    /// Unsubscribing with a new delegate instance works because delegates compare equal by target
    /// and method.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (PChangeService != null)
          PChangeService.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
        if (PService != null)
          PService.SelectionChanged -= new EventHandler(OnSelectionChanged);
      }
      base.Dispose(disposing);
    }

    public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
    {
      base.InitializeNewComponent(defaultValues);
    }

    public NLNavigationListDesigner()
    {
      PVerbAddGroup = new DesignerVerb("Add Group", new EventHandler(OnAddGroupClick));
    }

    protected override bool GetHitTest(Point point)
    {
      // Returning true for every point sends all design-time mouse input to the control itself, so
      // clicks on captions and items reach its own handlers instead of starting designer drag or
      // selection.
      return true;
    }

    protected override void OnPaintAdornments(PaintEventArgs pe)
    {
      base.OnPaintAdornments(pe);

      if (PListBar.SelectedGroup != null)
      {
        if (PListBar.SelectedGroup != null)
        {
          // Shades the selected group's caption with dark gray at alpha 128 of 255, about half
          // transparent; the brush is disposed right after the single fill.
          Rectangle rect = PListBar.SelectedGroup.CaptionRectangle;
          SolidBrush brush = new SolidBrush(Color.FromArgb(128, Color.DarkGray));
          pe.Graphics.FillRectangle(brush, rect);
          brush.Dispose();
        }
      }
    }

    private void OnAddGroupClick(object sender, EventArgs e)
    {
      NLNavigationListGroup group;

      // One transaction: the group, its panel and the change of Groups undo together.
      DesignerTransaction transaction = PDesignerHost.CreateTransaction("Add Group");

      // CreateComponent adds the group to the container and sites it, so it gets a name and is
      // serialized; AddGroup then records the Groups change before Commit.
      group = (NLNavigationListGroup)PDesignerHost.CreateComponent(typeof(NLNavigationListGroup));

      this.AddGroup(group);

      transaction.Commit();
    }

    private void OnSelectionChanged(object sender, EventArgs e)
    {
      // Check if selected component is the group.
      NLNavigationListGroup group;
      // Three independent passes test PrimarySelection: as a group, as a button item and as a
      // ListBarItemHost. Each pass resets update and acts only on members of this list's Groups.
      group = PService.PrimarySelection as NLNavigationListGroup;

      bool update = false;

      // Group checking.
      if (PListBar.Groups != null && group != null && PListBar.Groups.IndexOf(group) >= 0)
      {
        update = true;
      }

      if (update == true)
      {
        // The control is driven only when SelectedByClick is false; otherwise the group is left as
        // it stands.
        if (group.SelectedByClick == false)
        {
          PListBar.SelectGroup(group.GroupTagInfo.Index);
          PListBar.SelectedGroup = group;
          PListBar.MouseDownGroup = group;
          PListBar.Invalidate();
        }
      }
      else
      {
        // Any primary selection that is not one of this list's groups clears SelectedGroup, which
        // also stops OnPaintAdornments from shading a caption.
        if (PListBar.SelectedGroup != null)
        {
          PListBar.SelectedGroup = null;
        }
      }

      // Item checking.
      update = false;

      NLNavigationListButtonItem item;
      item = this.PService.PrimarySelection as NLNavigationListButtonItem;
      NLNavigationListGroup ownerGroup = null;

      if (item != null)
      {
        ownerGroup = item.OwnerGroup;
        if (ownerGroup != null && PListBar.Groups != null && PListBar.Groups.IndexOf(ownerGroup) >= 0)
        {
          update = true;
        }
      }

      // Outside ExplorerBar only the group at SelectedIndexGroup is checked, and its SelectedItem
      // is cleared unless the selected item belongs to it. Example: group 0 is shown and an item
      // of ItemList group 2 is selected; group 0's selection is cleared, SelectGroup(2) runs,
      // MouseDownGroup is set and the item becomes group 2's SelectedItem.
      if (PListBar.NavigationListType != NavigationListTypes.ExplorerBar)
      {
        int index = PListBar.SelectedIndexGroup;

        if (index >= 0 && PListBar.Groups.Count > index)
        {
          NLNavigationListGroup selectedGroup = PListBar.Groups[index];

          if (selectedGroup != null)
          {
            if (item == null || selectedGroup.Items.IndexOf(item) < 0)
            {
              if (selectedGroup.SelectedItem != null)
              {
                selectedGroup.SelectedItem = null;
              }
            }
          }

          // update is true only when item and ownerGroup are both non-null, which is what keeps
          // the dereferences in this condition valid.
          if (update == true && ownerGroup.ContainerType == NavigationListContainerTypes.ItemList && item.SelectedByClick == false)
          {
            if (ownerGroup != selectedGroup)
            {
              PListBar.SelectGroup(ownerGroup.GroupTagInfo.Index);
              PListBar.MouseDownGroup = ownerGroup;
            }

            ownerGroup.SelectedItem = item;
            PListBar.Invalidate();
          }
        }
      }
      else
      {
        // Loop through the groups.
        foreach (NLNavigationListGroup lGroup in PListBar.Groups)
        {
          // In ExplorerBar every group is visited. Each group not holding the item loses its
          // SelectedItem, and the owner group receives the item if it is ItemList and
          // SelectedByClick is false.
          if (item == null || lGroup.Items.IndexOf(item) < 0)
          {
            if (lGroup.SelectedItem != null)
            {
              lGroup.SelectedItem = null;
            }
          }

          if (update == true && ownerGroup.ContainerType == NavigationListContainerTypes.ItemList &&
            item.SelectedByClick == false && ownerGroup == lGroup)
          {
            lGroup.SelectedItem = item;
          }
        }
      }

      // ItemControl checking.
      update = false;

      ListBarItemHost itemControl;
      itemControl = PService.PrimarySelection as ListBarItemHost;
      ownerGroup = null;

      if (itemControl != null)
      {
        ownerGroup = itemControl.OwnerGroup;
        if (ownerGroup != null && PListBar.Groups != null && PListBar.Groups.IndexOf(ownerGroup) >= 0)
        {
          update = true;
        }
      }

      if (PListBar.NavigationListType != NavigationListTypes.ExplorerBar)
      {
        // Selecting a control hosted in a Container group switches the list to that group if it is
        // not the one at SelectedIndexGroup, then repaints.
        if (update == true && ownerGroup.ContainerType == NavigationListContainerTypes.Container)
        {
          if (ownerGroup.GroupTagInfo.Index != PListBar.SelectedIndexGroup)
          {
            PListBar.SelectGroup(ownerGroup.GroupTagInfo.Index);
          }
          PListBar.Invalidate();
        }
      }
    }

    /// <summary>
    /// Dispatches on the removed component's type in this order: this list, one of its groups, an
    /// item of one of its groups, a ListBarItemHost of one of its groups. Components of other lists
    /// fall through untouched.
    /// </summary>
    private void OnComponentRemoving(object sender, ComponentEventArgs e)
    {
      // ListBar removing.

      MemberDescriptor member = null;

      // When the list itself is removed, its groups are deleted through the designer host within
      // one Groups change notification; if there are no groups, nothing happens.
      if (e.Component as NLNavigationList == PListBar)
      {
        if (PListBar.Groups.Count > 0)
        {
          // Notify
          member = TypeDescriptor.GetProperties(PListBar)["Groups"];
          PChangeService.OnComponentChanging(PListBar, member);
          // Delete
          PListBar.DeleteGroups(PDesignerHost);
          // Notify
          PChangeService.OnComponentChanged(PListBar, member, null, null);

          return;
        }
      }
      else
      {
        // Group removing.

        NLNavigationListGroup group;
        group = e.Component as NLNavigationListGroup;
        if (group != null)
        {
          if (PListBar.Groups != null && PListBar.Groups.IndexOf(group) >= 0)
          {
            member = TypeDescriptor.GetProperties(PListBar)["Groups"];
            // Notify
            PChangeService.OnComponentChanging(PListBar, member);
            // Delete
            PListBar.Groups.Remove(group);
            // The group leaves Groups before DeleteGroup runs. Afterwards the list is selected, so
            // the selection no longer points at the removed group.
            PListBar.DeleteGroup(group, PDesignerHost);

            // Notify
            PChangeService.OnComponentChanged(PListBar, member, null, null);

            // Update ListBar.
            PListBar.IsRecalcBlocked = true;
            PListBar.UpdateGroupsBounds();
            PListBar.IsRecalcBlocked = false;

            // Choose ListBar as selected.
            PService.SetSelectedComponents(new IComponent[] { PListBar });
            return;
          }
        }
        else
        {
          // ButtonItem (or separator) removing.

          NLNavigationListBaseItem item;
          item = e.Component as NLNavigationListBaseItem;
          if (item != null)
          {
            // Member is common for a ListBar group.
            NLNavigationListGroup ownerGroup = item.OwnerGroup;

            // The change is reported against the owner group's Items property, because that
            // collection is the one being edited. The owner group then becomes both the designer
            // selection and its list's SelectedGroup.
            if (ownerGroup != null && PListBar.Groups.IndexOf(ownerGroup) >= 0)
            {
              // Member is for a ListBarGroup.
              member = TypeDescriptor.GetProperties(ownerGroup)["Items"];

              // Notify
              PChangeService.OnComponentChanging(ownerGroup, member);
              // Delete
              ownerGroup.Items.Remove(item);
              // Notify
              PChangeService.OnComponentChanged(ownerGroup, member, null, null);

              // Choose owner group as selected.
              PService.SetSelectedComponents(new IComponent[] { ownerGroup });
              // Select owner.
              if (ownerGroup.OwnerListBar != null)
              {
                ownerGroup.OwnerListBar.SelectedGroup = ownerGroup;
              }
            }
          }
          else
          {
            // ItemControl removing.

            ListBarItemHost itemControl;
            itemControl = e.Component as ListBarItemHost;
            if (itemControl != null)
            {
              NLNavigationListGroup itemOwnerGroup = itemControl.OwnerGroup;

              // Removing a hosted control takes its whole owner group with it. The group leaves
              // Groups first, so a ComponentRemoving raised for it during DestroyComponent finds
              // IndexOf below zero and does nothing.
              if (itemOwnerGroup != null && PListBar.Groups != null && PListBar.Groups.IndexOf(itemOwnerGroup) >= 0)
              {
                member = TypeDescriptor.GetProperties(PListBar)["Groups"];
                // Notify
                PChangeService.OnComponentChanging(PListBar, member);
                // Delete
                PListBar.Groups.Remove(itemOwnerGroup);
                itemOwnerGroup.DeleteItems(PDesignerHost);
                PDesignerHost.DestroyComponent(itemOwnerGroup);

                // Notify
                PChangeService.OnComponentChanged(PListBar, member, null, null);

                // Update ListBar.
                PListBar.IsRecalcBlocked = true;
                PListBar.UpdateGroupsBounds();
                PListBar.IsRecalcBlocked = false;

                // Choose owner ListBar as selected.
                PService.SetSelectedComponents(new IComponent[] { PListBar });
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Brackets the Add with change notifications on the Groups property so the undo engine and
    /// serializer record it; old and new values are passed as null.
    /// </summary>
    private void AddGroup(NLNavigationListGroup group)
    {
      MemberDescriptor member = TypeDescriptor.GetProperties(PListBar)["Groups"];
      // Notify
      PChangeService.OnComponentChanging(PListBar, member);

      // Add group.
      PListBar.Groups.Add(group);

      // Notify
      PChangeService.OnComponentChanged(PListBar, member, null, null);
    }
  }
}
