/*
 * Computes the layout of a wizard control (a header band, a side banner, a content area and a
 * footer) from the owner's client rectangle and three stored sizes, and paints those regions using
 * the owner's WizardStyle. Every rectangle property reads the owner's current ClientRectangle,
 * ActivePage and RightToLeft on each access, so nothing is cached here and results change as soon
 * as the owner does. Exterior pages (NLWizardSpecialPage) get a side banner, mirrored to the right
 * edge under right-to-left; interior pages (NLWizardPage) span the full width.
 * DrawWizardBackground and SetBoundsDefaultButtons both build on these rectangles.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.ComponentModel;
using Draterio.Windows.Forms.v1.Common;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents a wizard renderer.
	/// </summary>
	internal class NLWizardRenderer
	{
		
		// Fields
		protected NLWizard		PWizard;
		/// <summary>
		/// Default panel sizes in pixels; the header and footer heights and the banner width are
		/// subtracted from the client rectangle by every layout property below.
		/// </summary>
		protected int			PTopPanelHeight = 60;
		protected int			PLeftPanelWidth = 180;
		protected int			PBottomPanelHeight = 50;

		// Constants
		internal const int		DEF_BUTTON_WIDTH = 75;
		/// <summary>
		/// Default size, in pixels, of each footer button placed by SetBoundsDefaultButtons.
		/// </summary>
		internal const int		DEF_BUTTON_HEIGHT = 23;


		// class methods

		/// <summary>
		/// Initializes a new instance of a Wizard renderer.
		/// </summary>
		public NLWizardRenderer(NLWizard OwnerWizard)
		{
			// The owner may be null; every layout property then returns Rectangle.Empty and the
			// draw and placement methods do nothing.
			this.PWizard = OwnerWizard;
		}

		/// <summary>
		/// Indicates the rectangle belonging to the BackButton.
		/// </summary>
		internal Rectangle BackRectangle
		{
			// A 50x13 strip indented 15 pixels from the footer's left edge and centred vertically.
			// With a 500x400 client area and a 50-pixel footer: footer top 350, Y = 350 +
			// (50-13)/2 = 368, giving (15, 368, 50, 13).
			get{
				Rectangle	RV = Rectangle.Empty;
				if (this.PWizard != null)
				{
					Rectangle	BottomPanel = this.BottomPanelRectangle;
					RV = new Rectangle(BottomPanel.Left + 15, BottomPanel.Top + ((BottomPanel.Height-13)/2), 50, 13);
				}
				return RV;
			}
		}

		/// <summary>
		/// Indicates the rectangle belonging to the NextButton.
		/// </summary>
		internal Rectangle NextRectangle
		{
			// Placed 5 pixels right of BackRectangle with the same size; from (15, 368, 50, 13)
			// this gives (70, 368, 50, 13). When the owner is null BackRectangle is Empty, so this
			// becomes (5, 0, 0, 0).
			get{
				Rectangle	RV = this.BackRectangle;
				return new Rectangle(RV.Right+5, RV.Top, RV.Width, RV.Height);
			}
		}

		/// <summary>
		/// Indicates The height of TopPanel.
		/// </summary>
		internal int TopPanelHeight
		{
			get{
				return this.PTopPanelHeight;
			}
			// Setters only store the value and trigger no repaint; the new size takes effect the
			// next time a rectangle is read.
			set{
				this.PTopPanelHeight = value;
			}
		}

		/// <summary>
		/// Indicates the width of LeftPanel.
		/// </summary>
		internal int LeftPanelWidth
		{
			get{
				return this.PLeftPanelWidth;
			}
			set{
				this.PLeftPanelWidth = value;
			}
		}

		/// <summary>
		/// Indicates the height of BottomPanel.
		/// </summary>
		internal int BottomPanelHeight
		{
			get{
				return this.PBottomPanelHeight;
			}
			set{
				this.PBottomPanelHeight = value;
			}
		}

		/// <summary>
		/// Indicates the rectangle belonging to TopPanel.
		/// </summary>
		internal Rectangle TopPanelRectangle
		{
			// Exterior page, 500x400 client, banner 180: left-to-right gives (180, 0, 320, 60),
			// right-to-left gives (0, 0, 320, 60). Interior page gives (0, 0, 500, 60). With no
			// active page, or a page of another type, the result stays Empty.
			get{
				Rectangle	RV = Rectangle.Empty;
				if (this.PWizard != null)
				{
					Rectangle	ClientRect = this.PWizard.ClientRectangle;
					if (this.PWizard.ActivePage is NLWizardSpecialPage)
					{
						if (this.PWizard.RightToLeft == RightToLeft.Yes)
							RV = new Rectangle(ClientRect.Left, ClientRect.Top, ClientRect.Width - this.PLeftPanelWidth, this.PTopPanelHeight);
						else							
							RV = new Rectangle(ClientRect.Left + this.PLeftPanelWidth, ClientRect.Top, ClientRect.Width - this.PLeftPanelWidth, this.PTopPanelHeight);
					}
					else if (this.PWizard.ActivePage is NLWizardPage)
						RV = new Rectangle(ClientRect.Left, ClientRect.Top, ClientRect.Width, this.PTopPanelHeight);
				}
				return RV;
			}
		}

		/// <summary>
		/// Indicates the rectangle belonging to LeftPanel.
		/// </summary>
		internal Rectangle LeftPanelRectangle
		{
			// Only exterior pages have a banner. Its height stops at the footer: 500x400 client
			// gives (0, 0, 180, 350), or (320, 0, 180, 350) right-to-left.
			get{
				Rectangle	RV = Rectangle.Empty;
				if ((this.PWizard != null) && 
					(this.PWizard.ActivePage is NLWizardSpecialPage))
				{
					Rectangle	ClientRect = this.PWizard.ClientRectangle;
					if (PWizard.RightToLeft == RightToLeft.Yes)
						RV = new Rectangle(ClientRect.Right - this.PLeftPanelWidth, ClientRect.Top, this.PLeftPanelWidth, ClientRect.Height - this.PBottomPanelHeight);
					else
						RV = new Rectangle(ClientRect.Left, ClientRect.Top, this.PLeftPanelWidth, ClientRect.Height - this.PBottomPanelHeight);
				}
				return RV;
			}
		}

		/// <summary>
		/// Indicates the rectangle belonging to CenterPanel.
		/// </summary>
		internal Rectangle CenterPanelRectangle
		{
			// Lies between header and footer. Exterior left-to-right: (180, 60, 320, 290);
			// interior: (0, 60, 500, 290). With no active page there is no header, so it covers
			// everything above the footer: (0, 0, 500, 350). An active page of another type leaves
			// it Empty.
			get{
				Rectangle	RV = Rectangle.Empty;
				if (this.PWizard != null)
				{
					Rectangle	ClientRect = this.PWizard.ClientRectangle;
					if (this.PWizard != null)
					{
						if (this.PWizard.ActivePage != null)
						{
							if (this.PWizard.ActivePage is NLWizardSpecialPage)
							{
								if (PWizard.RightToLeft == RightToLeft.Yes)
									RV = new Rectangle(ClientRect.Left, ClientRect.Top + this.PTopPanelHeight, ClientRect.Width - this.PLeftPanelWidth, ClientRect.Height - (this.PTopPanelHeight + this.PBottomPanelHeight));
								else
									RV = new Rectangle(ClientRect.Left + this.PLeftPanelWidth, ClientRect.Top + this.PTopPanelHeight, ClientRect.Width - this.PLeftPanelWidth, ClientRect.Height - (this.PTopPanelHeight + this.PBottomPanelHeight));
							}
							else if (this.PWizard.ActivePage is NLWizardPage)
								RV = new Rectangle(ClientRect.Left, ClientRect.Top + this.PTopPanelHeight, ClientRect.Width, ClientRect.Height - (this.PTopPanelHeight + this.PBottomPanelHeight));
						}
						else
							RV = new Rectangle(ClientRect.Left, ClientRect.Top,ClientRect.Width, ClientRect.Height - this.PBottomPanelHeight);
					}
					else
						RV = new Rectangle(ClientRect.Left, ClientRect.Top,ClientRect.Width, ClientRect.Height - this.PBottomPanelHeight);
				}
				return RV;
			}
		}

		/// <summary>
		/// Indicates the rectangle belonging to BottomPanel.
		/// </summary>
		internal Rectangle BottomPanelRectangle
		{
			// Y is taken as client height minus footer height, not offset from ClientRect.Top. A
			// 500x400 client with a 50-pixel footer gives (0, 350, 500, 50).
			get{
				Rectangle	RV = Rectangle.Empty;
				if (this.PWizard != null)
				{
					Rectangle	ClientRect = this.PWizard.ClientRectangle;
					RV = new Rectangle(ClientRect.Left, ClientRect.Height - this.PBottomPanelHeight, ClientRect.Width, this.PBottomPanelHeight);
				}
				return RV;
			}
		}

		/// <summary>
		/// Gets wizard page bounds.
		/// </summary>
		/// <param name="page">The wizard page.</param>
		public Rectangle GetWizardPageBounds(NLWizardBasePage page)
		{
			// Any page that is not an NLWizardSpecialPage goes through the interior path. The "as"
			// cast yields null for other page types, so GetInnerPageBounds returns Empty for them.
			// A null page also returns Empty.
			if (page != null)
				if (page is NLWizardSpecialPage)
					return this.GetSpecialPageBounds(page as NLWizardSpecialPage);
				else
					return this.GetInnerPageBounds(page as NLWizardPage);
			return Rectangle.Empty;
		}

		/// <summary>
		/// Gets special page bounds.
		/// </summary>
		/// <param name="page">The wizard page.</param>
		private Rectangle GetSpecialPageBounds(NLWizardSpecialPage Page)
		{
			// The content area inside the header, footer and banner, with a 15-pixel horizontal
			// and 10-pixel vertical margin. For 500x400 left-to-right: X = 180+15 = 195, Y = 60+10
			// = 70, width = 500-(180+30) = 290, height = 400-(60+50+20) = 270. Right-to-left only
			// moves X to 15, since the banner is on the right.
			Rectangle	RV = Rectangle.Empty;
			if ((Page != null) && (this.PWizard != null))
			{
				Rectangle	ClientRect = this.PWizard.ClientRectangle;
				if (this.PWizard.RightToLeft == RightToLeft.Yes)
					RV = new Rectangle(ClientRect.Left + 15, ClientRect.Top + (this.PTopPanelHeight + 10), ClientRect.Width - (this.PLeftPanelWidth + 30), ClientRect.Height - (this.PTopPanelHeight + this.PBottomPanelHeight + 20));
				else
					RV = new Rectangle(ClientRect.Left + (this.PLeftPanelWidth + 15), ClientRect.Top + (this.PTopPanelHeight + 10), ClientRect.Width - (this.PLeftPanelWidth + 30), ClientRect.Height - (this.PTopPanelHeight + this.PBottomPanelHeight + 20));
			}
			return RV;
		}

		/// <summary>
		/// Gets inner page bounds.
		/// </summary>
		/// <param name="page">The wizard page.</param>
		private Rectangle GetInnerPageBounds(NLWizardPage Page)
		{
			// Same margins without a banner: 500x400 gives (15, 70, 470, 270).
			Rectangle	RV = Rectangle.Empty;
			if ((Page != null) && (this.PWizard != null))
			{
				Rectangle	ClientRect = this.PWizard.ClientRectangle;
				RV = new Rectangle(ClientRect.Left + 15, ClientRect.Top + (this.PTopPanelHeight + 10), ClientRect.Width - 30, ClientRect.Height - (this.PTopPanelHeight + this.PBottomPanelHeight + 20));
			}
			return RV;
		}

		/// <summary>
		/// Sets bounds to default buttons.
		/// </summary>
		public void SetBoundsDefaultButtons()
		{
			// Buttons are laid out right to left across the footer: Cancel first, then each next
			// button 85 pixels further left, leaving a 10-pixel gap after each 75-pixel button.
			// With a 500-wide, 50-high footer at Y 350: Y = 350 + (50-23)/2 = 363. Cancel sits at
			// X 410, Next/Finish at 325 and Back at 240.
			if (this.PWizard != null )
			{
				Rectangle	BottomPanel = this.BottomPanelRectangle;
				Rectangle	R = new Rectangle(BottomPanel.Right - 90, BottomPanel.Top + ((BottomPanel.Height - DEF_BUTTON_HEIGHT) / 2), DEF_BUTTON_WIDTH, DEF_BUTTON_HEIGHT);
				if (this.PWizard.CancelButton != null)
					(this.PWizard.CancelButton as Control).Bounds = R;
				// Offsets are applied even when a button is null, so each button keeps its slot
				// whether or not the others exist.
				R.Offset(-85, 0);
				if (this.PWizard.NextFinishButton != null)
					(this.PWizard.NextFinishButton as Control).Bounds = R;
				R.Offset(-85, 0);
				if (this.PWizard.BackButton != null)
					(this.PWizard.BackButton as Control).Bounds = R;
			}
		}

		/// <summary>
		/// Draws Wizard background.
		/// </summary>
		/// <param name="e">A PaintEventArgs that contains the event data.</param>
		/// <remarks>This method paints wizard background appearance.</remarks>
		internal void DrawWizardBackground(PaintEventArgs e)
		{
			// All four regions are computed once up front. Each is Empty when it does not apply to
			// the active page.
			if (this.PWizard != null)
			{
				Graphics	g = e.Graphics;
				Rectangle	TopPanel = this.TopPanelRectangle;
				Rectangle	LeftPanel = this.LeftPanelRectangle;
				Rectangle	CenterPanel = this.CenterPanelRectangle;
				Rectangle	BottomPanel = this.BottomPanelRectangle;
				if (this.PWizard.ActivePage != null)
				{
					// Draw Special Page
					if (this.PWizard.ActivePage is NLWizardSpecialPage)
					{
						NLWizardSpecialPage	Page = (NLWizardSpecialPage)this.PWizard.ActivePage;
						
						// Draw banner background
						switch(PWizard.WizardStyle.ExteriorPageStyle.BannerVisualStyle)
						{
							// Every background switch below paints only for the Office2007,
							// Office2003 and Default styles. Any other enum value leaves that
							// region unpainted.
							case ControlVisualStyles.Office2007:
								PWizard.WizardStyle.ExteriorPageStyle.BannerBackgroundStyle.PaintOffice2007Background(e.Graphics, LeftPanel, 
									PWizard.WizardStyle.ExteriorPageStyle.BannerOffice2007Scheme, Office2007BackgroundItem.CaptionArea, 
									ControlStates.Normal);
								break;
							case ControlVisualStyles.Office2003:
								PWizard.WizardStyle.ExteriorPageStyle.BannerBackgroundStyle.PaintOffice2003(e.Graphics, LeftPanel, 
									PWizard.WizardStyle.ExteriorPageStyle.BannerOffice2003Scheme, ControlStates.Normal);
								break;
							// Default:
							case ControlVisualStyles.Default:
								PWizard.WizardStyle.ExteriorPageStyle.BannerBackgroundStyle.Paint(e.Graphics, LeftPanel);
								break;
						}
						
						// Draw banner background image
						if (Page.BannerBackgroundImage.HasImage)
						{
							// Clipping keeps the image inside the banner. ResetClip afterwards
							// stops the clip from affecting the later page and footer painting.
							e.Graphics.SetClip(LeftPanel);
							// The check receives the page's image, the shared banner image style
							// and the page's stored change ids and cached style, all by reference.
							// Because the cached style is passed by ref it may be replaced, and
							// the cached style, not the shared one, is what gets painted.
							VisualChange.CheckImageSourceVSBackgroundImageChange(
								Page.BannerBackgroundImage,
								PWizard.WizardStyle.ExteriorPageStyle.BannerBackgroundImageStyle,
								ref Page.MyBannerBackgroundImageChangeId,
								ref Page.MyBannerBackgroundImageStyleChangeId,
								ref Page.MyBannerBackgroundImageStyle);
							Page.MyBannerBackgroundImageStyle.Paint(e.Graphics, LeftPanel, Page.RightToLeft, e.ClipRectangle);
							e.Graphics.ResetClip();
						}
						
						// Draw banner foreground image
						if (Page.BannerForegroundImage.HasImage)
						{
							e.Graphics.SetClip(LeftPanel);
							VisualChange.CheckImageSourceVSForegroundImageChange(
								Page.BannerForegroundImage,
								PWizard.WizardStyle.ExteriorPageStyle.BannerForegroundImageStyle,
								ref Page.MyBannerForegroundImageChangeId,
								ref Page.MyBannerForegroundImageStyleChangeId,
								ref Page.MyBannerForegroundImageStyle);
							Page.MyBannerForegroundImageStyle.Paint(e.Graphics, LeftPanel, Page.RightToLeft);
							e.Graphics.ResetClip();
						}
						
						// Draw Page background
						Rectangle	HalfPanel = new Rectangle(TopPanel.Left, TopPanel.Top, CenterPanel.Width, CenterPanel.Height + TopPanel.Height);
						switch(PWizard.WizardStyle.ExteriorPageStyle.VisualStyle)
						{
							case ControlVisualStyles.Office2007:
								PWizard.WizardStyle.ExteriorPageStyle.BackgroundStyle.PaintOffice2007Background(e.Graphics, HalfPanel, 
									PWizard.WizardStyle.ExteriorPageStyle.Office2007Scheme, Office2007BackgroundItem.Window, 
									ControlStates.Normal);
								break;
							case ControlVisualStyles.Office2003:
								PWizard.WizardStyle.ExteriorPageStyle.BackgroundStyle.PaintOffice2003(e.Graphics, HalfPanel, 
									PWizard.WizardStyle.ExteriorPageStyle.Office2003Scheme, ControlStates.Normal);
								break;
							// default
							case ControlVisualStyles.Default:
								PWizard.WizardStyle.ExteriorPageStyle.BackgroundStyle.Paint(e.Graphics, HalfPanel);
								break;
						}
						
						// Draw page background image
						if (Page.PageBackgroundImage.HasImage)
						{
							e.Graphics.SetClip(HalfPanel);
							VisualChange.CheckImageSourceVSBackgroundImageChange(
								Page.PageBackgroundImage,
								PWizard.WizardStyle.ExteriorPageStyle.BackgroundImageStyle,
								ref Page.MyPageBackgroundImageChangeId,
								ref Page.MyPageBackgroundImageStyleChangeId,
								ref Page.MyPageBackgroundImageStyle);
							Page.MyPageBackgroundImageStyle.Paint(e.Graphics, HalfPanel, Page.RightToLeft, e.ClipRectangle);
							e.Graphics.ResetClip();
						}
						
						// Draw page title\description
						Rectangle	R = new Rectangle(Page.Left, TopPanel.Y, Page.Width, TopPanel.Height);
						// Title and description both paint into the same rectangle; any separation
						// between them comes from their own text styles.
						PWizard.WizardStyle.ExteriorPageStyle.TitleTextStyle.PaintWithText(e.Graphics, R, Page.RightToLeft, Page.Text);
						PWizard.WizardStyle.ExteriorPageStyle.DescriptionTextStyle.PaintWithText(e.Graphics, R, Page.RightToLeft, Page.DescriptionText);
					}
					// Draw Regular Page
					else if (this.PWizard.ActivePage is NLWizardPage)
					{
						NLWizardPage	Page = (NLWizardPage)this.PWizard.ActivePage;

						// Draw header background
						switch (PWizard.WizardStyle.InteriorPageStyle.HeaderVisualStyle)
						{
							// Interior pages paint the header and the content area as two separate
							// regions, unlike exterior pages, which share one background.
							case ControlVisualStyles.Office2007:
								PWizard.WizardStyle.InteriorPageStyle.HeaderBackgroundStyle.PaintOffice2007Background(e.Graphics, TopPanel, PWizard.WizardStyle.InteriorPageStyle.HeaderOffice2007Scheme, Office2007BackgroundItem.CaptionArea, ControlStates.Normal);
								break;
							case ControlVisualStyles.Office2003:
								PWizard.WizardStyle.InteriorPageStyle.HeaderBackgroundStyle.PaintOffice2003(e.Graphics, TopPanel, PWizard.WizardStyle.InteriorPageStyle.HeaderOffice2003Scheme, ControlStates.Normal);
								break;
							case ControlVisualStyles.Default:
								PWizard.WizardStyle.InteriorPageStyle.HeaderBackgroundStyle.Paint(e.Graphics, TopPanel);
								break;
						}

						// Draw header background image
						if (Page.HeaderBackgroundImage.HasImage)
						{
							e.Graphics.SetClip(TopPanel);
							VisualChange.CheckImageSourceVSBackgroundImageChange(
								Page.HeaderBackgroundImage,
								PWizard.WizardStyle.InteriorPageStyle.HeaderBackgroundImageStyle,
								ref Page.MyHeaderBackgroundImageChangeId,
								ref Page.MyHeaderBackgroundImageStyleChangeId,
								ref Page.MyHeaderBackgroundImageStyle);
							Page.MyHeaderBackgroundImageStyle.Paint(e.Graphics, TopPanel, Page.RightToLeft, e.ClipRectangle);
							e.Graphics.ResetClip();
						}
						
						// Draw header foreground image
						if (Page.HeaderForegroundImage.HasImage)
						{
							e.Graphics.SetClip(TopPanel);
							VisualChange.CheckImageSourceVSForegroundImageChange(
								Page.HeaderForegroundImage,
								PWizard.WizardStyle.InteriorPageStyle.HeaderForegroundImageStyle,
								ref Page.MyHeaderForegroundImageChangeId,
								ref Page.MyHeaderForegroundImageStyleChangeId,
								ref Page.MyHeaderForegroundImageStyle);
							Page.MyHeaderForegroundImageStyle.Paint(e.Graphics, TopPanel, Page.RightToLeft);
							e.Graphics.ResetClip();
						}
						
						// Draw background
						switch (PWizard.WizardStyle.InteriorPageStyle.VisualStyle)
						{
							case ControlVisualStyles.Office2007:
								PWizard.WizardStyle.InteriorPageStyle.BackgroundStyle.PaintOffice2007Background(e.Graphics, CenterPanel, PWizard.WizardStyle.InteriorPageStyle.Office2007Scheme, Office2007BackgroundItem.Window, ControlStates.Normal);
								break;
							case ControlVisualStyles.Office2003:
								PWizard.WizardStyle.InteriorPageStyle.BackgroundStyle.PaintOffice2003(e.Graphics, CenterPanel, PWizard.WizardStyle.InteriorPageStyle.Office2003Scheme, ControlStates.Normal);
								break;
							case ControlVisualStyles.Default:
								PWizard.WizardStyle.InteriorPageStyle.BackgroundStyle.Paint(e.Graphics, CenterPanel);
								break;
						}
						
						// Draw page background image
						if (Page.PageBackgroundImage.HasImage)
						{
							e.Graphics.SetClip(CenterPanel);
							VisualChange.CheckImageSourceVSBackgroundImageChange(
								Page.PageBackgroundImage,
								PWizard.WizardStyle.InteriorPageStyle.BackgroundImageStyle,
								ref Page.MyPageBackgroundImageChangeId,
								ref Page.MyPageBackgroundImageStyleChangeId,
								ref Page.MyPageBackgroundImageStyle);
							Page.MyPageBackgroundImageStyle.Paint(e.Graphics, CenterPanel, Page.RightToLeft, e.ClipRectangle);
							e.Graphics.ResetClip();
						}
						
						// Draw page title/description
						Rectangle	R = new Rectangle(Page.Left, TopPanel.Y, Page.Width, TopPanel.Height);
						PWizard.WizardStyle.InteriorPageStyle.HeaderTitleTextStyle.PaintWithText(e.Graphics, R, Page.RightToLeft, Page.Text);
						PWizard.WizardStyle.InteriorPageStyle.HeaderDescriptionTextStyle.PaintWithText(e.Graphics, R, Page.RightToLeft, Page.DescriptionText);
					}
					
					// Draw footer
					switch (PWizard.WizardStyle.FooterStyle.VisualStyle)
					{
						case ControlVisualStyles.Office2007:
							PWizard.WizardStyle.FooterStyle.BackgroundStyle.PaintOffice2007Background(e.Graphics, BottomPanel, PWizard.WizardStyle.FooterStyle.Office2007Scheme, Office2007BackgroundItem.Window, ControlStates.Normal);
							break;
						case ControlVisualStyles.Office2003:
							PWizard.WizardStyle.FooterStyle.BackgroundStyle.PaintOffice2003(e.Graphics, BottomPanel, PWizard.WizardStyle.FooterStyle.Office2003Scheme, ControlStates.Normal);
							break;
						case ControlVisualStyles.Default:
							PWizard.WizardStyle.FooterStyle.BackgroundStyle.Paint(e.Graphics, BottomPanel);
							break;
					}

					// Draw footer background image
					e.Graphics.SetClip(BottomPanel);
					PWizard.WizardStyle.FooterStyle.BackgroundImageStyle.Paint(e.Graphics, BottomPanel, PWizard.RightToLeft, e.ClipRectangle);
					e.Graphics.ResetClip();
				}
				else
					using (SolidBrush ControlBrush = new SolidBrush(SystemColors.Control))
						g.FillRectangle(ControlBrush, CenterPanel);

				// Top Line
				Pen	DividerPen = new Pen(PWizard.WizardStyle.DividerColor);
				switch (PWizard.WizardStyle.VisualStyle)
				{
					case ControlVisualStyles.Office2007:
						// A temporary BorderStyle is created only to look up the scheme's border
						// colour, then disposed straight away.
						Draterio.Windows.Forms.v1.Common.BorderStyle	Style = new Draterio.Windows.Forms.v1.Common.BorderStyle();
						DividerPen.Color = Style.GetOffice2007BorderColor(PWizard.WizardStyle.Office2007Scheme, ControlStates.Normal);
						Style.Dispose();
						break;
					case ControlVisualStyles.Office2003:
						DividerPen.Color = Office2003Colors.MenuBorder;
						break;
				}
				// The divider along the top of the footer is drawn for every case, including when
				// there is no active page.
				e.Graphics.DrawLine(DividerPen, BottomPanel.Left, BottomPanel.Top, BottomPanel.Right, BottomPanel.Top);
				
				// Only interior pages get a divider under the header; exterior pages leave the
				// header joined to the content area.
				if (this.PWizard.ActivePage is NLWizardPage)
					e.Graphics.DrawLine(DividerPen, TopPanel.Left, TopPanel.Bottom, TopPanel.Right, TopPanel.Bottom);
				DividerPen.Dispose();
			}
		}

	}
}
