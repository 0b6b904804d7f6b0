/*
 * Where an element takes its image from: an Image set directly, or an entry of an ImageList chosen
 * by key or by index. GetImage returns the first of these that gives an image. Setting a key clears
 * the index and setting an index clears the key, as in the framework's image indexers. ChangeId
 * changes with every property, so that VisualChange can tell when a style built from this source
 * is out of date.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// An image given directly or through an ImageList key or index.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ImageSource : IDefault
	{
		#region Fields

		protected Image PImage = null;
		protected int PImageIndex = -1;
		protected string PImageKey = string.Empty;

		[NonSerialized]
		protected ImageList PImageList = null;

		[NonSerialized]
		private IRefreshable PParent;

		[NonSerialized]
		private Guid PChangeId = Guid.NewGuid();

		#endregion

		#region Constructor

		public ImageSource()
		{
		}

		#endregion

		#region Properties

		/// <summary>The owner that repaints when the source changes.</summary>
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
			get { return (PImage == null) && (PImageIndex == -1) && (PImageKey.Length == 0) && (PImageList == null); }
		}

		/// <summary>Renewed by every change of the source; read by VisualChange.</summary>
		internal Guid ChangeId
		{
			get { return PChangeId; }
		}

		[Category("Appearance")]
		[Description("Indicates the Image; when set, it is used instead of the ImageList.")]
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
		[Description("Indicates the ImageList the ImageKey and ImageIndex refer to.")]
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public ImageList ImageList
		{
			get { return PImageList; }
			set
			{
				PImageList = value;
				Changed();
			}
		}

		[Category("Appearance")]
		[Description("Indicates the index of the image in the ImageList; -1 for none.")]
		[DefaultValue(-1)]
		[TypeConverter(typeof(ImageIndexConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int ImageIndex
		{
			get { return PImageIndex; }
			set
			{
				PImageIndex = Math.Max(-1, value);
				if (PImageIndex >= 0)
				{
					PImageKey = string.Empty;
				}
				Changed();
			}
		}

		[Category("Appearance")]
		[Description("Indicates the key of the image in the ImageList; empty for none.")]
		[DefaultValue("")]
		[TypeConverter(typeof(ImageKeyConverter))]
		[Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.Repaint)]
		public string ImageKey
		{
			get { return PImageKey; }
			set
			{
				PImageKey = (value != null) ? value : string.Empty;
				if (PImageKey.Length > 0)
				{
					PImageIndex = -1;
				}
				Changed();
			}
		}

		/// <summary>True when GetImage returns an image.</summary>
		[Browsable(false)]
		public bool HasImage
		{
			get { return (PImage != null) || (ImageListPosition() >= 0); }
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

		/// <summary>The position in ImageList that ImageKey, else ImageIndex, points to; -1 for none.</summary>
		private int ImageListPosition()
		{
			if (PImageList == null)
			{
				return -1;
			}
			if (PImageKey.Length > 0)
			{
				return PImageList.Images.IndexOfKey(PImageKey);
			}
			if (PImageIndex >= 0 && PImageIndex < PImageList.Images.Count)
			{
				return PImageIndex;
			}
			return -1;
		}

		/// <summary>
		/// The Image if set; else the ImageList image with ImageKey; else the one at ImageIndex;
		/// else null. An ImageList image is a new copy at every call.
		/// </summary>
		public Image GetImage()
		{
			if (PImage != null)
			{
				return PImage;
			}
			int MyPosition = ImageListPosition();
			return (MyPosition >= 0) ? PImageList.Images[MyPosition] : null;
		}

		public override string ToString()
		{
			return HasImage ? "(Image)" : "(none)";
		}

		#endregion
	}
}
