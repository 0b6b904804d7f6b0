/*
 * The base of the painted controls that scroll their own content. It owns a real vertical and a
 * real horizontal scroll bar as child controls. The subclass tells it the size of its content
 * (VerticalMaximum / HorizontalMaximum, in pixels) and which bars it allows (ScrollBars);
 * ShowScrollBars then shows each allowed bar whose content is larger than the visible area, places
 * the bars along the right (left when RightToLeft) and bottom edges, and keeps the scroll values in
 * range. A value is the number of pixels the content is scrolled by, from 0 up to
 * Maximum - LargeChange; LargeChange is the page size and never exceeds the visible area.
 * Whenever a value changes, by the user or by code, OnValueChanged is called so the subclass can
 * repaint with the new offset. ContainerRectangle is the client area less the visible bars.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// A painted control with scroll bars that show when its content does not fit.
	/// </summary>
	[ToolboxItem(false)]
	public class KScrollControlBase : KControlBase
	{
		#region Fields

		/// <summary>Pixels moved by an arrow click or one mouse wheel line.</summary>
		private const int SmallChangePixels = 16;

		protected VScrollBar PVScrollBar;
		protected HScrollBar PHScrollBar;
		/// <summary>Fills the corner between the two bars when both are shown.</summary>
		private Control PCorner;

		protected ScrollBars PScrollBars = ScrollBars.Both;
		protected int PVerticalMaximum;
		protected int PHorizontalMaximum;
		protected int PVerticalLargeChange;
		protected int PVerticalValue;
		protected int PHorizontalValue;

		/// <summary>Set while the bars are configured, so their ValueChanged events are ignored.</summary>
		private bool PUpdatingBars;

		#endregion

		#region Constructor

		public KScrollControlBase() : base()
		{
			this.PVScrollBar = new VScrollBar();
			this.PVScrollBar.Visible = false;
			this.PVScrollBar.TabStop = false;
			this.PVScrollBar.Minimum = 0;
			this.PVScrollBar.SmallChange = SmallChangePixels;
			this.PVScrollBar.ValueChanged += new EventHandler(this.VScrollBar_ValueChanged);

			this.PHScrollBar = new HScrollBar();
			this.PHScrollBar.Visible = false;
			this.PHScrollBar.TabStop = false;
			this.PHScrollBar.Minimum = 0;
			this.PHScrollBar.SmallChange = SmallChangePixels;
			this.PHScrollBar.ValueChanged += new EventHandler(this.HScrollBar_ValueChanged);

			this.PCorner = new Control();
			this.PCorner.Visible = false;
			this.PCorner.TabStop = false;
			this.PCorner.BackColor = SystemColors.Control;

			this.Controls.Add(this.PVScrollBar);
			this.Controls.Add(this.PHScrollBar);
			this.Controls.Add(this.PCorner);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Which scroll bars may be shown (Both by default). An allowed bar shows only while the
		/// content is larger than the visible area. Subclasses set it as their layout needs, so it
		/// is not a designer property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ScrollBars ScrollBars
		{
			get { return this.PScrollBars; }
			set
			{
				if (this.PScrollBars == value)
					return;
				this.PScrollBars = value;
				if (!this.Initializing)
					this.ShowScrollBars();
			}
		}

		/// <summary>
		/// The height of the content in pixels.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalMaximum
		{
			get { return this.PVerticalMaximum; }
			set
			{
				value = Math.Max(0, value);
				if (this.PVerticalMaximum == value)
					return;
				this.PVerticalMaximum = value;
				if (!this.Initializing)
					this.ShowScrollBars();
			}
		}

		/// <summary>
		/// The width of the content in pixels.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalMaximum
		{
			get { return this.PHorizontalMaximum; }
			set
			{
				value = Math.Max(0, value);
				if (this.PHorizontalMaximum == value)
					return;
				this.PHorizontalMaximum = value;
				if (!this.Initializing)
					this.ShowScrollBars();
			}
		}

		/// <summary>
		/// The vertical page size in pixels; 0 means the visible height. It is capped at the
		/// visible height so the end of the content stays reachable.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalLargeChange
		{
			get { return this.GetPage(this.PVerticalLargeChange, this.ContainerRectangle.Height); }
			set
			{
				value = Math.Max(0, value);
				if (this.PVerticalLargeChange == value)
					return;
				this.PVerticalLargeChange = value;
				if (!this.Initializing)
					this.ShowScrollBars();
			}
		}

		/// <summary>
		/// How many pixels the content is scrolled up; from 0 to VerticalMaximum - VerticalLargeChange.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VerticalValue
		{
			get { return this.PVerticalValue; }
			set { this.SetValue(ScrollOrientation.Vertical, value); }
		}

		/// <summary>
		/// How many pixels the content is scrolled left; from 0 to HorizontalMaximum less the visible width.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int HorizontalValue
		{
			get { return this.PHorizontalValue; }
			set { this.SetValue(ScrollOrientation.Horizontal, value); }
		}

		/// <summary>
		/// The client area less the visible scroll bars: the area the content is seen through.
		/// </summary>
		[Browsable(false)]
		public virtual Rectangle ContainerRectangle
		{
			get
			{
				Rectangle MyRectangle = this.ClientRectangle;
				if (this.PVScrollBar.Visible)
				{
					MyRectangle.Width -= this.PVScrollBar.Width;
					if (this.RightToLeft == RightToLeft.Yes)
						MyRectangle.X += this.PVScrollBar.Width;
				}
				if (this.PHScrollBar.Visible)
					MyRectangle.Height -= this.PHScrollBar.Height;
				MyRectangle.Width = Math.Max(0, MyRectangle.Width);
				MyRectangle.Height = Math.Max(0, MyRectangle.Height);
				return MyRectangle;
			}
		}

		#endregion

		#region Scroll bar layout

		/// <summary>
		/// Shows each allowed bar whose content is larger than the visible area, hides the others,
		/// places them, sets their ranges and brings the values back into range (calling
		/// OnValueChanged for each value that changes). Subclasses call it after changing the
		/// maxima and override it to repaint.
		/// </summary>
		protected virtual void ShowScrollBars()
		{
			Rectangle MyClient = this.ClientRectangle;
			int MyVBarWidth = SystemInformation.VerticalScrollBarWidth;
			int MyHBarHeight = SystemInformation.HorizontalScrollBarHeight;
			bool MyAllowV = (this.PScrollBars & ScrollBars.Vertical) == ScrollBars.Vertical;
			bool MyAllowH = (this.PScrollBars & ScrollBars.Horizontal) == ScrollBars.Horizontal;

			// A shown bar narrows the other direction, so decide twice.
			bool MyNeedV = false;
			bool MyNeedH = false;
			for (int i = 0; i < 2; i++)
			{
				MyNeedV = MyAllowV && this.PVerticalMaximum > MyClient.Height - (MyNeedH ? MyHBarHeight : 0);
				MyNeedH = MyAllowH && this.PHorizontalMaximum > MyClient.Width - (MyNeedV ? MyVBarWidth : 0);
			}
			// No room for a bar at all.
			if (MyClient.Width < MyVBarWidth || MyClient.Height < MyHBarHeight)
			{
				MyNeedV = false;
				MyNeedH = false;
			}

			int MyViewWidth = Math.Max(0, MyClient.Width - (MyNeedV ? MyVBarWidth : 0));
			int MyViewHeight = Math.Max(0, MyClient.Height - (MyNeedH ? MyHBarHeight : 0));
			bool MyRtl = this.RightToLeft == RightToLeft.Yes;

			int MyOldV = this.PVerticalValue;
			int MyOldH = this.PHorizontalValue;

			this.PUpdatingBars = true;
			try
			{
				int MyPageV = this.GetPage(this.PVerticalLargeChange, MyViewHeight);
				int MyPageH = Math.Max(1, MyViewWidth);
				this.PVerticalValue = this.Clamp(this.PVerticalValue, this.PVerticalMaximum, MyPageV);
				this.PHorizontalValue = this.Clamp(this.PHorizontalValue, this.PHorizontalMaximum, MyPageH);

				this.ConfigureBar(this.PVScrollBar, this.PVerticalMaximum, MyPageV, this.PVerticalValue);
				this.ConfigureBar(this.PHScrollBar, this.PHorizontalMaximum, MyPageH, this.PHorizontalValue);

				if (MyNeedV)
				{
					this.PVScrollBar.Bounds = new Rectangle(MyRtl ? MyClient.Left : MyClient.Right - MyVBarWidth,
						MyClient.Top, MyVBarWidth, MyViewHeight);
					this.PVScrollBar.BringToFront();
				}
				if (MyNeedH)
				{
					this.PHScrollBar.Bounds = new Rectangle(MyClient.Left + (MyRtl && MyNeedV ? MyVBarWidth : 0),
						MyClient.Bottom - MyHBarHeight, MyViewWidth, MyHBarHeight);
					this.PHScrollBar.BringToFront();
				}
				if (MyNeedV && MyNeedH)
				{
					this.PCorner.Bounds = new Rectangle(MyRtl ? MyClient.Left : MyClient.Right - MyVBarWidth,
						MyClient.Bottom - MyHBarHeight, MyVBarWidth, MyHBarHeight);
					this.PCorner.BringToFront();
				}
				this.PVScrollBar.Visible = MyNeedV;
				this.PHScrollBar.Visible = MyNeedH;
				this.PCorner.Visible = MyNeedV && MyNeedH;
			}
			finally
			{
				this.PUpdatingBars = false;
			}

			if (this.PVerticalValue != MyOldV)
				this.OnValueChanged(ScrollOrientation.Vertical);
			if (this.PHorizontalValue != MyOldH)
				this.OnValueChanged(ScrollOrientation.Horizontal);
		}

		/// <summary>
		/// Called after VerticalValue or HorizontalValue changed. Subclasses override it to
		/// repaint their content at the new offset.
		/// </summary>
		protected virtual void OnValueChanged(ScrollOrientation orientation)
		{
		}

		private int GetPage(int largeChange, int visibleSize)
		{
			int MyPage = largeChange > 0 ? Math.Min(largeChange, visibleSize) : visibleSize;
			return Math.Max(1, MyPage);
		}

		private int Clamp(int value, int maximum, int page)
		{
			int MyMaxValue = Math.Max(0, maximum - page);
			return Math.Max(0, Math.Min(value, MyMaxValue));
		}

		/// <summary>
		/// Sets a bar so that its reachable values are 0 to maximum - page and its thumb shows the
		/// page against the content.
		/// </summary>
		private void ConfigureBar(ScrollBar bar, int maximum, int page, int value)
		{
			int MyMaxValue = Math.Max(0, maximum - page);
			// A WinForms bar reaches Maximum - LargeChange + 1.
			bar.Value = Math.Min(bar.Value, MyMaxValue);
			bar.Maximum = MyMaxValue + page - 1;
			bar.LargeChange = page;
			bar.Value = value;
		}

		private void SetValue(ScrollOrientation orientation, int value)
		{
			Rectangle MyView = this.ContainerRectangle;
			bool MyVertical = orientation == ScrollOrientation.Vertical;
			int MyNewValue = MyVertical
				? this.Clamp(value, this.PVerticalMaximum, this.GetPage(this.PVerticalLargeChange, MyView.Height))
				: this.Clamp(value, this.PHorizontalMaximum, Math.Max(1, MyView.Width));
			if (MyNewValue == (MyVertical ? this.PVerticalValue : this.PHorizontalValue))
				return;

			ScrollBar MyBar = MyVertical ? (ScrollBar)this.PVScrollBar : this.PHScrollBar;
			this.PUpdatingBars = true;
			try
			{
				if (MyNewValue > MyBar.Maximum)
					MyBar.Maximum = MyNewValue;
				MyBar.Value = MyNewValue;
			}
			finally
			{
				this.PUpdatingBars = false;
			}

			if (MyVertical)
				this.PVerticalValue = MyNewValue;
			else
				this.PHorizontalValue = MyNewValue;
			this.OnValueChanged(orientation);
		}

		private void VScrollBar_ValueChanged(object sender, EventArgs e)
		{
			if (!this.PUpdatingBars && this.PVScrollBar.Value != this.PVerticalValue)
				this.SetValue(ScrollOrientation.Vertical, this.PVScrollBar.Value);
		}

		private void HScrollBar_ValueChanged(object sender, EventArgs e)
		{
			if (!this.PUpdatingBars && this.PHScrollBar.Value != this.PHorizontalValue)
				this.SetValue(ScrollOrientation.Horizontal, this.PHScrollBar.Value);
		}

		#endregion

		#region Overrides

		protected override void OnFinishingInitialization()
		{
			this.ShowScrollBars();
			base.OnFinishingInitialization();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (!this.Initializing)
				this.ShowScrollBars();
		}

		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			if (!this.Initializing)
				this.ShowScrollBars();
		}

		/// <summary>
		/// Scrolls the content by the wheel: vertically when the vertical bar shows, otherwise
		/// horizontally when the horizontal bar shows.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			int MyLines = SystemInformation.MouseWheelScrollLines;
			if (MyLines <= 0)
				MyLines = 3;
			int MyDelta = e.Delta * MyLines * SmallChangePixels / 120;
			if (this.PVScrollBar.Visible)
				this.VerticalValue = this.PVerticalValue - MyDelta;
			else if (this.PHScrollBar.Visible)
				this.HorizontalValue = this.PHorizontalValue - MyDelta;
		}

		#endregion
	}
}
