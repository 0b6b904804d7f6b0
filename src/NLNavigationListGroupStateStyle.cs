/*
 * Holds optional caption overrides for one state of a navigation list group (background, border,
 * image and text) and overlays them onto PaintStyle, BorderStyle, ForegroundImageStyle and
 * TextStyle objects through the Update methods. Each field has a sentinel meaning "not set":
 * Color.Empty, -1, an empty blend collection, null, or the OneColor or None enum member. The
 * Update methods copy only the fields that differ from their sentinel, so the target keeps its own
 * values everywhere else. IsDefault reports whether every field still equals its sentinel. Every
 * property setter calls DoRefresh, which passes the request to Parent when one is assigned, so an
 * edit repaints the owning control.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
using System;
using System.ComponentModel;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;

[TypeConverter(typeof(NLNavigationListGroupStateStyleConverter))]
[Serializable]
public class NLNavigationListGroupStateStyle : IRefreshable, IDisposable, IDefault
{
  #region Constructor

  public NLNavigationListGroupStateStyle()
  {
  }
  #endregion

  #region Members

  #region Variable

  /// <summary>
  /// Receives the refresh requests from both DoRefresh overloads; while it is null, property
  /// changes are stored but nothing is repainted.
  /// </summary>
  internal IRefreshable Parent;
  #region Background

  private Color PCaptionBackgroundGradientStartColor = Color.Empty;
  private Color PCaptionBackgroundGradientEndColor = Color.Empty;
  private Color PCaptionBackgroundSolidColor = Color.Empty;
  /// <summary>
  /// An empty collection means no blend is set; once it holds at least one entry, UpdatePaintStyle
  /// replaces the target's whole blend list with copies of these entries.
  /// </summary>
  private GradientBlendCollection PCaptionBackgroundGradientBlend = new GradientBlendCollection();
  /// <summary>
  /// -1 is the "no angle" sentinel and matches the DefaultValue on the property; any other value, 0
  /// included, overrides the target's angle.
  /// </summary>
  private float PCaptionBackgroundGradientAngle = -1;
  private PaintTypes PCaptionBackgroundPaintType;
  /// <summary>
  /// Stored as given; UpdateForegroundImageStyle hands the target a clone, so target styles never
  /// hold this instance.
  /// </summary>
  private Image PCaptionImage;

  #endregion

  #region Border

  private Color PCaptionBorderGradientStartColor = Color.Empty;
  private Color PCaptionBorderGradientEndColor = Color.Empty;
  private Color PCaptionBorderSolidColor = Color.Empty;
  private GradientBlendCollection PCaptionBorderGradientBlend = new GradientBlendCollection();
  /// <summary>
  /// Same -1 sentinel as the background angle, checked by UpdateBorderStyle.
  /// </summary>
  private float PCaptionBorderGradientAngle = -1;
  private BorderPaintTypes PCaptionBorderPaintType;
  /// <summary>
  /// BorderTypes.None is the "not set" sentinel here, so this style cannot push a border type of
  /// None onto a target that already has another one.
  /// </summary>
  private BorderTypes PCaptionBorderBorderType;

  #endregion

  #region Text

  /// <summary>
  /// Null means no font override; UpdateCaptionTextStyle gives the target a clone rather than this
  /// instance.
  /// </summary>
  private Font PCaptionTextFont;
  private Color PCaptionTextForeColor = Color.Empty;
  private Color PCaptionTextBackColor = Color.Empty;


  #endregion

  #endregion

  #endregion

  #region Methods

  #region Update Styles

  /// <summary>
  /// Copies each background value that differs from its sentinel onto MyPaintStyle and leaves the
  /// rest untouched, so the target's existing values survive wherever this style sets nothing. A
  /// value equal to its sentinel can therefore never be pushed: a paint type of OneColor or an
  /// angle of -1 here leaves the target's paint type or angle as it was.
  /// </summary>
  internal void UpdatePaintStyle(PaintStyle MyPaintStyle)
  {
    if (this.PCaptionBackgroundGradientStartColor != Color.Empty)
    {
      MyPaintStyle.GradientStartColor = this.PCaptionBackgroundGradientStartColor;
    }
    if (this.PCaptionBackgroundGradientEndColor != Color.Empty)
    {
      MyPaintStyle.GradientEndColor = this.PCaptionBackgroundGradientEndColor;
    }
    if (this.PCaptionBackgroundSolidColor != Color.Empty)
    {
      MyPaintStyle.SolidColor = this.PCaptionBackgroundSolidColor;
    }
    if (this.PCaptionBackgroundGradientBlend.Count > 0)
    {
      // The target's blend is cleared first so the result is exactly this collection, not a merge;
      // each entry is copied into a new GradientBlend, so later edits here do not reach the
      // target.
      MyPaintStyle.GradientBlend.Clear();
      GradientBlend Blend;
      foreach (GradientBlend GB in this.PCaptionBackgroundGradientBlend)
      {
        Blend = new GradientBlend();
        Blend.Factor = GB.Factor;
        Blend.Position = GB.Position;
        MyPaintStyle.GradientBlend.Add(Blend);
      }
    }
    if (this.PCaptionBackgroundGradientAngle != -1)
    {
      MyPaintStyle.GradientAngle = this.PCaptionBackgroundGradientAngle;
    }
    if (this.PCaptionBackgroundPaintType != PaintTypes.OneColor)
    {
      MyPaintStyle.PaintType = this.PCaptionBackgroundPaintType;
    }
  }

  internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle)
  {
    // Enabled case: only an explicit caption image is applied, and the target's image is never
    // greyed.
    this.UpdateForegroundImageStyle(MyForegroundImageStyle, false);
  }

  /// <summary>
  /// When a caption image is set, the target gets a clone of it and Disabled is ignored. Otherwise,
  /// with Disabled true, the target's current image is replaced by a greyed copy of the same size
  /// drawn by ControlPaint.DrawImageDisabled. With Disabled false, or with no image on the target,
  /// nothing changes.
  /// </summary>
  internal void UpdateForegroundImageStyle(ForegroundImageStyle MyForegroundImageStyle, bool Disabled)
  {
    if (this.PCaptionImage != null)
    {
      MyForegroundImageStyle.Image = (Image)this.PCaptionImage.Clone();

    }
    else if (Disabled)
    {
      if (MyForegroundImageStyle.Image != null)
      {
        Bitmap imageDisabled = new Bitmap(MyForegroundImageStyle.Image.Width,
          MyForegroundImageStyle.Image.Height);

        Graphics g = Graphics.FromImage(imageDisabled);

        System.Windows.Forms.ControlPaint.DrawImageDisabled(
          g, MyForegroundImageStyle.Image, 0, 0,
          Color.Transparent);

        // The Graphics drawing on the new bitmap is released before the bitmap is stored on the
        // target.
        g.Dispose();

        MyForegroundImageStyle.Image = imageDisabled;
      }
    }
  }

  /// <summary>
  /// Same overlay rule as UpdatePaintStyle, applied to the border values; the border type is
  /// skipped while it is BorderTypes.None.
  /// </summary>
  internal void UpdateBorderStyle(BorderStyle MyBorderStyle)
  {
    if (this.PCaptionBorderGradientStartColor != Color.Empty)
    {
      MyBorderStyle.GradientStartColor = this.PCaptionBorderGradientStartColor;
    }
    if (this.PCaptionBorderGradientEndColor != Color.Empty)
    {
      MyBorderStyle.GradientEndColor = this.PCaptionBorderGradientEndColor;
    }
    if (this.PCaptionBorderSolidColor != Color.Empty)
    {
      MyBorderStyle.SolidColor = this.PCaptionBorderSolidColor;
    }
    if (this.PCaptionBorderGradientBlend.Count > 0)
    {
      MyBorderStyle.GradientBlend.Clear();
      GradientBlend Blend;
      foreach (GradientBlend GB in this.PCaptionBorderGradientBlend)
      {
        Blend = new GradientBlend();
        Blend.Factor = GB.Factor;
        Blend.Position = GB.Position;
        MyBorderStyle.GradientBlend.Add(Blend);
      }
    }
    if (this.PCaptionBorderGradientAngle != -1)
    {
      MyBorderStyle.GradientAngle = this.PCaptionBorderGradientAngle;
    }
    if (this.PCaptionBorderPaintType != BorderPaintTypes.OneColor)
    {
      MyBorderStyle.PaintType = this.PCaptionBorderPaintType;
    }
    if (this.PCaptionBorderBorderType != BorderTypes.None)
    {
      MyBorderStyle.BorderType = this.PCaptionBorderBorderType;
    }
  }

  internal void UpdateCaptionTextStyle(TextStyle MyCaptionTextStyle)
  {
    // Disabled is passed as false, so unset colors leave the target's colors unchanged.
    this.UpdateCaptionTextStyle(MyCaptionTextStyle, false);
  }

  /// <summary>
  /// The font and colors overlay the target only when they are set. For an unset color, Disabled
  /// supplies a system fallback: ControlDark for the fore color and ControlLightLight for the back
  /// color. An explicitly set color wins over the fallback, so a red fore color stays red on a
  /// disabled group.
  /// </summary>
  internal void UpdateCaptionTextStyle(TextStyle MyCaptionTextStyle, bool Disabled)
  {
    if (this.PCaptionTextFont != null)
    {
      MyCaptionTextStyle.Font = (Font)this.PCaptionTextFont.Clone();
    }
    if (this.PCaptionTextForeColor != Color.Empty)
    {
      MyCaptionTextStyle.ForeColor = this.PCaptionTextForeColor;
    }
    else if (Disabled)
    {
      MyCaptionTextStyle.ForeColor = SystemColors.ControlDark;
    }
    if (this.PCaptionTextBackColor != Color.Empty)
    {
      MyCaptionTextStyle.BackColor = this.PCaptionTextBackColor;
    }
    else if (Disabled)
    {
      MyCaptionTextStyle.BackColor = SystemColors.ControlLightLight;
    }
  }

  #endregion

  #endregion

  #region Properties

  #region General

  #region IsDefault

  /// <summary>
  /// True only while every field equals its sentinel, that is, while no Update method would change
  /// anything. The property is derived, so it is hidden from the property grid.
  /// </summary>
  [Browsable(false)]
  public bool IsDefault
  {
    get
    {
      return this.PCaptionBackgroundGradientStartColor == Color.Empty &&
          this.PCaptionBackgroundGradientEndColor == Color.Empty &&
          this.PCaptionBackgroundSolidColor == Color.Empty &&
          this.PCaptionBackgroundGradientBlend.Count == 0 &&
          this.PCaptionBackgroundGradientAngle == -1 &&
          this.PCaptionBackgroundPaintType == PaintTypes.OneColor &&
          this.PCaptionImage == null &&
          this.PCaptionBorderGradientStartColor == Color.Empty &&
          this.PCaptionBorderGradientEndColor == Color.Empty &&
          this.PCaptionBorderSolidColor == Color.Empty &&
          this.PCaptionBorderGradientBlend.Count == 0 &&
          this.PCaptionBorderGradientAngle == -1 &&
          this.PCaptionBorderPaintType == BorderPaintTypes.OneColor &&
          this.PCaptionBorderSolidColor == Color.Empty &&
          this.PCaptionBorderBorderType == BorderTypes.None &&
          this.PCaptionTextFont == null &&
          this.PCaptionTextForeColor == Color.Empty &&
          this.PCaptionTextBackColor == Color.Empty;
    }
  }
  #endregion

  #endregion

  #region Background

  #region CaptionBackgroundGradientStartColor

  [Description("Indicates the Start color of Gradient drawing.")]
  public Color CaptionBackgroundGradientStartColor
  {
    get { return this.PCaptionBackgroundGradientStartColor; }
    // Like every setter below, this stores the value and refreshes the parent unconditionally,
    // even when the value is unchanged.
    set
    {
      this.PCaptionBackgroundGradientStartColor = value;
      this.DoRefresh();
    }
  }

  /// <summary>
  /// The Windows Forms designer calls ShouldSerializeX to decide whether to write the property into
  /// generated code, and ResetX for its Reset command. Here a color counts as set whenever it is
  /// not Color.Empty.
  /// </summary>
  public bool ShouldSerializeCaptionBackgroundGradientStartColor()
  {
    return !this.PCaptionBackgroundGradientStartColor.Equals(Color.Empty);
  }

  /// <summary>
  /// Assigns through the property rather than the field, so the parent is refreshed as well.
  /// </summary>
  public void ResetCaptionBackgroundGradientStartColor()
  {
    this.CaptionBackgroundGradientStartColor = Color.Empty;
  }

  #endregion

  #region CaptionBackgroundGradientEndColor

  [Description("Indicates the End color of Gradient drawing.")]
  public Color CaptionBackgroundGradientEndColor
  {
    get { return this.PCaptionBackgroundGradientEndColor; }
    set
    {
      this.PCaptionBackgroundGradientEndColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBackgroundGradientEndColor()
  {
    return !this.PCaptionBackgroundGradientEndColor.Equals(Color.Empty);
  }

  public void ResetCaptionBackgroundGradientEndColor()
  {
    this.CaptionBackgroundGradientEndColor = Color.Empty;
  }

  #endregion

  #region CaptionBackgroundSolidColor

  [Description("Indicates the Solid color of drawing.")]
  public Color CaptionBackgroundSolidColor
  {
    get { return this.PCaptionBackgroundSolidColor; }
    set
    {
      this.PCaptionBackgroundSolidColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBackgroundSolidColor()
  {
    return !this.PCaptionBackgroundSolidColor.Equals(Color.Empty);
  }

  public void ResetCaptionBackgroundSolidColor()
  {
    this.CaptionBackgroundSolidColor = Color.Empty;
  }

  #endregion

  #region CaptionBackgroundGradientBlend

  /// <summary>
  /// Content visibility makes the designer serialize the entries into the existing collection
  /// instead of assigning a new collection.
  /// </summary>
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
  public GradientBlendCollection CaptionBackgroundGradientBlend
  {
    get { return this.PCaptionBackgroundGradientBlend; }
    set
    {
      this.PCaptionBackgroundGradientBlend = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBackgroundGradientBlend()
  {
    return !(this.PCaptionBackgroundGradientBlend.Count == 0);
  }

  public void ResetCaptionBackgroundGradientBlend()
  {
    // Assigns a new empty collection rather than clearing the old one, so code still holding the
    // previous instance keeps its entries.
    this.CaptionBackgroundGradientBlend = new GradientBlendCollection();
  }

  #endregion

  #region CaptionBackgroundGradientAngle

  /// <summary>
  /// This property has no ShouldSerialize or Reset pair; the DefaultValue of -1 fills that role in
  /// the designer and matches the field's initial value.
  /// </summary>
  [Editor(typeof(GradientAngleUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [DefaultValue((float)-1)]
  [Description("Indicates the Angle for the Gradient drawing.")]
  public float CaptionBackgroundGradientAngle
  {
    get { return this.PCaptionBackgroundGradientAngle; }
    set
    {
      this.PCaptionBackgroundGradientAngle = value;
      this.DoRefresh();
    }
  }

  #endregion

  #region CaptionBackgroundPaintType

  /// <summary>
  /// The DefaultValue doubles as the sentinel that UpdatePaintStyle skips.
  /// </summary>
  [DefaultValue(PaintTypes.OneColor)]
  [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
  public PaintTypes CaptionBackgroundPaintType
  {
    get { return this.PCaptionBackgroundPaintType; }
    set
    {
      this.PCaptionBackgroundPaintType = value;
      this.DoRefresh();
    }
  }
  #endregion

  #region CaptionBackgroundImage

  [Description("Indicates the Caption Image to be used to draw.")]
  [DefaultValue(null)]
  public Image CaptionImage
  {
    get { return this.PCaptionImage; }
    set
    {
      this.PCaptionImage = value;
      this.DoRefresh();
    }
  }
  #endregion

  #endregion

  #region Border

  #region CaptionBorderGradientStartColor

  [Description("Indicates the Start color of Gradient drawing.")]
  public Color CaptionBorderGradientStartColor
  {
    get { return this.PCaptionBorderGradientStartColor; }
    set
    {
      this.PCaptionBorderGradientStartColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBorderGradientStartColor()
  {
    return !this.PCaptionBorderGradientStartColor.Equals(Color.Empty);
  }

  public void ResetCaptionBorderGradientStartColor()
  {
    this.CaptionBorderGradientStartColor = Color.Empty;
  }

  #endregion

  #region CaptionBorderGradientEndColor

  [Description("Indicates the End color of Gradient drawing.")]
  public Color CaptionBorderGradientEndColor
  {
    get { return this.PCaptionBorderGradientEndColor; }
    set
    {
      this.PCaptionBorderGradientEndColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBorderGradientEndColor()
  {
    return !this.PCaptionBorderGradientEndColor.Equals(Color.Empty);
  }

  public void ResetCaptionBorderGradientEndColor()
  {
    this.CaptionBorderGradientEndColor = Color.Empty;
  }

  #endregion

  #region CaptionBorderSolidColor

  [Description("Indicates the Solid color of drawing.")]
  public Color CaptionBorderSolidColor
  {
    get { return this.PCaptionBorderSolidColor; }
    set
    {
      this.PCaptionBorderSolidColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBorderSolidColor()
  {
    return !this.PCaptionBorderSolidColor.Equals(Color.Empty);
  }

  public void ResetCaptionBorderSolidColor()
  {
    this.CaptionBorderSolidColor = Color.Empty;
  }

  #endregion

  #region CaptionBorderGradientBlend

  [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
  [Description("Indicates the Blend Factor and Positions for Gradient drawing.")]
  public GradientBlendCollection CaptionBorderGradientBlend
  {
    get { return this.PCaptionBorderGradientBlend; }
    set
    {
      this.PCaptionBorderGradientBlend = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionBorderGradientBlend()
  {
    return !(this.PCaptionBorderGradientBlend.Count == 0);
  }

  public void ResetCaptionBorderGradientBlend()
  {
    this.CaptionBorderGradientBlend = new GradientBlendCollection();
  }

  #endregion

  #region CaptionBorderGradientAngle

  [Editor(typeof(GradientAngleUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
  [DefaultValue((float)-1)]
  [Description("Indicates the Angle for the Gradient drawing.")]
  public float CaptionBorderGradientAngle
  {
    get { return this.PCaptionBorderGradientAngle; }
    set
    {
      this.PCaptionBorderGradientAngle = value;
      this.DoRefresh();
    }
  }

  #endregion

  #region CaptionBorderPaintType

  [DefaultValue(BorderPaintTypes.OneColor)]
  [Description("Indicates the type of painting whether it should be LinearGradient or Solid.")]
  public BorderPaintTypes CaptionBorderPaintType
  {
    get { return this.PCaptionBorderPaintType; }
    set
    {
      this.PCaptionBorderPaintType = value;
      this.DoRefresh();
    }
  }
  #endregion

  #region CaptionBorderBorderType

  /// <summary>
  /// None is both the designer default and the value UpdateBorderStyle ignores.
  /// </summary>
  [DefaultValue(BorderTypes.None)]
  [Description("Indicates the BorderType of the Border to be drawn.")]
  public BorderTypes CaptionBorderBorderType
  {
    get { return this.PCaptionBorderBorderType; }
    set
    {
      this.PCaptionBorderBorderType = value;
      this.DoRefresh();
    }
  }

  #endregion
  
  #endregion

  #region CaptionText

  #region TextFont

  [Description("Indicates the Font of the CaptionText to be drawn.")]
  [DefaultValue(null)]
  public Font CaptionTextFont
  {
    get { return this.PCaptionTextFont; }
    set
    {
      this.PCaptionTextFont = value;
      this.DoRefresh();
    }
  }

  #endregion

  #region TextForeColor

  [Description("Indicates the Color of the CaptionText to be drawn.")]
  public Color CaptionTextForeColor
  {
    get { return this.PCaptionTextForeColor; }
    set
    {
      this.PCaptionTextForeColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionTextForeColor()
  {
    return !this.PCaptionTextForeColor.Equals(Color.Empty);
  }

  public void ResetCaptionTextForeColor()
  {
    this.CaptionTextForeColor = Color.Empty;
  }

  #endregion

  #region TextBackColor

  [Description("Indicates the Color which is used for Drop and Block shadow part of the CaptionText to be drawn.")]
  public Color CaptionTextBackColor
  {
    get { return this.PCaptionTextBackColor; }
    set
    {
      this.PCaptionTextBackColor = value;
      this.DoRefresh();
    }
  }

  public bool ShouldSerializeCaptionTextBackColor()
  {
    return !this.PCaptionTextBackColor.Equals(Color.Empty);
  }

  public void ResetCaptionTextBackColor()
  {
    this.CaptionTextBackColor = Color.Empty;
  }

  #endregion

  #endregion

  #endregion

  #region -> IRefreshable Members
  /// <summary>
  /// The DoRefresh method provoces a refresh of the parent control.
  /// </summary>
  public void DoRefresh()
  {
    // Nothing is redrawn here; the request only travels up to the parent, so a style without a
    // parent absorbs it silently.
    if (this.Parent != null)
    {
      this.Parent.DoRefresh();
    }
  }

  /// <summary>
  /// The DoRefresh method provoces a refresh of the parent control.
  /// </summary>
  public void DoRefresh(Rectangle RefreshRectangle)
  {
    // Same forwarding as the overload above, limited to the given rectangle.
    if (this.Parent != null)
      this.Parent.DoRefresh(RefreshRectangle);
  }

  #endregion

  #region => IDisposable Members

  public void Dispose()
  {


  }
  #endregion
}



}
