/*
 * Encodes images as Base64 strings, either straight from an Image or from a file on disk. For
 * files, the path is first resolved by ImageReader.ExistingPath. The delivery variant also rotates
 * the image, picks the visible area, and redraws it at a pixel size derived from millimetres
 * before encoding with a JPEG or PNG encoder found through GetEncoderInfo.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageTools
{
	public class ImageWriter
	{
		#region contructor

		public ImageWriter()
		{

		}
		#endregion

		#region Public methods

		public static string WriteImage(string FileName, long Quality)
		{
			// A missing file throws, unless its path starts with the "%TEMPLATE_DIR%" placeholder;
			// in that case an empty string is returned instead of image data.
			if(! File.Exists(FileName)) 
			{
				if(! FileName.StartsWith("%TEMPLATE_DIR%")) 
				{
					throw new Exception("Datei " + FileName + " kann nicht gefunden werden!");
				}
				else
				{
					return "";
				}
			}
			// The loaded image is disposed once the encoded string has been built.
			using(Image image = Image.FromFile(FileName))
				return WriteImage(image, FileName, Quality);
		}

		public static string WriteImageForDelivery(string FileName, long Quality, SizeF SizeInMM, Rectangle VisibleRect, float fRotation)
		{
			// Resolves case differences in the stored path before testing whether the file exists.
			FileName = ImageReader.ExistingPath(FileName);
			if(! File.Exists(FileName)) 
			{
				if(! FileName.StartsWith("%TEMPLATE_DIR%")) 
				{
					throw new Exception("Datei " + FileName + " kann nicht gefunden werden!");
				}
				else
				{
					return "";
				}
			}
			using(Image image = Image.FromFile(FileName))
				return WriteImageForDelivery(image, FileName, Quality, SizeInMM, VisibleRect, fRotation);
		}

		public static string WriteImage(Image myImage, long Quality)
		{
			MemoryStream stream = new MemoryStream();

			EncoderParameters encoderParams = new EncoderParameters(1);
			// Always encodes as PNG, whatever format the source had.
			ImageCodecInfo imageCodecInfo = GetEncoderInfo ("image/png");
			encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Quality);
			myImage.Save(stream, imageCodecInfo, encoderParams);
			return Convert.ToBase64String(stream.ToArray());
		}

		public static string WriteImageForDelivery(Image myImage, string FileName, long Quality, SizeF SizeInMM, Rectangle VisibleRect, float fRotation)
		{
			MemoryStream stream = new MemoryStream();

			EncoderParameters encoderParams = new EncoderParameters(1);
			ImageCodecInfo imageCodecInfo;

			// Files ending in .png or .gif are kept lossless as PNG; every other extension is
			// encoded as JPEG.
			if(FileName.ToLower().EndsWith(".png") || FileName.ToLower().EndsWith(".gif"))
			{
				imageCodecInfo = GetEncoderInfo ("image/png");
			}
			else
			{
				imageCodecInfo = GetEncoderInfo ("image/jpeg");
			}

			encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Quality);
			// The angle is truncated to an integer, and only 90, 180 and 270 rotate; the caller's
			// image is changed in place.
			switch((int)fRotation)
			{
				case 90:
				{
					myImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
					break;
				}
				case 180:
				{
					myImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
					break;
				}
				case 270:
				{
					myImage.RotateFlip(RotateFlipType.Rotate270FlipNone);
					break;
				}
			}

			int Width;
			int Height;
			Rectangle VisibleRectangle;

			// if one or more of the overall dimensions of the visible part of the image is smaller
			// than the specified size, then use the size of the image.
			if(VisibleRect.Width > myImage.Width || VisibleRect.Height > myImage.Height)
			{
				// When the visible rectangle exceeds the image, the whole image is used and only
				// one millimetre dimension sets the size. For an 800×600 image with a 1000×700
				// rectangle, the overshoots are 200 and 100, so the else branch runs: a height of
				// 50 mm gives 590 px and a width of 786 px by aspect ratio.
				if (VisibleRect.Width - myImage.Width < VisibleRect.Height - myImage.Height)
				{
					Width = (int) (SizeInMM.Width * 11.811f);
					Height = (int) (Width * ((float)myImage.Height/(float)myImage.Width));
				}
				else
				{
					Height = (int) (SizeInMM.Height * 11.811f);
					Width = (int) (Height * ((float)myImage.Width/(float)myImage.Height));
				}
				VisibleRectangle = new Rectangle(0, 0, myImage.Width, myImage.Height);
			}
			else
			{
				// Otherwise the visible rectangle is stretched to exactly the requested size, so
				// 100×50 mm gives 1181×590 pixels.
				Width = (int) (SizeInMM.Width * 11.811f);
				Height = (int) (SizeInMM.Height * 11.811f);
				VisibleRectangle = VisibleRect;
			}
			Image newImage = new Bitmap(Width, Height);
			Graphics g = Graphics.FromImage(newImage);
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.DrawImage(myImage, new Rectangle(0,0, newImage.Width, newImage.Height), VisibleRectangle, GraphicsUnit.Pixel);

			newImage.Save(stream, imageCodecInfo, encoderParams);
			g.Dispose();
			newImage.Dispose();
			return Convert.ToBase64String(stream.ToArray());
		}

		public static string WriteImage(Image myImage, string FileName, long Quality)
		{
			MemoryStream stream = new MemoryStream();

			EncoderParameters encoderParams = new EncoderParameters(1);
			ImageCodecInfo imageCodecInfo;

			if(FileName.ToLower().EndsWith(".png") || FileName.ToLower().EndsWith(".gif"))
			{
				imageCodecInfo = GetEncoderInfo ("image/png");
			}
			else
			{
				imageCodecInfo = GetEncoderInfo ("image/jpeg");
			}

			encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, Quality);
			myImage.Save(stream, imageCodecInfo, encoderParams);
			return Convert.ToBase64String(stream.ToArray());
		}


		#endregion


		#region Private methods

		/// <summary>
		/// Returns the first installed encoder whose MIME type matches exactly, or null if none
		/// does.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}
		#endregion
	}
}
