/*
 * Reverses the packing step: it reads an XML data set, decodes the Base64 image in each DesignItem
 * row to a file in the output folder, and points the row's FileName at that file. It then drops
 * the image column and writes the remaining data as XML beside the images.
 */
using System;
using System.Data;
using System.IO;

namespace ImageTools
{
	public class ImageFromXml
	{
		public ImageFromXml()
		{
		}

		public static void ExtractNDW(string FileName, string DirectoryName)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(FileName);
			if(ds.Tables.Contains("Worksheet"))
			{
			}

			if(! Directory.Exists(DirectoryName))	
			{
				Directory.CreateDirectory(DirectoryName);
			}

			if(ds.Tables.Contains("DesignItem"))
			{
				FileInfo fileInfo = new FileInfo(FileName);
				ExtractImages(ds.Tables["DesignItem"], "FileName", "BinaryImage", DirectoryName);
				ds.Tables["DesignItem"].Columns.Remove("BinaryImage");
				ds.WriteXml(DirectoryName + @"\" + fileInfo.Name.Replace(".ndb", ".ndwx"));
				
			}
		}

		private static void ExtractImages(DataTable dt, string FieldName, string ImageField, string sOutDir)
		{
			int id = 0;

			if(dt.Columns.Contains(FieldName))
			{
				foreach(DataRow dr in dt.Rows)
				{
					if(dr[FieldName].ToString().Length > 0 && dr[ImageField].ToString().Length > 0)
					{
						// The extension runs from the last dot to the end, so "photo.jpg" gives
						// ".jpg" and the first extracted row becomes "FileName0.jpg"; id counts
						// only rows that had both a name and image data.
						string FileType = dr[FieldName].ToString().Substring(dr[FieldName].ToString().LastIndexOf("."), dr[FieldName].ToString().Length- dr[FieldName].ToString().LastIndexOf("."));
						System.Drawing.Image img = ImageTools.ImageReader.GetImage(dr[ImageField].ToString());
						img.Save(Path.Combine(sOutDir, FieldName + id + FileType));
						dr[FieldName] = FieldName + id + FileType;
						dr[ImageField] = null;
						id++;
					}
				}
			}
		}
	}
}
