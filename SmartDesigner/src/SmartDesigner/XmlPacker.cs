/*
 * Renders a saved project to JPEG files, one per page. PackAndGo builds a Worksheet that buffers
 * only to a bitmap, sizes it at 75 pixels per inch, and loads the project. It then saves each page
 * through the JPEG encoder that GetEncoderInfo finds.
 */
using System;
using System.Text;
using System.Drawing;

namespace SmartDesigner
{
	public class XmlPacker
	{
		#region Constructor
		public XmlPacker()
		{
			//Here is static call only
		}
		#endregion


		#region Public functionality
		public static void PackAndGo(String ProjectFileName, String SaveFileName, String TemplateDirectory)
		{
			Worksheet worksheet = new Worksheet();

			worksheet.TemplateRootDirectory = TemplateDirectory;
			// At 25.4 mm per inch, a width of 210 mm gives 210*75/25.4 ≈ 620.1, which rounds to
			// 620 pixels. The size comes from SizeInMM as it stands before LoadProject runs.
			worksheet.Width = Convert.ToInt32(worksheet.SizeInMM.Width*75.0f/25.4f);
			worksheet.Height = Convert.ToInt32(worksheet.SizeInMM.Height*75.0f/25.4f);

			worksheet.BufferOnlyToBitmap = true;

			worksheet.LoadProject(ProjectFileName);

			System.Drawing.Imaging.EncoderParameters encoderParams = new System.Drawing.Imaging.EncoderParameters(1);
			System.Drawing.Imaging.ImageCodecInfo info                      = GetEncoderInfo("image/jpeg");
			// Quality 20 on the encoder's 0–100 scale.
			encoderParams.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 20L);

			
			// Pages are numbered from 1 up to and including Pages; page i is saved beside the save
			// file with its extension replaced by "i.jpg", so "book.ndwb" gives "book.1.jpg".
			for(int i=1; i<=worksheet.Pages; i++)
			{
				worksheet.CurrentPage = i;
				Image img = worksheet.ImageFromBuffer();

				img.Save(System.IO.Path.ChangeExtension(SaveFileName, i + ".jpg"), info, encoderParams);
			}

		}
		#endregion

		#region Private methods
		/// <summary>
		/// Compares MIME types by exact string match and returns null when no installed encoder
		/// matches.
		/// </summary>
		private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int j;
			System.Drawing.Imaging.ImageCodecInfo[] encoders;
			encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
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
