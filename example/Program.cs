/*
 * Copies the positional command-line arguments onto a saveimg and calls Save. The optional
 * arguments fill Left, Top, fontsize, type and Font, in that order.
 */
namespace dradaria
{
	using System;

	//示例: 给图片加水印,保存图片.
	class Program
	{
		static void Main(string[] args)
		{
			if(args.Length < 3)
			{
				Console.WriteLine("usage: dotnet run --project example -- SOURCE DEST TEXT [LEFT [TOP [FONTSIZE [TYPE [FONT]]]]]");
				return;
			}
			saveimg img = new saveimg();
			img.ImgPath = args[0];
			img.SavePath = args[1];
			img.Text = args[2];
			if(args.Length > 3) img.Left = args[3];
			if(args.Length > 4) img.Top = args[4];
			if(args.Length > 5) img.fontsize = args[5];
			if(args.Length > 6) img.type = args[6];
			if(args.Length > 7) img.Font = args[7];
			img.Save();
		}
	}
}
