/*
 * The image part of the library's styles: an image and its alignment. Paint draws the image at its
 * own pixel size, aligned in a rectangle by ImageAlign (mirrored left to right for RightToLeft) and
 * clipped to that rectangle. TextStyle's text/image layout places images with the same rule
 * (AlignImage). ChangeId changes with every property, so that VisualChange can tell when a style
 * built from this one is out of date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// An image drawn at its own size, aligned in a rectangle.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ForegroundImageStyle : IDefault, IDisposable, ICloneable
	{
		#region Fields

		private const ContentAlignment DefaultImageAlign = ContentAlignment.TopLeft;

		protected Image PImage = null;
		protected ContentAlignment PImageAlign = DefaultImageAlign;

		[NonSerialized]
		private IRefreshable PParent;

		[NonSerialized]
		private Guid PChangeId = Guid.NewGuid();

		#endregion

		#region Constructor - Destructor

		public ForegroundImageStyle()
		{
		}

		/// <summary>
		/// Detaches the style from its parent. The Image is shared with the style it was cloned
		/// from (or with the caller that set it), so it is not disposed.
		/// </summary>
		public void Dispose()
		{
			PParent = null;
		}

		/// <summary>A copy with the same image (shared) and alignment, without parent.</summary>
		public object Clone()
		{
			ForegroundImageStyle MyClone = new ForegroundImageStyle();
			MyClone.PImage = PImage;
			MyClone.PImageAlign = PImageAlign;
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
			get { return (PImage == null) && (PImageAlign == DefaultImageAlign); }
		}

		/// <summary>Renewed by every change of the style; read by VisualChange.</summary>
		internal Guid ChangeId
		{
			get { return PChangeId; }
		}

		[Category("Appearance")]
		[Description("Indicates the Image to be drawn.")]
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
		[Description("Indicates the alignment of the Image in its rectangle.")]
		[DefaultValue(DefaultImageAlign)]
		public ContentAlignment ImageAlign
		{
			get { return PImageAlign; }
			set
			{
				PImageAlign = value;
				Changed();
			}
		}

		/// <summary>The pixel size of the Image, or Size.Empty when there is none.</summary>
		[Browsable(false)]
		public Size RealImageSize
		{
			get { return (PImage != null) ? PImage.Size : Size.Empty; }
		}

		#endregion

		#region Methods

		private void Changed()
		{
			PChangeId = Guid.NewGuid();
			if (PParent != null)
			{
				PParent.DoRefresh();
			}
		}

		/// <summary>
		/// Draws the Image at its own size, aligned in the rectangle by ImageAlign (mirrored for
		/// right to left). The parts that stick out of the rectangle are not drawn.
		/// </summary>
		public void Paint(Graphics MyGraphics, Rectangle MyRectangle, RightToLeft MyRightToLeft)
		{
			if (MyGraphics == null || PImage == null || MyRectangle.Width <= 0 || MyRectangle.Height <= 0)
			{
				return;
			}

			Rectangle MyImageRectangle = AlignImage(PImage.Size, MyRectangle, PImageAlign, MyRightToLeft);

			if (MyRectangle.Contains(MyImageRectangle))
			{
				MyGraphics.DrawImage(PImage, MyImageRectangle);
			}
			else
			{
				GraphicsState MyState = MyGraphics.Save();
				MyGraphics.SetClip(MyRectangle, CombineMode.Intersect);
				MyGraphics.DrawImage(PImage, MyImageRectangle);
				MyGraphics.Restore(MyState);
			}
		}

		/// <summary>
		/// The rectangle of an image of the given size aligned in the area; for right to left the
		/// horizontal part of the alignment is mirrored (Left becomes Right).
		/// </summary>
		internal static Rectangle AlignImage(Size MyImageSize, Rectangle MyArea, ContentAlignment MyAlign, RightToLeft MyRightToLeft)
		{
			int MyHorizontal = TextStyle.HorizontalPart(MyAlign);
			if (MyRightToLeft == RightToLeft.Yes)
			{
				MyHorizontal = 2 - MyHorizontal;
			}
			return new Rectangle(TextStyle.AlignOffset(MyArea.Left, MyArea.Width, MyImageSize.Width, MyHorizontal),
				TextStyle.AlignOffset(MyArea.Top, MyArea.Height, MyImageSize.Height, TextStyle.VerticalPart(MyAlign)),
				MyImageSize.Width,
				MyImageSize.Height);
		}

		#endregion
	}
}
