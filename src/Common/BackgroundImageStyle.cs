/*
 * The background image of the library's styles: an image drawn under the content with an opacity
 * (Alpha, 0 to 255) and a placement (ImageEffect). With ImageEffect.None the image is tiled over
 * the rectangle from its top-left corner (top-right for RightToLeft), like a control's background
 * image; with ImageEffect.TopRight it is drawn once, at its own size, in the top-right corner
 * (top-left for RightToLeft), as a watermark. The style keeps a copy of the image with the opacity
 * already applied (RefreshBitmap rebuilds it), so painting is a plain draw. ChangeId changes with
 * every property, so that VisualChange can tell when a style built from this one is out of date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// A translucent background image, tiled or placed in the top-right corner.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BackgroundImageStyle : IDefault, IDisposable, ICloneable
	{
		#region Fields

		private const int DefaultAlpha = 255;
		private const ImageEffect DefaultImageEffect = ImageEffect.None;

		protected Image PImage = null;
		protected int PAlpha = DefaultAlpha;
		protected ImageEffect PImageEffect = DefaultImageEffect;

		[NonSerialized]
		private IRefreshable PParent;

		[NonSerialized]
		private Guid PChangeId = Guid.NewGuid();

		// The Image with Alpha applied, built on the first paint after a change.
		[NonSerialized]
		private Bitmap PTranslucentBitmap;

		#endregion

		#region Constructor - Destructor

		public BackgroundImageStyle()
		{
		}

		/// <summary>
		/// Releases the translucent copy of the image and detaches the style from its parent. The
		/// Image itself is shared with the caller that set it, so it is not disposed.
		/// </summary>
		public void Dispose()
		{
			ReleaseBitmap();
			PParent = null;
		}

		/// <summary>A copy with the same image (shared), Alpha and ImageEffect, without parent.</summary>
		public object Clone()
		{
			BackgroundImageStyle MyClone = new BackgroundImageStyle();
			MyClone.PImage = PImage;
			MyClone.PAlpha = PAlpha;
			MyClone.PImageEffect = PImageEffect;
			return MyClone;
		}

		#endregion

		#region Properties

		/// <summary>The owner that repaints when the style changes.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IRefreshable Parent
		{
			get { return PParent; }
			set { PParent = value; }
		}

		[Browsable(false)]
		public bool IsDefault
		{
			get { return (PImage == null) && (PAlpha == DefaultAlpha) && (PImageEffect == DefaultImageEffect); }
		}

		/// <summary>Renewed by every change of the style; read by VisualChange.</summary>
		internal Guid ChangeId
		{
			get { return PChangeId; }
		}

		[Category("Appearance")]
		[Description("Indicates the background Image.")]
		[DefaultValue(null)]
		public Image Image
		{
			get { return PImage; }
			set
			{
				PImage = value;
				Changed();
			}
		}

		[Category("Appearance")]
		[Description("Indicates the opacity of the background Image, from 0 (invisible) to 255 (opaque).")]
		[DefaultValue(DefaultAlpha)]
		public int Alpha
		{
			get { return PAlpha; }
			set
			{
				PAlpha = Math.Max(0, Math.Min(255, value));
				Changed();
			}
		}

		[Category("Appearance")]
		[Description("Indicates how the background Image is placed: tiled (None) or once in the top-right corner (TopRight).")]
		[DefaultValue(DefaultImageEffect)]
		public ImageEffect ImageEffect
		{
			get { return PImageEffect; }
			set
			{
				PImageEffect = value;
				Changed();
			}
		}

		#endregion

		#region Methods

		private void Changed()
		{
			PChangeId = Guid.NewGuid();
			ReleaseBitmap();
			if (PParent != null)
			{
				PParent.DoRefresh();
			}
		}

		private void ReleaseBitmap()
		{
			if (PTranslucentBitmap != null)
			{
				PTranslucentBitmap.Dispose();
				PTranslucentBitmap = null;
			}
		}

		/// <summary>True when Paint draws nothing: no image, or Alpha 0.</summary>
		public bool IsEmpty()
		{
			return (PImage == null) || (PAlpha == 0);
		}

		/// <summary>
		/// Rebuilds the translucent copy of the image from Image and Alpha (for instance after the
		/// image's pixels or the system colours changed).
		/// </summary>
		public void RefreshBitmap()
		{
			ReleaseBitmap();
			if (IsEmpty())
			{
				return;
			}

			Size MySize = PImage.Size;
			Bitmap MyNewBitmap = new Bitmap(Math.Max(1, MySize.Width), Math.Max(1, MySize.Height), PixelFormat.Format32bppArgb);
			using (Graphics MyGraphics = Graphics.FromImage(MyNewBitmap))
			using (ImageAttributes MyAttributes = new ImageAttributes())
			{
				ColorMatrix MyMatrix = new ColorMatrix();
				MyMatrix.Matrix33 = PAlpha / 255f;
				MyAttributes.SetColorMatrix(MyMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				MyGraphics.DrawImage(PImage, new Rectangle(Point.Empty, MySize), 0, 0, MySize.Width, MySize.Height, GraphicsUnit.Pixel, MyAttributes);
			}
			PTranslucentBitmap = MyNewBitmap;
		}

		/// <summary>
		/// Paints the image in the rectangle with Alpha: tiled from the top-left corner (top-right
		/// for right to left) with ImageEffect.None, or once at its own size in the top-right corner
		/// (top-left for right to left) with ImageEffect.TopRight. Only the part inside the clip
		/// rectangle is painted.
		/// </summary>
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft, Rectangle MyClipRectangle)
		{
			if (MyGraphics == null || IsEmpty())
			{
				return;
			}

			Rectangle MyPaintRectangle = Rectangle.Intersect(MyRectangle, MyClipRectangle);
			if (MyPaintRectangle.Width <= 0 || MyPaintRectangle.Height <= 0)
			{
				return;
			}

			if (PTranslucentBitmap == null)
			{
				RefreshBitmap();
			}
			int MyWidth = PTranslucentBitmap.Width;
			int MyHeight = PTranslucentBitmap.Height;
			bool MyRtl = (MyRightToLeft == RightToLeft.Yes);

			switch (PImageEffect)
			{
				case ImageEffect.TopRight:
					{
						Rectangle MyImageRectangle = new Rectangle(MyRtl ? MyRectangle.Left : MyRectangle.Right - MyWidth, MyRectangle.Top, MyWidth, MyHeight);
						if (MyImageRectangle.IntersectsWith(MyPaintRectangle))
						{
							GraphicsState MyState = MyGraphics.Save();
							MyGraphics.SetClip(MyPaintRectangle, CombineMode.Intersect);
							MyGraphics.DrawImage(PTranslucentBitmap, MyImageRectangle);
							MyGraphics.Restore(MyState);
						}
						break;
					}
				default:
					{
						using (TextureBrush MyBrush = new TextureBrush(PTranslucentBitmap, WrapMode.Tile))
						{
							// A tile starts at the rectangle's left edge, or ends at its right edge for right to left.
							MyBrush.TranslateTransform(MyRtl ? MyRectangle.Right : MyRectangle.Left, MyRectangle.Top);
							MyGraphics.FillRectangle(MyBrush, MyPaintRectangle);
						}
						break;
					}
			}
		}

		#endregion
	}
}
