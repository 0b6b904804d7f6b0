using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Draterio.Windows.Forms.v1.Common;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents an item in the crumb tree path.
	/// </summary>
	[TypeConverter(typeof(NLBreadCrumbItemConverter))]
	public class NLBreadCrumbItem : IRefreshable
	{
		/// <summary>
		/// Stores the owner NLBreadCrumbItemCollection object.
		/// </summary>
		protected NLBreadCrumbItemCollection POwnerCollection;
		/// <summary>
		/// Stores the NLBreadCrumbItem collection associated to this NLBreadCrumbItem.
		/// </summary>
		protected NLBreadCrumbItemCollection PItems;
		/// <summary>
		/// Stores the associated extra data.
		/// </summary>
		protected object PTag;
		/// <summary>
		/// Stores the type of paint to do.
		/// </summary>
		internal ItemPaintTypes PPaintType;
		/// <summary>
		/// Stores the NLBreadCrumb owner of this item when this is its root item.
		/// </summary>
		internal NLBreadCrumb MyParentBreadCrumb;
		/// <summary>
		/// Holds the position and size of the item.
		/// </summary>
		protected Rectangle PBounds = Rectangle.Empty;
		/// <summary>
		/// Holds the text of the item.
		/// </summary>
		protected string PText = String.Empty;
		/// <summary>
		/// Holds the image of the item.
		/// </summary>
		protected ImageSource PImage = new ImageSource();

        /// <summary>
        /// Initializes a new instance of the NLBreadCrumbItem class.
        /// </summary>
        public NLBreadCrumbItem()
        {
            InitializeItem();
        }
        /// <summary>
        /// Initializes a new instance of the NLBreadCrumbItem class.
        /// </summary>
        /// <param name="text">The string to display in the item.</param>
        public NLBreadCrumbItem(string text)
		{
            InitializeItem();
            PText = text;
		}
        /// <summary>
        /// Initializes a new instance of the NLBreadCrumbItem class.
        /// </summary>
        /// <param name="text">The string to display in the item.</param>
        /// <param name="image">The image to display in the item.</param>
        public NLBreadCrumbItem(string text, Image image)
        {
            InitializeItem();
            PText = text;
            PImage.Image = image;
        }
        private void InitializeItem()
        {
            PItems = new NLBreadCrumbItemCollection(this);
            PImage.Parent = this;
        }
        /// <summary>
        /// Called by the Image source when its image changes: the selected item's image is shown
        /// at the start of the bar, so the path is laid out again.
        /// </summary>
        public void DoRefresh()
        {
            NLBreadCrumb bar = GetCrumbBar();
            if ((bar != null) && (bar.SelectedItem == this))
            {
                bar.ResetPathItems();
                bar.Invalidate();
            }
        }
        public void DoRefresh(Rectangle RefreshRectangle)
        {
            DoRefresh();
        }
        internal ItemPaintTypes PaintType
		{
			get
			{
				return PPaintType;
			}
			set
			{
				if (PPaintType!=value) 
				{
					PPaintType = value;
					NLBreadCrumb crumb = GetCrumbBar();
					if (crumb!=null) 
						crumb.Invalidate();
				}
			}
		}
        internal NLBreadCrumbItemCollection OwnerCollection
		{
			get
			{
				return POwnerCollection;
			}
			set
			{
				POwnerCollection = value;
			}
		}
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Indicates the sub items of this NLBreadCrumb Item.")]
        public NLBreadCrumbItemCollection Items
		{
			get
			{
				return PItems;
			}
		}
        public bool ShouldSerializeItems()
        {
            if (PItems.Count == 0)
                return (false);
            return (true);
        }
        public void ResetItems()
        {
            Items.Clear();
        }
        internal Rectangle Bounds
		{
			get
			{
				return PBounds;
			}
			set
			{
				PBounds = value;
			}
		}
        /// <summary>
        /// Holds the text of the item.
        /// </summary>
        [DefaultValue("")]
        [Category("Appearance")]
        [Description("The text associated with this item.")]
        public virtual string Text
        {
            get
            {
                return (PText);
            }
            set
            {
                PText=value;
                NLBreadCrumb crumbBar = GetCrumbBar();
                if (crumbBar!=null)
                {
                    if (crumbBar.VisiblePathItems.Contains(this) || crumbBar.HiddenPathItems.Contains(this))
                    {
                        crumbBar.ResetPathItems();
                        crumbBar.Invalidate();
                    }
                }
            }
        }
        /// <summary>
        /// Obtiene o establece la imagen utilizada por el item.
        /// </summary>
        [Description("The image assigned to the item.")]
        [Category("Appearance")]
        public ImageSource Image
        {
            get
            {
                return (PImage);
            }
            set
            {
                if (!Object.ReferenceEquals(PImage,value))
                {
                    PImage=value;
                    if (PImage!=null)
                        PImage.Parent=this;
                    NLBreadCrumb bar = GetCrumbBar();
                    if (bar!=null)
                    {
                        if (bar.SelectedItem==this)
                        {
                            bar.ResetPathItems();
                            bar.Invalidate();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        public bool ShouldSerializeImage()
        {
            if (PImage.IsDefault)
                return (false);
            return (true);
        }
        /// <summary>
        /// Holds an extra field to associate to data to this item.
        /// </summary>
        [Description("Indicates an extra data field to store a value.")]
        [Category("Data")]
        [DefaultValue(null)]
        [Editor(typeof(ObjectTypeUITypeEditor), typeof(UITypeEditor))]
        public virtual object Tag
        {
            get
            {
                return (PTag);
            }
            set
            {
                PTag=value;
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        internal virtual void OnPaint(PaintEventArgs e)
        {
            if (MyParentBreadCrumb!=null)
            {
                MyParentBreadCrumb.Renderer.DrawItem(e.Graphics,this);
                return;
            }

            if (POwnerCollection!=null)
            {
                NLBreadCrumb bar = GetCrumbBar();
                if (bar!=null)
                {
                    if (bar.Renderer!=null)
                    {
                        bar.Renderer.DrawItem(e.Graphics,this);
                    }
                }
            }
        }
        /// <summary>
        /// Method
        /// </summary>
        internal NLBreadCrumb GetCrumbBar()
        {
            if (MyParentBreadCrumb!=null)
                return(MyParentBreadCrumb);

            if (POwnerCollection!=null)
            {
                if (POwnerCollection.OwnerCrumbBar!=null)
                    return(POwnerCollection.OwnerCrumbBar);
                return(POwnerCollection.OwnerCrumbBarItem.GetCrumbBar());
            }
            return(null);
        }
        /// <summary>
        /// Method
        /// </summary>
        internal ToolStripMenuItem GetMenuItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Tag=this;
            item.Image=PImage.GetImage();
            item.Text=PText;
            NLBreadCrumb bar = GetCrumbBar();
            if (bar!=null)
            {
                if (bar.VisiblePathItems.Contains(this))
                {
                    item.Font=new Font(bar.ItemStyle.TextStyle.Font,FontStyle.Bold);
                }
                else
                {
                    item.Font=bar.ItemStyle.TextStyle.Font;
                }
            }
            return(item);
        }
	}
}
