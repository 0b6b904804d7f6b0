/*
 * Keeps an element's own image style up to date. An element (an alert item, a wizard page) has its
 * own ImageSource, while the look of the image (alignment, opacity, placement) comes from a style
 * shared by all elements. The element paints with a private style built from the two: a clone of
 * the shared style holding the source's image. The element keeps that built style and the
 * ChangeIds of the source and of the shared style it was built from; each check rebuilds it only
 * when one of the two changed since (or when there is none yet), so an ImageList image is fetched
 * once per change and not at every paint.
 */
using System;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Rebuilds an element's image style from its ImageSource and a shared style when either changed.
	/// </summary>
	public static class VisualChange
	{
		/// <summary>
		/// Makes MyResultStyle a clone of MyStyle that holds the image of MySource (or MyStyle's own
		/// image when the source has none), unless it already is one built from the same versions:
		/// MySourceChangeId and MyStyleChangeId hold the ChangeIds the current MyResultStyle was
		/// built from and are updated on a rebuild. The previous result is disposed. Afterwards
		/// MyResultStyle is never null.
		/// </summary>
		public static void CheckImageSourceVSBackgroundImageChange(ImageSource MySource, BackgroundImageStyle MyStyle,
			ref Guid MySourceChangeId, ref Guid MyStyleChangeId, ref BackgroundImageStyle MyResultStyle)
		{
			if (MyStyle == null)
			{
				MyStyle = new BackgroundImageStyle();
			}
			Guid MyCurrentSourceId = (MySource != null) ? MySource.ChangeId : Guid.Empty;

			if (MyResultStyle != null && MySourceChangeId == MyCurrentSourceId && MyStyleChangeId == MyStyle.ChangeId)
			{
				return;
			}

			BackgroundImageStyle MyNewStyle = (BackgroundImageStyle)MyStyle.Clone();
			if (MySource != null && MySource.HasImage)
			{
				MyNewStyle.Image = MySource.GetImage();
			}
			MyNewStyle.RefreshBitmap();

			if (MyResultStyle != null)
			{
				MyResultStyle.Dispose();
			}
			MyResultStyle = MyNewStyle;
			MySourceChangeId = MyCurrentSourceId;
			MyStyleChangeId = MyStyle.ChangeId;
		}

		/// <summary>
		/// Makes MyResultStyle a clone of MyStyle that holds the image of MySource (or MyStyle's own
		/// image when the source has none), unless it already is one built from the same versions:
		/// MySourceChangeId and MyStyleChangeId hold the ChangeIds the current MyResultStyle was
		/// built from and are updated on a rebuild. The previous result is disposed. Afterwards
		/// MyResultStyle is never null.
		/// </summary>
		public static void CheckImageSourceVSForegroundImageChange(ImageSource MySource, ForegroundImageStyle MyStyle,
			ref Guid MySourceChangeId, ref Guid MyStyleChangeId, ref ForegroundImageStyle MyResultStyle)
		{
			if (MyStyle == null)
			{
				MyStyle = new ForegroundImageStyle();
			}
			Guid MyCurrentSourceId = (MySource != null) ? MySource.ChangeId : Guid.Empty;

			if (MyResultStyle != null && MySourceChangeId == MyCurrentSourceId && MyStyleChangeId == MyStyle.ChangeId)
			{
				return;
			}

			ForegroundImageStyle MyNewStyle = (ForegroundImageStyle)MyStyle.Clone();
			if (MySource != null && MySource.HasImage)
			{
				MyNewStyle.Image = MySource.GetImage();
			}

			if (MyResultStyle != null)
			{
				MyResultStyle.Dispose();
			}
			MyResultStyle = MyNewStyle;
			MySourceChangeId = MyCurrentSourceId;
			MyStyleChangeId = MyStyle.ChangeId;
		}
	}
}
