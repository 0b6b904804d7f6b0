using System;
using System.ComponentModel;
using System.Drawing;

using Draterio.Windows.Forms.v1.Common;


namespace Draterio.Windows.Forms.v1.NavigationLib {
	/// <summary>
	/// Represents TreeView Selection style.
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(NLTreeViewSelectionStyleConverter))]
    public class NLTreeViewSelectionStyle : IRefreshable, IDisposable, IDefault {
		#region Fields
        /// <summary>
        /// Represents the parent of NLTreeViewSelectionStyle.
        /// </summary>
        internal IRefreshable Parent;
        /// <summary>
        /// Represents the BackgroundStyle of NLTreeViewSelectionStyle.
        /// </summary>
        protected PaintStyle PBackgroundStyle = new PaintStyle();
        /// <summary>
        /// Represents the BorderStyle of NLTreeViewSelectionStyle.
        /// </summary>
        protected BorderStyle PBorderStyle = new BorderStyle();
        /// <summary>
        /// Represents the fore color of selected item.
        /// </summary>
        protected Color PTextColor = SystemColors.ControlText;
        /// <summary>
        /// Represents the fore color of item description.
        /// </summary>
        protected Color PDescriptionTextColor = SystemColors.ControlDark;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the Draterio.Windows.Forms.NavigationLib.NLTreeViewSelectionStyle class.
		/// This constructor is parameterless.
		/// </summary>
		public NLTreeViewSelectionStyle() {
			PBackgroundStyle.Parent = this;
			PBorderStyle.Parent = this;
		}
		#endregion


		#region Methods
		/// <summary>
		/// Performs a redraw on the control.
		/// </summary>
		public void DoRefresh() {
			if (Parent != null)
				Parent.DoRefresh();
		}
		/// <summary>
		/// Performs a redraw on specified rectangle of the control.
		/// </summary>
		/// <param name="RefreshRectangle">The rectangle specifying the area of the control to be redrawn.</param>
		public void DoRefresh(Rectangle RefreshRectangle) {
			if (Parent != null)
				Parent.DoRefresh(RefreshRectangle);
		}

		/// <summary>
		/// Releases the unmanaged resources used.
		/// </summary>
		public void Dispose() {
			PBackgroundStyle.Dispose();
			PBorderStyle.Dispose();
		}
		#endregion


		#region Properties
		/// <summary>
		/// Indicates if the NLTreeViewSelectionStyle is a default NLTreeViewSelectionStyle.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault {
			get {
				return PBackgroundStyle.IsDefault && PBorderStyle.IsDefault 
					&& PTextColor == SystemColors.ControlText && PDescriptionTextColor == SystemColors.ControlDark;
			}
		}
		/// <summary>
		/// Indicates the BackgroundStyle of the Selection.
		/// </summary>
		[Description("Indicates the BackgroundStyle of the Selection.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Appearance")]
        public PaintStyle BackgroundStyle {
			get { return PBackgroundStyle; }
			set {
				PBackgroundStyle = value;
				PBackgroundStyle.Parent = this;
				DoRefresh();
			}
		}
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeBackgroundStyle() {
            return !PBackgroundStyle.IsDefault;
        }

		/// <summary>
		/// Indicates the BorderStyle of the Selection.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the BorderStyle of the Selection.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public BorderStyle BorderStyle {
			get { return PBorderStyle; }
			set {
				PBorderStyle = value;
				PBorderStyle.Parent = this;
				DoRefresh();
			}
		}
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeBorderStyle() {
            return !PBorderStyle.IsDefault;
        }

		/// <summary>
		/// Indicates the ForeColor of the Text.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the ForeColor of the Text.")]
		public Color TextColor {
			get { return PTextColor; }
			set {
				PTextColor = value;
				DoRefresh();
			}
		}
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeTextColor() {
            return !PTextColor.Equals(SystemColors.ControlText);
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public void ResetTextColor() {
            TextColor = SystemColors.ControlText;
        }

		/// <summary>
		/// Indicates the Color of the item description.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the Color of the item description.")]
		public Color DescriptionTextColor {
			get { return PDescriptionTextColor; }
			set {
				PDescriptionTextColor = value;
				DoRefresh();
			}
		}
        /// <summary>
        /// Internal use.
        /// </summary>
        public bool ShouldSerializeDescriptionTextColor() {
            return !PDescriptionTextColor.Equals(SystemColors.ControlDark);
        }
        /// <summary>
        /// Internal use.
        /// </summary>
        public void ResetDescriptionTextColor() {
            DescriptionTextColor = SystemColors.ControlDark;
        }
		#endregion

	}

}
