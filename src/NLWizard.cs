/*
 * Hosts an ordered set of wizard pages and shows one at a time, wiring caller-supplied Back,
 * Next/Finish and Cancel buttons to navigation methods through their Click events. Every move goes
 * through ActivatePage, which swaps page visibility and resets button text, enabled state and
 * DialogResult. Page moves raise a cancelable PageChanging event, and its NewPage is what gets
 * shown, so a handler may redirect the move; PageChanged is raised only when the move went ahead.
 * Finishing and cancelling raise their own cancelable event, then may close the host form with OK
 * or Cancel, and then raise Finished or Canceled. The renderer supplies panel sizes, page bounds
 * and background drawing, and DoRefresh pushes the current style sizes into it.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	using System;
	using System.Reflection;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Drawing.Imaging;

	using Draterio.Windows.Forms.v1.Common;
	using Draterio.Windows.Forms.v1.NavigationLib.Design;

	[ToolboxItem(true)]
	[Designer(typeof(NLWizardDesigner))]
	[LicenseProvider(typeof(DORTENOR1LicenseProvider))]
	[ToolboxBitmap(typeof(NLWizard), "NLWizard.ico")]
	public class NLWizard : KControlBase, ISupportInitialize
	{
		#region NLWizard Events

		/// <summary>
		/// Backing delegates for the events below, invoked directly by the navigation methods after
		/// a null check.
		/// </summary>
		private NLWizardCancelEventHandler PFinishingEvent;
		private NLWizardEventHandler PFinishedEvent;
		private NLWizardCancelEventHandler PCancelingEvent;
		private NLWizardEventHandler PCanceledEvent;

		private NLWizardChangeEventHandler PPageChangingEvent;
		private NLWizardEventHandler PPageChangedEvent;

		[Description("Occurs whenever the SelectedItem is about to change.")]
		[Category("Action")]
		public event NLWizardCancelEventHandler Finishing
		{
			add { PFinishingEvent += value; }
			remove { PFinishingEvent -= value; }
		}

		[Category("Action")]
		[Description("Occurs whenever the wizard is finished.")]
		public event NLWizardEventHandler Finished
		{
			add { PFinishedEvent += value; }
			remove { PFinishedEvent -= value; }
		}

		[Description("Occurs whenever the SelectedItem is about to change.")]
		[Category("Action")]
		public event NLWizardCancelEventHandler Canceling
		{
			add { PCancelingEvent += value; }
			remove { PCancelingEvent -= value; }
		}

		[Category("Action")]
		[Description("Occurs whenever the wizard is Canceled.")]
		public event NLWizardEventHandler Canceled
		{
			add { PCanceledEvent += value; }
			remove { PCanceledEvent -= value; }
		}

		[Description("Occurs whenever Active Page is about to Change.")]
		[Category("Action")]
		public event NLWizardChangeEventHandler PageChanging
		{
			add { PPageChangingEvent += value; }
			remove { PPageChangingEvent -= value; }
		}

		[Description("Occurs whenever Active Page is Changed.")]
		[Category("Action")]
		public event NLWizardEventHandler PageChanged
		{
			add { PPageChangedEvent += value; }
			remove { PPageChangedEvent -= value; }
		}

		#endregion

		#region Fields

		/// <summary>
		/// Parented to this control in the constructor and in the WizardStyle setter, so style
		/// edits can call back into DoRefresh.
		/// </summary>
		protected NLWizardStyle PWizardStyle = new NLWizardStyle();
		protected string PNextText = "&Next >";
		protected string PBackText = "< &Back";
		protected string PCancelText = "&Cancel";
		protected string PFinishText = "Fi&nish";

		/// <summary>
		/// Assigned through the button properties, which also move the Click handlers between old
		/// and new controls.
		/// </summary>
		protected IButtonControl PBackButton;
		protected IButtonControl PNextFinishButton;
		protected IButtonControl PCancelButton;

		private NLWizardPageCollection PPages;

		/// <summary>
		/// Null when no page is active, for example while the collection is empty or after
		/// ActivatePage receives an index outside the page range.
		/// </summary>
		protected NLWizardBasePage PActivePage;

		internal NLWizardRenderer PRenderer;
		internal bool DesignerRemoving;

		protected bool PInitializing;
		protected bool PAllowFinishCancelFormClose = true;

		#endregion

		#region Constructor

		public NLWizard()
		{
			// The license check runs only when the constructor is called from outside this
			// control's own assembly.
			if (Assembly.GetCallingAssembly() != typeof(NLWizard).Assembly)
			{
				DORTENOR1LicenseProvider.CheckLicense(typeof(NLWizard), this);
			}

			// Created before the renderer and before ActivatePage, because ActivatePage reads the
			// page count.
			PPages = new NLWizardPageCollection(this);

			SetStyle(ControlStyles.ResizeRedraw |
				ControlStyles.Selectable |
				ControlStyles.UserMouse |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			Dock = DockStyle.Fill;

			PRenderer = new NLWizardRenderer(this);

			// The collection is still empty here, so this takes the out-of-range path and leaves
			// no page active; OnPaintBackground activates the first page later.
			this.ActivatePage(0);

			PWizardStyle.Parent = this;
		}

		#endregion

		#region DORTENOR Style Behavior

		#region Base Definitions

		/// <summary>
		/// Copies the banner width, header height and footer height from the style into the
		/// renderer, then re-fits the active page to the new page area before the base refresh.
		/// </summary>
		public override void DoRefresh()
		{
			PRenderer.LeftPanelWidth = PWizardStyle.ExteriorPageStyle.BannerWidth;
			PRenderer.TopPanelHeight = PWizardStyle.InteriorPageStyle.HeaderHeight;
			PRenderer.BottomPanelHeight = PWizardStyle.FooterStyle.Height;

			if (this.ActivePage != null)
			{ this.UpdateContentBounds(this.ActivePage); }

			base.DoRefresh();
		}

		#endregion

		#region Hidden Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{
			get { return base.BackgroundImageLayout; }
			set { base.BackgroundImageLayout = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Color BackColor
		{
			// Always reports Transparent, and the setter ignores the value passed and stores
			// Transparent.
			get { return Color.Transparent; }
			set { base.BackColor = Color.Transparent; }
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
		public new string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		#endregion

		#region Internal Style Rectangles

		/// <summary>
		/// Empty until the renderer exists.
		/// </summary>
		internal Rectangle BackRectangle
		{
			get
			{
				if (PRenderer != null)
				{ return PRenderer.BackRectangle; }
				else
				{ return Rectangle.Empty; }
			}
		}

		internal Rectangle NextRectangle
		{
			get
			{
				if (PRenderer != null)
				{ return PRenderer.NextRectangle; }
				else
				{ return Rectangle.Empty; }
			}
		}
		#endregion

		#endregion

		#region Properties

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public NLWizardPageCollection Pages
		{
			get { return PPages; }
		}

		/// <summary>
		/// Derived from the active page's position in the collection, so it is -1 when no page is
		/// active. The setter accepts -1 to deactivate, for example with 3 pages: -1 clears the
		/// active page, 0 to 2 activate a page, and 3 throws.
		/// </summary>
		internal int ActivePageIndex
		{
			get { return this.PPages.IndexOf(this.PActivePage); }
			set
			{
				// With no pages, any value just clears the active page and disables the buttons,
				// without a range check.
				if (PPages.Count == 0)
				{
					ActivatePage(-1);
					return;
				}

				if ((value < -1) || (value >= PPages.Count))
				{ throw new ArgumentOutOfRangeException("PageIndex", value, "The page index must be between 0 and " + Convert.ToString(PPages.Count - 1)); }
				else
				{ ActivatePage(value); }
			}
		}

		internal NLWizardBasePage ActivePage
		{
			get { return PActivePage; }
		}

		internal NLWizardRenderer Renderer
		{
			get { return PRenderer; }
		}

		[Category("Button")]
		[Description("Indicates the button control to be used as 'Next/Finish' button.")]
		public IButtonControl NextFinishButton
		{
			get { return this.PNextFinishButton; }

			// The old button's Click handler is removed before the new one is attached, so a
			// button that is replaced no longer drives navigation and a button set twice is not
			// wired twice.
			set
			{
				if (this.PNextFinishButton != value)
				{
					if (this.PNextFinishButton != null)
					{ (this.PNextFinishButton as Control).Click -= new EventHandler(btnNext_Click); }

					this.PNextFinishButton = value;

					if ((this.PNextFinishButton != null) && ((this.PNextFinishButton) is Control))
					{ ((this.PNextFinishButton) as Control).Click += new EventHandler(btnNext_Click); }
				}
			}
		}

		[Category("Button")]
		[Description("Indicates the button control to be used as 'Back' button.")]
		public IButtonControl BackButton
		{
			get { return this.PBackButton; }

			set
			{
				if (this.PBackButton != value)
				{
					if (this.PBackButton != null)
					{ ((this.PBackButton) as Control).Click -= new EventHandler(btnBack_Click); }

					this.PBackButton = value;

					if ((this.PBackButton != null) && ((this.PBackButton) is Control))
					{ ((this.PBackButton) as Control).Click += new EventHandler(btnBack_Click); }
				}
			}
		}

		[Category("Button")]
		[Description("Indicates the button control to be used as 'Cancel' button.")]
		public IButtonControl CancelButton
		{
			get { return this.PCancelButton; }

			set
			{
				if (this.PCancelButton != value)
				{
					if (this.PCancelButton != null)
					{ (this.PCancelButton as Control).Click -= new EventHandler(btnCancel_Click); }

					this.PCancelButton = value;

					if ((this.PCancelButton != null) && ((this.PCancelButton) is Control))
					{ ((this.PCancelButton) as Control).Click += new EventHandler(btnCancel_Click); }
				}
			}
		}

		[Localizable(true)]
		[DefaultValue("< &Back")]
		[Category("Button")]
		[Description("Indicates the text of 'Back' button.")]
		public string BackText
		{
			get { return this.PBackText; }
			set
			{
				this.PBackText = value;
				if (this.PBackButton is Control)
				{ (this.PBackButton as Control).Text = this.PBackText; }
			}
		}

		[Category("Button")]
		[DefaultValue("&Cancel")]
		[Localizable(true)]
		[Description("Indicates the text of 'Cancel' button.")]
		public string CancelText
		{
			get { return this.PCancelText; }
			set
			{
				this.PCancelText = value;
				if (this.PCancelButton is Control)
				{ (this.PCancelButton as Control).Text = this.PCancelText; }
			}
		}

		[Localizable(true)]
		[Category("Button")]
		[DefaultValue("&Next >")]
		[Description("Indicates the text of 'Next' button.")]
		public string NextText
		{
			get { return this.PNextText; }
			set
			{
				this.PNextText = value;
				// Only relabels the button while it reads Next by ActivatePage's rule (a page before
				// the last, not a finish page); otherwise ActivatePage applies the text later.
				if ((this.PActivePage != null) && (this.ActivePageIndex < (PPages.Count - 1)) && !(this.PActivePage is NLWizardFinishPage) && this.PNextFinishButton is Control)
				{ (this.PNextFinishButton as Control).Text = this.PNextText; }
			}
		}

		[Localizable(true)]
		[DefaultValue("Fi&nish")]
		[Category("Button")]
		[Description("Indicates the text of 'Finish' button.")]
		public string FinishText
		{
			get { return this.PFinishText; }
			set
			{
				this.PFinishText = value;
				// The Finish label is pushed to the button now only while the last page or a finish
				// page is active, where ActivatePage gives the button the Finish label.
				if ((this.PActivePage != null) && ((this.ActivePageIndex == (PPages.Count - 1)) || (this.PActivePage is NLWizardFinishPage)) && this.PNextFinishButton is Control)
				{ (this.PNextFinishButton as Control).Text = this.PFinishText; }
			}
		}

		[Category("Appearance")]
		[Description("Indicates the Style of the Wizard.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLWizardStyle WizardStyle
		{
			get { return PWizardStyle; }
			// The new style is parented to this control and a refresh runs at once, so the
			// renderer's panel sizes match it.
			set
			{
				PWizardStyle = value;
				PWizardStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeWizardStyle()
		{ return !PWizardStyle.IsDefault; }

		[Category("Behavior")]
		[DefaultValue(true)]
		[Description("Indicates whether 'Cancel/Finish' button click should close the form.")]
		public bool AllowFinishCancelFormClose
		{
			get { return PAllowFinishCancelFormClose; }
			set { PAllowFinishCancelFormClose = value; }
		}

		#endregion

		#region Internal Methods

		internal bool DesignMode
		{
			get { return base.DesignMode; }
		}

		/// <summary>
		/// Runs on every layout: each page gets its bounds from the renderer, the active page is
		/// shown on top, and every other page is hidden and sent back.
		/// </summary>
		internal void UpdateContentBounds()
		{
			if (PRenderer != null)
			{
				foreach (NLWizardBasePage tmpWizardBasePage in PPages)
				{
					tmpWizardBasePage.Bounds = PRenderer.GetWizardPageBounds(tmpWizardBasePage);

					if (tmpWizardBasePage == this.ActivePage)
					{
						tmpWizardBasePage.Visible = true;
						tmpWizardBasePage.BringToFront();
					}
					else
					{
						(tmpWizardBasePage).Visible = false;
						(tmpWizardBasePage).SendToBack();
					}
				}
			}
		}

		internal void UpdateContentBounds(NLWizardBasePage wizardBasePage)
		{
			if ((wizardBasePage != null) && (PRenderer != null))
			{ (wizardBasePage).Bounds = PRenderer.GetWizardPageBounds(wizardBasePage); }
		}

		/// <summary>
		/// Indexes outside 0..Count-1 clear the active page and disable Next and Back instead of
		/// throwing.
		/// </summary>
		internal void ActivatePage(int index)
		{
			if ((index < 0) || (index >= PPages.Count))
			{
				if (PNextFinishButton is Control)
				{ (this.PNextFinishButton as Control).Enabled = false; }

				if (PBackButton is Control)
				{ (this.PBackButton as Control).Enabled = false; }

				PActivePage = null;
				return;
			}

			ActivatePage(PPages[index]);
		}

		/// <summary>
		/// The previous page is hidden before the new one is shown, so only one page is visible. A
		/// page not yet in Controls is added first, so pages are parented on first activation.
		/// </summary>
		internal void ActivatePage(NLWizardBasePage page)
		{
			//Deactivate current page

			if (PActivePage != null)
			{ PActivePage.Visible = false; }

			//Activate new page
			PActivePage = page;
			if (PActivePage != null)
			{
				if (!this.Controls.Contains(PActivePage))
				{ this.Controls.Add(PActivePage); }

				PActivePage.Visible = true;
				PActivePage.BringToFront();

				PActivePage.FocusFirstTabIndex();

				// In the designer, the newly shown page also becomes the selected component, so
				// the property grid follows navigation.
				if (this.DesignMode)
				{
					ISelectionService tmpSelectionService = (ISelectionService)this.GetService(typeof(ISelectionService));
					tmpSelectionService.SetSelectedComponents(new Component[] { PActivePage });
				}
			}

			// Back is enabled only when a page before the active one exists.
			if (PBackButton is Control)
			{
				if (this.ActivePageIndex > 0)
				{ (PBackButton as Control).Enabled = true; }
				else
				{ (PBackButton as Control).Enabled = false; }
			}

			// Example with 3 pages: at index 0 or 1 the button reads Next, at index 2 Finish, as on
			// any finish page, where ChangeToNextPage finishes; its DialogResult stays None, so only
			// ChangeToNextPage closes the form, after Finishing.
			if ((PPages.IndexOf(PActivePage) < (PPages.Count - 1)) && !(PActivePage is NLWizardFinishPage))
			{
				if (PNextFinishButton is Control)
				{
					(PNextFinishButton as Control).Text = PNextText;
					(PNextFinishButton as Control).Enabled = true;
					this.PNextFinishButton.DialogResult = DialogResult.None;
				}
			}
			else if (((this.ActivePageIndex == (PPages.Count - 1)) || (PActivePage is NLWizardFinishPage)) && PNextFinishButton is Control)
			{
				(PNextFinishButton as Control).Text = PFinishText;
				(PNextFinishButton as Control).Enabled = true;
				this.PNextFinishButton.DialogResult = DialogResult.None;
			}
		}

		internal void btnNext_Click(object sender, EventArgs e)
		{ ChangeToNextPage(); }

		internal void btnBack_Click(object sender, EventArgs e)
		{ ChangeToPreviousPage(); }

		/// <summary>
		/// Canceling may veto. Otherwise the host form, if found and AllowFinishCancelFormClose is
		/// set, gets DialogResult.Cancel and is closed before Canceled is raised.
		/// </summary>
		internal void btnCancel_Click(object sender, EventArgs e)
		{
			NLWizardCancelEventArgs tmpCancelingEventArgs = new NLWizardCancelEventArgs(this.PActivePage, false);
			if (this.PCancelingEvent != null)
			{ this.PCancelingEvent(this, tmpCancelingEventArgs); }
			if (!tmpCancelingEventArgs.Cancel)
			{
				if (this.PAllowFinishCancelFormClose)
				{
					Form tmpForm = FindForm();
					if (tmpForm != null)
					{
						tmpForm.DialogResult = DialogResult.Cancel;
						tmpForm.Close();
					}
				}

				NLWizardEventArgs tmpCanceledEventArgs = new NLWizardEventArgs(this.PActivePage);
				if (this.PCanceledEvent != null)
				{ this.PCanceledEvent(this, tmpCanceledEventArgs); }
			}
		}

		/// <summary>
		/// Moves forward when a later page exists and the active page is not a finish page, with
		/// finish pages not counted in the designer. Otherwise the call finishes the wizard. With
		/// no active page, the index is -1 and nothing happens.
		/// </summary>
		public void ChangeToNextPage()
		{
			if (ActivePageIndex >= 0)
			{
				if ((this.ActivePageIndex < (PPages.Count - 1)) && (!(this.PActivePage is NLWizardFinishPage) || this.DesignMode))
				{
					NLWizardBasePage tmpWizardPage = this.Pages[ActivePageIndex + 1];
					NLWizardChangeEventArgs tmpPageChangingEventArgs = new NLWizardChangeEventArgs(this.ActivePage, tmpWizardPage, WizardPageChangeTypes.Next, false);

					if (this.PPageChangingEvent != null)
					{ this.PPageChangingEvent(this, tmpPageChangingEventArgs); }

					if (!tmpPageChangingEventArgs.Cancel)
					{
						// Uses the NewPage from the event arguments, so a PageChanging handler can
						// send the wizard to a different page.
						this.ActivatePage(tmpPageChangingEventArgs.NewPage);

						// Repaints this control and its children, so the renderer redraws for the
						// new page.
						this.Invalidate(true);

						NLWizardEventArgs tmpPageChangedEventArgs = new NLWizardEventArgs(tmpPageChangingEventArgs.NewPage);
						if (this.PPageChangedEvent != null)
						{ this.PPageChangedEvent(this, tmpPageChangedEventArgs); }
					}
				}
				else
				{
					if (this.ActivePageIndex < PPages.Count)
					{
						NLWizardCancelEventArgs tmpFinishingEventArgs = new NLWizardCancelEventArgs(this.PActivePage, false);
						if (this.PFinishingEvent != null)
						{ this.PFinishingEvent(this, tmpFinishingEventArgs); }

						if (!tmpFinishingEventArgs.Cancel)
						{
							// The form is closed with OK before Finished is raised, so Finished
							// handlers run after the close request.
							if (this.PAllowFinishCancelFormClose)
							{
								Form tmpForm = FindForm();
								if (tmpForm != null)
								{
									tmpForm.DialogResult = DialogResult.OK;
									tmpForm.Close();
								}
							}

							NLWizardEventArgs tmpFinishedEventArgs = new NLWizardEventArgs(this.PActivePage);
							if (this.PFinishedEvent != null)
							{ this.PFinishedEvent(this, tmpFinishedEventArgs); }
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike next and back, no index or bounds check is made; the change type is Unknown, and
		/// the page need not already be in the collection, because ActivatePage adds it to
		/// Controls.
		/// </summary>
		public void ChangeToPage(NLWizardBasePage page)
		{
			NLWizardChangeEventArgs tmpPageChangingEventArgs = new NLWizardChangeEventArgs(this.ActivePage, page, WizardPageChangeTypes.Unknown, false);

			if (this.PPageChangingEvent != null)
			{ this.PPageChangingEvent(this, tmpPageChangingEventArgs); }

			if (!tmpPageChangingEventArgs.Cancel)
			{
				this.ActivatePage(tmpPageChangingEventArgs.NewPage);

				this.Invalidate(true);

				NLWizardEventArgs tmpPageChangedEventArgs = new NLWizardEventArgs(tmpPageChangingEventArgs.NewPage);
				if (this.PPageChangedEvent != null)
				{ this.PPageChangedEvent(this, tmpPageChangedEventArgs); }
			}
		}

		/// <summary>
		/// Does nothing on the first page or when no page is active.
		/// </summary>
		public void ChangeToPreviousPage()
		{
			if ((ActivePageIndex > 0) && (this.ActivePageIndex < (PPages.Count)))
			{
				NLWizardBasePage tmpWizardPage = this.Pages[ActivePageIndex - 1];
				NLWizardChangeEventArgs tmpPageChangingEventArgs = new NLWizardChangeEventArgs(this.ActivePage, tmpWizardPage, WizardPageChangeTypes.Previous, false);

				if (this.PPageChangingEvent != null)
				{ this.PPageChangingEvent(this, tmpPageChangingEventArgs); }

				if (!tmpPageChangingEventArgs.Cancel)
				{
					this.ActivatePage(tmpPageChangingEventArgs.NewPage);

					this.Invalidate(true);

					NLWizardEventArgs tmpPageChangedEventArgs = new NLWizardEventArgs(tmpPageChangingEventArgs.NewPage);
					if (this.PPageChangedEvent != null)
					{ this.PPageChangedEvent(this, tmpPageChangedEventArgs); }
				}
			}
		}

		internal void SetBoundsDefaultButtons()
		{
			if (this.PRenderer != null)
			{ this.PRenderer.SetBoundsDefaultButtons(); }
		}

		#endregion

		#region Overriden Methods

		/// <summary>
		/// Re-fitting after the base layout keeps page bounds in step with every size change.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			UpdateContentBounds();
		}

		/// <summary>
		/// Once the wizard sits on a form, Esc on that form clicks the Cancel button. The button's
		/// DialogResult is kept None, so only btnCancel_Click closes the form, after Canceling.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			Form tmpForm = FindForm();
			if (tmpForm != null && !this.DesignMode && PCancelButton != null)
			{
				tmpForm.CancelButton = PCancelButton;
				PCancelButton.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Mirrors the three navigation buttons horizontally and repaints the banner and the titles
		/// whenever the reading direction flips; not between BeginInit and EndInit, where designer code
		/// gives them their saved, already mirrored places and EndInit repaints.
		/// </summary>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);

			if (this.Initializing)
			{ return; }

			if (this.PCancelButton != null)
			{ ChangeControlRightToLeft((Control)this.PCancelButton); }

			if (this.PNextFinishButton != null)
			{ ChangeControlRightToLeft((Control)this.PNextFinishButton); }

			if (this.PBackButton != null)
			{ ChangeControlRightToLeft((Control)this.PBackButton); }

			this.Invalidate(true);
		}

		/// <summary>
		/// The new left edge is this control's client width minus the button's right edge. Example:
		/// the width is 500 and the button spans 20 to 100, so its new left is 400. A bottom anchor on
		/// one side swaps to the matching opposite side so the mirrored button still tracks its edge.
		/// </summary>
		private void ChangeControlRightToLeft(Control MyControl)
		{
			if (this.RightToLeft == RightToLeft.Yes)
			{
				MyControl.Bounds = new Rectangle(this.ClientSize.Width - MyControl.Right, MyControl.Top, MyControl.Width, MyControl.Height);
				if ((MyControl.Anchor) == (AnchorStyles.Bottom | AnchorStyles.Right))
				{ MyControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Left; }
			}
			else
			{
				MyControl.Bounds = new Rectangle(this.ClientSize.Width - MyControl.Left - MyControl.Width, MyControl.Top, MyControl.Width, MyControl.Height);
				if (MyControl.Anchor == (AnchorStyles.Bottom | AnchorStyles.Left))
				{ MyControl.Anchor = AnchorStyles.Bottom | AnchorStyles.Right; }
			}
		}

		/// <summary>
		/// Pages added after construction leave no active page, so the first paint activates page 0
		/// and hides and sends back every other page before the renderer draws the background.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (this.Pages.Count > 0 && this.ActivePage == null)
			{
				ActivatePage(0);
				for (int i = 1; i < Pages.Count; i++)
				{
					this.Pages[i].Visible = false;
					this.Pages[i].SendToBack();
				}
			}

			base.OnPaintBackground(e);
			if (PRenderer != null)
			{ PRenderer.DrawWizardBackground(e); }
		}

		#endregion
	}
}
