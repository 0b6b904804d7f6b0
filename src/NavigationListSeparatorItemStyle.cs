/*
 * Holds the appearance settings of a navigation list separator item: line color, fade color and
 * style, line size, smoothing, color scheme and height. The file also carries two designer
 * converters for related style types. Each setter stores its value and forwards a repaint request
 * to the Parent object, so changes only show once an owner has set Parent. The style itself draws
 * nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Designer converter that lets the group style be written as a parameterless constructor call
  /// and shown as an expandable property with no summary text.
  /// </summary>
  internal class NLNavigationListGroupStyleConverter : ExpandableObjectConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
      if (destType == typeof(InstanceDescriptor))
        return true;

      return base.CanConvertTo(context, destType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, 
      System.Globalization.CultureInfo culture, object value, Type destType)
    {
      // An incomplete descriptor tells the code serializer to emit the constructor and then
      // serialize the properties separately.
      if (destType == typeof(InstanceDescriptor)) 
      {
        System.Reflection.ConstructorInfo ci = 
             typeof(Draterio.Windows.Forms.v1.NavigationLib.NLNavigationListGroupStyle).GetConstructor(Type.EmptyTypes);

        return new InstanceDescriptor(ci, null, false);
      }
      else if(destType == typeof(string))
        return "";

      return base.ConvertTo(context,culture,value,destType);
    }
  }

  /// <summary>
  /// Same converter pattern, applied to the bread crumb state styles type.
  /// </summary>
  internal class NLBreadCrumbItemStateStylesConverter : ExpandableObjectConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
      if (destType == typeof(InstanceDescriptor))
        return true;

      return base.CanConvertTo(context, destType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, 
      System.Globalization.CultureInfo culture, object value, Type destType)
    {
      if (destType == typeof(InstanceDescriptor)) 
      {
        System.Reflection.ConstructorInfo ci = 
             typeof(Draterio.Windows.Forms.v1.NavigationLib.NLBreadCrumbItemStateStyles).GetConstructor(Type.EmptyTypes);

        return new InstanceDescriptor(ci, null, false);
      }
      else if(destType == typeof(string))
        return "";

      return base.ConvertTo(context,culture,value,destType);
    }
  }

  /// <summary>
  /// Implements IRefreshable so that property changes can be relayed upward to whatever owns the
  /// style.
  /// </summary>
  [Serializable(),TypeConverter(typeof(NLNavigationListSeparatorItemStyleConverter))]
  public class NLNavigationListSeparatorItemStyle : Common.IRefreshable,Common.IDefault
  {
    /// <summary>
    /// Owner that receives refresh requests. While it is null, DoRefresh calls are dropped without
    /// effect.
    /// </summary>
    internal Common.IRefreshable Parent = null;
    /// <summary>
    /// The initializers define the defaults that IsDefault, the DefaultValue attributes and the
    /// ShouldSerialize and Reset methods all compare against.
    /// </summary>
    protected Color PLineColor=SystemColors.Highlight;
    protected Color PFadeColor=Color.Transparent;
    protected int PLineSize=1;
    protected Draterio.Windows.Forms.v1.Common.SmoothingModes PSmoothingMode=Common.SmoothingModes.AntiAlias;
    protected NLNavigationListSeparatorFadeStyles PFadeStyle=NLNavigationListSeparatorFadeStyles.Center;
    protected Draterio.Windows.Forms.v1.Common.Office2007Schemes POffice2007Scheme=Draterio.Windows.Forms.v1.Common.Office2007Schemes.Blue;
    protected int PHeight = 5;
    #region ExceptionalFunctions & Serialization
    public NLNavigationListSeparatorItemStyle()
    {
    }
    #endregion ExceptionalFunctions & Serialization
    #region IRefreshable Members
    /// <summary>
    /// Both overloads only forward to Parent, and the rectangle overload passes the region
    /// unchanged.
    /// </summary>
    public void DoRefresh()
    {
      if (Parent != null)
        Parent.DoRefresh();
    }
    public void DoRefresh(Rectangle RefreshRectangle)
    {
      if (Parent != null)
        Parent.DoRefresh(RefreshRectangle);
    }
    #endregion
    #region IDefault Members
    [Browsable(false)]
    public bool IsDefault
    {
      get
      {
        // True only when all seven settings still match their initial values.
        return (PLineColor == SystemColors.Highlight &&
          PFadeColor == Color.Transparent &&
          PLineSize == 1 &&
          PSmoothingMode == Common.SmoothingModes.AntiAlias &&
          PFadeStyle == NLNavigationListSeparatorFadeStyles.Center &&
          POffice2007Scheme == Draterio.Windows.Forms.v1.Common.Office2007Schemes.Blue && PHeight==5);
      }
    }
    #endregion

    #region Public Members

    //LineColor
    [Description("Indicates the Color of the DropDownArrow to be drawn."),
    Category("Appearance")]
    public Color LineColor
    {
      get { return PLineColor; }
      set 
      { 
        PLineColor = value;
        DoRefresh(); 
      }
    }
    /// <summary>
    /// Color.Equals also compares known-color identity, so a plain ARGB color matching Highlight is
    /// still serialized.
    /// </summary>
    public bool ShouldSerializeLineColor()
    {
      return !PLineColor.Equals(SystemColors.Highlight);
    }
    public void ResetLineColor()
    {
      // Goes through the property so that resetting also repaints.
      LineColor = SystemColors.Highlight;
    }
    #region FadeColor
    [Description("Indicates the Color of the DropDownArrow to be drawn."),
    Category("Appearance")]
    public Color FadeColor
    {
      get { return PFadeColor; }
      set
      {
        PFadeColor = value;
        DoRefresh();
      }
    }
    public bool ShouldSerializeFadeColor()
    {
      return !PFadeColor.Equals(Color.Transparent);
    }
    public void ResetFadeColor()
    {
      FadeColor = Color.Transparent;
    }
    #endregion FadeColor

    [DefaultValue(1),
    Description("Indicates the Size of the Divider Line."),
    Category("Appearance")]
    public int LineSize
    {
      get { return PLineSize;}
      set
      {
        // The value is stored as given with no range check, followed by a full refresh of the
        // owner.
        PLineSize = value;
        DoRefresh();
      }
    }

    //SmoothingMode
    [DefaultValue(Common.SmoothingModes.AntiAlias),
    Category("Appearance"),
    Description("Indicates the SmoothingMode to be used while the Line is being drawn.")]
    public Common.SmoothingModes SmoothingMode
    {
      get { return PSmoothingMode; }
      set { PSmoothingMode = value;DoRefresh(); }
    }

    //FadeStyle
    [DefaultValue(NLNavigationListSeparatorFadeStyles.Center),
    Category("Appearance"),
    Description("Indicates the FadeStyle to be used while the Line is being drawn.")]
    public NLNavigationListSeparatorFadeStyles FadeStyle
    {
      get { return PFadeStyle; }
      set { PFadeStyle = value; DoRefresh(); }
    }

    //Office2007Scheme
    [DefaultValue(Draterio.Windows.Forms.v1.Common.Office2007Schemes.Blue),
    Category("Appearance"),
    Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
    public Draterio.Windows.Forms.v1.Common.Office2007Schemes Office2007Scheme
    {
      get { return POffice2007Scheme; }
      set { POffice2007Scheme = value;DoRefresh(); }
    }

    //Height
    [DefaultValue(5),
    Category("Appearance"),
    Description("Indicates the height of Item.")]
    public int Height
    {
      // Like the other setters here, this requests a full refresh rather than a rectangle refresh.
      get { return PHeight; }
      set { PHeight = value; DoRefresh(); }
    }
    #endregion Public Members
  }
}
