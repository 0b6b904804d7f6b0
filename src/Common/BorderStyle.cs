/*
 * BorderStyle: the frame drawn around a surface, and the shape of that surface.
 * GetGraphicsPath gives the outline: each corner is an arc of EdgeRadius or square according to
 * BorderShape (Rounded and Normal are round; None, Rectangle and Square are square); the Flat,
 * Rectangle and Rectangular border types are always the plain rectangle. The outline runs on the
 * outermost pixels of the rectangle, so stroking it stays inside.
 * The frame is drawn by BorderType: None draws nothing; the single-line types (Single,
 * FixedSingle, Solid, Line, Flat, Rectangle, Rectangular) stroke the outline
 * with the style's colour or gradient; RaisedInner / SunkenOuter are one two-colour 3D line;
 * Raised / Sunken / Etched are two of them; the Tube types are the outline plus a light inner
 * line (TopHeavyTube / BottomHeavyTube make the inner line dark on the upper / lower half).
 * The two-colour lines use a light colour on the upper-left and a dark one on the lower-right
 * side, split along the diagonal, so they follow rounded outlines too. The light and dark
 * colours are a light tint of SolidColor and SolidColor itself, or, with a LinearGradient
 * paint type, GradientStartColor and GradientEndColor. The Office painters use the colours of
 * Office2003Colors.cs instead.
 * BorderShape (the four corners) is in this file too.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// The shape of the four corners of a border.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderShape
	{
		#region Fields

		private const BorderShapes DefaultShape = BorderShapes.Rounded;

		/// <summary>Raised after a corner changes, so the owning style can repaint.</summary>
		[NonSerialized]
		internal EventHandler Changed;

		protected BorderShapes PTopLeft = DefaultShape;
		protected BorderShapes PTopRight = DefaultShape;
		protected BorderShapes PBottomLeft = DefaultShape;
		protected BorderShapes PBottomRight = DefaultShape;

		#endregion

		#region Constructors

		/// <summary>
		/// All four corners rounded.
		/// </summary>
		public BorderShape()
		{
		}

		/// <summary>
		/// The corners in reading order: top left, top right, bottom left, bottom right.
		/// </summary>
		public BorderShape(BorderShapes topLeft, BorderShapes topRight, BorderShapes bottomLeft, BorderShapes bottomRight)
		{
			this.PTopLeft = topLeft;
			this.PTopRight = topRight;
			this.PBottomLeft = bottomLeft;
			this.PBottomRight = bottomRight;
		}

		#endregion

		#region Methods

		private void RaiseChanged()
		{
			if (this.Changed != null)
			{
				this.Changed(this, EventArgs.Empty);
			}
		}

		/// <summary>True for the corner shapes drawn as an arc.</summary>
		internal static bool IsRound(BorderShapes shape)
		{
			return (shape == BorderShapes.Rounded) || (shape == BorderShapes.Normal);
		}

		internal BorderShape Copy()
		{
			return new BorderShape(this.PTopLeft, this.PTopRight, this.PBottomLeft, this.PBottomRight);
		}

		internal bool IsDefault
		{
			get
			{
				return (this.PTopLeft == DefaultShape) && (this.PTopRight == DefaultShape)
					&& (this.PBottomLeft == DefaultShape) && (this.PBottomRight == DefaultShape);
			}
		}

		public override string ToString()
		{
			return this.PTopLeft + ", " + this.PTopRight + ", " + this.PBottomLeft + ", " + this.PBottomRight;
		}

		#endregion

		#region Properties

		[DefaultValue(DefaultShape)]
		[Category("Appearance")]
		[Description("Indicates the shape of the top left corner.")]
		public BorderShapes TopLeft
		{
			get { return this.PTopLeft; }
			set { this.PTopLeft = value; this.RaiseChanged(); }
		}

		[DefaultValue(DefaultShape)]
		[Category("Appearance")]
		[Description("Indicates the shape of the top right corner.")]
		public BorderShapes TopRight
		{
			get { return this.PTopRight; }
			set { this.PTopRight = value; this.RaiseChanged(); }
		}

		[DefaultValue(DefaultShape)]
		[Category("Appearance")]
		[Description("Indicates the shape of the bottom left corner.")]
		public BorderShapes BottomLeft
		{
			get { return this.PBottomLeft; }
			set { this.PBottomLeft = value; this.RaiseChanged(); }
		}

		[DefaultValue(DefaultShape)]
		[Category("Appearance")]
		[Description("Indicates the shape of the bottom right corner.")]
		public BorderShapes BottomRight
		{
			get { return this.PBottomRight; }
			set { this.PBottomRight = value; this.RaiseChanged(); }
		}

		#endregion
	}

	/// <summary>
	/// Describes the frame drawn around a surface and the shape of that surface.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderStyle : ICloneable, IDisposable, IDefault
	{
		#region Defaults

		private const BorderTypes DefaultBorderType = BorderTypes.Solid;
		private const BorderPaintTypes DefaultPaintType = BorderPaintTypes.OneColor;
		private const float DefaultGradientAngle = 90f;
		private const int DefaultEdgeRadius = 3;
		private const SmoothingModes DefaultSmoothingMode = SmoothingModes.HighQuality;
		private static readonly Color DefaultSolidColor = Color.Gray;
		private static readonly Color DefaultGradientStartColor = Color.Silver;
		private static readonly Color DefaultGradientEndColor = Color.DimGray;

		#endregion

		#region Fields

		/// <summary>The owner repainted when a value changes.</summary>
		[NonSerialized]
		internal IRefreshable Parent;

		protected BorderTypes PBorderType = DefaultBorderType;
		protected BorderPaintTypes PPaintType = DefaultPaintType;
		protected Color PSolidColor = DefaultSolidColor;
		protected Color PGradientStartColor = DefaultGradientStartColor;
		protected Color PGradientEndColor = DefaultGradientEndColor;
		protected float PGradientAngle = DefaultGradientAngle;
		protected GradientBlendCollection PGradientBlend = new GradientBlendCollection();
		protected BorderShape PBorderShape = new BorderShape();
		protected int PEdgeRadius = DefaultEdgeRadius;
		protected SmoothingModes PSmoothingMode = DefaultSmoothingMode;

		#endregion

		#region Constructor

		public BorderStyle()
		{
			this.HookParts();
		}

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			this.HookParts();
		}

		private void HookParts()
		{
			if (this.PGradientBlend == null)
			{
				this.PGradientBlend = new GradientBlendCollection();
			}
			if (this.PBorderShape == null)
			{
				this.PBorderShape = new BorderShape();
			}
			this.PGradientBlend.Changed = new EventHandler(this.Part_Changed);
			this.PBorderShape.Changed = new EventHandler(this.Part_Changed);
		}

		private void Part_Changed(object sender, EventArgs e)
		{
			this.DoRefresh();
		}

		#endregion

		#region Methods - geometry

		private void DoRefresh()
		{
			if (this.Parent != null)
			{
				this.Parent.DoRefresh();
			}
		}

		/// <summary>True for the border types whose outline is always the plain rectangle.</summary>
		private bool IsAlwaysRectangular
		{
			get
			{
				return (this.PBorderType == BorderTypes.Flat) || (this.PBorderType == BorderTypes.Rectangle) || (this.PBorderType == BorderTypes.Rectangular);
			}
		}

		/// <summary>
		/// The width of the frame on each side: left, top, right, bottom.
		/// </summary>
		private void GetThickness(out int left, out int top, out int right, out int bottom)
		{
			switch (this.PBorderType)
			{
				case BorderTypes.None:
					left = top = right = bottom = 0;
					break;
				case BorderTypes.Raised:
				case BorderTypes.Sunken:
				case BorderTypes.Etched:
				case BorderTypes.Tube:
				case BorderTypes.TopHeavyTube:
				case BorderTypes.BottomHeavyTube:
					left = top = right = bottom = 2;
					break;
				default:
					left = top = right = bottom = 1;
					break;
			}
		}

		/// <summary>
		/// The outline of the rectangle in this border's shape. Its lines run on the outermost
		/// pixels of the rectangle. The caller disposes the path.
		/// </summary>
		public GraphicsPath GetGraphicsPath(Rectangle rectangle)
		{
			return this.BuildPath(new RectangleF(rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1), this.PEdgeRadius);
		}

		/// <summary>
		/// The path of the inner line of the two-line borders, one pixel inside the outline.
		/// </summary>
		private GraphicsPath GetInnerPath(RectangleF outline)
		{
			if ((outline.Width < 2) || (outline.Height < 2))
			{
				return null;
			}
			return this.BuildPath(new RectangleF(outline.X + 1, outline.Y + 1, outline.Width - 2, outline.Height - 2), this.PEdgeRadius - 1);
		}

		/// <summary>
		/// A closed path along the edges of the rectangle (line coordinates), with the round
		/// corners of BorderShape as arcs of the radius.
		/// </summary>
		private GraphicsPath BuildPath(RectangleF r, float radius)
		{
			GraphicsPath MyPath = new GraphicsPath();
			if ((r.Width <= 0) || (r.Height <= 0))
			{
				MyPath.AddRectangle(new RectangleF(r.X, r.Y, Math.Max(r.Width, 0f), Math.Max(r.Height, 0f)));
				return MyPath;
			}

			float MaxRadius = Math.Min(r.Width, r.Height) / 2f;
			if (radius > MaxRadius)
			{
				radius = MaxRadius;
			}
			if ((radius < 1f) || this.IsAlwaysRectangular)
			{
				radius = 0f;
			}

			float TL = BorderShape.IsRound(this.PBorderShape.TopLeft) ? radius : 0f;
			float TR = BorderShape.IsRound(this.PBorderShape.TopRight) ? radius : 0f;
			float BR = BorderShape.IsRound(this.PBorderShape.BottomRight) ? radius : 0f;
			float BL = BorderShape.IsRound(this.PBorderShape.BottomLeft) ? radius : 0f;

			if ((TL == 0f) && (TR == 0f) && (BR == 0f) && (BL == 0f))
			{
				MyPath.AddRectangle(r);
				return MyPath;
			}

			float Right = r.Right;
			float Bottom = r.Bottom;
			MyPath.StartFigure();
			MyPath.AddLine(r.X + TL, r.Y, Right - TR, r.Y);
			if (TR > 0f)
			{
				MyPath.AddArc(Right - 2f * TR, r.Y, 2f * TR, 2f * TR, 270f, 90f);
			}
			MyPath.AddLine(Right, r.Y + TR, Right, Bottom - BR);
			if (BR > 0f)
			{
				MyPath.AddArc(Right - 2f * BR, Bottom - 2f * BR, 2f * BR, 2f * BR, 0f, 90f);
			}
			MyPath.AddLine(Right - BR, Bottom, r.X + BL, Bottom);
			if (BL > 0f)
			{
				MyPath.AddArc(r.X, Bottom - 2f * BL, 2f * BL, 2f * BL, 90f, 90f);
			}
			MyPath.AddLine(r.X, Bottom - BL, r.X, r.Y + TL);
			if (TL > 0f)
			{
				MyPath.AddArc(r.X, r.Y, 2f * TL, 2f * TL, 180f, 90f);
			}
			MyPath.CloseFigure();
			return MyPath;
		}

		/// <summary>
		/// The part of the rectangle inside the frame.
		/// </summary>
		public Rectangle GetInnerRectangle(Rectangle rectangle)
		{
			int Left, Top, Right, Bottom;
			this.GetThickness(out Left, out Top, out Right, out Bottom);
			return new Rectangle(rectangle.X + Left, rectangle.Y + Top,
				Math.Max(0, rectangle.Width - Left - Right), Math.Max(0, rectangle.Height - Top - Bottom));
		}

		/// <summary>
		/// The part of the rectangle inside the frame, limited to the limit rectangle (ignored when
		/// empty). The result is empty when the two do not overlap.
		/// </summary>
		public Rectangle GetInnerRectangle(Rectangle rectangle, Rectangle limit)
		{
			Rectangle Inner = this.GetInnerRectangle(rectangle);
			if (limit.IsEmpty)
			{
				return Inner;
			}
			return Rectangle.Intersect(Inner, limit);
		}

		#endregion

		#region Methods - painting

		/// <summary>
		/// The Office 2007 border colour of the scheme for the state.
		/// </summary>
		public Color GetOffice2007BorderColor(Office2007Schemes scheme, ControlStates state)
		{
			return Office2007Colors.GetBorderColor(scheme, state);
		}

		/// <summary>
		/// Draws the frame around the rectangle. With office2003 the frame takes the Office 2003
		/// colour chosen by borderColors instead of the style's colours.
		/// </summary>
		public void Paint(Graphics graphics, Rectangle rectangle, bool office2003, Office2003BorderColors borderColors)
		{
			if ((this.PBorderType == BorderTypes.None) || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return;
			}
			using (GraphicsPath Outline = this.GetGraphicsPath(rectangle))
			{
				this.PaintWithGraphicsPath(graphics, Outline, null, office2003, borderColors);
			}
		}

		/// <summary>
		/// Draws the frame along the path. innerPath is the path of the inner line of the two-line
		/// border types; when null it is made from the path's bounds, one pixel inside, in this
		/// style's shape. With office2003 the frame takes the Office 2003 colour chosen by
		/// borderColors instead of the style's colours.
		/// </summary>
		public void PaintWithGraphicsPath(Graphics graphics, GraphicsPath path, GraphicsPath innerPath, bool office2003, Office2003BorderColors borderColors)
		{
			if ((this.PBorderType == BorderTypes.None) || (path == null) || (path.PointCount == 0))
			{
				return;
			}
			if (office2003)
			{
				Color Line = Office2003Colors.GetBorderColor(borderColors);
				using (Brush LineBrush = new SolidBrush(Line))
				{
					this.DrawFrame(graphics, path, innerPath, LineBrush, Office2003Colors.Highlight, Line);
				}
			}
			else
			{
				Color Light, Dark;
				this.GetOwnLightDark(out Light, out Dark);
				using (Brush LineBrush = this.GetLineBrush(path.GetBounds()))
				{
					this.DrawFrame(graphics, path, innerPath, LineBrush, Light, Dark);
				}
			}
		}

		/// <summary>
		/// Draws the frame around the rectangle in the Office 2007 colours of the scheme and the
		/// state, limited to the clip rectangle (ignored when empty).
		/// </summary>
		public void PaintOffice2007(Graphics graphics, Rectangle rectangle, Rectangle clipRectangle, Office2007Schemes scheme, ControlStates state)
		{
			if ((this.PBorderType == BorderTypes.None) || (rectangle.Width <= 0) || (rectangle.Height <= 0))
			{
				return;
			}
			GraphicsState Saved = graphics.Save();
			try
			{
				if (!clipRectangle.IsEmpty)
				{
					graphics.SetClip(clipRectangle, CombineMode.Intersect);
				}
				using (GraphicsPath Outline = this.GetGraphicsPath(rectangle))
				{
					this.PaintOffice2007WithGraphicsPath(graphics, Outline, scheme, state);
				}
			}
			finally
			{
				graphics.Restore(Saved);
			}
		}

		/// <summary>
		/// Draws the frame along the path in the Office 2007 colours of the scheme and the state.
		/// </summary>
		public void PaintOffice2007WithGraphicsPath(Graphics graphics, GraphicsPath path, Office2007Schemes scheme, ControlStates state)
		{
			if ((this.PBorderType == BorderTypes.None) || (path == null) || (path.PointCount == 0))
			{
				return;
			}
			Color Line = Office2007Colors.GetBorderColor(scheme, state);
			using (Brush LineBrush = new SolidBrush(Line))
			{
				this.DrawFrame(graphics, path, null, LineBrush, Office2007Colors.GetHighlightColor(scheme), Line);
			}
		}

		/// <summary>
		/// The light and dark colours of the 3D lines, from the style's own colours.
		/// </summary>
		private void GetOwnLightDark(out Color light, out Color dark)
		{
			if (this.PPaintType == BorderPaintTypes.LinearGradient)
			{
				light = this.PGradientStartColor;
				dark = this.PGradientEndColor;
			}
			else
			{
				light = Office2007Colors.Mix(this.PSolidColor, Color.White, 0.85f);
				dark = this.PSolidColor;
			}
		}

		/// <summary>
		/// The brush of the single lines: the solid colour or the gradient over the bounds.
		/// </summary>
		private Brush GetLineBrush(RectangleF bounds)
		{
			if ((this.PPaintType != BorderPaintTypes.LinearGradient) || (bounds.Width < 1f) || (bounds.Height < 1f))
			{
				return new SolidBrush(this.PSolidColor);
			}
			LinearGradientBrush MyBrush = new LinearGradientBrush(new RectangleF(bounds.X, bounds.Y, bounds.Width + 1f, bounds.Height + 1f),
				this.PGradientStartColor, this.PGradientEndColor, this.PGradientAngle);
			MyBrush.WrapMode = WrapMode.TileFlipXY;
			Blend MyBlend = this.PGradientBlend.ToBlend();
			if (MyBlend != null)
			{
				MyBrush.Blend = MyBlend;
			}
			return MyBrush;
		}

		/// <summary>
		/// Strokes the frame of the border type along the outline. Curved outlines are drawn with
		/// the style's smoothing mode; straight ones without, so their lines stay on whole pixels.
		/// </summary>
		private void DrawFrame(Graphics graphics, GraphicsPath outline, GraphicsPath innerPath, Brush lineBrush, Color light, Color dark)
		{
			RectangleF Bounds = outline.GetBounds();
			System.Drawing.Drawing2D.SmoothingMode SavedMode = graphics.SmoothingMode;
			GraphicsPath OwnInner = null;
			try
			{
				if (HasCurves(outline))
				{
					graphics.SmoothingMode = (this.PSmoothingMode == SmoothingModes.AntiAlias) ? System.Drawing.Drawing2D.SmoothingMode.AntiAlias : System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				}
				else
				{
					graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				}

				GraphicsPath Inner = innerPath;
				switch (this.PBorderType)
				{
					case BorderTypes.Raised:
					case BorderTypes.Sunken:
					case BorderTypes.Etched:
					case BorderTypes.Tube:
					case BorderTypes.TopHeavyTube:
					case BorderTypes.BottomHeavyTube:
						if (Inner == null)
						{
							OwnInner = this.GetInnerPath(Bounds);
							Inner = OwnInner;
						}
						break;
				}

				Color DarkShadow = Office2007Colors.Mix(dark, Color.Black, 0.35f);
				Color LightMid = Office2007Colors.Mix(light, dark, 0.3f);

				switch (this.PBorderType)
				{
					case BorderTypes.None:
						break;
					case BorderTypes.RaisedInner:
						DrawTwoTone(graphics, outline, Bounds, light, dark);
						break;
					case BorderTypes.SunkenOuter:
						DrawTwoTone(graphics, outline, Bounds, dark, light);
						break;
					case BorderTypes.Raised:
						DrawTwoTone(graphics, outline, Bounds, light, DarkShadow);
						DrawTwoTone(graphics, Inner, Bounds, LightMid, dark);
						break;
					case BorderTypes.Sunken:
						DrawTwoTone(graphics, outline, Bounds, dark, light);
						DrawTwoTone(graphics, Inner, Bounds, DarkShadow, LightMid);
						break;
					case BorderTypes.Etched:
						DrawTwoTone(graphics, outline, Bounds, dark, light);
						DrawTwoTone(graphics, Inner, Bounds, light, dark);
						break;
					case BorderTypes.Tube:
						DrawLine(graphics, outline, lineBrush);
						DrawLine(graphics, Inner, light);
						break;
					case BorderTypes.TopHeavyTube:
						DrawLine(graphics, outline, lineBrush);
						DrawHalves(graphics, Inner, Bounds, lineBrush, light);
						break;
					case BorderTypes.BottomHeavyTube:
						DrawLine(graphics, outline, lineBrush);
						using (Brush LightBrush = new SolidBrush(light))
						{
							DrawHalves(graphics, Inner, Bounds, LightBrush, dark);
						}
						break;
					default:
						// Single, FixedSingle, Solid, Line, Flat, Rectangle, Rectangular
						DrawLine(graphics, outline, lineBrush);
						break;
				}
			}
			finally
			{
				graphics.SmoothingMode = SavedMode;
				if (OwnInner != null)
				{
					OwnInner.Dispose();
				}
			}
		}

		private static bool HasCurves(GraphicsPath path)
		{
			byte[] Types = path.PathTypes;
			for (int i = 0; i < Types.Length; i++)
			{
				if ((Types[i] & (byte)PathPointType.PathTypeMask) == (byte)PathPointType.Bezier3)
				{
					return true;
				}
			}
			return false;
		}

		private static void DrawLine(Graphics graphics, GraphicsPath path, Brush brush)
		{
			if (path == null)
			{
				return;
			}
			using (Pen MyPen = new Pen(brush, 1f))
			{
				graphics.DrawPath(MyPen, path);
			}
		}

		private static void DrawLine(Graphics graphics, GraphicsPath path, Color color)
		{
			if (path == null)
			{
				return;
			}
			using (Pen MyPen = new Pen(color, 1f))
			{
				graphics.DrawPath(MyPen, path);
			}
		}

		/// <summary>
		/// Strokes the path with the upper-left colour above the diagonal from the top right to
		/// the bottom left corner of the bounds, and with the lower-right colour below it.
		/// </summary>
		private static void DrawTwoTone(Graphics graphics, GraphicsPath path, RectangleF bounds, Color upperLeft, Color lowerRight)
		{
			if (path == null)
			{
				return;
			}
			float L = bounds.Left - 1f;
			float T = bounds.Top - 1f;
			float R = bounds.Right + 1f;
			float B = bounds.Bottom + 1f;
			// Two explicit triangles rather than one triangle and its exclusion: libgdiplus does
			// not exclude a path from an unbounded clip.
			using (Pen UpperPen = new Pen(upperLeft, 1f))
			using (Pen LowerPen = new Pen(lowerRight, 1f))
			{
				DrawClipped(graphics, path, UpperPen, new PointF[] { new PointF(L, T), new PointF(R, T), new PointF(L, B) });
				DrawClipped(graphics, path, LowerPen, new PointF[] { new PointF(R, T), new PointF(R, B), new PointF(L, B) });
			}
		}

		/// <summary>
		/// Strokes the path with the upper brush on the upper half of the bounds and with the
		/// lower colour on the lower half.
		/// </summary>
		private static void DrawHalves(Graphics graphics, GraphicsPath path, RectangleF bounds, Brush upperBrush, Color lowerColor)
		{
			if (path == null)
			{
				return;
			}
			float L = bounds.Left - 1f;
			float T = bounds.Top - 1f;
			float R = bounds.Right + 1f;
			float B = bounds.Bottom + 1f;
			float M = bounds.Top + bounds.Height / 2f;
			using (Pen UpperPen = new Pen(upperBrush, 1f))
			using (Pen LowerPen = new Pen(lowerColor, 1f))
			{
				DrawClipped(graphics, path, UpperPen, new PointF[] { new PointF(L, T), new PointF(R, T), new PointF(R, M), new PointF(L, M) });
				DrawClipped(graphics, path, LowerPen, new PointF[] { new PointF(L, M), new PointF(R, M), new PointF(R, B), new PointF(L, B) });
			}
		}

		/// <summary>
		/// Strokes the path with the pen inside the polygon only.
		/// </summary>
		private static void DrawClipped(Graphics graphics, GraphicsPath path, Pen pen, PointF[] polygon)
		{
			using (GraphicsPath Area = new GraphicsPath())
			{
				Area.AddPolygon(polygon);
				GraphicsState Saved = graphics.Save();
				try
				{
					graphics.SetClip(Area, CombineMode.Intersect);
					graphics.DrawPath(pen, path);
				}
				finally
				{
					graphics.Restore(Saved);
				}
			}
		}

		#endregion

		#region Methods - copy, dispose

		/// <summary>
		/// A copy of this style with its own corners and blend points and no owner.
		/// </summary>
		public object Clone()
		{
			BorderStyle Copy = new BorderStyle();
			Copy.PBorderType = this.PBorderType;
			Copy.PPaintType = this.PPaintType;
			Copy.PSolidColor = this.PSolidColor;
			Copy.PGradientStartColor = this.PGradientStartColor;
			Copy.PGradientEndColor = this.PGradientEndColor;
			Copy.PGradientAngle = this.PGradientAngle;
			Copy.PGradientBlend.CopyFrom(this.PGradientBlend);
			Copy.PBorderShape = this.PBorderShape.Copy();
			Copy.PBorderShape.Changed = new EventHandler(Copy.Part_Changed);
			Copy.PEdgeRadius = this.PEdgeRadius;
			Copy.PSmoothingMode = this.PSmoothingMode;
			return Copy;
		}

		/// <summary>
		/// Detaches the style from its owner and drops its blend points.
		/// </summary>
		public void Dispose()
		{
			this.Parent = null;
			if (this.PBorderShape != null)
			{
				this.PBorderShape.Changed = null;
			}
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
				return (this.PBorderType == DefaultBorderType)
					&& (this.PPaintType == DefaultPaintType)
					&& SameColor(this.PSolidColor, DefaultSolidColor)
					&& SameColor(this.PGradientStartColor, DefaultGradientStartColor)
					&& SameColor(this.PGradientEndColor, DefaultGradientEndColor)
					&& (this.PGradientAngle == DefaultGradientAngle)
					&& (this.PGradientBlend.Count == 0)
					&& this.PBorderShape.IsDefault
					&& (this.PEdgeRadius == DefaultEdgeRadius)
					&& (this.PSmoothingMode == DefaultSmoothingMode);
			}
		}

		/// <summary>
		/// Indicates the kind of frame drawn.
		/// </summary>
		[DefaultValue(DefaultBorderType)]
		[Category("Appearance")]
		[Description("Indicates the kind of frame drawn.")]
		public BorderTypes BorderType
		{
			get { return this.PBorderType; }
			set
			{
				this.PBorderType = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates whether the lines are painted in one colour or with a linear gradient.
		/// </summary>
		[DefaultValue(DefaultPaintType)]
		[Category("Appearance")]
		[Description("Indicates whether the lines are painted in one colour or with a linear gradient.")]
		public BorderPaintTypes PaintType
		{
			get { return this.PPaintType; }
			set
			{
				this.PPaintType = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the colour of one-colour lines.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the colour of one-colour lines.")]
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
		/// Indicates the start colour of gradient lines (the light colour of 3D lines).
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the start colour of gradient lines (the light colour of 3D lines).")]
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
		/// Indicates the end colour of gradient lines (the dark colour of 3D lines).
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the end colour of gradient lines (the dark colour of 3D lines).")]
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
		/// Indicates the angle of gradient lines in degrees, clockwise from the x axis.
		/// </summary>
		[DefaultValue(DefaultGradientAngle)]
		[Category("Appearance")]
		[Editor("Draterio.Windows.Forms.v1.Common.GradientAngleUITypeEditor", typeof(System.Drawing.Design.UITypeEditor))]
		[Description("Indicates the angle of gradient lines in degrees, clockwise from the x axis.")]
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
		/// Indicates the blend factors and positions of gradient lines.
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the blend factors and positions of gradient lines.")]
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

		/// <summary>
		/// Indicates the shape of the four corners.
		/// </summary>
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the shape of the four corners.")]
		public BorderShape BorderShape
		{
			get { return this.PBorderShape; }
			set
			{
				if (this.PBorderShape != null)
				{
					this.PBorderShape.Changed = null;
				}
				this.PBorderShape = (value != null) ? value : new BorderShape();
				this.PBorderShape.Changed = new EventHandler(this.Part_Changed);
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeBorderShape()
		{
			return !this.PBorderShape.IsDefault;
		}
		public void ResetBorderShape()
		{
			this.BorderShape = new BorderShape();
		}

		/// <summary>
		/// Indicates the radius of the round corners, in pixels.
		/// </summary>
		[DefaultValue(DefaultEdgeRadius)]
		[Category("Appearance")]
		[Description("Indicates the radius of the round corners, in pixels.")]
		public int EdgeRadius
		{
			get { return this.PEdgeRadius; }
			set
			{
				this.PEdgeRadius = Math.Max(0, value);
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the smoothing of curved outlines.
		/// </summary>
		[DefaultValue(DefaultSmoothingMode)]
		[Category("Appearance")]
		[Description("Indicates the smoothing of curved outlines.")]
		public SmoothingModes SmoothingMode
		{
			get { return this.PSmoothingMode; }
			set
			{
				this.PSmoothingMode = value;
				this.DoRefresh();
			}
		}

		#endregion
	}
}
