namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Represents the method that will handle a cancelable NLAlert event.
  /// </summary>
  public delegate void NLAlertCancelEventHandler(object sender, NLAlertCancelEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLAlert event.
  /// </summary>
  public delegate void NLAlertEventHandler(object sender, NLAlertEventArgs e);

  /// <summary>
  /// Represents the method that will handle a cancelable NLBreadCrumb event.
  /// </summary>
  public delegate void NLBreadCrumbCancelEventHandler(object sender, NLBreadCrumbCancelEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLBreadCrumb event.
  /// </summary>
  public delegate void NLBreadCrumbEventHandler(object sender, NLBreadCrumbEventArgs e);

  /// <summary>
  /// Represents the method that will handle a cancelable NLStepNavigator event.
  /// </summary>
  public delegate void NLStepNavigatorCancelEventHandler(object sender, NLStepNavigatorCancelEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLStepNavigator event.
  /// </summary>
  public delegate void NLStepNavigatorEventHandler(object sender, NLStepNavigatorEventArgs e);

  /// <summary>
  /// Represents the method that will handle a cancelable NLTreeView drag event.
  /// </summary>
  public delegate void NLTreeViewCancelDragEventHandler(object sender, NLTreeViewCancelDragEventArgs e);

  /// <summary>
  /// Represents the method that will handle a cancelable NLTreeView event.
  /// </summary>
  public delegate void NLTreeViewCancelEventHandler(object sender, NLTreeViewCancelEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLTreeView drag event.
  /// </summary>
  public delegate void NLTreeViewDragEventHandler(object sender, NLTreeViewDragEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLTreeView event.
  /// </summary>
  public delegate void NLTreeViewEventHandler(object sender, NLTreeViewEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLTreeView mouse event.
  /// </summary>
  public delegate void NLTreeViewMouseEventHandler(object sender, NLTreeViewMouseEventArgs e);

  /// <summary>
  /// Represents the method that will handle a cancelable NLWizard event.
  /// </summary>
  public delegate void NLWizardCancelEventHandler(object sender, NLWizardCancelEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLWizard page change event.
  /// </summary>
  public delegate void NLWizardChangeEventHandler(object sender, NLWizardChangeEventArgs e);

  /// <summary>
  /// Represents the method that will handle an NLWizard event.
  /// </summary>
  public delegate void NLWizardEventHandler(object sender, NLWizardEventArgs e);

  /// <summary>
  /// Represents the method that will handle a page event.
  /// </summary>
  public delegate void PageEventHandler(object sender, PageEventArgs e);
}
