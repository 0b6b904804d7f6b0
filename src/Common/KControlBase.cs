/*
 * The base of the library's owner-drawn controls. It turns on the painting styles such a control
 * needs (user paint, double buffering, repaint on resize, transparent back colour), counts nested
 * BeginInit/EndInit calls so that a subclass can hold back layout while the designer code sets its
 * properties, and calls OnFinishingInitialization when the outermost EndInit is reached. It is the
 * IRefreshable Parent of the style objects the subclasses own: their setters call DoRefresh, which
 * repaints the control (or a part of it).
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// A painted control that supports initialization batches and repaints when its styles change.
	/// </summary>
	[ToolboxItem(false)]
	public class KControlBase : Control, ISupportInitialize, IRefreshable
	{
		#region Fields

		/// <summary>
		/// Depth of the BeginInit/EndInit nesting; greater than zero while initializing.
		/// </summary>
		private int PInitCount;

		#endregion

		#region Constructor

		public KControlBase() : base()
		{
			// Subclasses set BackColor to Color.Transparent and paint everything themselves, so
			// transparent back colours must be allowed and painting double buffered.
			SetStyle(ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor, true);
		}

		#endregion

		#region Initialization

		/// <summary>
		/// True between the outermost BeginInit and its matching EndInit.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool Initializing
		{
			get { return this.PInitCount > 0; }
		}

		/// <summary>
		/// Signals that the properties of the control are about to be set in a batch.
		/// Calls may nest; each one must be matched by an EndInit.
		/// </summary>
		public virtual void BeginInit()
		{
			this.PInitCount++;
		}

		/// <summary>
		/// Ends a batch started by BeginInit. When the outermost batch ends,
		/// OnFinishingInitialization is called.
		/// </summary>
		public virtual void EndInit()
		{
			if (this.PInitCount == 0)
				return;

			this.PInitCount--;
			if (this.PInitCount == 0)
				this.OnFinishingInitialization();
		}

		/// <summary>
		/// Called once the outermost EndInit is reached, with Initializing already false.
		/// Subclasses override it to lay out what they held back; the base repaints the control.
		/// </summary>
		protected virtual void OnFinishingInitialization()
		{
			this.Invalidate(true);
		}

		#endregion

		#region IRefreshable

		/// <summary>
		/// Repaints the whole control. Called by the style objects whose Parent is this control.
		/// </summary>
		public virtual void DoRefresh()
		{
			this.Invalidate();
		}

		/// <summary>
		/// Repaints the given area of the control (client coordinates).
		/// </summary>
		public virtual void DoRefresh(Rectangle RefreshRectangle)
		{
			this.Invalidate(RefreshRectangle);
		}

		#endregion
	}
}
