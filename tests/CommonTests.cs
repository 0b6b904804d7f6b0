/*
 * Checks Common building blocks on their own: PaintStyle fills drawn into a bitmap, BorderStyle
 * corner paths, TextStyle placement of text and image, and the XML round trip of a style. Fill
 * clears the bitmap to white before painting, so pixels a style leaves untouched read white. Near
 * compares colours channel by channel, with a tolerance that absorbs anti-aliasing and gradient
 * rounding.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml;
using Draterio.Windows.Forms.v1.Common;
using Xunit;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib.Tests
{
	/// <summary>The Common rules the controls rest on: fills, border paths, text layout, style XML.</summary>
	public class CommonTests
	{
		private static Bitmap Fill(PaintStyle style, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.Clear(Color.White);
				style.Paint(graphics, new Rectangle(0, 0, width, height));
			}
			return bitmap;
		}

		private static void Near(Color expected, Color actual)
		{
			// Each of R, G and B must be within 11 of the expected value; alpha is not compared.
			Assert.True(Math.Abs(expected.R - actual.R) < 12 && Math.Abs(expected.G - actual.G) < 12 && Math.Abs(expected.B - actual.B) < 12,
				"expected " + expected + " but was " + actual);
		}

		[Fact]
		public void SolidFillCoversTheRectangle()
		{
			PaintStyle style = new PaintStyle();
			style.PaintType = PaintTypes.Solid;
			style.SolidColor = Color.Red;
			using (Bitmap bitmap = Fill(style, 40, 20))
			{
				Near(Color.Red, bitmap.GetPixel(0, 0));
				Near(Color.Red, bitmap.GetPixel(39, 19));
			}
		}

		[Fact]
		public void GradientFollowsAngleAndBlend()
		{
			PaintStyle style = new PaintStyle();
			style.PaintType = PaintTypes.LinearGradient;
			style.GradientStartColor = Color.Red;
			style.GradientEndColor = Color.Blue;
			// Angle 0 runs the gradient left to right, so x 0 is red, x 99 is blue, and the
			// middle's red channel lies between the two ends.
			style.GradientAngle = 0;
			using (Bitmap bitmap = Fill(style, 100, 10))
			{
				Near(Color.Red, bitmap.GetPixel(0, 5));
				Near(Color.Blue, bitmap.GetPixel(99, 5));
				Assert.InRange(bitmap.GetPixel(50, 5).R, 90, 165);
			}
			// the blend reaches the end colour half way, so the right half is all end colour
			style.GradientBlend.Add(new GradientBlend { Position = 0f, Factor = 0f });
			style.GradientBlend.Add(new GradientBlend { Position = 0.5f, Factor = 1f });
			style.GradientBlend.Add(new GradientBlend { Position = 1f, Factor = 1f });
			using (Bitmap bitmap = Fill(style, 100, 10))
			{
				Near(Color.Red, bitmap.GetPixel(0, 5));
				Near(Color.Blue, bitmap.GetPixel(75, 5));
			}
		}

		[Fact]
		public void TransparentFillPaintsNothing()
		{
			PaintStyle style = new PaintStyle();
			style.PaintType = PaintTypes.Transparent;
			using (Bitmap bitmap = Fill(style, 10, 10))
			{
				Near(Color.White, bitmap.GetPixel(5, 5));
			}
		}

		[Theory]
		[InlineData(BorderShapes.Rounded, true)]
		[InlineData(BorderShapes.Normal, true)]
		[InlineData(BorderShapes.None, false)]
		[InlineData(BorderShapes.Rectangle, false)]
		[InlineData(BorderShapes.Square, false)]
		public void BorderPathCutsOnlyRoundCorners(BorderShapes corner, bool cut)
		{
			BorderStyle style = new BorderStyle();
			style.EdgeRadius = 12;
			style.BorderShape = new BorderShape(corner, BorderShapes.Rectangle, BorderShapes.Rectangle, BorderShapes.Rectangle);
			using (GraphicsPath path = style.GetGraphicsPath(new Rectangle(0, 0, 100, 60)))
			{
				// Only the top-left corner's shape varies; the other three are Rectangle. With
				// radius 12, the point (1,1) falls outside the cut corner for Rounded and Normal
				// and inside the path for the other shapes. (98,1) and the centre are always
				// inside.
				Assert.Equal(!cut, path.IsVisible(1, 1));
				Assert.True(path.IsVisible(98, 1));
				Assert.True(path.IsVisible(50, 30));
			}
		}

		[Fact]
		public void EdgeRadiusSetsHowMuchOfTheCornerIsCut()
		{
			BorderStyle style = new BorderStyle();
			style.BorderShape = new BorderShape(BorderShapes.Rounded, BorderShapes.Rounded, BorderShapes.Rounded, BorderShapes.Rounded);
			style.EdgeRadius = 4;
			using (GraphicsPath path = style.GetGraphicsPath(new Rectangle(0, 0, 100, 60)))
			{
				// The point (5,5) lies inside a corner cut with radius 4, but outside one cut with
				// radius 20.
				Assert.True(path.IsVisible(5, 5));
			}
			style.EdgeRadius = 20;
			using (GraphicsPath path = style.GetGraphicsPath(new Rectangle(0, 0, 100, 60)))
			{
				Assert.False(path.IsVisible(5, 5));
			}
		}

		/// <summary>
		/// Lays out "Text" with a 16x16 image in a 200x60 box. TextAlign goes into the style, while
		/// the image alignment is passed as an argument.
		/// </summary>
		private static RelationItemsRectangles Layout(TextImageRelation relation, RightToLeft rightToLeft,
			ContentAlignment textAlign = ContentAlignment.MiddleLeft, ContentAlignment imageAlign = ContentAlignment.MiddleLeft)
		{
			TextStyle style = new TextStyle();
			style.TextImageRelation = relation;
			style.TextAlign = textAlign;
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				return style.CalculateTextImageItemRectangle(graphics, "Text", new Size(16, 16), new Rectangle(0, 0, 200, 60), rightToLeft, imageAlign);
			}
		}

		[Fact]
		public void TextAndImageArePlacedByTheirRelation()
		{
			RelationItemsRectangles before = Layout(TextImageRelation.ImageBeforeText, RightToLeft.No);
			Assert.Equal(new Size(16, 16), before.ImageRectangle.Size);
			Assert.True(before.ImageRectangle.Right <= before.TextRectangle.Left);

			RelationItemsRectangles after = Layout(TextImageRelation.TextBeforeImage, RightToLeft.No);
			Assert.True(after.TextRectangle.Right <= after.ImageRectangle.Left);

			RelationItemsRectangles above = Layout(TextImageRelation.ImageAboveText, RightToLeft.No);
			Assert.True(above.ImageRectangle.Bottom <= above.TextRectangle.Top);

			RelationItemsRectangles overlay = Layout(TextImageRelation.Overlay, RightToLeft.No);
			Assert.Equal(new Rectangle(0, 0, 200, 60), overlay.TextRectangle);
			Assert.Equal(0, overlay.ImageRectangle.Left);
			// With Overlay the text takes the whole box. The image is centred vertically by the
			// default MiddleLeft alignment: (60 - 16) / 2 = 22.
			Assert.Equal(22, overlay.ImageRectangle.Top);

			// an image not at its outer edge moves with the text, as one block placed by the text alignment
			RelationItemsRectangles right = Layout(TextImageRelation.ImageBeforeText, RightToLeft.No, ContentAlignment.BottomRight, ContentAlignment.TopCenter);
			// BottomRight text ends at x 200, and the image sits just before it in the right half
			// of the box; TopCenter puts the image's top at 0.
			Assert.Equal(200, right.TextRectangle.Right);
			Assert.True(right.ImageRectangle.Right <= right.TextRectangle.Left && right.ImageRectangle.Left > 100);
			Assert.Equal(0, right.ImageRectangle.Top);

			RelationItemsRectangles mirrored = Layout(TextImageRelation.ImageBeforeText, RightToLeft.Yes);
			// Right-to-left mirrors the left-to-right placement: the image's left edge equals 200
			// minus its former right edge, and the text comes before it.
			Assert.Equal(200 - before.ImageRectangle.Right, mirrored.ImageRectangle.Left);
			Assert.True(mirrored.TextRectangle.Right <= mirrored.ImageRectangle.Left);
		}

		[Fact]
		public void StyleXmlRoundTripRestoresTheProperties()
		{
			BorderStyle saved = new BorderStyle();
			saved.BorderType = BorderTypes.Raised;
			saved.SolidColor = Color.DarkGreen;
			saved.EdgeRadius = 9;
			saved.BorderShape = new BorderShape(BorderShapes.Rounded, BorderShapes.Square, BorderShapes.Square, BorderShapes.Rounded);
			saved.GradientBlend.Add(new GradientBlend { Position = 0.25f, Factor = 0.75f });
			XmlDocument document = new XmlDocument();
			Common.XmlSerializer.SerializeObjectToXml(saved, document, true);
			// The serialized document has a KWFControlStyle root holding a Class element named by
			// the style's full type name.
			Assert.NotNull(document.SelectSingleNode("/KWFControlStyle/Class[@Type='" + typeof(BorderStyle).FullName + "']"));

			BorderStyle loaded = new BorderStyle();
			// Loading into a fresh instance must restore every property set above, including the
			// single gradient blend entry.
			Common.XmlSerializer.DeSerializeObjectFromXML(loaded, document);
			Assert.Equal(BorderTypes.Raised, loaded.BorderType);
			Assert.Equal(Color.DarkGreen.ToArgb(), loaded.SolidColor.ToArgb());
			Assert.Equal(9, loaded.EdgeRadius);
			Assert.Equal(BorderShapes.Square, loaded.BorderShape.TopRight);
			Assert.Equal(BorderShapes.Rounded, loaded.BorderShape.BottomRight);
			Assert.Equal(1, loaded.GradientBlend.Count);
			Assert.Equal(0.75f, loaded.GradientBlend[0].Factor);
		}
	}
}
