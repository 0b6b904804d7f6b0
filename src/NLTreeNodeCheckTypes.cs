namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies the way the NLTreeNode allows processing of child nodes that have a common parent.
  /// </summary>
  public enum NLTreeNodeCheckTypes
  {
    /// <summary>
    /// Use the CheckBox interface. The user can check any node of the group.
    /// </summary>
    CheckBox,
    /// <summary>
    /// Use the RadioButton interface. The user can check only one node of the group.
    /// </summary>
    RadioButton
  }
}
