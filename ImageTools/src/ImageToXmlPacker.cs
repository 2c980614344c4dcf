/*
 * Turns an XML data set into a self-contained one by adding a BinaryImage column to the DesignItem
 * table. For each row with a file name, it stores the Base64 of that image after ImageWriter has
 * rotated, cropped and resized it to the row's millimetre size.
 */
using System;
using System.Data;
using System.Drawing;
using ImageTools;

namespace ImageTools
{
	public class ImageToXmlPacker
	{
		public ImageToXmlPacker()
		{
		}

		public static string PackNDW(string FileName)
		{
			// With no output name, a "b" is appended, so "a.ndw" is written to "a.ndwb".
			return ImageToXmlPacker.PackNDW(FileName,FileName+"b");
		}

		public static string PackNDW(string FileName, string OutFile)
		{
			DataSet ds = new DataSet();
			ds.ReadXml(FileName);
			if(ds.Tables.Contains("Worksheet"))
			{
			}

			if(ds.Tables.Contains("DesignItem"))
			{
				ds.Tables["DesignItem"].Columns.Add("BinaryImage", System.Type.GetType("System.String"));
				Pack(ds.Tables["DesignItem"], "FileName", "BinaryImage");
				ds.WriteXml(OutFile);				
			}
			// OutFile is returned even when no DesignItem table exists and nothing was written.
			return OutFile;
		}



		private static void  Pack(DataTable dt, string FieldName, string ImageField)
		{
			if(dt.Columns.Contains(FieldName))
			{
				float rotation;
				Rectangle VisibleRect;
				foreach(DataRow dr in dt.Rows)
				{
					if(dr[FieldName].ToString().Length > 0)
					{
						// Every row with a file name must carry Rotation, the four
						// VisibleRectOnImage fields, WidthInMM and HeightInMM as parseable
						// numbers, or Convert throws.
						rotation = (float)Convert.ToDecimal(dr["Rotation"].ToString());
						VisibleRect = new Rectangle(System.Convert.ToInt32(dr["VisibleRectOnImageX"].ToString()),
							System.Convert.ToInt32(dr["VisibleRectOnImageY"].ToString()),
							System.Convert.ToInt32(dr["VisibleRectOnImageWidth"].ToString()),
							System.Convert.ToInt32(dr["VisibleRectOnImageHeight"].ToString()));

						dr[ImageField] = ImageWriter.WriteImageForDelivery(dr[FieldName].ToString()
						                                                   , 70
						                                                   , new SizeF((float)Convert.ToDecimal(dr["WidthInMM"].ToString()), (float)Convert.ToDecimal(dr["HeightInMM"].ToString()))
						                                                   , VisibleRect
						                                                   , rotation);
						// WriteImageForDelivery has already turned the pixels by the same
						// truncated angle, so for 90, 180 and 270 the stored Rotation is reset to
						// 0 to match the packed image; other angles stay unchanged in both.
						switch((int)rotation)
						{
							case 90:
							{
								dr.BeginEdit();
								rotation = (float)Convert.ToDecimal(dr["WidthInMM"].ToString());
								dr["Rotation"] = 0f;
								dr.EndEdit();
								break;
							}
							case 180:
							{
								dr.BeginEdit();
								dr["Rotation"] = 0f;
								dr.EndEdit();
								break;
							}
							case 270:
							{
								dr.BeginEdit();
								rotation = (float)Convert.ToDecimal(dr["WidthInMM"].ToString());
								dr["Rotation"] = 0f;
								dr.EndEdit();
								break;
							}
						}
					}
				}
			}
		}
	}
}
