/*
 * Defines a small button that an owning navigation control paints inside its own surface, plus a
 * designer converter for it. The owner calls DrawButton, which picks a painter by ButtonType and
 * then by the inherited visual style. The standard painters clone the configured styles, overlay
 * the current state's overrides and record the border outline in MyGraphicsPath. Property setters
 * push repaints through the inherited DoRefresh, and Enabled keeps the inherited control state in
 * step. LoadStyle and SaveStyle move the button's settings to and from XML through
 * Common.XmlSerializer, and loading is wrapped in BeginInit and EndInit.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml;
using System.IO;
using System.Resources;
using Draterio.Windows.Forms.v1.NavigationLib.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Lets the Windows Forms designer rebuild the button in generated code and show it as an
  /// expandable entry in the property grid.
  /// </summary>
  internal class NLAlertButtonConverter : ExpandableObjectConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
      // Answering yes for InstanceDescriptor is what lets the code serializer ask ConvertTo for a
      // constructor call.
      if (destType == typeof(InstanceDescriptor))
        return true;

      return base.CanConvertTo(context, destType);      
    }
    /// <summary>
    /// Returns a descriptor for designer code generation and an empty string for display, so the
    /// grid shows no summary text beside the expandable node. Every other target type goes to the
    /// base converter.
    /// </summary>
    public override object ConvertTo(ITypeDescriptorContext context, 
      System.Globalization.CultureInfo culture, object value, Type destType)
    {
      // The descriptor names the parameterless constructor and is marked incomplete, so the
      // serializer emits the constructor and then writes the properties separately. The value
      // passed in is not inspected.
      if (destType == typeof(InstanceDescriptor)) 
      {
        System.Reflection.ConstructorInfo ci = 
           typeof(NLAlertButton).GetConstructor(Type.EmptyTypes);

        return new InstanceDescriptor(ci, null, false);
      }
      else if(destType == typeof(string))
        return "";

      return base.ConvertTo(context,culture,value,destType);
    }
  }

  /// <summary>
  /// Marks the button serializable, attaches its design-time designer, and routes designer code
  /// generation through the converter above.
  /// </summary>
  [Serializable()]
  [Designer(typeof(NLAlertButtonDesigner))]
  [TypeConverter(typeof(NLAlertButtonConverter))]
  public class NLAlertButton : Common.EditorButtonBase, Common.IStyleManager, Common.IXMLSerializable
  {
    /// <summary>
    /// The initial values of these fields are the defaults that IsDefault, the DefaultValue
    /// attributes and the ShouldSerialize and Reset methods test against, so changing a default
    /// means changing it in all those places.
    /// </summary>
    protected NLAlertButtonTypes PButtonType=NLAlertButtonTypes.Standard;
    protected Color PForeColor=SystemColors.ControlText;
    protected bool PEnabled = true;
    protected Control PDropDownControl=null;
    protected Draterio.Windows.Forms.v1.Common.DropDownShadowTypes PDropDownShadowType = Common.DropDownShadowTypes.None;
    /// <summary>
    /// Kept private so that every change goes through StyleManager, which keeps the manager's
    /// registrations in step.
    /// </summary>
    private Draterio.Windows.Forms.v1.Common.KStyleManager PStyleManager = null;
    protected ContextMenuStrip PDropDownContextMenuStrip = null;
    protected LeftRightAlignment PDropDownAlignment = LeftRightAlignment.Right;

    #region Exceptional functions & Serialization

    public NLAlertButton()
    {
    }
    #endregion Exceptional functions & Serialization

    #region StyleManager
    [Category("Style Manager"),
    Description("Indicates the KStyleManager who manages the style of this control/component."),
    DefaultValue(null)]
    public Draterio.Windows.Forms.v1.Common.KStyleManager StyleManager
    {
      get { return PStyleManager; }
      // Unregisters from the previous manager before registering with the new one, so the button
      // is never left listed with two managers. Assigning the same manager again removes it and
      // adds it back, and assigning null only detaches it.
      set
      {
        if (PStyleManager != null)
          PStyleManager.ExcludeClass(this);
        PStyleManager = value;
        if (PStyleManager != null)
          PStyleManager.IncludeClass(this);
      }
    }
    #endregion Style Manager

    #region IDefault Members
    [Browsable(false)]
    public override bool IsDefault
    {
      get
      {
        // True only when the inherited settings report default and each field declared here still
        // holds the value from its initializer.
        return (base.IsDefault &&
          PButtonType == NLAlertButtonTypes.Standard &&
         PForeColor.Equals(SystemColors.ControlText) &&
         PEnabled == true &&
         PDropDownControl == null &&
         PDropDownContextMenuStrip == null &&
         PDropDownShadowType == Common.DropDownShadowTypes.None &&
         PDropDownAlignment == LeftRightAlignment.Right);
      }
    }
    #endregion IDefault Members

    #region Serialization Functions 
    /// <summary>
    /// Loads settings from an XML file. A missing file, malformed XML or a failing deserialization
    /// is caught and ignored, so the call never throws and the button keeps whatever state it had
    /// reached.
    /// </summary>
    public void LoadStyle(string fileName)
    {
      try
      {
        XmlDocument myxmlDoc = new XmlDocument();
        // Clearing the resolver keeps XmlDocument from fetching external resources such as DTDs
        // while it parses.
        myxmlDoc.XmlResolver = null;
        myxmlDoc.Load(fileName);
        DeSerializeClass(myxmlDoc);
      }
      catch
      {
      }
    }
    /// <summary>
    /// Same flow as the file overload, reading from a caller-supplied XmlReader, and errors are
    /// likewise swallowed.
    /// </summary>
    public void LoadStyle(XmlReader xmlReader)
    {
      try
      {
        XmlDocument myxmlDoc = new XmlDocument();
        myxmlDoc.Load(xmlReader);
        DeSerializeClass(myxmlDoc);
      }
      catch
      {
      }
    }
    /// <summary>
    /// The TextReader and Stream overloads follow the same parse-then-DeSerializeClass path with
    /// the resolver cleared.
    /// </summary>
    public void LoadStyle(TextReader textReader)
    {
      try
      {
        XmlDocument myxmlDoc = new XmlDocument();
        myxmlDoc.XmlResolver = null;
        myxmlDoc.Load(textReader);
        DeSerializeClass(myxmlDoc);
      }
      catch
      {
      }
    }
    public void LoadStyle(Stream stream)
    {
      try
      {
        XmlDocument myxmlDoc = new XmlDocument();
        myxmlDoc.XmlResolver = null;
        myxmlDoc.Load(stream);
        DeSerializeClass(myxmlDoc);
      }
      catch
      {
      }
    }
    /// <summary>
    /// Writes the button's current settings as a new XML document. Unlike LoadStyle, exceptions
    /// from serialization or from writing reach the caller.
    /// </summary>
    public void SaveStyle(string fileName)
    {
      XmlDocument xmldoc = new XmlDocument();
      Common.XmlSerializer.SerializeObjectToXml(this, xmldoc, true);
      xmldoc.Save(fileName);
    }
    public void SaveStyle(XmlWriter xmlWriter)
    {
      XmlDocument xmldoc = new XmlDocument();
      Common.XmlSerializer.SerializeObjectToXml(this, xmldoc, true);
      xmldoc.Save(xmlWriter);
    }
    public void SaveStyle(TextWriter textWriter)
    {
      XmlDocument xmldoc = new XmlDocument();
      Common.XmlSerializer.SerializeObjectToXml(this, xmldoc, true);
      xmldoc.Save(textWriter);
    }
    public void SaveStyle(Stream stream)
    {
      XmlDocument xmldoc = new XmlDocument();
      Common.XmlSerializer.SerializeObjectToXml(this, xmldoc, true);
      xmldoc.Save(stream);
    }

    /// <summary>
    /// Finds this button's settings in a style document. It first looks for Class elements under a
    /// KWFControlStyle root, then falls back to a Style root, matching the Type attribute against
    /// the runtime type's full name, so a derived class only picks up an entry written for that
    /// exact type. Only the first match is applied, and with no match nothing changes.
    /// </summary>
    internal void DeSerializeClass(XmlDocument MyXmlDocument)
    {
      XmlNodeList mylist;
      mylist = MyXmlDocument.SelectNodes("/KWFControlStyle/Class[@Type='" + this.GetType().FullName + "']");
      if (mylist.Count == 0)
        mylist = MyXmlDocument.SelectNodes("/Style/Class[@Type='" + this.GetType().FullName + "']");
      if (mylist.Count > 0)
      {
        // The property writes happen between BeginInit and EndInit, so whatever EndInit does runs
        // once, after all values are applied.
        BeginInit();
        Common.XmlSerializer.DeSerializeObjectFromXML(this, (XmlElement)mylist[0]);
        EndInit();
      }
    }
    #endregion Serialization Functions

    #region Public Properties
    //ButtonType
    [DefaultValue(NLAlertButtonTypes.Standard),
    Description("Indicates the type of the Header Button."),
    Category("Appearance")]
    public NLAlertButtonTypes ButtonType
    {
      get { return PButtonType; }
      // Repaints only the button's own rectangle, since this setter changes what is drawn but not
      // the rectangle.
      set { PButtonType = value; DoRefresh(MyButtonRectangle); }
    }

    //ForeColor
    [Description("Indicates the Color of the foreground items such as Arrow for DropDown and ExpandCollapse Button types to be drawn."),
    Category("Appearance")]
    public Color ForeColor
    {
      get { return PForeColor; }
      set { PForeColor = value;DoRefresh(MyButtonRectangle); }
    }
    /// <summary>
    /// Color equality also compares known-color identity, so an ARGB color that merely looks like
    /// ControlText is still serialized.
    /// </summary>
    public bool ShouldSerializeForeColor()
    {
      return !PForeColor.Equals(SystemColors.ControlText);
    }
    public void ResetForeColor()
    {
      // Goes through the property so that resetting also repaints.
      ForeColor = SystemColors.ControlText;
    }

    [Category("Behavior"),
    Description("Indicates whether button is enabled."),
    DefaultValue(true)]
    public bool Enabled
    {
      get { return PEnabled; }
      // Only a real transition changes the inherited control state and repaints. Enabling moves
      // Disabled back to Normal, and disabling moves any other state to Disabled. Setting the
      // current value again, such as true while hovering, only stores it.
      set 
      { 
        PEnabled = value;
        if(PEnabled && MyControlState==Draterio.Windows.Forms.v1.Common.ControlStates.Disabled)
        {
          MyControlState=Common.ControlStates.Normal;
          DoRefresh();
        }
        else if(!PEnabled && MyControlState!=Draterio.Windows.Forms.v1.Common.ControlStates.Disabled)
        {
          MyControlState=Common.ControlStates.Disabled;
          DoRefresh();
        }
      }
    }

    [Browsable(false),
    DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
    Description("Gets the actual position of the NLAlertButton in control.")]
    public Rectangle Bounds
    {
      // Returns the inherited button rectangle that the draw methods paint into. It is read-only
      // here and hidden from the designer.
      get { return MyButtonRectangle; }
    }

    //DropDownControl
    [Category("DropDown"),
    Description("Indicates the DropDown control to be shown when the button type is DropDown."),
    DefaultValue(null)]
    public Control DropDownControl
    {
      get { return PDropDownControl; }
      // The drop-down properties only store references, and changing them triggers no repaint
      // because none of the draw methods here read them.
      set { PDropDownControl = value; }
    }

    //DropDownContextMenuStrip
    [Category("DropDown"),
    Description("Indicates the DropDown ContextMenuStrip to be shown when the button type is DropDown."),
    DefaultValue(null)]
    public ContextMenuStrip DropDownContextMenuStrip
    {
      get { return PDropDownContextMenuStrip; }
      set { PDropDownContextMenuStrip = value; }
    }
    
    //DropDownShadowType
    [Category("DropDown"),
    Description("Indicates the ShadowType for the DropDown part."),
    DefaultValue(Draterio.Windows.Forms.v1.Common.DropDownShadowTypes.None)]
    public Draterio.Windows.Forms.v1.Common.DropDownShadowTypes DropDownShadowType
    {
      get { return PDropDownShadowType; }
      set { PDropDownShadowType = value; }
    }
    
    //DropDownAlignment
    [Category("DropDown"),
    Description("Indicates the Alignment for the DropDown part."),
    DefaultValue(LeftRightAlignment.Right)]
    public LeftRightAlignment DropDownAlignment
    {
      get { return PDropDownAlignment; }
      set { PDropDownAlignment = value; }
    }
    #endregion Public Properties

    #region Draw Functions
    /// <summary>
    /// Entry point for painting. The standard type is drawn by the inherited DrawStandardButton,
    /// which alone receives the right-to-left setting. Drop-down and close types go to the painters
    /// below, and any other value draws nothing.
    /// </summary>
    internal void DrawButton(Graphics MyGraphics, RightToLeft MyRightToLeft)
    {
      switch (PButtonType)
      {
        case NLAlertButtonTypes.Standard :
          DrawStandardButton(MyGraphics, MyRightToLeft);
          break;
        case NLAlertButtonTypes.DropDown:
          DrawDropDownButton(MyGraphics);break;
        case NLAlertButtonTypes.Close:
          DrawCloseButton(MyGraphics);break;
      }      
    }
    
    //DropDown
    private void DrawDropDownButton(Graphics MyGraphics)
    {
      // The System style uses the platform renderers, while Standard, Office2003 and Office2007
      // share one style-based painter. Any other style draws nothing.
      switch (PVisualStyle)
      {
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.System:
          DrawSystemDropDownButton(MyGraphics);break;
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.Standard:
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.Office2003:
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.Office2007:
          DrawStandardDropDownButton(MyGraphics);break;
      }
    }
    private void DrawSystemDropDownButton(Graphics MyGraphics)
    {      
      // The themed ButtonRenderer is used only when themes are enabled on the button and
      // ButtonRenderer follows the application's visual-style state. Otherwise the classic
      // ControlPaint combo button is drawn.
      if (PEnableThemes == true && ButtonRenderer.RenderMatchingApplicationState == true)
      {
        System.Windows.Forms.VisualStyles.PushButtonState MyState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
        // Normal is the fallback for any state not listed.
        switch (MyControlState)
        {
          case Common.ControlStates.Disabled: MyState = System.Windows.Forms.VisualStyles.PushButtonState.Disabled; break;
          case Common.ControlStates.Hover: MyState = System.Windows.Forms.VisualStyles.PushButtonState.Hot; break;
          case Common.ControlStates.Pressed: MyState = System.Windows.Forms.VisualStyles.PushButtonState.Pressed; break;
        }
        ButtonRenderer.DrawButton(MyGraphics, MyButtonRectangle, MyState);
      }
      else
      {
        ButtonState MyState = ButtonState.Normal;
        switch (MyControlState)
        {
          case Common.ControlStates.Disabled: MyState = ButtonState.Inactive; break;
          // The classic ButtonState has no hot value, so hover is drawn like normal.
          case Common.ControlStates.Hover: MyState = ButtonState.Normal; break;
          case Common.ControlStates.Pressed: MyState = ButtonState.Pushed; break;
        }
        ControlPaint.DrawComboButton(MyGraphics, MyButtonRectangle, MyState);
      }      
    }

    private void DrawStandardDropDownButton(Graphics MyGraphics)
    {
      // Works on clones so the per-state overrides below never change the button's configured
      // styles. Before the overrides are applied, the border clone is forced to a solid line using
      // the inherited border color and type.
      Common.PaintStyle MyBackgroundStyle = (Common.PaintStyle)PBackgroundStyle.Clone();
      Common.BorderStyle MyBorderStyle = (Common.BorderStyle)this.MyBorderStyle.Clone();
      MyBorderStyle.SolidColor = PBorderColor;
      MyBorderStyle.PaintType = Common.BorderPaintTypes.Solid;
      MyBorderStyle.BorderType = PBorderType;
      Common.TextStyle MyTextStyle = (Common.TextStyle)PTextStyle.Clone();
      Common.ForegroundImageStyle MyForegroundImageStyle = (Common.ForegroundImageStyle)this.PForegroundImageStyle.Clone();
      // The normal state applies no overrides. The disabled updates pass an extra true flag for
      // the foreground image and text styles.
      switch (MyControlState)
      {
        case Common.ControlStates.Disabled:
          PStateStyles.DisabledStyle.UpdateBorderStyle(MyBorderStyle);          
          PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyForegroundImageStyle,true);
          PStateStyles.DisabledStyle.UpdatePaintStyle(MyBackgroundStyle);
          PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle, true);
          break;
        case Common.ControlStates.Hover:
          PStateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyle);
          PStateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
          PStateStyles.HoverStyle.UpdatePaintStyle(MyBackgroundStyle);
          PStateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
          break;          
        case Common.ControlStates.Pressed:
          PStateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyle);
          PStateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
          PStateStyles.PressedStyle.UpdatePaintStyle(MyBackgroundStyle);
          PStateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
          break;
      }
      base.DrawStandardStandardButtonBackground(MyGraphics, MyButtonRectangle, MyInnerRectangle, MyBorderStyle, MyBackgroundStyle, MyControlState);      
      // The arrow is placed in the border's inner rectangle, so it is centered inside the border
      // rather than over it.
      DrawDownArrow(MyGraphics, MyBorderStyle.GetInnerRectangle(MyButtonRectangle, MyInnerRectangle));      

      // Stores the outline of the button's border shape in the inherited MyGraphicsPath field
      // after each standard paint.
      MyGraphicsPath = MyBorderStyle.GetGraphicsPath(MyButtonRectangle);
    }

    /// <summary>
    /// Draws a three-row downward arrow centered in the rectangle. For a 16x10 rectangle at the
    /// origin, X = (16-4)/2 = 6 and Y = (10-3)/2 = 3. That gives a row from x 6 to 10 at y 3, a row
    /// from 7 to 9 at y 4, and a tip at x 8 spanning y 4 to 5.
    /// </summary>
    private void DrawDownArrow(Graphics MyGraphics, Rectangle MyRectangle)
    {
      int MyX = 0;
      int MyY = 0;
      MyX = (MyRectangle.Width - 4) / 2 + MyRectangle.Left;
      MyY = (MyRectangle.Height - 3) / 2 + MyRectangle.Top;
      Pen MyPen = new Pen(PForeColor, 1);
      MyGraphics.DrawLine(MyPen, MyX, MyY, MyX+4 , MyY);
      MyGraphics.DrawLine(MyPen, MyX + 1, MyY + 1, MyX + 3, MyY + 1);
      MyGraphics.DrawLine(MyPen, MyX + 2, MyY + 1, MyX + 2, MyY + 2);
      MyPen.Dispose();
    }    
    //DropDown

    //Close
    private void DrawCloseButton(Graphics MyGraphics)
    {
      // Same visual-style dispatch as the drop-down button.
      switch (PVisualStyle)
      {
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.System:DrawSystemCloseButton(MyGraphics);break;
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.Standard:
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.Office2003:
        case Draterio.Windows.Forms.v1.Common.EditorButtonVisualStyles.Office2007:
          DrawStandardCloseButton(MyGraphics); break;
      }
    }
    private void DrawSystemCloseButton(Graphics MyGraphics)
    {
      if (PEnableThemes == true && ButtonRenderer.RenderMatchingApplicationState == true)
      {
        System.Windows.Forms.VisualStyles.PushButtonState MyState = System.Windows.Forms.VisualStyles.PushButtonState.Normal;
        switch (MyControlState)
        {
          case Common.ControlStates.Disabled: MyState = System.Windows.Forms.VisualStyles.PushButtonState.Disabled; break;
          case Common.ControlStates.Hover: MyState = System.Windows.Forms.VisualStyles.PushButtonState.Hot; break;
          case Common.ControlStates.Pressed: MyState = System.Windows.Forms.VisualStyles.PushButtonState.Pressed; break;
        }
        ButtonRenderer.DrawButton(MyGraphics, MyButtonRectangle, MyState);
      }
      else
      {
        ButtonState MyState = ButtonState.Normal;
        switch (MyControlState)
        {
          case Common.ControlStates.Disabled: MyState = ButtonState.Inactive; break;
          case Common.ControlStates.Hover: MyState = ButtonState.Normal; break;
          case Common.ControlStates.Pressed: MyState = ButtonState.Pushed; break;
        }
        ControlPaint.DrawButton(MyGraphics, MyButtonRectangle, MyState);
      }
      // On both system paths the mark is centered on the full button rectangle, drawn over the
      // platform button.
      DrawCloseMark(MyGraphics, MyButtonRectangle);
    }
    /// <summary>
    /// Same clone-and-override steps as DrawStandardDropDownButton, finishing with a close mark
    /// inside the border instead of an arrow.
    /// </summary>
    private void DrawStandardCloseButton(Graphics MyGraphics)
    {
      Common.PaintStyle MyBackgroundStyle = (Common.PaintStyle)PBackgroundStyle.Clone();
      Common.BorderStyle MyBorderStyle = (Common.BorderStyle)this.MyBorderStyle.Clone();
      MyBorderStyle.SolidColor = PBorderColor;
      MyBorderStyle.PaintType = Common.BorderPaintTypes.Solid;
      MyBorderStyle.BorderType = PBorderType;
      Common.TextStyle MyTextStyle = (Common.TextStyle)PTextStyle.Clone();
      Common.ForegroundImageStyle MyForegroundImageStyle = (Common.ForegroundImageStyle)this.PForegroundImageStyle.Clone();
      switch (MyControlState)
      {
        case Common.ControlStates.Disabled:
          PStateStyles.DisabledStyle.UpdateBorderStyle(MyBorderStyle);
          PStateStyles.DisabledStyle.UpdateForegroundImageStyle(MyForegroundImageStyle, true);
          PStateStyles.DisabledStyle.UpdatePaintStyle(MyBackgroundStyle);
          PStateStyles.DisabledStyle.UpdateTextStyle(MyTextStyle, true);
          break;
        case Common.ControlStates.Hover:
          PStateStyles.HoverStyle.UpdateBorderStyle(MyBorderStyle);
          PStateStyles.HoverStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
          PStateStyles.HoverStyle.UpdatePaintStyle(MyBackgroundStyle);
          PStateStyles.HoverStyle.UpdateTextStyle(MyTextStyle);
          break;
        case Common.ControlStates.Pressed:
          PStateStyles.PressedStyle.UpdateBorderStyle(MyBorderStyle);
          PStateStyles.PressedStyle.UpdateForegroundImageStyle(MyForegroundImageStyle);
          PStateStyles.PressedStyle.UpdatePaintStyle(MyBackgroundStyle);
          PStateStyles.PressedStyle.UpdateTextStyle(MyTextStyle);
          break;
      }      
      base.DrawStandardStandardButtonBackground(MyGraphics, MyButtonRectangle, MyInnerRectangle, MyBorderStyle, MyBackgroundStyle, MyControlState);      
      DrawCloseMark(MyGraphics, MyBorderStyle.GetInnerRectangle(MyButtonRectangle, MyInnerRectangle));

      MyGraphicsPath = MyBorderStyle.GetGraphicsPath(MyButtonRectangle);
    }

    /// <summary>
    /// Draws an X from two diagonals reaching 3 pixels each way from the rectangle's center. For a
    /// 16x16 rectangle at the origin the center is (8, 8), so the lines run from (5, 5) to (11, 11)
    /// and from (11, 5) to (5, 11).
    /// </summary>
    private void DrawCloseMark(Graphics MyGraphics, Rectangle MyRectangle)
    {
      int MyX = 0;
      int MyY = 0;
      MyX = MyRectangle.Width / 2 + MyRectangle.Left;
      MyY = MyRectangle.Height / 2 + MyRectangle.Top;
      Pen MyPen = new Pen(PForeColor, 1);
      // Antialiasing is switched on only for the diagonals, and the caller's smoothing mode is
      // restored afterwards so later drawing on the same Graphics is unaffected.
      SmoothingMode oldSmoothingMode = MyGraphics.SmoothingMode;
      MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
      Point PointA = new Point(MyX - 3, MyY - 3);
      Point PointB = new Point(MyX + 3, MyY + 3);
      MyGraphics.DrawLine(MyPen, PointA, PointB);
      PointA = new Point(MyX + 3, MyY - 3);
      PointB = new Point(MyX - 3, MyY + 3);
      MyGraphics.DrawLine(MyPen, PointA, PointB);
      MyGraphics.SmoothingMode = oldSmoothingMode;
      MyPen.Dispose();
    }
    //Close
    #endregion Draw Functions
  }
}
