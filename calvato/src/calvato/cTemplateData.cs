using System;
using System.Data;

namespace calvato 
{
	/// <summary>
	/// Summary description for cTemplateData.
	/// </summary>
	public class cTemplateData
	{
		public cTemplateData()
		{
		}

		/// <summary>
		/// Each call builds a fresh, empty schema: TemplateDescription, Category and Background.
		/// They have no rows, keys or relations, so Category values are not tied to Category rows.
		/// </summary>
		public static System.Data.DataSet getTemplateData()
		{
			DataSet ds =new DataSet("Template");
			DataTable dt;
			
			// Create TemplateDescription table.
			dt = new DataTable("TemplateDescription");
			dt.Columns.Add("Key", Type.GetType("System.String"));
			dt.Columns.Add("Text", Type.GetType("System.String"));
			dt.Columns.Add("PreviewImage", Type.GetType("System.String"));
			dt.Columns.Add("Category", Type.GetType("System.String"));
			// Sizes are held in millimetres as Decimal.
			dt.Columns.Add("WidthInMM", Type.GetType("System.Decimal"));
			dt.Columns.Add("HeightInMM", Type.GetType("System.Decimal"));
			
			// Add the New table to the DataSet.
			ds.Tables.Add(dt);

			dt = new DataTable("Category");
			dt.Columns.Add("CategoryName", Type.GetType("System.String"));
			dt.Columns.Add("CategoryImage", Type.GetType("System.String"));
			dt.Columns.Add("CategoryDirectory", Type.GetType("System.String"));
			
			// Add the New table to the DataSet.
			ds.Tables.Add(dt);		
	
			dt = new DataTable("Background");
			dt.Columns.Add("Image", Type.GetType("System.String"));
			dt.Columns.Add("WidthInMM", Type.GetType("System.Decimal"));
			dt.Columns.Add("HeightInMM", Type.GetType("System.Decimal"));
			
			// Add the New table to the DataSet.
			ds.Tables.Add(dt);

			return ds;
		}
	}
}
