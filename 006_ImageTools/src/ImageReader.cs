using System;
using System.IO;
using System.Drawing;

namespace ImageTools
{
	public class ImageReader
	{

		public ImageReader()
		{
		}

		public static Image GetImage(string data)
		{
			Image image = Image.FromStream(GetStream(data));
			return image;
		}

		public static Bitmap GetBitmap(string data)
		{
			Bitmap image = (Bitmap)ImageReader.GetImage(data);
			return image;
		}

		private static MemoryStream GetStream(string data)
		{

			byte[] bytes = Convert.FromBase64String(data);
			MemoryStream stream = new MemoryStream(bytes);
			return stream;
		}
	}
}
