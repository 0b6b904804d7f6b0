/*
 * Models one entry drawn inside an ItemsCollapsedContainer, optionally linked to an
 * NLNavigationListButtonItem. Only the location is stored in PBounds. Width and height are always
 * read from the owner container (its width minus 2, and its ItemHeight), with 60 and 30 used when
 * there is no owner. ImageRectangle centres an 18x19 box horizontally, 5 pixels below the top.
 * TextRectangle centres a measured text width beneath the image. Painting is handed to the owner's
 * renderer.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using Draterio.Windows.Forms.v1.Common;
using System.ComponentModel.Design;

using System.Drawing;
using Draterio.Windows.Forms.v1.Common.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Hidden from the toolbox and from design-time component lists; the class is a plain object,
    /// not a Component.
    /// </summary>
    [DesignTimeVisible(false), ToolboxItem(false)]
    public class ItemCollapsed
    {
        /// <summary>
        /// Text width returned by GetTextLength when the text is null or no owner container is set.
        /// </summary>
        internal const int DEF_EMPTY_WIDTH = 20;

        protected ItemsCollapsedContainer POwnerContainer;
        protected bool PEnabled;
        protected NLNavigationListButtonItem PItem;
        protected Image PImage;
        protected object PTag = null;
        protected string PText;
        protected bool PVisible = true;
        /// <summary>
        /// Only the Location part of this rectangle is used by the getters here. Sizes always come
        /// from Width and Height.
        /// </summary>
        protected Rectangle PBounds = Rectangle.Empty;

        protected Size PLargeImageSize = new Size(18,18);

        public ItemCollapsed(ItemsCollapsedContainer ownerContainer)
        {
            POwnerContainer = ownerContainer;          
        }

        #region Properties and related

        #region Location, BBox and PRects related

            /// <summary>
            /// The setter keeps only the location of the given rectangle and drops its size. The
            /// getter rebuilds the rectangle from that location and the derived ItemSize.
            /// </summary>
            internal Rectangle Bounds
            {
                set
                {
                    PBounds.Location = value.Location;
                }
                get
                {
                    return new Rectangle(X, Y, ItemSize.Width, ItemSize.Height);
                }
            }

            internal virtual Point ItemLocation
            {
                set
                {
                    PBounds.Location = value;
                }
                get
                {
                    return PBounds.Location;
                }
            }

            internal int X
            {
                get
                {
                    return PBounds.X;
                }
                set
                {
                    PBounds.X = value;
                }
            }

            internal int Y
            {
                get {
                    return PBounds.Y;
                }
                set
                {
                    PBounds.Y = value;
                }
            }

            internal int Left
            {
                get
                {
                    return PBounds.Left;
                }
            }

            internal int Top
            {
                get
                {
                    return PBounds.Top;
                }
            }
            
            /// <summary>
            /// Right and Bottom add the derived Width and Height, not PBounds.Size. For example,
            /// with X 10 and an owner 150 wide, Right is 10 + 148 = 158.
            /// </summary>
            internal int Right
            {
                get
                {
                    return PBounds.X + Width;
                }
            }

            internal int Bottom
            {
                get
                {
                    return PBounds.Y + Height;
                }
            }

            #region Size Related

                internal virtual Size ItemSize
                {
                    [System.Diagnostics.DebuggerStepThrough()]
                    get
                    {
                        return (new Size(Width, Height));
                    }
                }

                /// <summary>
                /// Leaves a 2-pixel margin inside the owner. An owner 150 wide gives 148, and no
                /// owner gives 60.
                /// </summary>
                internal int Width
                {
                    get
                    {
                        int space = 60;

                        if (OwnerContainer != null)
                        {
                            space = OwnerContainer.Width - 2;                            
                        }

                        return space;
                    }
                }

                /// <summary>
                /// The owner's ItemHeight is used, or 30 when there is no owner.
                /// </summary>
                internal int Height
                {
                    get
                    {
                        int retHeight = 30;

                        if (OwnerContainer != null)
                        {
                            retHeight = OwnerContainer.ItemHeight;
                        }

                        return retHeight;
                    }
                }
                
            #endregion

            /// <summary>
            /// Centres the 18-pixel-wide image box on the item's horizontal middle. For example,
            /// with X 0, Y 0 and Width 148, the offset is 74 and the half image is 9, giving (65,
            /// 5, 18, 19). Without an owner the result is Rectangle.Empty.
            /// </summary>
            public Rectangle ImageRectangle
            {
                get
                {
                    Rectangle retRect = Rectangle.Empty;

                    if (OwnerContainer != null)
                    {
                        int  ImageLeftOffset = Width/2;
                        int  W = PLargeImageSize.Width;
                        int  middle = W / 2;

                        retRect =  new Rectangle(X + ImageLeftOffset - middle, Y + 5, PLargeImageSize.Width, PLargeImageSize.Height +1);
                    }

                    return retRect;
                }
            }

            /// <summary>
            /// The text box starts below the image height only when an Image is set. With an owner
            /// 150 wide, ItemHeight 40, an image, and a text length of 60: leftOffset 74 and middle
            /// 30 give (44, 19, 60, 21) at X 0, Y 0. Without an owner the result is Empty.
            /// </summary>
            public Rectangle TextRectangle
            {
                get
                {
                    Rectangle retRect = Rectangle.Empty;

                    Size imgSz = Size.Empty;
                    if (PImage != null)
                    {
                        imgSz = ImageRectangle.Size;
                    }

                    if (OwnerContainer != null)
                    {
                        
                        int leftOffset = Width / 2;

                        int textLen = GetTextLength();

                        int middle = textLen / 2;

                        retRect =  new Rectangle(X + leftOffset - middle, Y + imgSz.Height, textLen, Height - imgSz.Height);
                    }

                    return retRect;
                }
            }

        #endregion

        internal ItemsCollapsedContainer OwnerContainer
        {
            get
            {
                return POwnerContainer;
            }
        }

        internal NLNavigationListButtonItem Item
        {
            get
            {
                return PItem;
            }

            set
            {
                PItem = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return PEnabled;
            }
		    set
            {
                PEnabled = value;
            }
        }


        public Image Image
        {
            get
            {
                return PImage;
            }

            set
            {
                PImage = value;
            }
        }

        public Object Tag
        {
            get
            {
                return PTag;
            }

            set
            {
                PTag = value;
            }
        }

        public string Text
        {
            get
            {
                return PText;
            }
            set
            {
                PText = value;
            }
        }

        /// <summary>
        /// The backing field is assigned only when the value changes. Nothing else in this class
        /// reacts to the change.
        /// </summary>
        public virtual Boolean Visible
        {
            get
            {
                return PVisible;
            }
            set
            {

                if (PVisible != value)
                {                    
                    PVisible = value;
                }
                
            }
        }

        #endregion

        /// <summary>
        /// Drawing is delegated to the owner's renderer, so nothing is painted when either the
        /// owner or its Renderer is null.
        /// </summary>
        protected internal virtual void OnPaint(PaintEventArgs e)
        {
            if (OwnerContainer != null && OwnerContainer.Renderer != null)
            {
                OwnerContainer.Renderer.DrawItemCollapsed(e.Graphics, this);
            }
        }

        /// <summary>
        /// Measures the text in Arial 8 on a Graphics created from the owner and adds 10 pixels of
        /// padding. A measured width of 50 gives 60. The Graphics and the Font are disposed by the
        /// using blocks after each call.
        /// </summary>
        internal virtual int GetTextLength()
        {
            if (PText == null)
            {
                return DEF_EMPTY_WIDTH;
            }

            if (OwnerContainer != null)
            {
                using (Graphics g = OwnerContainer.CreateGraphics())
                using (Font font = new Font("Arial", 8))
                {
                    Size textSz = g.MeasureString(PText, font).ToSize();
                    return textSz.Width + 10;
                }
            }
            else
            {
                return DEF_EMPTY_WIDTH;
            }
        }

    }
   
}
