namespace dradaria
{
	using System.Drawing;
	using System.Drawing.Imaging;
	using Microsoft.VisualBasic.CompilerServices;
	
	//类名称: saveimg.cs
	//功能描述: 加水印,保存图片.
	/// <summary>
	/// 保存图片,加水印
	/// </summary>
	public class saveimg
	{
		//原图像地址
		private string _ImgPath; 
		//图片存储地址
		private string _SavePath; 
		//存储图片类型
		private string _type;
		//显示文字
		private	string	_Text;
		//字体
		private string _Font;
		//横向位置
		private	int		_Left;
		//纵向位置.
		private	int		_Top;
		//字体大小.
		private	int		_fontsize;
	
		//默认值
		public saveimg()
		{
			_type = "jpg";  //默认图片格式为 jpg.
			_Font = "华文行楷"; //字体的类型.
			_Left = 0;  //文字显示的位置.
			_Top = 0;
			_fontsize = 40; //文字字体大小.
		}

		/// <summary>
		/// 存储图像类型 jpg或bmp
		/// </summary>
		public string type
		{
			set
			{
				_type = value;
			}
		}

		/// <summary>
		/// 存储图像目录
		/// </summary>
		public string SavePath
		{
			set
			{ 
				_SavePath = value;
			}
		}


		/// <summary>
		/// 原图像目录.
		/// </summary>
		public string ImgPath
		{
			set
			{
				_ImgPath = value;
			}
		}

		/// <summary>
		/// 加入图像的文字
		/// </summary>
		public string Text
		{ 
			set
			{
				_Text = value;
			}
		}

		/// <summary>
		/// 文字字体类型
		/// </summary>
		public string Font
		{
			set 
			{ 
				_Font = value;
			}
		}
		
		/// <summary>
		/// 文字的位置
		/// </summary>
		public string Left
		{
			set
			{
				// Conversions.ToInteger throws on non-numeric text and rounds decimals to even, so
				// "2.5" gives 2.
				_Left = Conversions.ToInteger(value);
			}
		}

		/// <summary>
		/// 文字的位置
		/// </summary>
		public string Top
		{
			set
			{
				_Top = Conversions.ToInteger(value);
			}
		}

		/// <summary>
		/// 文字的大小
		/// </summary>
		public string fontsize
		{
			set
			{
				_fontsize = Conversions.ToInteger(value);
			}
		}

		/// <summary>
		/// 开始加水印,并保存图片.
		/// </summary>
		public void Save()
		{
			// The source file stays locked until Img is disposed, so SavePath must differ from
			// ImgPath. Graphics.FromImage throws for indexed-pixel images.
			using Image Img = Image.FromFile(_ImgPath);
			// The size is in points, not pixels, so the text's pixel height depends on resolution.
			using Font ft = new Font(_Font,_fontsize);
			//相片上画笔填充的颜色为灰色,也可以是其他的颜色.
			using Brush br = new SolidBrush(Color.Gray);
            using Graphics g = Graphics.FromImage(Img);
			g.DrawImage(Img, 0, 0, Img.Width, Img.Height); //画原始相片
			g.DrawString(_Text,ft,br,_Left,_Top); //画水印
			
			// The match is exact and case-sensitive, so "BMP" or any other value saves as JPEG.
			if(_type == "bmp") //保存图片.
			{
				Img.Save(_SavePath, ImageFormat.Bmp);
			}
			else
			{
				Img.Save(_SavePath, ImageFormat.Jpeg);
			}
		}
	}
}
