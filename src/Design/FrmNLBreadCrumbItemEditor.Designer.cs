/*
 * Builds the editor dialog's layout: a tree of items beside a property grid, add, remove and move
 * buttons that start disabled and carry rich tooltips, and Ok and Cancel buttons that close the
 * dialog with the matching result. Selection, click and property-change events are wired to
 * handlers in the other half of the class, and disposal releases the shared component container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    partial class FrmNLBreadCrumbItemEditor
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The grid lets go of the bar's Site first: disposed with it, the designer would remove the bar.
                PGrid.Site = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            Draterio.Windows.Forms.v1.Common.KRichToolTipItem KRichToolTipItem1 = new Draterio.Windows.Forms.v1.Common.KRichToolTipItem();
            Draterio.Windows.Forms.v1.Common.KRichToolTipItem KRichToolTipItem2 = new Draterio.Windows.Forms.v1.Common.KRichToolTipItem();
            Draterio.Windows.Forms.v1.Common.KRichToolTipItem KRichToolTipItem3 = new Draterio.Windows.Forms.v1.Common.KRichToolTipItem();
            Draterio.Windows.Forms.v1.Common.KRichToolTipItem KRichToolTipItem4 = new Draterio.Windows.Forms.v1.Common.KRichToolTipItem();
            Draterio.Windows.Forms.v1.Common.KRichToolTipItem KRichToolTipItem5 = new Draterio.Windows.Forms.v1.Common.KRichToolTipItem();
            Draterio.Windows.Forms.v1.Common.KRichToolTipItem KRichToolTipItem6 = new Draterio.Windows.Forms.v1.Common.KRichToolTipItem();
            
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNLBreadCrumbItemEditor));
            
            this.KFManager = new Draterio.Windows.Forms.v1.Common.KFormManager(this.components);
            
            this.BtnMoveRight = new System.Windows.Forms.Button();
            this.BtnMovePrevious = new System.Windows.Forms.Button();
            this.BtnMoveNext = new System.Windows.Forms.Button();
            this.BtnOk = new System.Windows.Forms.Button();
            this.LblTop = new System.Windows.Forms.Label();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.MyNLTreeView = new NLTreeView();
            this.PGrid = new Draterio.Windows.Forms.v1.Common.Design.KPropertyGrid();
            this.PnlMain = new Draterio.Windows.Forms.v1.Common.Design.KSimplePanel();
            this.LblItems = new System.Windows.Forms.Label();
            this.BtnMoveLeft = new System.Windows.Forms.Button();
            this.LblProperties = new System.Windows.Forms.Label();
            this.BtnRemoveItem = new System.Windows.Forms.Button();
            this.BtnAddChildItem = new System.Windows.Forms.Button();
            this.KRToolTip = new Draterio.Windows.Forms.v1.Common.KRichToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.KFManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MyNLTreeView)).BeginInit();
            this.PnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KRToolTip)).BeginInit();
            this.SuspendLayout(); 
            // 
            // KFManager
            // 
            this.KFManager.BackgroundImageStyle.Alpha = 100;
            this.KFManager.BackgroundImageStyle.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.Edit128;
            this.KFManager.BackgroundImageStyle.ImageEffect = Draterio.Windows.Forms.v1.Common.ImageEffect.TopRight;
            this.KFManager.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.KFManager.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.KFManager.MainContainer = this;
            // 
            // BtnMoveRight
            // 
            this.BtnMoveRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnMoveRight.Enabled = false;
            this.BtnMoveRight.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.RightArrow;
            this.BtnMoveRight.Location = new System.Drawing.Point(177, 266);
            this.BtnMoveRight.Name = "BtnMoveRight";
            KRichToolTipItem1.MiddleText = "Move To Right";
            this.KRToolTip.SetRichToolTip(this.BtnMoveRight, KRichToolTipItem1);
            this.BtnMoveRight.Size = new System.Drawing.Size(25, 25);
            this.BtnMoveRight.TabIndex = 21;
            this.BtnMoveRight.UseVisualStyleBackColor = true;
            this.BtnMoveRight.Click += new System.EventHandler(this.BtnMoveRight_Click);
            // 
            // BtnMovePrevious
            // 
            this.BtnMovePrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnMovePrevious.Enabled = false;
            this.BtnMovePrevious.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.TopArrow;
            this.BtnMovePrevious.Location = new System.Drawing.Point(152, 266);
            this.BtnMovePrevious.Name = "BtnMovePrevious";
            KRichToolTipItem2.MiddleText = "Move Up";
            this.KRToolTip.SetRichToolTip(this.BtnMovePrevious, KRichToolTipItem2);
            this.BtnMovePrevious.Size = new System.Drawing.Size(25, 25);
            this.BtnMovePrevious.TabIndex = 20;
            this.BtnMovePrevious.UseVisualStyleBackColor = true;
            this.BtnMovePrevious.Click += new System.EventHandler(this.BtnMovePrevious_Click);
            // 
            // BtnMoveNext
            // 
            this.BtnMoveNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnMoveNext.Enabled = false;
            this.BtnMoveNext.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.BottomArrow;
            this.BtnMoveNext.Location = new System.Drawing.Point(127, 266);
            this.BtnMoveNext.Name = "BtnMoveNext";
            KRichToolTipItem3.MiddleText = "Move Down";
            this.KRToolTip.SetRichToolTip(this.BtnMoveNext, KRichToolTipItem3);
            this.BtnMoveNext.Size = new System.Drawing.Size(25, 25);
            this.BtnMoveNext.TabIndex = 19;
            this.BtnMoveNext.UseVisualStyleBackColor = true;
            this.BtnMoveNext.Click += new System.EventHandler(this.BtnMoveNext_Click);
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOk.Location = new System.Drawing.Point(302, 323);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new System.Drawing.Size(75, 23);
            this.BtnOk.TabIndex = 21;
            this.BtnOk.Text = "Ok";
            this.BtnOk.UseVisualStyleBackColor = true;
            // 
            // LblTop
            // 
            this.LblTop.AutoSize = true;
            this.LblTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.LblTop.ForeColor = System.Drawing.Color.Navy;
            this.LblTop.Location = new System.Drawing.Point(10, 6);
            this.LblTop.Name = "LblTop";
            this.LblTop.Size = new System.Drawing.Size(125, 13);
            this.LblTop.TabIndex = 17;
            this.LblTop.Text = "NLBreadCrumb Items";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(383, 323);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 22;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // MyNLTreeView
            // 
            this.MyNLTreeView.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.MyNLTreeView.ContainerStyle.BackgroundStyle.GradientAngle = 45F;
            this.MyNLTreeView.ContainerStyle.BackgroundStyle.PaintType = Draterio.Windows.Forms.v1.Common.PaintTypes.Solid;
            this.MyNLTreeView.ContainerStyle.BackgroundStyle.SolidColor = System.Drawing.SystemColors.Window;
            this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.TopLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.TopRight = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.ContainerStyle.VisualStyle = Draterio.Windows.Forms.v1.Common.ControlVisualStyles.Default;
            this.MyNLTreeView.Expanded = true;
            this.MyNLTreeView.FooterStyle.BackgroundStyle.GradientAngle = 45F;
            this.MyNLTreeView.FooterStyle.FlashStyle.GradientAngle = 0F;
            this.MyNLTreeView.FooterStyle.FlashStyle.PaintType = Draterio.Windows.Forms.v1.Common.PaintTypes.Solid;
            this.MyNLTreeView.FooterStyle.FlashStyle.SolidColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(240)))), ((int)(((byte)(191)))));
            this.MyNLTreeView.FooterStyle.TextStyle.Text = "Footer of nlTreeView1";
            this.MyNLTreeView.FooterStyle.Visible = false;
            this.MyNLTreeView.HeaderStyle.FlashStyle.PaintType = Draterio.Windows.Forms.v1.Common.PaintTypes.Solid;
            this.MyNLTreeView.HeaderStyle.FlashStyle.SolidColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(240)))), ((int)(((byte)(191)))));
            this.MyNLTreeView.HeaderStyle.Height = 24;
            this.MyNLTreeView.HeaderStyle.TextStyle.Text = "nlTreeView1";
            this.MyNLTreeView.HeaderStyle.Visible = false;
            this.MyNLTreeView.Location = new System.Drawing.Point(15, 51);
            this.MyNLTreeView.Name = "MyNLTreeView";
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientAngle = 45F;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientEndColor = System.Drawing.Color.LightSteelBlue;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientStartColor = System.Drawing.Color.White;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.TopLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.TopRight = Draterio.Windows.Forms.v1.Common.BorderShapes.None;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.SolidColor = System.Drawing.Color.SteelBlue;
            this.MyNLTreeView.NodeStyle.CheckBoxStyle.ForeColor = System.Drawing.Color.SteelBlue;
            this.MyNLTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientAngle = 45F;
            this.MyNLTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientEndColor = System.Drawing.Color.LightSteelBlue;
            this.MyNLTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientStartColor = System.Drawing.Color.White;
            this.MyNLTreeView.NodeStyle.PlusMinusStyle.BorderStyle.EdgeRadius = 2;
            this.MyNLTreeView.NodeStyle.PlusMinusStyle.BorderStyle.SolidColor = System.Drawing.Color.SteelBlue;
            this.MyNLTreeView.NodeStyle.PlusMinusStyle.ForeColor = System.Drawing.Color.SteelBlue;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientAngle = 45F;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientEndColor = System.Drawing.Color.LightSteelBlue;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientStartColor = System.Drawing.Color.White;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.TopLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.TopRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.SmoothingMode = Draterio.Windows.Forms.v1.Common.SmoothingModes.AntiAlias;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.SolidColor = System.Drawing.Color.SteelBlue;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.ForeColor = System.Drawing.Color.SteelBlue;
            this.MyNLTreeView.NodeStyle.RadioButtonStyle.ForeIndent = new System.Drawing.Point(3, 3);
            this.MyNLTreeView.NodeStyle.SelectionStyle.HotTrackStyle.BorderStyle.EdgeRadius = 4;
            this.MyNLTreeView.NodeStyle.SelectionStyle.SelectedStyle.BorderStyle.EdgeRadius = 4;
            this.MyNLTreeView.Size = new System.Drawing.Size(187, 209);
            this.MyNLTreeView.TabIndex = 0;
            this.MyNLTreeView.NodeSelectionChanged += new NLTreeViewEventHandler(this.MyNLTreeView_NodeSelectionChanged);
            // 
            // PGrid
            // 
            this.PGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PGrid.CommandsVisibleIfAvailable = false;
            this.PGrid.Location = new System.Drawing.Point(208, 51);
            this.PGrid.Name = "PGrid";
            this.PGrid.Size = new System.Drawing.Size(228, 240);
            this.PGrid.TabIndex = 5;
            this.PGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.PGrid_PropertyValueChanged);
            // 
            // PnlMain
            // 
            this.PnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PnlMain.BackColor = System.Drawing.Color.Transparent;
            this.PnlMain.Controls.Add(this.BtnMoveRight);
            this.PnlMain.Controls.Add(this.BtnMovePrevious);
            this.PnlMain.Controls.Add(this.BtnMoveNext);
            this.PnlMain.Controls.Add(this.LblTop);
            this.PnlMain.Controls.Add(this.MyNLTreeView);
            this.PnlMain.Controls.Add(this.PGrid);
            this.PnlMain.Controls.Add(this.LblItems);
            this.PnlMain.Controls.Add(this.BtnMoveLeft);
            this.PnlMain.Controls.Add(this.LblProperties);
            this.PnlMain.Controls.Add(this.BtnRemoveItem);
            this.PnlMain.Controls.Add(this.BtnAddChildItem);
            this.PnlMain.Location = new System.Drawing.Point(12, 12);
            this.PnlMain.Name = "PnlMain";
            this.PnlMain.Size = new System.Drawing.Size(446, 305);
            this.PnlMain.TabIndex = 20;
            
            // 
            // LblItems
            // 
            this.LblItems.AutoSize = true;
            this.LblItems.BackColor = System.Drawing.Color.Transparent;
            this.LblItems.ForeColor = System.Drawing.Color.Navy;
            this.LblItems.Location = new System.Drawing.Point(12, 35);
            this.LblItems.Name = "LblItems";
            this.LblItems.Size = new System.Drawing.Size(33, 13);
            this.LblItems.TabIndex = 4;
            this.LblItems.Text = "Item :";
            // 
            // BtnMoveLeft
            // 
            this.BtnMoveLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnMoveLeft.Enabled = false;
            this.BtnMoveLeft.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.LeftArrow;
            this.BtnMoveLeft.Location = new System.Drawing.Point(102, 266);
            this.BtnMoveLeft.Name = "BtnMoveLeft";
            KRichToolTipItem4.MiddleText = "Move To Left";
            this.KRToolTip.SetRichToolTip(this.BtnMoveLeft, KRichToolTipItem4);
            this.BtnMoveLeft.Size = new System.Drawing.Size(25, 25);
            this.BtnMoveLeft.TabIndex = 4;
            this.BtnMoveLeft.UseVisualStyleBackColor = true;
            this.BtnMoveLeft.Click += new System.EventHandler(this.BtnMoveLeft_Click);
            // 
            // LblProperties
            // 
            this.LblProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblProperties.AutoSize = true;
            this.LblProperties.BackColor = System.Drawing.Color.Transparent;
            this.LblProperties.ForeColor = System.Drawing.Color.Navy;
            this.LblProperties.Location = new System.Drawing.Point(208, 35);
            this.LblProperties.Name = "LblProperties";
            this.LblProperties.Size = new System.Drawing.Size(155, 13);
            this.LblProperties.TabIndex = 8;
            this.LblProperties.Text = "NLBreadCrumbItem Properties :";
            // 
            // BtnRemoveItem
            // 
            this.BtnRemoveItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnRemoveItem.Enabled = false;
            this.BtnRemoveItem.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.Remove16;
            this.BtnRemoveItem.Location = new System.Drawing.Point(39, 266);
            this.BtnRemoveItem.Name = "BtnRemoveItem";
            KRichToolTipItem5.MiddleText = "Remove Node";
            this.KRToolTip.SetRichToolTip(this.BtnRemoveItem, KRichToolTipItem5);
            this.BtnRemoveItem.Size = new System.Drawing.Size(25, 25);
            this.BtnRemoveItem.TabIndex = 3;
            this.BtnRemoveItem.UseVisualStyleBackColor = true;
            this.BtnRemoveItem.Click += new System.EventHandler(this.BtnRemoveItem_Click);
            // 
            // BtnAddChildItem
            // 
            this.BtnAddChildItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BtnAddChildItem.Enabled = false;
            this.BtnAddChildItem.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.AddChild;
            this.BtnAddChildItem.Location = new System.Drawing.Point(15, 266);
            this.BtnAddChildItem.Name = "BtnAddChildItem";
            KRichToolTipItem6.MiddleText = "Add Child Node";
            this.KRToolTip.SetRichToolTip(this.BtnAddChildItem, KRichToolTipItem6);
            this.BtnAddChildItem.Size = new System.Drawing.Size(25, 25);
            this.BtnAddChildItem.TabIndex = 2;
            this.BtnAddChildItem.UseVisualStyleBackColor = true;
            this.BtnAddChildItem.Click += new System.EventHandler(this.BtnAddChildItem_Click);
            // 
            // KRToolTip
            // 
            this.KRToolTip.ToolTipStyle.BorderStyle.EdgeRadius = 5;
            this.KRToolTip.ToolTipStyle.FooterImageStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.KRToolTip.ToolTipStyle.FooterTextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.KRToolTip.ToolTipStyle.HeaderImageStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.KRToolTip.ToolTipStyle.HeaderTextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.KRToolTip.ToolTipStyle.MiddleImageStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmNLBreadCrumbItemEditor
            // 
            this.AcceptButton = this.BtnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(596, 354);
            this.Controls.Add(this.BtnOk);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.PnlMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(612, 390);
            this.Name = "FrmNLBreadCrumbItemEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NLBreadCrumb Items Editor";
            ((System.ComponentModel.ISupportInitialize)(this.KFManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MyNLTreeView)).EndInit();
            this.PnlMain.ResumeLayout(false);
            this.PnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.KRToolTip)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region " Declarations "

        private System.ComponentModel.IContainer components;

        private Draterio.Windows.Forms.v1.Common.KFormManager KFManager;
        protected Button BtnOk;
        protected Button BtnCancel;
        protected Draterio.Windows.Forms.v1.Common.Design.KSimplePanel PnlMain;
        protected Button BtnMoveRight;
        private Draterio.Windows.Forms.v1.Common.KRichToolTip KRToolTip;
        protected Button BtnMovePrevious;
        protected Button BtnMoveNext;
        private Label LblTop;
        /// <summary>
        /// Each node's Tag holds the NLBreadCrumbItem it shows, and the first top-level node stands
        /// for the root item.
        /// </summary>
        private NLTreeView MyNLTreeView;
        protected Draterio.Windows.Forms.v1.Common.Design.KPropertyGrid PGrid;
        protected Label LblItems;
        protected Button BtnMoveLeft;
        protected Label LblProperties;
        protected Button BtnRemoveItem;
        protected Button BtnAddChildItem;

        #endregion
    }
}
