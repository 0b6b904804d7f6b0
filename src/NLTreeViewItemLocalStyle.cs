/*
 * The style one NLTreeNode gives its own check box / radio button (NLTreeNode.CheckStyle) or its
 * own plus/minus (NLTreeNode.PlusMinusStyle), over the tree's NLTreeViewNodeStyle. Its values are
 * flat copies of the PaintStyle, BorderStyle and ForeColor of an NLTreeViewItemStyle, with the
 * same defaults; a value left at its default takes the tree's value, a changed one replaces it
 * (Resolve). The node is the Parent, so a change lays the tree out again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Per-node overrides of a check or plus/minus style.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NLTreeViewItemLocalStyleConverter))]
	public class NLTreeViewItemLocalStyle : IRefreshable, IDefault
	{
		#region Fields

		/// <summary>
		/// The object that DoRefresh forwards to; while it is null, a setter only stores its value
		/// and nothing is laid out again.
		/// </summary>
		internal IRefreshable Parent;
		/// <summary>
		/// Each initial value below is the "not overridden" marker for its field. Resolve,
		/// IsDefault and the ShouldSerialize and Reset methods repeat the same literals, so
		/// changing a default here means changing it in all of them.
		/// </summary>
		protected float PBackgroundGradientAngle = 90f;
		/// <summary>
		/// An empty blend collection means "no local blend". The blend setters turn null into a new
		/// empty collection, so Count can always be read.
		/// </summary>
		protected GradientBlendCollection PBackgroundGradientBlend = new GradientBlendCollection();
		protected Color PBackgroundGradientStartColor = Color.White;
		protected Color PBackgroundGradientEndColor = Color.Gainsboro;
		protected Color PBackgroundSolidColor = Color.White;
		protected PaintTypes PBackgroundPaintType = PaintTypes.LinearGradient;
		protected BorderTypes PBorderBorderType = BorderTypes.Solid;
		protected float PBorderGradientAngle = 90f;
		protected GradientBlendCollection PBorderGradientBlend = new GradientBlendCollection();
		protected Color PBorderGradientStartColor = Color.Silver;
		protected Color PBorderGradientEndColor = Color.DimGray;
		protected BorderPaintTypes PBorderPaintType = BorderPaintTypes.OneColor;
		protected Color PBorderSolidColor = Color.Gray;
		/// <summary>
		/// Colours are compared with Color.Equals, which also compares the colour's name and kind,
		/// not only its ARGB value. A Color.FromArgb with the same ARGB as SystemColors.ControlText
		/// therefore counts as a changed value.
		/// </summary>
		protected Color PForeColor = SystemColors.ControlText;

		#endregion

		#region Methods

		/// <summary>
		/// Every property setter calls this, so each edit passes up the Parent chain to the node.
		/// </summary>
		public void DoRefresh()
		{
			if (Parent != null)
				Parent.DoRefresh();
		}

		/// <summary>
		/// No code in this class calls this overload; it only forwards the rectangle to Parent.
		/// </summary>
		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
				Parent.DoRefresh(RefreshRectangle);
		}

		/// <summary>
		/// The effective style of the item: copies of the tree's styles with this style's changed
		/// values laid over them. The caller disposes the two styles.
		/// </summary>
		internal void Resolve(NLTreeViewItemStyle treeStyle, out PaintStyle background, out BorderStyle border, out Color foreColor)
		{
			// The tree's styles are cloned first, so writing the local values onto the results
			// never changes the tree's shared style.
			background = (PaintStyle)treeStyle.BackgroundStyle.Clone();
			border = (BorderStyle)treeStyle.BorderStyle.Clone();
			foreColor = treeStyle.ForeColor;
			// With no local changes, the caller gets plain copies of the tree's style.
			if (IsDefault)
				return;
			// Each value is tested against its own default, not against the tree's value, and the
			// float test is exact. For example, if the tree's angle is 45 and this angle is set to
			// 90, the result is still 45, because 90 reads as "not set".
			if (PBackgroundGradientAngle != 90f) background.GradientAngle = PBackgroundGradientAngle;
			if (!PBackgroundGradientStartColor.Equals(Color.White)) background.GradientStartColor = PBackgroundGradientStartColor;
			if (!PBackgroundGradientEndColor.Equals(Color.Gainsboro)) background.GradientEndColor = PBackgroundGradientEndColor;
			if (!PBackgroundSolidColor.Equals(Color.White)) background.SolidColor = PBackgroundSolidColor;
			if (PBackgroundPaintType != PaintTypes.LinearGradient) background.PaintType = PBackgroundPaintType;
			// A local blend replaces the tree's whole blend only when it has at least one stop;
			// otherwise the tree's blend stays.
			CopyBlend(PBackgroundGradientBlend, background.GradientBlend);
			if (PBorderBorderType != BorderTypes.Solid) border.BorderType = PBorderBorderType;
			if (PBorderGradientAngle != 90f) border.GradientAngle = PBorderGradientAngle;
			if (!PBorderGradientStartColor.Equals(Color.Silver)) border.GradientStartColor = PBorderGradientStartColor;
			if (!PBorderGradientEndColor.Equals(Color.DimGray)) border.GradientEndColor = PBorderGradientEndColor;
			if (PBorderPaintType != BorderPaintTypes.OneColor) border.PaintType = PBorderPaintType;
			if (!PBorderSolidColor.Equals(Color.Gray)) border.SolidColor = PBorderSolidColor;
			CopyBlend(PBorderGradientBlend, border.GradientBlend);
			// ForeColor is a plain Color, so it is simply overwritten when this style's value
			// differs from ControlText.
			if (!PForeColor.Equals(SystemColors.ControlText)) foreColor = PForeColor;
		}

		/// <summary>
		/// Gives target new GradientBlend objects that copy Factor and Position, so the resolved
		/// style never shares stop objects with this style. A null or empty source leaves target as
		/// it is.
		/// </summary>
		private static void CopyBlend(GradientBlendCollection source, GradientBlendCollection target)
		{
			if (source == null || source.Count == 0)
				return;
			// Clearing first means the stops replace the tree's stops rather than merging with
			// them. For example, a tree blend of three stops and a local blend of two gives two.
			target.Clear();
			foreach (GradientBlend MyBlend in source)
			{
				GradientBlend MyCopy = new GradientBlend();
				MyCopy.Factor = MyBlend.Factor;
				MyCopy.Position = MyBlend.Position;
				target.Add(MyCopy);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indicates whether every value is the default one (the tree's style is used as it is).
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			// True only when all fourteen values equal the same defaults that Resolve tests. A
			// blend counts as default only when it has zero stops.
			get
			{
				return PBackgroundGradientAngle == 90f && PBackgroundGradientBlend.Count == 0
					&& PBackgroundGradientStartColor.Equals(Color.White) && PBackgroundGradientEndColor.Equals(Color.Gainsboro)
					&& PBackgroundSolidColor.Equals(Color.White) && PBackgroundPaintType == PaintTypes.LinearGradient
					&& PBorderBorderType == BorderTypes.Solid && PBorderGradientAngle == 90f && PBorderGradientBlend.Count == 0
					&& PBorderGradientStartColor.Equals(Color.Silver) && PBorderGradientEndColor.Equals(Color.DimGray)
					&& PBorderPaintType == BorderPaintTypes.OneColor && PBorderSolidColor.Equals(Color.Gray)
					&& PForeColor.Equals(SystemColors.ControlText);
			}
		}

		/// <summary>
		/// Float and enum properties use DefaultValue for the designer. Colours and blends use
		/// ShouldSerialize and Reset methods, which compare against the same defaults.
		/// </summary>
		[Category("Background")]
		[DefaultValue(90f)]
		[Description("Indicates the angle of the background gradient.")]
		public float BackgroundGradientAngle
		{
			get { return PBackgroundGradientAngle; }
			set { PBackgroundGradientAngle = value; DoRefresh(); }
		}

		[Category("Background")]
		[Description("Indicates the blend of the background gradient.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientBlendCollection BackgroundGradientBlend
		{
			get { return PBackgroundGradientBlend; }
			// The given collection itself is stored, and null becomes an empty collection, which
			// reads as "no local blend".
			set { PBackgroundGradientBlend = value ?? new GradientBlendCollection(); DoRefresh(); }
		}
		/// <summary>
		/// Written by the designer only when there are stops, which matches the Count test in
		/// IsDefault.
		/// </summary>
		public bool ShouldSerializeBackgroundGradientBlend()
		{
			return PBackgroundGradientBlend.Count > 0;
		}

		[Category("Background")]
		[Description("Indicates the start colour of the background gradient.")]
		public Color BackgroundGradientStartColor
		{
			get { return PBackgroundGradientStartColor; }
			set { PBackgroundGradientStartColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeBackgroundGradientStartColor() { return !PBackgroundGradientStartColor.Equals(Color.White); }
		/// <summary>
		/// Reset goes through the setter, so it also refreshes the node.
		/// </summary>
		public void ResetBackgroundGradientStartColor() { BackgroundGradientStartColor = Color.White; }

		[Category("Background")]
		[Description("Indicates the end colour of the background gradient.")]
		public Color BackgroundGradientEndColor
		{
			get { return PBackgroundGradientEndColor; }
			set { PBackgroundGradientEndColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeBackgroundGradientEndColor() { return !PBackgroundGradientEndColor.Equals(Color.Gainsboro); }
		public void ResetBackgroundGradientEndColor() { BackgroundGradientEndColor = Color.Gainsboro; }

		[Category("Background")]
		[Description("Indicates the colour of a solid background.")]
		public Color BackgroundSolidColor
		{
			get { return PBackgroundSolidColor; }
			set { PBackgroundSolidColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeBackgroundSolidColor() { return !PBackgroundSolidColor.Equals(Color.White); }
		public void ResetBackgroundSolidColor() { BackgroundSolidColor = Color.White; }

		[Category("Background")]
		[DefaultValue(PaintTypes.LinearGradient)]
		[Description("Indicates how the background is painted.")]
		public PaintTypes BackgroundPaintType
		{
			get { return PBackgroundPaintType; }
			set { PBackgroundPaintType = value; DoRefresh(); }
		}

		[Category("Border")]
		[DefaultValue(BorderTypes.Solid)]
		[Description("Indicates the type of the border.")]
		public BorderTypes BorderBorderType
		{
			get { return PBorderBorderType; }
			set { PBorderBorderType = value; DoRefresh(); }
		}

		[Category("Border")]
		[DefaultValue(90f)]
		[Description("Indicates the angle of the border gradient.")]
		public float BorderGradientAngle
		{
			get { return PBorderGradientAngle; }
			set { PBorderGradientAngle = value; DoRefresh(); }
		}

		[Category("Border")]
		[Description("Indicates the blend of the border gradient.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GradientBlendCollection BorderGradientBlend
		{
			get { return PBorderGradientBlend; }
			// Same rule as the background blend: null becomes an empty collection, which means no
			// local border blend.
			set { PBorderGradientBlend = value ?? new GradientBlendCollection(); DoRefresh(); }
		}
		/// <summary>
		/// Written only when the border blend has stops, which matches IsDefault.
		/// </summary>
		public bool ShouldSerializeBorderGradientBlend()
		{
			return PBorderGradientBlend.Count > 0;
		}

		[Category("Border")]
		[Description("Indicates the start colour of the border gradient.")]
		public Color BorderGradientStartColor
		{
			get { return PBorderGradientStartColor; }
			set { PBorderGradientStartColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeBorderGradientStartColor() { return !PBorderGradientStartColor.Equals(Color.Silver); }
		public void ResetBorderGradientStartColor() { BorderGradientStartColor = Color.Silver; }

		[Category("Border")]
		[Description("Indicates the end colour of the border gradient.")]
		public Color BorderGradientEndColor
		{
			get { return PBorderGradientEndColor; }
			set { PBorderGradientEndColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeBorderGradientEndColor() { return !PBorderGradientEndColor.Equals(Color.DimGray); }
		public void ResetBorderGradientEndColor() { BorderGradientEndColor = Color.DimGray; }

		[Category("Border")]
		[DefaultValue(BorderPaintTypes.OneColor)]
		[Description("Indicates how the border is painted.")]
		public BorderPaintTypes BorderPaintType
		{
			get { return PBorderPaintType; }
			set { PBorderPaintType = value; DoRefresh(); }
		}

		[Category("Border")]
		[Description("Indicates the colour of a solid border.")]
		public Color BorderSolidColor
		{
			get { return PBorderSolidColor; }
			set { PBorderSolidColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeBorderSolidColor() { return !PBorderSolidColor.Equals(Color.Gray); }
		/// <summary>
		/// Reset goes through the setter, so it also refreshes the node.
		/// </summary>
		public void ResetBorderSolidColor() { BorderSolidColor = Color.Gray; }

		[Category("Appearance")]
		[Description("Indicates the colour of the check mark or of the plus/minus sign.")]
		public Color ForeColor
		{
			get { return PForeColor; }
			// In Resolve this value replaces the tree's foreColor only when it is not Equals to
			// SystemColors.ControlText.
			set { PForeColor = value; DoRefresh(); }
		}
		public bool ShouldSerializeForeColor() { return !PForeColor.Equals(SystemColors.ControlText); }
		/// <summary>
		/// Restores the system colour itself, so ShouldSerializeForeColor returns false again.
		/// </summary>
		public void ResetForeColor() { ForeColor = SystemColors.ControlText; }

		#endregion
	}
}
