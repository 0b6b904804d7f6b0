/*
 * KSimplePanel: the panel that groups the controls of the library's editor dialogs. It is drawn
 * double buffered and may have a transparent back colour (it then shows the dialog's painted
 * background, such as the watermark of KFormManager, without flicker), and it frames its client
 * area with a thin line so the group stands out from that background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common.Design
{
	/// <summary>
	/// A double-buffered panel with a thin frame, that may be transparent.
	/// </summary>
	[ToolboxItem(false)]
	public class KSimplePanel : Panel
	{
		#region Constructor

		public KSimplePanel()
		{
			SetStyle(ControlStyles.UserPaint |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor, true);
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			Rectangle MyFrame = this.ClientRectangle;
			if (MyFrame.Width < 2 || MyFrame.Height < 2)
			{
				return;
			}
			MyFrame.Width -= 1;
			MyFrame.Height -= 1;
			using (Pen MyPen = new Pen(SystemColors.ControlDark))
			{
				e.Graphics.DrawRectangle(MyPen, MyFrame);
			}
		}

		#endregion
	}
}
