/*
 * Implements a container control whose painted and clickable area follows the shape of its border
 * style. Each background paint rebuilds a GraphicsPath from the border style over the full control
 * bounds and fills the background according to the visual style. It then draws the background
 * image and each NLGeoItem clipped to that path, and strokes the border last. The mouse handlers
 * reuse the same path: the configured cursor shows only inside it, and clicks or double-clicks
 * outside it are dropped. The path is empty until the first paint, so hit tests fail before then.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;


using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Summary description for NLGeoContainer.
	/// </summary>
	[ToolboxItem(true),Designer(typeof(NLGeoContainerDesigner)),
	LicenseProvider(typeof(KWF1LicenseProvider))]
	public class NLGeoContainer:KControlBase
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Variables

		/// <summary>
		/// Each style object is created here and given this control as Parent in the constructor;
		/// the property setters set Parent again when a style is replaced.
		/// </summary>
		protected PaintStyle PBackgroundStyle=new PaintStyle();
		protected BorderStyle PBorderStyle=new BorderStyle();
		protected BackgroundImageStyle PBackgroundImageStyle=new BackgroundImageStyle();

		/// <summary>
		/// These defaults must match the DefaultValue attributes on the matching properties, or the
		/// designer will serialize and reset them wrongly.
		/// </summary>
		protected Office2003Schemes POffice2003Scheme=Office2003Schemes.Squirtle;
		protected Office2007Schemes POffice2007Scheme=Office2007Schemes.Blue;
		protected ControlVisualStyles PVisualStyle=ControlVisualStyles.Office2007;
		

		/// <summary>
		/// PCursor is the cursor shown inside the shape; MyOldCursor, captured on mouse enter, is
		/// shown outside it.
		/// </summary>
		protected Cursor PCursor=Cursors.Default;

		protected NLGeoItemCollection PGeoItems=new NLGeoItemCollection();

		/// <summary>
		/// Inner rectangle of the border, recomputed on each background paint and used as the
		/// bounds of the background image.
		/// </summary>
		protected Rectangle  MyContainerInnerRectangle=Rectangle.Empty;
		/// <summary>
		/// Derived controls can clear this to skip the background image pass in OnPaintBackground.
		/// </summary>
		protected bool ShouldDrawContainerBackgroundImage=true;
		/// <summary>
		/// Border-shaped path rebuilt on every background paint and used both for clipping and for
		/// hit testing; it starts empty, so no point hits until the first paint.
		/// </summary>
		private GraphicsPath MyGraphicsPath=new GraphicsPath();

		/// <summary>
		/// Last point seen by OnMouseMove; the click handlers test this point because their event
		/// arguments carry no coordinates.
		/// </summary>
		private Point MyCursorPosition=Point.Empty;
		private Cursor MyOldCursor=Cursors.Default;
		#endregion 

		#region Constructor

		public NLGeoContainer():base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();


			// The license check is skipped when the constructor is called from inside this
			// library's own assembly.
			if(Assembly.GetCallingAssembly()!=typeof(NLGeoContainer).Assembly)
			{
				KWF1LicenseProvider.CheckLicense(typeof(NLGeoContainer),this);
			}

			this.PBackgroundStyle.Parent=this;
			this.PBorderStyle.Parent=this;			
			this.PBackgroundImageStyle.Parent=this;
			this.PGeoItems.Parent=this;
			
		}
		#endregion 

		#region Dispose

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The path is nulled after disposal, and CheckPointInPath treats a null path as a
			// miss.
			if( disposing )
			{
				if(this.MyGraphicsPath!=null)
				{
					this.MyGraphicsPath.Dispose();
					this.MyGraphicsPath=null;
				}
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion 


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion



		#region Properties


		#region Hidden Properties




		/// <summary>
		/// These overrides only forward to the base control, while hiding the properties from the
		/// property grid and from designer serialization.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{

			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		
		}

		/// <summary> 
		/// Gets or sets the RightToLeft of the control.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override RightToLeft RightToLeft 
		{
			get
			{
				return base.RightToLeft;
			}
			set
			{
				base.RightToLeft = value;
			}

		}
	
		/// <summary> 
		/// Gets or sets the Background Color of the control.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			// BackColor always reads as transparent. A set stores the color in the background
			// style's SolidColor and keeps the control's own back color transparent, so the
			// painted background comes only from the style.
			get
			{
				return Color.Transparent;
			}
			set
			{
				this.PBackgroundStyle.SolidColor=value;
				base.BackColor = Color.Transparent;
			}

		}
		
	
		/// <summary> 
		/// Gets or sets the associated Text of the NLGeoContainer.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text 
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}
	
	
		/// <summary>
		/// Total Control background image 
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Image BackgroundImage
		{
			// Always reads null, so the base control never paints an image of its own; a set
			// routes the image into BackgroundImageStyle.
			get
			{
				return null;
			}

			set
			{
				this.PBackgroundImageStyle.Image=value;
			}
		}
		#endregion 
		
		#region Normal Properties


		/// <summary> 
		/// Gets or sets the font style applied to the Geo container's text.
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font
		{
			get
			{
				return base.Font;

			}
			set
			{
				base.Font = value;

			}
		}
		
		/// <summary> 
		/// Gets or sets the foreground color of the control. 
		/// </summary>
		[Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;

			}
			set
			{
				base.ForeColor = value;

			}
		}



		/// <summary>
		/// Get or set the cursor that is displayed when the mouse pointer is over the control.
		/// </summary>		
		[Browsable(true),DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Cursor Cursor
		{
			get
			{
				return PCursor;
			}
			// The stored value is what OnMouseMove shows inside the shape; setting base.Cursor as
			// well makes it take effect at once.
			set
			{
				PCursor=value;
				base.Cursor=value;
			}
		}
		
		
		
		/// <summary>
		/// Gets or sets a value indicating the Background Style of the control.
		/// </summary>
		[Category("Appearance"),Description("Indicates the BackgroundStyle of the control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle BackgroundStyle 
		{

			get 
			{
				return PBackgroundStyle;
			}
			
			set 
			{
				// A replacement style must be given this control as Parent before the repaint.
				this.PBackgroundStyle = value;
				this.PBackgroundStyle.Parent=this;
				this.Refresh();
			}

		}
	
		/// <summary>
		/// Follows the designer's ShouldSerialize naming convention: the style is written only when
		/// it differs from its defaults, and the same rule holds for the border and image styles
		/// below.
		/// </summary>
		public bool ShouldSerializeBackgroundStyle()
		{
			return !PBackgroundStyle.IsDefault;
		}



		/// <summary>
		/// Gets or sets a value indicating the Border Style of the control.
		/// </summary>
		[Category("Appearance"),Description("Indicates the BorderStyle of the control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderStyle BorderStyle
		{

			get 
			{
				return PBorderStyle;
			}
			
			set 
			{
				this.PBorderStyle = value;
				this.PBorderStyle.Parent=this;
				this.Refresh();
			}

		}
	

		public bool ShouldSerializeBorderStyle()
		{
			return !PBorderStyle.IsDefault;
		}

	




		/// <summary>
		/// Gets or sets a value indicating the Background Image Style of the control.
		/// </summary>
		[Category("Appearance"),Description("Indicates the BackgroundImageStyle of the control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BackgroundImageStyle BackgroundImageStyle 
		{
			get 
			{
				return PBackgroundImageStyle;
			}
			
			set 
			{
				this.PBackgroundImageStyle = value;
				this.PBackgroundImageStyle.Parent=this;
				this.Refresh();
			}

		}
	
		public bool ShouldSerializeBackgroundImageStyle()
		{
			return !PBackgroundImageStyle.IsDefault;
		}

		





		/// <summary>
		/// Gets or Sets the Office 2003 Color Scheme to use with the control.
		/// </summary>
		///		
		[DefaultValue(Office2003Schemes.Squirtle),Category("Appearance"),
		Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
		public Office2003Schemes Office2003Scheme 
		{
			get 
			{
				return POffice2003Scheme;
			}
			
			set 
			{
				// Scheme and visual style changes repaint through DoRefresh, while the
				// style-object setters above call Refresh directly.
				this.POffice2003Scheme = value;
				this.DoRefresh();
			}
		}




		/// <summary>
		/// Gets or Sets the Office 2007 Color Scheme to use with the control.
		/// </summary>
		///		
		[Category("Appearance"),DefaultValue(Office2007Schemes.Blue),
		Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
		public Office2007Schemes Office2007Scheme 
		{
			get 
			{
				return POffice2007Scheme;
			}
			
			set 
			{
				this.POffice2007Scheme = value;
				this.DoRefresh();
			}
		}




		/// <summary>
		/// Gets or Sets the VisualStyle to use with the control.
		/// </summary>
		///		
		[Category("Appearance"),DefaultValue(ControlVisualStyles.Office2007),
		Description("Indicates the VisualStyle of the Control.")]
		public ControlVisualStyles VisualStyle
		{
			get 
			{
				return PVisualStyle;
			}
			
			set 
			{
				this.PVisualStyle = value;
				this.DoRefresh();
			}
		}




		#endregion 

		#region Collection Item Properties




		#region GeoItems
			
		/// <summary>
		/// Gets or sets a value indicating the Geo Configurations of the control
		/// </summary>
		[Category("Data"),Description("Indicates a Collection of NLGeoItems."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLGeoItemCollection GeoItems 
		{
			// Read-only. The designer fills the existing collection through Content serialization
			// instead of replacing it. The ShouldSerialize and Reset methods below write items
			// only when there are some, and clear them on reset.
			get 
			{
				return this.PGeoItems;
			}
		}
		
		public bool ShouldSerializeGeoItems()
		{
			return this.PGeoItems.Count>0;
		}

		public void ResetGeoItems()
		{
			this.GeoItems.Clear();
		}



		#endregion 


		#endregion

		#endregion 

		#region Overriden Methods


		/// <summary>
		/// Hit test against the shape from the last paint. It returns false when the path is null
		/// or the point lies outside, which includes every point before the first paint.
		/// </summary>
		private bool CheckPointInPath(int MyX,int MyY) 
		{ 

			if(this.MyGraphicsPath!=null)
			{
				if(this.MyGraphicsPath.IsVisible(MyX,MyY)==true)
				{
					return true;
				}
			}


			return false;
			

		} 





		/// <summary>
		/// On entry, the parent's cursor is captured as the cursor for points outside the shape;
		/// the control's own cursor is used when there is no parent.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);


			if(Parent!=null)
			{
				this.MyOldCursor=Parent.Cursor;
			}
			else
			{
				this.MyOldCursor=base.Cursor;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			// The position is kept for the click handlers, which test it against the shape.
			this.MyCursorPosition=new Point(e.X,e.Y);


			if(this.CheckPointInPath(e.X,e.Y)==true)
			{
				base.Cursor=PCursor;
			}
			else
			{
				base.Cursor=this.MyOldCursor;
			}

		}

		/// <summary>
		/// Clicks whose last mouse-move point lies outside the shape are swallowed, so Click
		/// handlers never see them; until the first mouse move the stored point is (0,0).
		/// </summary>
		protected override void OnClick(EventArgs e)
		{
			if(this.CheckPointInPath(this.MyCursorPosition.X,this.MyCursorPosition.Y)==false)
			{
				return;
			}

			base.OnClick(e);
		}	

		/// <summary>
		/// Double-clicks follow the same rule, tested against the same stored point.
		/// </summary>
		protected override void OnDoubleClick(EventArgs e)
		{
			if(this.CheckPointInPath(this.MyCursorPosition.X,this.MyCursorPosition.Y)==false)
			{
				return;
			}

			base.OnDoubleClick(e);		
		}


		protected override void OnPaintBackground(PaintEventArgs e)
		{

			// The base background is painted only for image backgrounds or when any corner is not
			// square, so areas outside the shape show the parent through the transparent back
			// color. A fully rectangular, non-image style fills the whole control, so the base
			// pass is skipped.
			if((PBackgroundStyle.PaintType==PaintTypes.Image)
				||(PBorderStyle.BorderShape.BottomLeft!=BorderShapes.Rectangle)
				||(PBorderStyle.BorderShape.BottomRight!=BorderShapes.Rectangle)
				||(PBorderStyle.BorderShape.TopLeft!=BorderShapes.Rectangle)
				||(PBorderStyle.BorderShape.TopRight!=BorderShapes.Rectangle))
			{
				base.OnPaintBackground(e);
			}
			



			this.MyGraphicsPath.Dispose();
			// The path spans the whole control from (0,0) to Width by Height in the border's
			// shape, matching the client coordinates that mouse events report.
			this.MyGraphicsPath=PBorderStyle.GetGraphicsPath(new Rectangle(0,0,base.Width,base.Height));
		
			
	
			// The Office painters apply only when the background is not an image; image
			// backgrounds always go to the generic PaintPath branch. Each painter is told whether
			// the border type is Flat.
			if(((this.PVisualStyle==ControlVisualStyles.Office2007))&&(PBackgroundStyle.PaintType!=PaintTypes.Image))
			{

				PBackgroundStyle.PaintOffice2007BackgroundPath(e.Graphics,new Rectangle(0,0,base.Width,base.Height),this.MyGraphicsPath,POffice2007Scheme,Office2007BackgroundItem.Normal,ControlStates.Normal,(PBorderStyle.BorderType==BorderTypes.Flat));

			}
			else if((this.PVisualStyle==ControlVisualStyles.Office2003)&&(PBackgroundStyle.PaintType!=PaintTypes.Image))
			{				
				PBackgroundStyle.PaintOffice2003Path(e.Graphics,new Rectangle(0,0,base.Width,base.Height),this.MyGraphicsPath,POffice2003Scheme,ControlStates.Normal,(PBorderStyle.BorderType==BorderTypes.Flat));
			}
			else
			{
				PBackgroundStyle.PaintPath(e.Graphics,this.MyGraphicsPath,new Rectangle(0,0,base.Width,base.Height),(PBorderStyle.BorderType==BorderTypes.Flat));	
			}



			// The inner rectangle is taken from the full bounds after the background is filled,
			// and bounds the background image below.
			MyContainerInnerRectangle=PBorderStyle.GetInnerRectangle(new Rectangle(0,0,base.Width,base.Height));

			if(this.ShouldDrawContainerBackgroundImage==true)
			{
				// Clipping is set and reset under the same non-empty test, so the clip after this
				// block matches the clip before it, although Paint runs either way.
				if(!PBackgroundImageStyle.IsEmpty())
				{
					e.Graphics.SetClip(this.MyGraphicsPath);
				}

				this.PBackgroundImageStyle.Paint(e.Graphics,this.MyContainerInnerRectangle,this.RightToLeft,e.ClipRectangle);


				if(!PBackgroundImageStyle.IsEmpty())
				{
					e.Graphics.ResetClip();
				}				
			}




		
			// Geo items draw in collection order, later ones over earlier ones. They are all
			// clipped to the shape and receive both the paint clip rectangle and the full client
			// rectangle.
			e.Graphics.SetClip(this.MyGraphicsPath);

			foreach(NLGeoItem TmpGeoItem in this.PGeoItems)
			{
				TmpGeoItem.Draw(e.Graphics,e.ClipRectangle,base.ClientRectangle);
			}
			e.Graphics.ResetClip();



			// The border is stroked last and outside any clip, so it lies over the background and
			// items. Only Office2007 strokes the path itself; the other styles paint from the full
			// bounds rectangle with an Office2003 flag.
			if(this.PVisualStyle==ControlVisualStyles.Office2007)
			{
				PBorderStyle.PaintOffice2007WithGraphicsPath(e.Graphics,this.MyGraphicsPath,this.POffice2007Scheme,ControlStates.Normal);
			}
			else
			{
				PBorderStyle.Paint(e.Graphics,new Rectangle(0,0,base.Width,base.Height),this.PVisualStyle==ControlVisualStyles.Office2003,Office2003BorderColors.Default);
			}


			
			


		}


		
		/// <summary> 
		/// Refreshes the background image when the system colors change.
		/// </summary>
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			// RefreshBitmap runs before the base handler raises SystemColorsChanged, so handlers
			// of that event already see the refreshed image.
			PBackgroundImageStyle.RefreshBitmap();
			base.OnSystemColorsChanged(e);	
		}




		#endregion 
	}
}
