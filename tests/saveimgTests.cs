/*
 * xUnit tests that draw a white 200x120 PNG in a fresh temp directory and run saveimg.Save on it.
 * They check the output's leading bytes, its size and where dark pixels fall.
 */
namespace dradaria
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using Xunit;

	public class saveimgTests
	{
		//在临时目录 dir 画一张白色原图, 返回其路径.
		static string Source(out string dir)
		{
			dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			string path = Path.Combine(dir, "src.png");
			using(Bitmap b = new Bitmap(200, 120))
			{
				using(Graphics g = Graphics.FromImage(b)) g.Clear(Color.White);
				b.Save(path, ImageFormat.Png);
			}
			return path;
		}

		[Fact]
		public void SaveDrawsWatermarkAsJpeg()
		{
			saveimg img = new saveimg();
			img.ImgPath = Source(out string dir);
			img.SavePath = Path.Combine(dir, "out.jpg");
			img.Text = "WWW";
			img.Font = "DejaVu Sans";
			img.Left = "40";
			img.Top = "30";
			img.fontsize = "20";
			img.Save();

			// Read little-endian, 0xD8FF is the JPEG start marker FF D8, so the PNG source comes
			// out as JPEG.
			Assert.Equal(0xD8FF, BitConverter.ToUInt16(File.ReadAllBytes(Path.Combine(dir, "out.jpg")), 0));
			using(Bitmap b = new Bitmap(Path.Combine(dir, "out.jpg")))
			{
				Assert.Equal(new Size(200, 120), b.Size);
				bool ink = false;
				for(int x = 0; x < 200; x++)
					for(int y = 0; y < 120; y++)
					{
						Color c = b.GetPixel(x, y);
						// Pixels with red above 200 count as background, and any darker pixel must
						// lie at or beyond Left 40 and Top 30.
						if(c.R > 200) continue;
						Assert.True(x >= 40 && y >= 30, "ink at " + x + "," + y);
						// Passes once some dark pixel in the 40..79 by 30..69 box has red and blue
						// within 20.
						ink |= x < 80 && y < 70 && Math.Abs(c.R - c.B) < 20;
					}
				Assert.True(ink);
			}
		}

		//只有 "bmp" 存为 BMP, 其他都存为 JPEG.
		[Theory]
		[InlineData("bmp", 0x4D42)]
		[InlineData("BMP", 0xD8FF)]
		public void TypeChoosesFormat(string type, int magic)
		{
			saveimg img = new saveimg();
			img.ImgPath = Source(out string dir);
			// With no extension, only type picks the format: 0x4D42 is the BMP "BM" signature, and
			// uppercase "BMP" still gives JPEG.
			img.SavePath = Path.Combine(dir, "out");
			img.Text = "W";
			img.type = type;
			img.Save();
			Assert.Equal(magic, BitConverter.ToUInt16(File.ReadAllBytes(Path.Combine(dir, "out")), 0));
		}

		[Fact]
		public void NonNumericTextIsRefused()
		{
			saveimg img = new saveimg();
			Assert.Throws<InvalidCastException>(() => img.Left = "abc");
			Assert.Throws<InvalidCastException>(() => img.Top = "abc");
			Assert.Throws<InvalidCastException>(() => img.fontsize = "abc");
		}
	}
}
