/*
 * The style of an NLWizard: the look of its exterior (introduction and finish) pages, of its interior
 * pages and of its footer, plus the colour of the divider lines drawn above the footer and under an
 * interior page's header (DividerColor, or the Office colour when VisualStyle is an Office look).
 * Each part is parented to this style and this style to the wizard, so an edit anywhere reaches
 * NLWizard.DoRefresh, which re-reads the banner, header and footer sizes and repaints.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Holds three part styles and three divider settings. Edits in any part go through this
	/// object's DoRefresh to Parent.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NLWizardStyleConverter))]
	public class NLWizardStyle : IRefreshable, IDefault
	{
		#region Fields

		/// <summary>
		/// While it is null, edits here or in a part are only stored.
		/// </summary>
		internal IRefreshable Parent;

		/// <summary>
		/// The three parts are created here and parented to this object in the constructor, so they
		/// must exist before any setter runs.
		/// </summary>
		protected NLWizardExteriorPageStyle PExteriorPageStyle = new NLWizardExteriorPageStyle();
		protected NLWizardInteriorPageStyle PInteriorPageStyle = new NLWizardInteriorPageStyle();
		protected NLWizardFooterStyle PFooterStyle = new NLWizardFooterStyle();
		/// <summary>
		/// The Color == operator has the same rules as Equals, so only SystemColors.ControlDark
		/// itself reads as the default.
		/// </summary>
		protected Color PDividerColor = SystemColors.ControlDark;
		protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Office2007;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Blue;

		#endregion

		#region Constructor

		/// <summary>
		/// Without these assignments, a change inside a part would not reach this style's Parent.
		/// </summary>
		public NLWizardStyle()
		{
			PExteriorPageStyle.Parent = this;
			PInteriorPageStyle.Parent = this;
			PFooterStyle.Parent = this;
		}

		#endregion

		#region Methods

		public void DoRefresh()
		{
			if (Parent != null)
			{ Parent.DoRefresh(); }
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
			{ Parent.DoRefresh(RefreshRectangle); }
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				// True only when all three parts report their own defaults and all three divider
				// settings equal their initial values.
				return (PExteriorPageStyle.IsDefault &&
					PInteriorPageStyle.IsDefault &&
					PFooterStyle.IsDefault &&
					(PDividerColor == SystemColors.ControlDark) &&
					(PVisualStyle == ControlVisualStyles.Office2007) &&
					(POffice2007Scheme == Office2007Schemes.Blue));
			}
		}

		[Category("Appearance")]
		[Description("Indicates the Style of the introduction and finish pages.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLWizardExteriorPageStyle ExteriorPageStyle
		{
			get { return PExteriorPageStyle; }
			set
			{
				// The value must not be null, because the next line dereferences it. The new part
				// is parented here before the refresh.
				PExteriorPageStyle = value;
				PExteriorPageStyle.Parent = this;
				DoRefresh();
			}
		}
		/// <summary>
		/// The part is written by the designer only when it holds at least one changed value.
		/// </summary>
		public bool ShouldSerializeExteriorPageStyle()
		{ return !PExteriorPageStyle.IsDefault; }

		[Category("Appearance")]
		[Description("Indicates the Style of the interior pages.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLWizardInteriorPageStyle InteriorPageStyle
		{
			get { return PInteriorPageStyle; }
			set
			{
				PInteriorPageStyle = value;
				PInteriorPageStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeInteriorPageStyle()
		{ return !PInteriorPageStyle.IsDefault; }

		[Category("Appearance")]
		[Description("Indicates the Style of the Footer part that holds the buttons.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLWizardFooterStyle FooterStyle
		{
			get { return PFooterStyle; }
			set
			{
				PFooterStyle = value;
				PFooterStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeFooterStyle()
		{ return !PFooterStyle.IsDefault; }

		[Category("Appearance")]
		[Description("Indicates the color of the divider lines if VisualStyle is Default.")]
		public Color DividerColor
		{
			get { return PDividerColor; }
			set
			{
				PDividerColor = value;
				DoRefresh();
			}
		}
		public bool ShouldSerializeDividerColor()
		{ return PDividerColor != SystemColors.ControlDark; }
		/// <summary>
		/// Goes through the setter, so resetting also refreshes the wizard.
		/// </summary>
		public void ResetDividerColor()
		{ DividerColor = SystemColors.ControlDark; }

		/// <summary>
		/// The DefaultValue here matches the field's initial value and the test in IsDefault; the
		/// same holds for Office2007Scheme.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(ControlVisualStyles.Office2007)]
		[Description("Indicates the VisualStyle of the divider lines.")]
		public ControlVisualStyles VisualStyle
		{
			get { return PVisualStyle; }
			set
			{
				PVisualStyle = value;
				DoRefresh();
			}
		}

		[Category("Appearance")]
		[DefaultValue(Office2007Schemes.Blue)]
		[Description("Indicates the Office2007 Color Scheme of the divider lines if VisualStyle is Office2007.")]
		public Office2007Schemes Office2007Scheme
		{
			get { return POffice2007Scheme; }
			set
			{
				POffice2007Scheme = value;
				DoRefresh();
			}
		}

		#endregion
	}
}
