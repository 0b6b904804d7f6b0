/*
 * Turns a bitmap into a window region: every pixel that is not the transparent colour belongs to
 * the region. The bitmap is read row by row; each run of kept pixels in a row becomes a rectangle,
 * and a run that repeats the same columns as the run above it extends that rectangle downwards
 * instead of adding a new one, so plain shapes give few rectangles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Draterio.Windows.Forms.v1.Common
{
	/// <summary>
	/// Builds a Region from the pixels of a bitmap.
	/// </summary>
	public static class BitmapRegion
	{
		/// <summary>
		/// The region of all pixels of the bitmap that are not the transparent colour. With
		/// TransparencyMode.ExactColor a pixel is transparent when its ARGB value equals the colour's.
		/// </summary>
		public static Region ConvertBitmapToRegion(Bitmap MyBitmap, Color MyTransparentColor, TransparencyMode MyMode)
		{
			int MyWidth = MyBitmap.Width;
			int MyHeight = MyBitmap.Height;
			int MyTransparent = MyTransparentColor.ToArgb();

			// Read the pixels as 32 bit ARGB, whatever the bitmap's own format.
			int[] MyPixels = new int[MyWidth * MyHeight];
			BitmapData MyData = MyBitmap.LockBits(new Rectangle(0, 0, MyWidth, MyHeight), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			try
			{
				for (int MyY = 0; MyY < MyHeight; MyY++)
				{
					IntPtr MyRow = new IntPtr(MyData.Scan0.ToInt64() + (long)MyY * MyData.Stride);
					Marshal.Copy(MyRow, MyPixels, MyY * MyWidth, MyWidth);
				}
			}
			finally
			{
				MyBitmap.UnlockBits(MyData);
			}

			// Rectangles still open at the previous row, by their first and last column.
			Dictionary<long, Rectangle> MyOpen = new Dictionary<long, Rectangle>();
			List<Rectangle> MyClosed = new List<Rectangle>();

			for (int MyY = 0; MyY < MyHeight; MyY++)
			{
				Dictionary<long, Rectangle> MyNextOpen = new Dictionary<long, Rectangle>();
				int MyX = 0;
				while (MyX < MyWidth)
				{
					while (MyX < MyWidth && IsTransparent(MyPixels[MyY * MyWidth + MyX], MyTransparent, MyMode))
					{
						MyX++;
					}
					if (MyX >= MyWidth)
					{
						break;
					}
					int MyStart = MyX;
					while (MyX < MyWidth && !IsTransparent(MyPixels[MyY * MyWidth + MyX], MyTransparent, MyMode))
					{
						MyX++;
					}

					long MyKey = ((long)MyStart << 32) | (uint)MyX;
					Rectangle MyRun;
					if (MyOpen.TryGetValue(MyKey, out MyRun))
					{
						MyOpen.Remove(MyKey);
						MyRun.Height++;
					}
					else
					{
						MyRun = new Rectangle(MyStart, MyY, MyX - MyStart, 1);
					}
					MyNextOpen[MyKey] = MyRun;
				}
				MyClosed.AddRange(MyOpen.Values);
				MyOpen = MyNextOpen;
			}
			MyClosed.AddRange(MyOpen.Values);

			// Unions of whole-pixel rectangles keep the region exact (no path rasterisation).
			Region MyRegion = new Region();
			MyRegion.MakeEmpty();
			foreach (Rectangle MyRectangle in MyClosed)
			{
				MyRegion.Union(MyRectangle);
			}
			return MyRegion;
		}

		private static bool IsTransparent(int MyPixel, int MyTransparent, TransparencyMode MyMode)
		{
			switch (MyMode)
			{
				default:
					return MyPixel == MyTransparent;
			}
		}
	}
}
