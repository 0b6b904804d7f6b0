/*
 * KFormManager: a component that gives a form (MainContainer) the library's look: it paints the
 * form's BackgroundImageStyle (a translucent image, tiled or as a watermark in the top-right
 * corner) over the form's background, under its controls, and shapes the form's window by
 * BorderShape, cutting each corner whose shape is round into an arc. The shape is applied again
 * when the form is resized or a corner changes. Between BeginInit and EndInit (the designer code
 * of a form) nothing is applied until EndInit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Paints a form's background image and rounds its corners.
	/// </summary>
	[ToolboxItem(true)]
	[DesignTimeVisible(true)]
	public class KFormManager : Component, ISupportInitialize, IRefreshable
	{
		#region Fields

		/// <summary>The radius of a round corner of the form, in pixels.</summary>
		private const int CornerRadius = 8;

		protected BackgroundImageStyle PBackgroundImageStyle;
		protected BorderShape PBorderShape;
		protected Form PMainContainer;
		private bool PInitializing;

		#endregion

		#region Constructors - Dispose

		public KFormManager()
		{
			this.PBackgroundImageStyle = new BackgroundImageStyle();
			this.PBackgroundImageStyle.Parent = this;
			this.PBorderShape = new BorderShape();
			this.PBorderShape.Changed = new EventHandler(this.BorderShape_Changed);
		}

		public KFormManager(IContainer container) : this()
		{
			if (container != null)
			{
				container.Add(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.Unhook(this.PMainContainer);
				this.PMainContainer = null;
				if (this.PBorderShape != null)
				{
					this.PBorderShape.Changed = null;
				}
				if (this.PBackgroundImageStyle != null)
				{
					this.PBackgroundImageStyle.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>
		/// The image painted over the form's background, with its opacity and placement.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the image painted over the background of the form, with its opacity and placement.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BackgroundImageStyle BackgroundImageStyle
		{
			get { return this.PBackgroundImageStyle; }
		}
		public bool ShouldSerializeBackgroundImageStyle()
		{
			return !this.PBackgroundImageStyle.IsDefault;
		}

		/// <summary>
		/// The shape of the four corners of the form.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the shape of the four corners of the form.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderShape BorderShape
		{
			get { return this.PBorderShape; }
		}
		public bool ShouldSerializeBorderShape()
		{
			return !this.PBorderShape.IsDefault;
		}

		/// <summary>
		/// The form that is painted and shaped.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates the form whose background is painted and whose corners are shaped.")]
		[DefaultValue(null)]
		public Form MainContainer
		{
			get { return this.PMainContainer; }
			set
			{
				if (value == this.PMainContainer)
				{
					return;
				}
				this.Unhook(this.PMainContainer);
				this.PMainContainer = value;
				this.Hook(this.PMainContainer);
				this.ApplyToForm();
			}
		}

		#endregion

		#region ISupportInitialize

		public void BeginInit()
		{
			this.PInitializing = true;
		}

		public void EndInit()
		{
			this.PInitializing = false;
			this.ApplyToForm();
		}

		#endregion

		#region IRefreshable

		/// <summary>Repaints the form (called when the background image style changes).</summary>
		public void DoRefresh()
		{
			if (!this.PInitializing && this.PMainContainer != null)
			{
				this.PMainContainer.Invalidate(true);
			}
		}

		/// <summary>Repaints a part of the form (client coordinates).</summary>
		public void DoRefresh(Rectangle rectangle)
		{
			if (!this.PInitializing && this.PMainContainer != null)
			{
				this.PMainContainer.Invalidate(rectangle, true);
			}
		}

		#endregion

		#region Form

		private void Hook(Form form)
		{
			if (form == null)
			{
				return;
			}
			form.Paint += new PaintEventHandler(this.MainContainer_Paint);
			form.SizeChanged += new EventHandler(this.MainContainer_SizeChanged);
			form.HandleCreated += new EventHandler(this.MainContainer_SizeChanged);
		}

		private void Unhook(Form form)
		{
			if (form == null)
			{
				return;
			}
			form.Paint -= new PaintEventHandler(this.MainContainer_Paint);
			form.SizeChanged -= new EventHandler(this.MainContainer_SizeChanged);
			form.HandleCreated -= new EventHandler(this.MainContainer_SizeChanged);
			form.Region = null;
		}

		private void MainContainer_Paint(object sender, PaintEventArgs e)
		{
			Form MyForm = (Form)sender;
			this.PBackgroundImageStyle.Paint(e.Graphics, MyForm.ClientRectangle, MyForm.RightToLeft, e.ClipRectangle);
		}

		private void MainContainer_SizeChanged(object sender, EventArgs e)
		{
			if (!this.PInitializing)
			{
				this.ApplyRegion();
			}
		}

		private void BorderShape_Changed(object sender, EventArgs e)
		{
			if (!this.PInitializing)
			{
				this.ApplyRegion();
			}
		}

		private void ApplyToForm()
		{
			if (this.PInitializing || this.PMainContainer == null)
			{
				return;
			}
			this.ApplyRegion();
			this.PMainContainer.Invalidate(true);
		}

		/// <summary>
		/// Sets the form's region to its window rectangle with the round corners of BorderShape; no
		/// region when no corner is round.
		/// </summary>
		private void ApplyRegion()
		{
			Form MyForm = this.PMainContainer;
			if (MyForm == null)
			{
				return;
			}
			GraphicsPath MyPath = GetShapePath(new Rectangle(Point.Empty, MyForm.Size), this.PBorderShape, CornerRadius);
			Region MyOldRegion = MyForm.Region;
			MyForm.Region = (MyPath != null) ? new Region(MyPath) : null;
			if (MyPath != null)
			{
				MyPath.Dispose();
			}
			if (MyOldRegion != null)
			{
				MyOldRegion.Dispose();
			}
		}

		/// <summary>
		/// The outline of a rectangle (covering its pixels) whose round corners are arcs of the
		/// radius; null when no corner is round.
		/// </summary>
		private static GraphicsPath GetShapePath(Rectangle bounds, BorderShape shape, int radius)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return null;
			}
			int MyRadius = Math.Min(radius, Math.Min(bounds.Width, bounds.Height) / 2);
			int TL = BorderShape.IsRound(shape.TopLeft) ? MyRadius : 0;
			int TR = BorderShape.IsRound(shape.TopRight) ? MyRadius : 0;
			int BR = BorderShape.IsRound(shape.BottomRight) ? MyRadius : 0;
			int BL = BorderShape.IsRound(shape.BottomLeft) ? MyRadius : 0;
			if (TL == 0 && TR == 0 && BR == 0 && BL == 0)
			{
				return null;
			}

			GraphicsPath MyPath = new GraphicsPath();
			MyPath.StartFigure();
			if (TL > 0)
			{
				MyPath.AddArc(bounds.Left, bounds.Top, 2 * TL, 2 * TL, 180f, 90f);
			}
			else
			{
				MyPath.AddLine(bounds.Left, bounds.Top, bounds.Left, bounds.Top);
			}
			if (TR > 0)
			{
				MyPath.AddArc(bounds.Right - 2 * TR, bounds.Top, 2 * TR, 2 * TR, 270f, 90f);
			}
			else
			{
				MyPath.AddLine(bounds.Right, bounds.Top, bounds.Right, bounds.Top);
			}
			if (BR > 0)
			{
				MyPath.AddArc(bounds.Right - 2 * BR, bounds.Bottom - 2 * BR, 2 * BR, 2 * BR, 0f, 90f);
			}
			else
			{
				MyPath.AddLine(bounds.Right, bounds.Bottom, bounds.Right, bounds.Bottom);
			}
			if (BL > 0)
			{
				MyPath.AddArc(bounds.Left, bounds.Bottom - 2 * BL, 2 * BL, 2 * BL, 90f, 90f);
			}
			else
			{
				MyPath.AddLine(bounds.Left, bounds.Bottom, bounds.Left, bounds.Bottom);
			}
			MyPath.CloseFigure();
			return MyPath;
		}

		#endregion
	}
}
