/*
 * PaintStyle: how a surface is filled. By PaintType it fills with one colour (OneColor/Solid/
 * SolidColor), with a linear gradient at GradientAngle shaped by GradientBlend (LinearGradient),
 * with a two-part "glass" gradient (BitmapInverted: the first half runs from a light tint of the
 * start colour to the start colour, the second half from the end colour back to a light tint of
 * it), or not at all (Transparent, Empty, and Image, whose picture is drawn by a
 * BackgroundImageStyle). The Office painters ignore the style's colours and use the Office 2003 /
 * Office 2007 tables of Office2003Colors.cs for the scheme, the kind of surface and the state;
 * they too paint nothing for Transparent, Empty and Image.
 *
 * The last bool of PaintPath, PaintOffice2003Path and PaintOffice2007BackgroundPath is
 * "fillRectangle": true fills the whole rectangle and ignores the path (for borders whose shape is
 * the plain rectangle), false fills only the inside of the path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Describes how a surface is filled: one colour, a gradient, a glass gradient, or nothing.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PaintStyle : ICloneable, IDisposable, IDefault
	{
		#region Defaults

		private const PaintTypes DefaultPaintType = PaintTypes.LinearGradient;
		private const float DefaultGradientAngle = 90f;
		private static readonly Color DefaultSolidColor = Color.White;
		private static readonly Color DefaultGradientStartColor = Color.White;
		private static readonly Color DefaultGradientEndColor = Color.Gainsboro;

		#endregion

		#region Fields

		/// <summary>The owner repainted when a value changes.</summary>
		[NonSerialized]
		internal IRefreshable Parent;

		protected PaintTypes PPaintType = DefaultPaintType;
		protected Color PSolidColor = DefaultSolidColor;
		protected Color PGradientStartColor = DefaultGradientStartColor;
		protected Color PGradientEndColor = DefaultGradientEndColor;
		protected float PGradientAngle = DefaultGradientAngle;
		protected GradientBlendCollection PGradientBlend = new GradientBlendCollection();

		#endregion

		#region Constructor

		public PaintStyle()
		{
			this.HookBlend();
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			this.HookBlend();
		}

		private void HookBlend()
		{
			if (this.PGradientBlend == null)
			{
				this.PGradientBlend = new GradientBlendCollection();
			}
			this.PGradientBlend.Changed = new EventHandler(this.GradientBlend_Changed);
		}

		private void GradientBlend_Changed(object sender, EventArgs e)
		{
			this.DoRefresh();
		}

		#endregion

		#region Methods

		private void DoRefresh()
		{
			if (this.Parent != null)
			{
				this.Parent.DoRefresh();
			}
		}

		/// <summary>
		/// True when this style leaves the surface unpainted (Transparent, Empty, Image).
		/// </summary>
		private bool PaintsNothing
		{
			get
			{
				return (this.PPaintType == PaintTypes.Transparent) || (this.PPaintType == PaintTypes.Empty) || (this.PPaintType == PaintTypes.Image);
			}
		}

		/// <summary>
		/// Makes a brush that fills the rectangle the way this style describes. For the paint types
		/// that paint nothing the brush is fully transparent. The caller disposes the brush.
		/// </summary>
		public Brush GetPaintBrush(Rectangle rectangle)
		{
			if (this.PaintsNothing)
			{
				return new SolidBrush(Color.Transparent);
			}
			if ((this.PPaintType == PaintTypes.OneColor) || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return new SolidBrush(this.PSolidColor);
			}
			if (this.PPaintType == PaintTypes.BitmapInverted)
			{
				return CreateGlassBrush(rectangle, this.PGradientAngle,
					Office2007Colors.Mix(this.PGradientStartColor, Color.White, 0.5f), this.PGradientStartColor,
					this.PGradientEndColor, Office2007Colors.Mix(this.PGradientEndColor, Color.White, 0.5f), 0.5f);
			}

			LinearGradientBrush MyBrush = new LinearGradientBrush(rectangle, this.PGradientStartColor, this.PGradientEndColor, this.PGradientAngle);
			// Tiling with flipping avoids the seam of the opposite colour on the first pixel row.
			MyBrush.WrapMode = WrapMode.TileFlipXY;
			Blend MyBlend = this.PGradientBlend.ToBlend();
			if (MyBlend != null)
			{
				MyBrush.Blend = MyBlend;
			}
			return MyBrush;
		}

		/// <summary>
		/// A two-part gradient along the angle: c1 to c2 up to split, then c3 to c4.
		/// </summary>
		internal static Brush CreateGlassBrush(Rectangle rectangle, float angle, Color c1, Color c2, Color c3, Color c4, float split)
		{
			LinearGradientBrush MyBrush = new LinearGradientBrush(rectangle, c1, c4, angle);
			MyBrush.WrapMode = WrapMode.TileFlipXY;
			ColorBlend MyColorBlend = new ColorBlend(4);
			MyColorBlend.Colors = new Color[] { c1, c2, c3, c4 };
			MyColorBlend.Positions = new float[] { 0f, split, Math.Min(1f, split + 0.001f), 1f };
			MyBrush.InterpolationColors = MyColorBlend;
			return MyBrush;
		}

		/// <summary>
		/// Fills the rectangle.
		/// </summary>
		public void Paint(Graphics graphics, Rectangle rectangle)
		{
			if (this.PaintsNothing || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return;
			}
			using (Brush MyBrush = this.GetPaintBrush(rectangle))
			{
				graphics.FillRectangle(MyBrush, rectangle);
			}
		}

		/// <summary>
		/// Fills the inside of the path, with the gradient laid over the rectangle.
		/// </summary>
		/// <param name="fillRectangle">True fills the whole rectangle and ignores the path (for a
		/// shape that is the plain rectangle); false fills only the inside of the path.</param>
		public void PaintPath(Graphics graphics, GraphicsPath path, Rectangle rectangle, bool fillRectangle)
		{
			if (this.PaintsNothing || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return;
			}
			using (Brush MyBrush = this.GetPaintBrush(rectangle))
			{
				Fill(graphics, MyBrush, path, rectangle, fillRectangle);
			}
		}

		private static void Fill(Graphics graphics, Brush brush, GraphicsPath path, Rectangle rectangle, bool fillRectangle)
		{
			if (fillRectangle || (path == null) || (path.PointCount == 0))
			{
				graphics.FillRectangle(brush, rectangle);
			}
			else
			{
				graphics.FillPath(brush, path);
			}
		}

		/// <summary>
		/// Fills the rectangle with the Office 2003 gradient of the scheme and the state.
		/// </summary>
		public void PaintOffice2003(Graphics graphics, Rectangle rectangle, Office2003Schemes scheme, ControlStates state)
		{
			this.PaintOffice2003Path(graphics, rectangle, null, scheme, state, true);
		}

		/// <summary>
		/// Fills the path (or, with fillRectangle, the whole rectangle) with the Office 2003
		/// gradient of the scheme and the state, laid top to bottom over the rectangle.
		/// </summary>
		public void PaintOffice2003Path(Graphics graphics, Rectangle rectangle, GraphicsPath path, Office2003Schemes scheme, ControlStates state, bool fillRectangle)
		{
			if (this.PaintsNothing || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return;
			}
			Color Start;
			Color End;
			Office2003Colors.GetBackgroundColors(scheme, state, out Start, out End);
			using (LinearGradientBrush MyBrush = new LinearGradientBrush(rectangle, Start, End, 90f))
			{
				MyBrush.WrapMode = WrapMode.TileFlipXY;
				Fill(graphics, MyBrush, path, rectangle, fillRectangle);
			}
		}

		/// <summary>
		/// Fills the rectangle with the Office 2007 glass background of the scheme, the kind of
		/// surface and the state.
		/// </summary>
		public void PaintOffice2007Background(Graphics graphics, Rectangle rectangle, Office2007Schemes scheme, Office2007BackgroundItem item, ControlStates state)
		{
			this.PaintOffice2007BackgroundPath(graphics, rectangle, null, scheme, item, state, true);
		}

		/// <summary>
		/// Fills the path (or, with fillRectangle, the whole rectangle) with the Office 2007 glass
		/// background of the scheme, the kind of surface and the state, laid top to bottom over
		/// the rectangle.
		/// </summary>
		public void PaintOffice2007BackgroundPath(Graphics graphics, Rectangle rectangle, GraphicsPath path, Office2007Schemes scheme, Office2007BackgroundItem item, ControlStates state, bool fillRectangle)
		{
			if (this.PaintsNothing || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return;
			}
			Color C1, C2, C3, C4;
			float Split;
			Office2007Colors.GetBackgroundColors(scheme, item, state, out C1, out C2, out C3, out C4, out Split);
			using (Brush MyBrush = CreateGlassBrush(rectangle, 90f, C1, C2, C3, C4, Split))
			{
				Fill(graphics, MyBrush, path, rectangle, fillRectangle);
			}
		}

		/// <summary>
		/// A copy of this style with its own blend points and no owner.
		/// </summary>
		public object Clone()
		{
			PaintStyle Copy = new PaintStyle();
			Copy.PPaintType = this.PPaintType;
			Copy.PSolidColor = this.PSolidColor;
			Copy.PGradientStartColor = this.PGradientStartColor;
			Copy.PGradientEndColor = this.PGradientEndColor;
			Copy.PGradientAngle = this.PGradientAngle;
			Copy.PGradientBlend.CopyFrom(this.PGradientBlend);
			return Copy;
		}

		/// <summary>
		/// Detaches the style from its owner and drops its blend points.
		/// </summary>
		public void Dispose()
		{
			this.Parent = null;
			if (this.PGradientBlend != null)
			{
				this.PGradientBlend.Changed = null;
				this.PGradientBlend.Clear();
			}
		}

		private static bool SameColor(Color a, Color b)
		{
			return (a.IsEmpty == b.IsEmpty) && (a.ToArgb() == b.ToArgb());
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if every value is the default value. This value is not persisted.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return (this.PPaintType == DefaultPaintType)
					&& SameColor(this.PSolidColor, DefaultSolidColor)
					&& SameColor(this.PGradientStartColor, DefaultGradientStartColor)
					&& SameColor(this.PGradientEndColor, DefaultGradientEndColor)
					&& (this.PGradientAngle == DefaultGradientAngle)
					&& (this.PGradientBlend.Count == 0);
			}
		}

		/// <summary>
		/// Indicates how the surface is filled.
		/// </summary>
		[DefaultValue(DefaultPaintType)]
		[Category("Appearance")]
		[Description("Indicates how the surface is filled: one colour, a linear gradient, a glass gradient (BitmapInverted), or nothing.")]
		public PaintTypes PaintType
		{
			get { return this.PPaintType; }
			set
			{
				this.PPaintType = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the colour of a one-colour fill.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the colour of a one-colour fill.")]
		public Color SolidColor
		{
			get { return this.PSolidColor; }
			set
			{
				this.PSolidColor = value;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeSolidColor()
		{
			return !SameColor(this.PSolidColor, DefaultSolidColor);
		}
		public void ResetSolidColor()
		{
			this.SolidColor = DefaultSolidColor;
		}

		/// <summary>
		/// Indicates the start colour of a gradient fill.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the start colour of a gradient fill.")]
		public Color GradientStartColor
		{
			get { return this.PGradientStartColor; }
			set
			{
				this.PGradientStartColor = value;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeGradientStartColor()
		{
			return !SameColor(this.PGradientStartColor, DefaultGradientStartColor);
		}
		public void ResetGradientStartColor()
		{
			this.GradientStartColor = DefaultGradientStartColor;
		}

		/// <summary>
		/// Indicates the end colour of a gradient fill.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the end colour of a gradient fill.")]
		public Color GradientEndColor
		{
			get { return this.PGradientEndColor; }
			set
			{
				this.PGradientEndColor = value;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeGradientEndColor()
		{
			return !SameColor(this.PGradientEndColor, DefaultGradientEndColor);
		}
		public void ResetGradientEndColor()
		{
			this.GradientEndColor = DefaultGradientEndColor;
		}

		/// <summary>
		/// Indicates the angle of a gradient fill in degrees, clockwise from the x axis
		/// (90 runs from top to bottom).
		/// </summary>
		[DefaultValue(DefaultGradientAngle)]
		[Category("Appearance")]
		[Editor("Draterio.Windows.Forms.v1.Common.GradientAngleUITypeEditor", typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Indicates the angle of a gradient fill in degrees, clockwise from the x axis (90 runs from top to bottom).")]
		public float GradientAngle
		{
			get { return this.PGradientAngle; }
			set
			{
				this.PGradientAngle = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the blend factors and positions of a linear gradient fill.
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the blend factors and positions of a linear gradient fill.")]
		public GradientBlendCollection GradientBlend
		{
			get { return this.PGradientBlend; }
		}
		public bool ShouldSerializeGradientBlend()
		{
			return this.PGradientBlend.Count > 0;
		}
		public void ResetGradientBlend()
		{
			this.PGradientBlend.Clear();
		}

		#endregion
	}
}
