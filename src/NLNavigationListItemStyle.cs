/*
 * Holds style objects for a navigation list and a drawable shape, plus a designer converter. Each
 * style keeps a Parent of type IRefreshable, and every property setter calls DoRefresh, which
 * walks up Parent links so a change deep in a style reaches whatever owner repaints.
 * NLNavigationListItemStyle groups a button style and a separator style. It reports itself default
 * only when both are default. NLGeoItem places an ellipse or rectangle at an anchor point of a
 * client rectangle and paints it with its PaintStyle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design.Serialization;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	[Serializable,
	TypeConverter(typeof(NLNavigationListGroupStateStylesConverter))]
	public class NLNavigationListItemStyle : IRefreshable, IDefault
	{
		#region Member Variables

		/// <summary>
		/// This receives refresh requests. While it is null, both DoRefresh overloads do nothing.
		/// </summary>
		internal IRefreshable Parent;
		private NLNavigationListButtonItemStyle PButtonItemStyle = new NLNavigationListButtonItemStyle();
		private NLNavigationListSeparatorItemStyle PSeparatorItemStyle = new NLNavigationListSeparatorItemStyle();

		#endregion

		/// <summary>
		/// Wires both sub-styles back to this object, so their refreshes travel through DoRefresh
		/// to Parent.
		/// </summary>
		public NLNavigationListItemStyle() 
		{
			PButtonItemStyle.Parent = this;
			PSeparatorItemStyle.Parent = this;
		}

		#region IRefreshable Members

		public void DoRefresh()
		{
			if (Parent != null)
			{
				Parent.DoRefresh();
			}
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
			{
				Parent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		#region IDefault Members

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// The designer uses this through the ShouldSerialize methods below. A change to
				// either sub-style makes the group non-default.
				return PButtonItemStyle.IsDefault && PSeparatorItemStyle.IsDefault;
			}
		}

		#endregion

		#region Properties

		[Description("Indicates the Style that will be applied to Button Item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListButtonItemStyle ButtonItemStyle
		{
			get
			{
				return PButtonItemStyle;
			}
			set
			{
				// A null value throws on the next line. Any new style is re-parented so its own
				// refreshes still reach this object.
				PButtonItemStyle = value;
				PButtonItemStyle.Parent = this;
				DoRefresh();
			}
		}

		/// <summary>
		/// The designer calls this by naming convention and writes the property's content only when
		/// it returns true.
		/// </summary>
		public bool ShouldSerializeButtonItemStyle()
		{
			return !PButtonItemStyle.IsDefault;
		}

		[Description("Indicates the Style that will be applied to Separator Item.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListSeparatorItemStyle SeparatorItemStyle
		{
			get
			{
				return PSeparatorItemStyle;
			}
			set
			{
				// This mirrors ButtonItemStyle: re-parenting keeps refresh propagation working for
				// the replacement object.
				PSeparatorItemStyle = value;
				PSeparatorItemStyle.Parent = this;
				DoRefresh();
			}
		}

		public bool ShouldSerializeSeparatorItemStyle()
		{
			return !PSeparatorItemStyle.IsDefault;
		}

		#endregion
	}

	#region ItemStateStyles Converter

	/// <summary>
	/// This lets the designer emit a parameterless constructor call for the state styles. Because
	/// isComplete is false, the designer still serializes the object's properties afterwards.
	/// Converting to string gives an empty string, so the grid row shows no summary text beside its
	/// expandable sub-properties.
	/// </summary>
	class NLNavigationListButtonItemStateStylesConverter : ExpandableObjectConverter 
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) 
		{
			if (destType == typeof(InstanceDescriptor)) 
			{
				return true;
			}
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType) 
		{
			if (destType == typeof(InstanceDescriptor)) 
			{
				// An empty type array selects the public parameterless constructor. If there is
				// none, this returns null.
				System.Reflection.ConstructorInfo ci = typeof(NLNavigationListButtonItemStateStyles).GetConstructor(new Type[]{});

				return new InstanceDescriptor(ci, null, false);
			}
			if (destType == typeof(string)) 
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}

	#endregion



	#region Classes

	/// <summary>
	/// A shape that is sized, aligned and indented relative to a client rectangle. It is drawn by
	/// Draw and raises refreshes through Parent.
	/// </summary>
	public class NLGeoItem : IRefreshable
	{
		#region Memeber Variabless

		protected ContentAlignment PAlignment = ContentAlignment.BottomRight;
		protected Point PIndent = Point.Empty;
		protected GeometryTypes PGeometryType;
		/// <summary>
		/// The 20 by 20 default is repeated in ShouldSerializeSize and ResetSize, so all three must
		/// change together.
		/// </summary>
		protected Size PSize = new Size(20, 20);
		/// <summary>
		/// Zero fills the shape. Any other value outlines it with a pen of that width.
		/// </summary>
		protected int PStroke = 0;
		protected SmoothingModes PSmoothingMode = SmoothingModes.AntiAlias;
		protected PaintStyle PPaintStyle = new PaintStyle();
		internal IRefreshable Parent;
				
		#endregion

		public NLGeoItem() 
		{
			PPaintStyle.Parent = this;
		}

		#region IRefreshable Members

		public void DoRefresh()
		{
			if (Parent != null)
			{
				Parent.DoRefresh();
			}
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
			{
				Parent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		#region Properties

		[Description("Indicates the type of the Geometry to draw.")]
		[Category("Appearance")]
		[DefaultValue(GeometryTypes.Ellipse)]
		public GeometryTypes GeometryType
		{
			get
			{
				return PGeometryType;
			}
			set
			{
				PGeometryType = value;
				DoRefresh();
			}
		}

		[Category("Appearance")]
		[Description("Indicates the alignment of the Geometry ralative to draw area.")]
		[DefaultValue(ContentAlignment.BottomRight)]
		public ContentAlignment Alignment
		{
			get
			{
				return PAlignment;
			}
			set
			{
				PAlignment = value;
				DoRefresh();
			}
		}

		[Description("Indicates the Indent of the Geometry relative to Alignment.")]
		[Category("Appearance")]
		public Point Indent
		{
			get
			{
				return PIndent;
			}
			set
			{
				PIndent = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// Point and Size lack a usable DefaultValue attribute here, so ShouldSerialize and Reset
		/// pairs define their defaults instead.
		/// </summary>
		public bool ShouldSerializeIndent()
		{
			return PIndent != Point.Empty;
		}

		public void ResetIndent() 
		{
			Indent = Point.Empty;
		}

		[Category("Appearance")]
		[Description("Indicates the Size of the Geometry.")]
		public Size Size
		{
			get
			{
				return PSize;
			}
			set
			{
				PSize = value;
				DoRefresh();
			}
		}

		public bool ShouldSerializeSize()
		{
			return PSize.Width != 20 || PSize.Height != 20;
		}

		public void ResetSize() 
		{
			Size = new Size(20, 20);
		}

		[Description("Indicates the Stroke of the Geometry, 0 means filled.")]
		[Category("Appearance")]
		[DefaultValue(0)]
		public int Stroke
		{
			get
			{
				return PStroke;
			}
			set
			{
				PStroke = value;
				DoRefresh();
			}
		}

		[Description("Indicates the smoothingmode for the Geometry while drawing.")]
		[Category("Appearance")]
		[DefaultValue(SmoothingModes.AntiAlias)]
		public SmoothingModes SmoothingMode
		{
			get
			{
				return PSmoothingMode;
			}
			set
			{
				PSmoothingMode = value;
				DoRefresh();
			}
		}

		[Description("Indicates the PaintStyle of the Geometry.")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle PaintStyle
		{
			get
			{
				return PPaintStyle;
			}
			set
			{
				PPaintStyle = value;
				PPaintStyle.Parent = this;
				DoRefresh();
			}
		}

		public bool ShouldSerializePaintStyle() 
		{
			return !PPaintStyle.IsDefault;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Picks an anchor point on the client rectangle from Alignment, shifts it by Indent and
		/// centres a Size box on it. The shape is then filled or stroked only if that box touches
		/// the clip rectangle.
		/// </summary>
		internal void Draw(Graphics MyGraphics, Rectangle MyClipRectangle, Rectangle MyClientRectangle)
		{
			Point Pos = new Point();

			// Example: client (0,0,100,40) with BottomRight gives the anchor (100,40). Indent
			// (-15,-10) moves it to (85,30), and a 20 by 20 size yields the box (75,20,20,20).
			switch (PAlignment)
			{
				case ContentAlignment.BottomCenter:
					Pos = new Point(MyClientRectangle.Left + MyClientRectangle.Width / 2, MyClientRectangle.Bottom);
					break;
				case ContentAlignment.BottomLeft:
					Pos = new Point(MyClientRectangle.Left, MyClientRectangle.Bottom);
					break;
				case ContentAlignment.BottomRight:
					Pos = new Point(MyClientRectangle.Right, MyClientRectangle.Bottom);
					break;
				case ContentAlignment.MiddleCenter:
					Pos = new Point(MyClientRectangle.Left + MyClientRectangle.Width / 2, 
						MyClientRectangle.Top + MyClientRectangle.Height / 2);
					break;
				case ContentAlignment.MiddleLeft:
					Pos = new Point(MyClientRectangle.Left,
						MyClientRectangle.Top + MyClientRectangle.Height / 2);
					break;
				case ContentAlignment.MiddleRight:
					Pos = new Point(MyClientRectangle.Right,
						MyClientRectangle.Top + MyClientRectangle.Height / 2);
					break;
				case ContentAlignment.TopCenter:
					Pos = new Point(MyClientRectangle.Left + MyClientRectangle.Width / 2, MyClientRectangle.Top);
					break;
				case ContentAlignment.TopLeft:
					Pos = new Point(MyClientRectangle.Left, MyClientRectangle.Top);
					break;
				case ContentAlignment.TopRight:
					Pos = new Point(MyClientRectangle.Right, MyClientRectangle.Top);
					break;
			}
			Pos.Offset(PIndent);

			// Halves use integer division. A width of 21 gives 10, so the box reaches 10 pixels
			// left and 11 right of the anchor.
			int Vertical = Size.Height / 2;
			int Horizontal = Size.Width / 2;

			Rectangle GeoRectangle = new Rectangle(Pos.X - Horizontal, Pos.Y - Vertical, 
				Size.Width, Size.Height);

			if (MyClipRectangle.IntersectsWith(GeoRectangle)) 
			{
				GraphicsPath Path = new GraphicsPath();
				// Any other geometry value leaves the path empty, so nothing visible is painted.
				switch (PGeometryType)
				{
					case GeometryTypes.Ellipse:
						Path.AddEllipse(GeoRectangle);
						break;
					case GeometryTypes.Rectangle:
						Path.AddRectangle(GeoRectangle);
						break;
				}

				// The caller's smoothing mode is saved here and restored after painting, since the
				// Graphics object is shared.
				SmoothingMode SaveMode = MyGraphics.SmoothingMode;
				if (PSmoothingMode == SmoothingModes.AntiAlias) 
				{
					MyGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
				}

				// The brush is built for the shape's own rectangle, not for the client area.
				Brush GeoBrush = PPaintStyle.GetPaintBrush(GeoRectangle);

				if (PStroke == 0) 
				{
					MyGraphics.FillPath(GeoBrush, Path);
				}
				else 
				{
					// With a centred pen, half the stroke lies outside GeoRectangle, so wide
					// strokes paint slightly past the box used for the clip test.
					Pen Pen = new Pen(GeoBrush, PStroke);
					Pen.Alignment = PenAlignment.Center;
					MyGraphics.DrawPath(Pen, Path);
					Pen.Dispose();
				}

				MyGraphics.SmoothingMode = SaveMode;

				// Each Draw call creates a new brush and path, so both are released here.
				GeoBrush.Dispose();
				Path.Dispose();
			}
		}

		#endregion
	}

	#endregion
}
