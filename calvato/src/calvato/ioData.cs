/*
 * Answers price, handling-cost and article-name queries against a price-list DataSet obtained
 * through AppSettings, and writes an order XML file together with a table of photo files to
 * upload. The two price lookups filter the list with DataTable.Select, parse the price with a
 * fixed dot decimal separator and return -1 when nothing matches. On a faulty list, they offer a
 * reload through a message box. getOrderFile writes the XML with XmlTextWriter, builds the upload
 * table alongside, then reads the file back as an XmlDocument.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using ImageTools;

namespace calvato
{
	#region EventArgs
	/// <summary>
	/// Arguments of the LoadStatusEventHandler
	/// </summary>
	public class LoadStatusEventArgs: EventArgs
	{
		/// <summary>
		/// Carries progress as two plain counts, items done and total items.
		/// </summary>
		private int iItemsDone;
		private int iItemsCount;
		public int ItemsDone 
		{
			get 
			{
				return iItemsDone;
			}
			set 
			{
				iItemsDone = value;
			}
		}

		public int ItemsCount
		{
			get
			{
				return iItemsCount;
			}
			set
			{
				iItemsCount = value;
			}
		}
		public LoadStatusEventArgs()
		{
			
		}
	}

	#endregion

	/// <summary>
	/// Zusammenfassung für ioData.
	/// </summary>
	public class ioData
	{
		
		public ioData(){}

	
		public DataSet GetPrizeList(bool MustUpdate)
		{
			// gibt Preisliste als DataSet zurück, lädt wenn nötig von Server
			AppSettings appSettings = new AppSettings();
			// MustUpdate is passed straight to AppSettings.GetDataSet, which decides whether the
			// list is loaded anew; a new AppSettings is created on every call.
			DataSet dsPrizes = appSettings.GetDataSet(AppSettings.AppFiles.PrizeList,MustUpdate);
			appSettings = null;
			return dsPrizes;
		}

		public double GetPrizeFromPrizeList(string sArticleNr, int iCurrency, int Quantity)
		{
			
			// Fixing "." as the decimal separator makes price strings parse the same on every
			// machine culture, e.g. "12.50" gives 12.5.
			NumberFormatInfo DecimalPoint = new NumberFormatInfo();
			DecimalPoint.NumberDecimalSeparator = ".";
			DecimalPoint.NumberGroupSeparator = ",";

			// -1 means no matching price: no row matched, or an error occurred and the user chose
			// to reload.
			double dPrize = -1;
			DataSet dsPrizeList = GetPrizeList(false);
			try 
			{
				// minQty is turned into Int32 so that the <= test and the sort compare numbers; as
				// strings, "10" would sort before "5".
				DataTable dtPrizes = ConvertToTypedDataTable(dsPrizeList.Tables["prices"],"minQty",Type.GetType("System.Int32") );
				DataRow[] drPrizes;
				// The rows are those of this product and currency whose minQty is at most
				// Quantity, highest first, so row 0 is the highest tier reached. Example: tiers 1,
				// 10 and 50 with Quantity 20 leave 10 and 1, and tier 10's price applies.
				drPrizes = dtPrizes.Select("productcode = '" + sArticleNr + "'" + " and currency=" + iCurrency + " and minQty<=" + Quantity,"minQty DESC");
				if (drPrizes.Length > 0) 
				{
					dPrize = Convert.ToDouble(drPrizes[0]["price"].ToString(),DecimalPoint);
				} 
			} 
			catch (Exception e) 
			{
				if (MessageBox.Show("Die Preisliste enthält ungültige Daten. Um das Problem zu beheben, muss die Preisliste neu vom Server geladen sein. Dazu benötigen Sie  eine Internet-Verbindung.\n\nSoll die aktuelle Preisliste vom Server geladen werden?","Preisliste aktualisieren?",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes) 
				{
					// After the reload, the price is not looked up again, so this call still
					// returns -1; answering No rethrows the caught exception to the caller.
					GetPrizeList(true);
				} 
				else 
				{
					throw e;
				}
			}

			return dPrize;

		}

		/// <summary>
		/// Builds a new table with the same name and column names; only column names and row values
		/// are copied. The column matching KeyConvert (case-insensitive) gets TypeConvert, and
		/// every other column gets the default string type.
		/// </summary>
		public DataTable ConvertToTypedDataTable(DataTable dtConvert, string KeyConvert, Type TypeConvert)
		{
			/*erstellt einen neuen Table. Selber Name, Spaltennamen und Keys.
			  Nur der Datentyp von Spalte KeyConvert wird neu verändert*/ 
			
			DataTable dtReturn = new DataTable(dtConvert.TableName.ToString());
			foreach (DataColumn drCol in dtConvert.Columns) 
			{
				if (drCol.ColumnName.ToLower() == KeyConvert.ToLower()) 
				{
					dtReturn.Columns.Add(drCol.ColumnName,TypeConvert);
				}
				else 
				{
					dtReturn.Columns.Add(drCol.ColumnName);
				}
			}
			DataRow row;
			foreach (DataRow dRow in dtConvert.Rows) 
			{
				row = dtReturn.NewRow();
				foreach (DataColumn drCol in dtConvert.Columns) 
				{
					if (drCol.ColumnName.ToLower() == KeyConvert.ToLower()) 
					{
						// Convert.ChangeType throws on an empty, null or non-numeric value, and
						// the exception reaches the caller's catch.
						row[drCol.ColumnName] = Convert.ChangeType(dRow[drCol.ColumnName],TypeConvert);
					}
					else 
					{
						row[drCol.ColumnName] = dRow[drCol.ColumnName];
					}
				}
				dtReturn.Rows.Add(row);
			}
			return dtReturn;
		}

		/// <summary>
		/// Looks up the delivercost row for this product category and currency, parses its price
		/// like GetPrizeFromPrizeList, and returns -1 when nothing matches; on error, it follows
		/// the same reload prompt.
		/// </summary>
		public double GetHandlingPrize(int iCurrency, string ProductCategory)
		{
			NumberFormatInfo DecimalPoint = new NumberFormatInfo();
			DecimalPoint.NumberDecimalSeparator = ".";
			DecimalPoint.NumberGroupSeparator = ",";

			double dPrize = -1;
			DataSet dsPrizeList = GetPrizeList(false);
			try 
			{

				DataTable dtDeliverCost = dsPrizeList.Tables["delivercost"];
				DataRow[] drDeliverCost;
				// There is no sort here, so when several rows match, the first one in table order
				// wins.
				drDeliverCost = dtDeliverCost.Select("prodCat = '" + ProductCategory + "'" + " and currency=" + iCurrency);
				if (drDeliverCost.Length > 0) 
				{
					dPrize = Convert.ToDouble(drDeliverCost[0]["price"].ToString(),DecimalPoint);
				} 
			}
			catch (Exception e) 
			{
				if (MessageBox.Show("Die Preisliste enthält ungültige Daten. Um das Problem zu beheben, muss die Preisliste neu vom Server geladen sein. Dazu benötigen Sie  eine Internet-Verbindung.\n\nSoll die aktuelle Preisliste vom Server geladen werden?","Preisliste aktualisieren?",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes) 
				{
					GetPrizeList(true);
				} 
				else 
				{
					throw e;
				}
			}
			return dPrize;


		}

		/// <summary>
		/// Returns the name of the first article row with this product code, or an empty string
		/// when none matches. Nothing is caught here, so a missing articles table raises a
		/// NullReferenceException to the caller.
		/// </summary>
		public string GetArticleNameFromPrizeList(string sArticleNr)
		{
			string sItemName = "";
			DataSet dsPrizeList = GetPrizeList(false);
 
			DataRow[] drArticle;
			drArticle = dsPrizeList.Tables["articles"].Select("productcode = '" + sArticleNr + "'");
			if (drArticle.Length > 0) 
			{
				sItemName = drArticle[0]["name"].ToString();
			}
			return sItemName;

		}

		/// <summary>
		/// Runs QueryString as a Select filter and returns the requested column of the first
		/// matching row as text, or an empty string when no row matches.
		/// </summary>
		public string GetElementFromDataTable(DataTable dtQuery, string ElementToReceive, string QueryString)
		{
			string sReturn = "";
			DataRow[] drProducts;
			drProducts = dtQuery.Select(QueryString);
			if (drProducts.Length > 0) 
			{
				sReturn = drProducts[0][ElementToReceive].ToString();
			}
			return sReturn;
		}

		/// <summary>
		/// Writes the order to FileName and returns the written file read back as an XmlDocument.
		/// UploadData receives one row per distinct photo file, giving its upload name and the
		/// largest print size ordered for it.
		/// </summary>
		public XmlDocument getOrderFile(string FileName, DataSet OrderDataSet, DataSet OrderDetail, out DataSet UploadData)
		{
			
			DataTable dtOrder =  OrderDataSet.Tables["OrderData"];

			DataSet dsPrizeList = GetPrizeList(false);
			DataTable dtPrizeList = dsPrizeList.Tables["articles"];
			
			// An out parameter must be assigned before any return, so it is set here for the early
			// return below, where it stays an empty DataSet.
			UploadData = new DataSet(); 

			DataSet dsUploadData = new DataSet("UploadData");
			DataTable dtUploadData = dsUploadData.Tables.Add("Upload");
			dtUploadData.Columns.Add("FullPath");
			dtUploadData.Columns.Add("UploadFileName");
			dtUploadData.Columns.Add("WidthInCM");
			dtUploadData.Columns.Add("HeightInCM");
			dtUploadData.Columns.Add("TempFileName");
			dtUploadData.Columns.Add("Done");
			DataRow drNew = null;
			
			string sFileNameToUpload;

			
			XmlTextWriter objXMLW;
			try 
			{
				objXMLW = new XmlTextWriter(FileName,System.Text.Encoding.GetEncoding("ISO-8859-1"));
			} 
			catch 
			{
				// If the file cannot be opened for writing, an empty document is returned and
				// nothing is written.
				return new XmlDocument();
			}
			objXMLW.Formatting = Formatting.Indented;
			objXMLW.WriteStartDocument();
			objXMLW.WriteStartElement("communication");
			objXMLW.WriteElementString("comdate", System.DateTime.Now.ToString());
			objXMLW.WriteElementString("comsource", "3");
			objXMLW.WriteElementString("softwareversion", Application.ProductVersion.ToString());
			FileInfo fileInfo;		

			// A file named test.run beside the executable switches comtype to 2; otherwise comtype
			// is 1.
			fileInfo = new FileInfo(Path.GetDirectoryName(Application.ExecutablePath) + "\\test.run");
			if (fileInfo.Exists) 
			{
				objXMLW.WriteElementString("comtype", "2");
			}
			else 
			{
				objXMLW.WriteElementString("comtype", "1");
			}
			
			objXMLW.WriteStartElement("order");
			objXMLW.WriteElementString("ordernumber", "");
			objXMLW.WriteElementString("orderdate", "");
			objXMLW.WriteElementString("firmid", data.branding.firmId);
			foreach (DataColumn drCol in dtOrder.Columns) 
			{
				// Only the last OrderData row is written, with one element per column, named after
				// that column.
				objXMLW.WriteElementString(drCol.ColumnName,dtOrder.Rows[dtOrder.Rows.Count-1][drCol.ColumnName].ToString());
			}
			objXMLW.WriteStartElement("products");
			// Fitinmethod and sendBackCd are taken from the first OPTIONS row only.
			objXMLW.WriteElementString("fitinmethod", OrderDetail.Tables["OPTIONS"].Rows[0]["Fitinmethod"].ToString());
			objXMLW.WriteElementString("sendBackCd", OrderDetail.Tables["OPTIONS"].Rows[0]["sendBackCd"].ToString());

			string sArticleNrCurrent="";
			fileInfo = null;

			// collect the files to upload, one entry per file with the largest print size
			DataRow[] drPositions = OrderDetail.Tables["ORDERPOSITIONS"].Select("lsArticleNr <> ''", "lsFilePath");
			string sLastFilePath = "";
			int iFileCounter = 0;
			float fWidthInCM = 0;
			float fHeightInCM = 0;
			string sSize;
			string[] sSizeParts;

			for (int i = 0; i < drPositions.Length; i++)
			{
				// A size such as "10x15cm" loses "cm" and is split at "x" into a width of 10 and a
				// height of 15; Convert.ToDecimal parses in the current culture.
				sSize = GetElementFromDataTable(dtPrizeList, "size", "productcode like '" + drPositions[i]["lsArticleNr"] + "'");
				if (sSize.Length > 0)
				{
					sSize = sSize.Replace("cm", "");
					sSizeParts = sSize.Split(new char[] {'x'});
					if (sSizeParts.Length == 2)
					{
						fWidthInCM = (float)Convert.ToDecimal(sSizeParts[0]);
						fHeightInCM = (float)Convert.ToDecimal(sSizeParts[1]);
					}
				}

				// The positions were sorted by file path, so repeats of one file are adjacent, and
				// comparing with the previous path finds each new file.
				if (sLastFilePath != drPositions[i]["lsFilePath"].ToString())
				{
					fileInfo = new FileInfo(drPositions[i]["lsFilePath"].ToString());
					// The upload name is "file", a four-digit counter and the original extension;
					// for example, the third distinct file photo.jpg becomes file0002.jpg.
					sFileNameToUpload = "file" + string.Format("{0:0000}", iFileCounter) + fileInfo.Extension;
					drNew = dtUploadData.NewRow();
					drNew["FullPath"] = drPositions[i]["lsFilePath"].ToString();
					drNew["UploadFileName"] = sFileNameToUpload;
					drNew["WidthInCM"] = fWidthInCM;
					drNew["HeightInCM"] = fHeightInCM;
					drNew["Done"] = 0;
					dtUploadData.Rows.Add(drNew);
					sLastFilePath = drPositions[i]["lsFilePath"].ToString();
					iFileCounter++;
				}
				else
				{
					// For a further position of the same file, the row keeps the larger width and
					// height, e.g. 10x15 followed by 13x18 leaves 13x18. The columns hold text, so
					// the stored values are parsed back with float.Parse.
					drNew = dtUploadData.Rows[dtUploadData.Rows.Count-1];
					drNew["WidthInCM"] = Math.Max(float.Parse(drNew["WidthInCM"].ToString()), fWidthInCM);
					drNew["HeightInCM"] = Math.Max(float.Parse(drNew["HeightInCM"].ToString()), fHeightInCM);
				}
			}

			// Re-sorting by article number groups all photos of one product, so each producttype
			// element is opened once and holds all of them.
			drPositions = OrderDetail.Tables["ORDERPOSITIONS"].Select("lsArticleNr <> ''", "lsArticleNr DESC");

			for (int i = 0; i < drPositions.Length; i++)
			{
				// A change of article number opens a new producttype element and its photos
				// element, which the checks below close before the next article or after the last
				// photo.
				if (drPositions[i]["lsArticleNr"].ToString() != sArticleNrCurrent)
				{
					sArticleNrCurrent = drPositions[i]["lsArticleNr"].ToString();
					objXMLW.WriteStartElement("producttype");
					objXMLW.WriteElementString("productcode", drPositions[i]["lsArticleNr"].ToString());
					objXMLW.WriteStartElement("photos");
				}

				objXMLW.WriteStartElement("photo");
				fileInfo = new FileInfo(drPositions[i]["lsFilePath"].ToString());
				// Single quotes are doubled so that the path is valid inside the filter literal, and
				// the like pattern characters [ ] * % are put in brackets so they match themselves.
				sFileNameToUpload = GetElementFromDataTable(dtUploadData,"UploadFileName","FullPath like '" + System.Text.RegularExpressions.Regex.Replace(drPositions[i]["lsFilePath"].ToString(), @"[\[\]*%]", "[$0]").Replace("'","''") + "'");
				// The file name found in the upload table ties this photo element to the file that
				// is uploaded.
				objXMLW.WriteElementString("filename", sFileNameToUpload);

				objXMLW.WriteElementString("printquantity", drPositions[i]["lsQty"].ToString());
				objXMLW.WriteElementString("originalfilename", fileInfo.Name.ToString());
				
				objXMLW.WriteEndElement();

				// only close tags of product if last photo or next ArticleNr
				if (i != drPositions.Length-1)
				{
					if (i+1 < drPositions.Length && drPositions[i+1]["lsArticleNr"].ToString() != sArticleNrCurrent)
					{
						objXMLW.WriteEndElement(); // Close PHOTOS
						objXMLW.WriteEndElement(); // Close PRODUCT
					}
				}
				else
				{
					objXMLW.WriteEndElement(); // Close PHOTOS
					objXMLW.WriteEndElement(); // Close PRODUCT
				}
			}

			objXMLW.WriteEndElement(); // Close PRODUCTS

			objXMLW.WriteEndElement(); // Close ORDER
			objXMLW.WriteEndElement(); // Close COMMUNICATION
			objXMLW.WriteEndDocument();

			objXMLW.Flush();
			objXMLW.Close();

			
			// The writer is closed before this point, so the complete file is read back into the
			// returned document.
			XmlTextReader reader = new XmlTextReader(FileName);
			XmlDocument objXMLR = new XmlDocument();
			objXMLR.Load(reader);
			reader.Close();

			// Only on this path does UploadData receive the filled table.
			UploadData = dsUploadData;
			
			return objXMLR;
		}

	}
}
