/*
 * Builds the default DataSets that the application keeps as XML files in the per-user application
 * data folder, reads them back or creates them on first use, and saves edited copies. GetDataSet
 * is the main entry point. For most AppFiles values it reads the matching file or, when the file
 * is missing, builds a default with one of the Create methods and writes it. The price list can
 * instead be fetched online, falling back to an existing file or to the copy shipped with the
 * program. CheckAndCreateDirectoriesAndFiles prepares the folder, usersettings.xml with its custom
 * folder rows, and the first price list copy. The update methods download an updater executable
 * when the server version differs and start it, and WriteVersionNumber records the product version
 * next to the executable.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Handles all application settings - like usersettings, pricelist, etc....
	/// </summary>
	public class AppSettings
	{
		/// <summary>
		/// Selects which data set GetDataSet builds or SaveDataSet writes; OrderHistory has no case
		/// in either switch, so it yields an empty DataSet and is never saved.
		/// </summary>
		public enum AppFiles
		{
			Settings,
			UserData,
			PrizeList,
			ApplicationParameters,
			OrderTemplate,
			OrderHistory
		}

		/// <summary>
		/// Chooses the base folder in SaveToFile and GetFromFile_EX: AllUsers maps to the common
		/// application data folder and CurrentUser to the per-user one, each with a calvato
		/// subfolder.
		/// </summary>
		public enum AccessType
		{
			AllUsers,
			CurrentUser
		}

		public AppSettings()
		{
			
		}

		/// <summary>
		/// Holds all settings wich are relevant for the application (like URL to PrizeListWebService, etc...)
		/// </summary>
		public static DataSet CreateApplicationParameters()
		{
			// Returns a new in-memory set with four lookup tables on each call; nothing is written
			// here, since GetDataSet writes it to appsettings.xml. Every column is added without a
			// type, so values are stored as strings: true becomes "True" and 1 becomes "1".
			DataSet mySettings = new DataSet("ApplicationParameters");
			
			// delivery data
			DataTable deliveryNetStores = mySettings.Tables.Add("deliverynetstore");
			// Two store rows keyed by id 1 and 2; both rows are filled before being added, so the
			// table order is 1, 2.
			deliveryNetStores.Columns.Add("id");
			deliveryNetStores.Columns.Add("netstore");
			DataRow deliveryStoreRow = deliveryNetStores.NewRow();
			deliveryStoreRow["id"] = 1;
			deliveryStoreRow["netstore"] = "Firma lanvetix im Einkaufszentrum in Musterstadt";
			DataRow deliveryStoreRow2 = deliveryNetStores.NewRow();
			deliveryStoreRow2["id"] = 2;
			deliveryStoreRow2["netstore"] = "Firma lanvetix im Gewerbepark in Beispieldorf";
			deliveryNetStores.Rows.Add(deliveryStoreRow);
			deliveryNetStores.Rows.Add(deliveryStoreRow2);

			// countries
			DataTable countries = mySettings.Tables.Add("countrycode");
			// The currency column holds an id from the currencies table below. AT, DE and IT use
			// 0, which maps to the euro row, while CH and LI use 4, which maps to SFR. A new
			// currency value needs a matching currencies row.
			countries.Columns.Add("id");
			countries.Columns.Add("code");
			countries.Columns.Add("country");
			countries.Columns.Add("currency");
			DataRow countryItem1 = countries.NewRow();
			countryItem1["id"] = 1;
			countryItem1["code"] = "AT";
			countryItem1["country"] = "\x00D6sterreich";
			countryItem1["currency"] = 0;
			countries.Rows.Add(countryItem1);
			DataRow countryItem2 = countries.NewRow();
			countryItem2["id"] = 2;
			countryItem2["code"] = "DE";
			countryItem2["country"] = "Deutschland";
			countryItem2["currency"] = 0;
			countries.Rows.Add(countryItem2);
			DataRow countryItem3 = countries.NewRow();
			countryItem3["id"] = 3;
			countryItem3["code"] = "CH";
			countryItem3["country"] = "Schweiz";
			countryItem3["currency"] = 4;
			countries.Rows.Add(countryItem3);
			DataRow countryItem4 = countries.NewRow();
			countryItem4["id"] = 4;
			countryItem4["code"] = "LI";
			countryItem4["country"] = "Liechtenstein";
			countryItem4["currency"] = 4;
			countries.Rows.Add(countryItem4);
			DataRow countryItem5 = countries.NewRow();
			countryItem5["id"] = 5;
			countryItem5["code"] = "IT";
			countryItem5["country"] = "Italien";
			countryItem5["currency"] = 0;
			countries.Rows.Add(countryItem5);

			// payment methodes
			DataTable paymentMethodes = mySettings.Tables.Add("paymentmethode");
			// atDelivery and atPickUp are 1/0 flags; among the rows below only id 4 has atDelivery
			// 0. Rows are added in the order 5, 6, 8, 9, 4, 3, which becomes the table order
			// rather than id order.
			paymentMethodes.Columns.Add("id");
			paymentMethodes.Columns.Add("payment");
			paymentMethodes.Columns.Add("descr");
			paymentMethodes.Columns.Add("qenta");
			paymentMethodes.Columns.Add("imageURL");
			paymentMethodes.Columns.Add("atDelivery");
			paymentMethodes.Columns.Add("atPickUp");

			DataRow payMeth1 = paymentMethodes.NewRow();
			payMeth1["id"] = 5;
			payMeth1["payment"] = "Lastschrift";
			payMeth1["descr"] = "Wir buchen den Rechnungsbetrag bei Auftragserteilung von Ihrem Girikonto ab.";
			payMeth1["qenta"] = true;
			payMeth1["imageURL"] = "images/hobex_lastschrift.gif";
			payMeth1["atDelivery"] = 1;
			payMeth1["atPickUp"] = 1;
			paymentMethodes.Rows.Add(payMeth1);

			DataRow payMeth2 = paymentMethodes.NewRow();
			payMeth2["id"] = 6;
			payMeth2["payment"] = "Kreditkarte";
			payMeth2["descr"] = "Sichere Bezahlung mit VISA oder MasterCard.";
			payMeth2["qenta"] = true;
			payMeth2["imageURL"] = "images/kreditkarten.gif";
			payMeth2["atDelivery"] = 1;
			payMeth2["atPickUp"] = 1;
			paymentMethodes.Rows.Add(payMeth2);

			DataRow payMeth4 = paymentMethodes.NewRow();
			payMeth4["id"] = 8;
			payMeth4["payment"] = "Kreditkarte mit Karteninhaberauthentifizierung";
			payMeth4["descr"] = "Sichere Bezahlung mit MasterCard SecureCode / Verified by VISA.";
			payMeth4["qenta"] = true;
			payMeth4["imageURL"] = "images/kreditkarten_secure.gif";
			payMeth4["atDelivery"] = 1;
			payMeth4["atPickUp"] = 1;
			paymentMethodes.Rows.Add(payMeth4);

			DataRow payMeth5 = paymentMethodes.NewRow();
			payMeth5["id"] = 9;
			payMeth5["payment"] = "Vorkasse";
			payMeth5["descr"] = "Vorkasse";
			payMeth5["qenta"] = false;
			payMeth5["imageURL"] = "";
			payMeth5["atDelivery"] = 1;
			payMeth5["atPickUp"] = 1;
			paymentMethodes.Rows.Add(payMeth5);

			DataRow payMeth3 = paymentMethodes.NewRow();
			payMeth3["id"] = 4;
			payMeth3["payment"] = "Bar bei Selbstabholung";
			payMeth3["descr"] = "Sie holen Ihre Bilder direkt bei uns ab.";
			payMeth3["qenta"] = false;
			payMeth3["imageURL"] = "";
			payMeth3["atDelivery"] = 0;
			payMeth3["atPickUp"] = 1;
			paymentMethodes.Rows.Add(payMeth3);

			DataRow payMeth6 = paymentMethodes.NewRow();
			payMeth6["id"] = 3;
			payMeth6["payment"] = "Rechnung";
			payMeth6["descr"] = "Sie überweisen uns den Rechnungsbetrag innerhalb von 7 Tagen nach Erhalt Ihrer Bestellung.";
			payMeth6["qenta"] = false;
			payMeth6["imageURL"] = "";
			payMeth6["atDelivery"] = 1;
			payMeth6["atPickUp"] = 1;
			paymentMethodes.Rows.Add(payMeth6);
			
			// currencies
			DataTable currencies = mySettings.Tables.Add("currencies");
			// Ids 0 and 4 are the values referenced by the currency column of countrycode; they
			// are not consecutive, so look rows up by id, not by row index.
			currencies.Columns.Add("id");
			currencies.Columns.Add("currency");
			DataRow currencyItem0 = currencies.NewRow();
			currencyItem0["id"] = 0;
			currencyItem0["currency"] = "€";
			currencies.Rows.Add(currencyItem0);

			DataRow currencyItem1 = currencies.NewRow();
			currencyItem1["id"] = 4;
			currencyItem1["currency"] = "SFR";
			currencies.Rows.Add(currencyItem1);

			return mySettings;
		}

		/// <summary>
		/// This table holds order relevant data and is saved in user.xml
		/// </summary>
		/// <returns></returns>
		public static DataSet CreateOrderTemplate()
		{
			// Builds a fresh order set with a single OrderData row; GetDataSet returns this for
			// OrderTemplate without reading any file.
			DataSet orderTemp = new DataSet("Order");

			//http://www.w3.org/TR/xml-schema-2/#built-in-datatypes

			DataTable orderData = orderTemp.Tables.Add("OrderData");
			orderData.Columns.Add("username");
			orderData.Columns.Add("userpassword");
			orderData.Columns.Add("ftpusername");
			orderData.Columns.Add("consumerid");
			orderData.Columns.Add("consumerfirm");
			orderData.Columns.Add("consumertitle");
			orderData.Columns.Add("consumerfirstname");
			orderData.Columns.Add("consumerlastname");
			orderData.Columns.Add("consumerstreetline1");
			orderData.Columns.Add("consumercountry");
			orderData.Columns.Add("consumerpostalcode");
			orderData.Columns.Add("consumercity");
			orderData.Columns.Add("consumertelephone");
			orderData.Columns.Add("consumerfax");
			orderData.Columns.Add("consumermobile");
			orderData.Columns.Add("consumeremail");
			orderData.Columns.Add("consumerhomepage");
			orderData.Columns.Add("consumeruid");
			orderData.Columns.Add("consumerlanguage");

			orderData.Columns.Add("deliverymethod");
			orderData.Columns.Add("deliverynetstore");
			orderData.Columns.Add("deliveryid");
			orderData.Columns.Add("deliveryfirm");
			orderData.Columns.Add("deliverytitle");
			orderData.Columns.Add("deliveryfirstname");
			orderData.Columns.Add("deliverylastname");
			orderData.Columns.Add("deliverystreetline1");
			orderData.Columns.Add("deliverycountry");
			orderData.Columns.Add("deliverypostalcode");
			orderData.Columns.Add("deliverycity");
			orderData.Columns.Add("deliverytelephone");
			orderData.Columns.Add("deliveryfax");
			orderData.Columns.Add("deliverymobile");
			orderData.Columns.Add("deliveryemail");
			orderData.Columns.Add("deliveryhomepage");

			orderData.Columns.Add("paymentmethod");
			orderData.Columns.Add("paymentbankcountry");
			orderData.Columns.Add("paymentbankname");
			orderData.Columns.Add("paymentbanknumber");
			orderData.Columns.Add("paymentbankaccount");
			orderData.Columns.Add("paymentccnumber");
			orderData.Columns.Add("paymentccmonth");
			orderData.Columns.Add("paymentccyear");

			orderData.Columns.Add("couponcode");
			orderData.Columns.Add("dealernumber");
			orderData.Columns.Add("consumerpromotion");
			orderData.Columns.Add("promotion");
			
			// Every column is set to an empty string, so readers find "" rather than DBNull in any
			// field.
			DataRow row = orderData.NewRow();
			foreach (DataColumn column in orderData.Columns)
			{
				row[column.ColumnName] = "";
			}
			orderData.Rows.Add(row);
			// AcceptChanges marks the blank row as Unchanged, so the set's HasChanges stays false
			// until a caller edits a field.
			orderData.AcceptChanges();
			return orderTemp;
		}

		/// <summary>
		/// Returns session specific user settings
		/// </summary>
		/// <returns></returns>
		public static DataSet GetUserSettings()
		{
			// Default contents of usersettings.xml: an Update table and an Options table with one
			// row each. The CustomFolders table is not part of it;
			// CheckAndCreateDirectoriesAndFiles adds it later.
			DataSet usersett = new DataSet("UserSettings");
			DataTable updateTable = usersett.Tables.Add("Update");
			DataTable optionsTable = usersett.Tables.Add("Options");

			optionsTable.Columns.Add("PictureQuality");
			optionsTable.Columns.Add("ProxyServer");
			optionsTable.Columns.Add("ProxyServerPort");

			updateTable.Columns.Add("AutoUpdate");
			updateTable.Columns.Add("LastUpdate");
			DataRow updateRow = updateTable.NewRow();
			updateRow["AutoUpdate"] = true;
			updateRow["LastUpdate"] = "";
			updateTable.Rows.Add(updateRow);

			// Only PictureQuality is set; ProxyServer and ProxyServerPort stay DBNull, and
			// WriteXml leaves null columns out of the written row.
			DataRow optRow = optionsTable.NewRow();
			optRow["PictureQuality"] = 1;

			optionsTable.Rows.Add(optRow);

			return usersett;
		}

		/// <summary>
		/// User Application settings
		/// </summary>
		/// <returns></returns>
		public static DataSet CreateSettings()
		{
			// Returns a set holding one Proxy table with three untyped columns and no rows.
			DataSet mySettings = new DataSet("Settings");

			#region Proxy Informations

			DataTable proxy = mySettings.Tables.Add("Proxy");
			proxy.Columns.Add("ipAddress");
			proxy.Columns.Add("name");
			proxy.Columns.Add("port");

			#endregion

			return mySettings;
		}

		/// <summary>
		/// Creates the table holding the custom folders per product group
		/// </summary>
		/// <returns></returns>
		public static DataTable CreateCustomFoldersTable()
		{
			// A standalone table not attached to any set, so CheckAndCreateDirectoriesAndFiles can
			// add it to a loaded usersettings set; a DataTable can belong to only one DataSet.
			DataTable folders = new DataTable("CustomFolders");
			folders.Columns.Add("productgroup");
			folders.Columns.Add("folderName");
			return folders;
		}

		/// <summary>
		/// Creates user account information
		/// </summary>
		/// <returns></returns>
		public static DataSet CreateUserData()
		{
			// One User row with an empty name and password; AcceptChanges on the whole set leaves
			// it Unchanged. GetDataSet writes this to user.xml when that file is missing.
			DataSet userData = new DataSet("UserData");
			DataTable dtUser = userData.Tables.Add("User");
			dtUser.Columns.Add("UserName");
			dtUser.Columns.Add("Password");
			DataRow row = dtUser.NewRow();
			row["UserName"] = "";
			row["Password"] = "";
			dtUser.Rows.Add(row);
			userData.AcceptChanges();
			return userData;
		}

		/// <summary>
		/// Ensures the per-user calvato folder exists, along with a usersettings.xml that has a
		/// CustomFolders table and default folder rows, plus a price list copy. Each change to
		/// usersettings.xml is written to disk immediately, so a later GetDataSet(Settings) sees
		/// it.
		/// </summary>
		public static void CheckAndCreateDirectoriesAndFiles()
		{
			string userDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato\";

			if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato"))
			{
				System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato");
			}

			// create usersettings.xml
			DataSet setData = new DataSet();
			// A missing file gets the GetUserSettings defaults written first; otherwise the
			// existing file is read into the empty set.
			if (!System.IO.File.Exists(userDataPath + @"\usersettings.xml"))
			{
				setData = AppSettings.GetUserSettings();
				setData.WriteXml(userDataPath + @"\usersettings.xml");
			}
			else setData.ReadXml(userDataPath + @"\usersettings.xml");

			// Must run before the Select below, because Tables["CustomFolders"] returns null when
			// the table is absent and the Select would then throw. A file read without that table
			// gets an empty one added and saved.
			if (!setData.Tables.Contains("CustomFolders"))
			{
				DataTable folders = CreateCustomFoldersTable();
				setData.Tables.Add(folders);
				setData.WriteXml(userDataPath + @"usersettings.xml");
			}

			// Check if the CustomFolders container already contains the default calvato Projekte folder... if not... insert it..
			DataRow[] foldersResult = setData.Tables["CustomFolders"].Select(@"FolderName like '%Eigene calvato Projekte'");
			// The LIKE pattern matches any folderName ending in the project folder name, so a
			// matching row under any parent path counts as present. If none matches, the folder is
			// created and two rows, for product groups 015-003 and 015-004, are added that both
			// point to it.
			if (foldersResult.Length <= 0)
			{
				if (!System.IO.Directory.Exists(calvatoFiles))
				{
					System.IO.Directory.CreateDirectory(calvatoFiles);
				}
				DataRow newRow = setData.Tables["CustomFolders"].NewRow();
				newRow["productgroup"] = "015-003";
				newRow["folderName"] = calvatoFiles;
				setData.Tables["CustomFolders"].Rows.Add(newRow);

				DataRow newRow2 = setData.Tables["CustomFolders"].NewRow();
				newRow2["productgroup"] = "015-004";
				newRow2["folderName"] = calvatoFiles;
				setData.Tables["CustomFolders"].Rows.Add(newRow2);

				setData.WriteXml(userDataPath + @"usersettings.xml");
			}

			// create pricelist.xml
			if (!System.IO.File.Exists(userDataPath + @"\pricelist.xml"))
			{
				// The shipped price list next to the executable is copied only when no per-user
				// copy exists, and overwrite is false. A missing source or a copy error is not
				// rethrown; the user only sees a warning asking for a manual price list update and
				// a restart.
				try
				{
					System.IO.File.Copy(Application.StartupPath + @"\pricelist.xml", userDataPath + @"\pricelist.xml", false);
				}
				catch
				{
					MessageBox.Show("Bitte stellen Sie eine Internetverbindung her (falls erforderlich) und versuchen Sie ein manuelles Update der Preisliste. Nach dem Update der Preisliste ist ein Neustart von calvato erforderlich.", "Es konnte keine Preisliste gefunden werden!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Path of the default project folder: the Documents folder joined with "Eigene calvato
		/// Projekte". It is computed on each read, and nothing is created here.
		/// </summary>
		public static string calvatoFiles
		{
			get
			{
				return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Eigene calvato Projekte");
			}
		}

		#region Get Application generic data sets
		/// <summary>
		/// Shortcut for GetDataSet with MustUpdate false, so the price list is fetched online only
		/// when pricelist.xml is missing.
		/// </summary>
		public DataSet GetDataSet(AppFiles FileType)
		{
			return GetDataSet(FileType, false);
		}

		/// <summary>
		/// Returns the set for FileType from the per-user calvato folder. sPath ends with a
		/// backslash, so file names are appended directly. MustUpdate only matters for PrizeList,
		/// and types without a case, such as OrderHistory, return the empty default set. The folder
		/// is not created here, and WriteXml into a missing folder throws.
		/// </summary>
		public DataSet GetDataSet(AppFiles FileType, bool MustUpdate)
		{
			string sPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato\";
			DataSet set = new DataSet();	// default set
			proxyGetData fetchData;
			switch (FileType)
			{
					// read the appsettings.xml
				case AppFiles.ApplicationParameters:

					// fetch data set from file
					if (System.IO.File.Exists(sPath + @"appsettings.xml"))
					{
						// An existing file always wins; the defaults are used only to create the
						// file the first time, so new default rows never reach an existing
						// appsettings.xml.
						set.ReadXml(sPath + @"appsettings.xml");
					}
						// create new data set and save to file
					else
					{
						set = CreateApplicationParameters();
						set.WriteXml(sPath + @"appsettings.xml");
					}

					break;

				case AppFiles.UserData:

					// fetch data set from file
					if (System.IO.File.Exists(sPath + @"user.xml"))
					{
						set.ReadXml(sPath + @"user.xml");
					}
						// create new data set and save to file
					else
					{
						// The blank user row is written at once, so later reads find user.xml.
						set = AppSettings.CreateUserData();
						set.WriteXml(sPath + @"user.xml");
					}
					break;

				case AppFiles.PrizeList:

					// data must be refreshed or file wasn't found
					if (MustUpdate || !System.IO.File.Exists(sPath + @"pricelist.xml"))
					{
						// Online fetch path, taken when MustUpdate is true or pricelist.xml is
						// absent. set is replaced only when GetOnlinePrizeList returns, so a
						// failed fetch leaves it with zero tables.
						try
						{
							fetchData = new proxyGetData();
							set = fetchData.GetOnlinePrizeList();
							set.WriteXml(sPath + @"pricelist.xml");
						}
						catch (System.Net.WebException webex)
						{
							// A network error keeps any earlier file: the Tables.Count check
							// rereads pricelist.xml only when nothing was fetched, so a fetched
							// set whose WriteXml failed is returned as is.
							MessageBox.Show("Es ist ein Fehler bei der Verbindung mit dem  Update Server aufgetreten. Bitte überprüfen Sie die Proxy-Einstellungen  im Internet Explorer und starten Sie calvato erneut!\n\nDetails:\n" + webex.Message, "Fehler beim Update der Preisliste", MessageBoxButtons.OK, MessageBoxIcon.Error);
							// an older price list is used until the update succeeds
							if (set.Tables.Count == 0 && System.IO.File.Exists(sPath + @"pricelist.xml")) set.ReadXml(sPath + @"pricelist.xml");
						}
						catch
						{
							// if no file was found try to use old sample file
							if (!System.IO.File.Exists(sPath + @"pricelist.xml") && System.IO.File.Exists(Application.StartupPath + @"\pricelist.xml"))
							{
								// Any other error falls back to the shipped copy, which is copied
								// only if no per-user file exists; the next line then reads
								// whichever file is present. If neither exists, the empty set is
								// returned.
								System.IO.File.Copy(Application.StartupPath + @"\pricelist.xml", sPath + @"\pricelist.xml", false);
							}
							if (set.Tables.Count == 0 && System.IO.File.Exists(sPath + @"pricelist.xml")) set.ReadXml(sPath + @"pricelist.xml");
						}

					}

						// fetch from existing file
					else
					{
						// Normal path: read the cached list without contacting the server.
						set.ReadXml(sPath + @"pricelist.xml");
					}
					break;

				case AppFiles.OrderTemplate:
					
					// Never read from disk: each call yields a new blank order.
					set = AppSettings.CreateOrderTemplate();
					break;

				case AppFiles.Settings:

					// fetch data set from file
					if (System.IO.File.Exists(sPath + @"usersettings.xml"))
					{
						set.ReadXml(sPath + @"usersettings.xml");
					}
						// create new data set and save to file
					else
					{
						set = AppSettings.GetUserSettings();
						set.WriteXml(sPath + @"usersettings.xml");
					}
					break;
			}
			return set;
		}
		#endregion

		#region Save Application generic data sets
		/// <summary>
		/// Only UserData and Settings are written, both to the per-user folder as user.xml and
		/// usersettings.xml; any other FileType is ignored without error.
		/// </summary>
		public static void SaveDataSet(AppFiles FileType, DataSet DataToSave)
		{
			switch (FileType)
			{
				case AppFiles.UserData:
					SaveToFile("user.xml", AccessType.CurrentUser, DataToSave);
					break;

				case AppFiles.Settings:
					SaveToFile("usersettings.xml", AccessType.CurrentUser, DataToSave);
					break;
			}
		}
		#endregion

		/// <summary>
		/// Gets data for your application. If System.AppData or System.Local store does not
		/// contain your desired data the sample will be saved to system.
		/// </summary>
		/// <param name="FileName">Name of the file to save.</param>
		/// <param name="ProtectionLevel">Where to save the file.</param>
		/// <param name="DefaultData">The sample data as a dataset which will be saved if data was not found.</param>
		/// <param name="MustUpdate">Recreate and save the sample data set (useful to reset user specific settings...)</param>
		/// <returns></returns>
		private DataSet GetFromFile_EX(string FileName, AccessType ProtectionLevel, DataSet DefaultData, bool MustUpdate)
		{
			// Generic read with defaults: chooses a folder by ProtectionLevel, writes DefaultData
			// there when the file is missing or MustUpdate is set, then reads the file back. Any
			// exception ends in a message box and an empty returned set.
			DataSet returnVal = new DataSet();

			// Both AccessType cases overwrite this value before it is used.
			string saveLocation = Application.StartupPath;

			try
			{
				// A failure to create the common folder is swallowed here; a later write there
				// then fails and falls back to the per-user folder.
				if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\calvato"))
				{
					try
					{
						System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\calvato");
					}
					catch
					{
						// some windows versions does not provide access to common application data...
					}
				}

				if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato"))
				{
					System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato");
				}

				switch (ProtectionLevel)
				{
					case AccessType.AllUsers:
						saveLocation = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\calvato";
						break;

					case AccessType.CurrentUser:
						saveLocation = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\calvato";
						break;
				}
				
				// save sample data to appdata
				if (!System.IO.File.Exists(saveLocation + @"\" + FileName) || MustUpdate)
				{
					// "(if file was not found / wants to update) AND is filename == filewith newest pricelist data"
					if (FileName == "pricelist.xml")
					{
						// DefaultData must contain newest informations from webservice
						try
						{
							// For pricelist.xml the caller's DefaultData is replaced by the online
							// list. A fetch error reaches the outer catch, so nothing is written
							// and an empty set comes back.
							proxyGetData fetchData = new proxyGetData();
							DefaultData = fetchData.GetOnlinePrizeList();
							// user requests for update...
							if (MustUpdate)
							{
								// The success box is shown only for an explicit update, and it
								// appears before the file is written.
								MessageBox.Show("Die Preisliste wurde erfolgreich aktualisiert!", "Preisliste aktualisiert", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
							// something else happened
						catch (System.Exception Ex)
						{
							throw Ex;
						}
					}
					try
					{
						// If writing to the chosen folder fails, for example because the common
						// folder could not be created, the data goes to the per-user folder
						// instead and is read back from there.
						DefaultData.WriteXml(saveLocation + @"\" + FileName);
					}
					catch
					{
						saveLocation = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\calvato";
						DefaultData.WriteXml(saveLocation + @"\" + FileName);
					}
				}


				// use existing file
				if (System.IO.File.Exists(saveLocation + @"\" + FileName))
				{
					// Reads from saveLocation, which the write fallback above may have changed.
					returnVal.ReadXml(saveLocation + @"\" + FileName);
				}

			}
			catch (System.Exception ex)
			{
				MessageBox.Show("Fehler:\n" + ex.Message);
			}
			return returnVal;
		}

		/// <summary>
		/// Creates the target calvato folder if needed and writes the set, replacing any existing
		/// file. Every exception is swallowed, so callers get no sign that a save failed.
		/// </summary>
		private static void SaveToFile(string FileName, AccessType FileAccessType, DataSet DataToSave)
		{
			try
			{
				switch (FileAccessType)
				{
					case AccessType.CurrentUser:

						if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato"))
						{
							System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato");
						}
						DataToSave.WriteXml(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\calvato\" + FileName);
						break;
					case AccessType.AllUsers:
						
						if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\calvato"))
						{
							System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\calvato");
						}
						DataToSave.WriteXml(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\calvato\" + FileName);
						break;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// This procedure checks for a new version of the updater application. If it does not find an updater it will automatically download one. If it
		/// detects a new updater app version on the server it will download and use it. In case the searched updater was found the application is updated
		/// as well.
		/// </summary>
		public void ApplicationUpdate(bool ShowUpdater)
		{
			// first download the updater with not quiet visible messages
			if (ioCommunicator.IsConnectedToInternet())
			{
				// Without a connection nothing is downloaded, and only a visible update request
				// gets the offline warning. A failed download is ignored here because
				// DownloadUpdater shows its own message; the File.Exists check decides what
				// follows.
				try
				{
					DownloadUpdater(Application.StartupPath + "\\ndupdate.exe");
				}
				catch
				{
				}
				// updater exists -> call it!
				if (System.IO.File.Exists(Application.StartupPath + "\\ndupdate.exe"))
				{
					try
					{
						// should the updater app be visible - yes no
						if (ShowUpdater)
						{
                            // Visible mode starts the updater with no arguments; otherwise it gets
                            // /silentupdate. Process.Start returns without waiting for the updater
                            // to finish.
                            System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "ndupdate.exe"));
						}
						else
						{
                            System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "ndupdate.exe"), "/silentupdate");
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("Bei der Programm-Aktualisierung ist ein Fehler aufgetreten.\n\nDetails:\n" + ex.Message, "Fehler beim Programmupdate", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				else
				{
					if (MessageBox.Show("Das Update-Programm \"ndupdate.exe\" wurde nicht gefunden!\nSoll das Update-Programm jetzt vom Server geladen werden?", "ndupdate herunterladen?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes )
					{
						// After a confirmed download the method calls itself, so the user is asked
						// again each time the file is still missing, until it appears or they
						// decline.
						DownloadUpdater(Application.StartupPath + "\\ndupdate.exe");
						ApplicationUpdate(ShowUpdater);
					}
					else
					{
						MessageBox.Show("Das Update wurde abgebrochen", "Update abgebrochen", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			else if (ShowUpdater)
			{
				MessageBox.Show("Sie haben derzeit keine Internetverbindung. Bitte stellen Sie die Verbindung her und versuchen das Update erneut!", "Computer ist Offline", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// This procedure downloads the updater application from the http server unless the server version matches and the updater already exists.
		/// </summary>
		private void DownloadUpdater(string fullApplicationPath)
		{
			// no internet... let's go!
			if (!ioCommunicator.IsConnectedToInternet())
			{
				// An offline check here shows its own warning and skips the download.
				MessageBox.Show("Bitte stellen Sie zuerst die Verbindung mit dem Internet her!", "Keine Verbindung!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try
			{
				// create webservice instance
				calvato.wsUpdate.update updtSvc = new calvato.wsUpdate.update();
				DataSet verSet = updtSvc.Version();
				// The server version is the first cell of the first table returned by Version().
				string referencedVersion = verSet.Tables[0].Rows[0][0].ToString();

				string currentVersion = System.Reflection.Assembly.GetExecutingAssembly().FullName.Split(',')[1].Split('=')[1];

				System.Net.WebClient wCli = new System.Net.WebClient();

				// if version was up to date and updater exists....
				if (referencedVersion == currentVersion && System.IO.File.Exists(fullApplicationPath))
				{
					// The download is skipped only when the versions match and the updater file
					// exists; a mismatch or a missing file triggers a download that overwrites the
					// existing file.
					return;
				}
				// The URL comes from the calvato.UpdaterUrl app setting, with a built-in fallback
				// address when that key is absent.
				wCli.DownloadFile(System.Configuration.ConfigurationManager.AppSettings["calvato.UpdaterUrl"] ?? "http://download.updates.example/download/current/ndupdate.exe", fullApplicationPath);
			}
			catch (Exception ex)
			{
				// Errors are shown but not rethrown, so ApplicationUpdate's try around the first
				// call never sees them.
				MessageBox.Show("Bei der Verbindung mit dem Update-Server ist ein Fehler aufgetreten.\nPrüfen Sie bitte Ihre Internet-Verbindung und versuchen Sie den Vorgang erneut!\n\nDetails:\n" + ex.Message, "Fehler bei der Verbindung.", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Writes the current calvato version number into the version.xml file. This file is located in the \Application\calvato\ installation path 
		/// and is necessary to load the right server updater files. (see also serverside webservice).
		/// </summary>
		public static void WriteVersionNumber()
		{
			string FullVersion = Application.ProductVersion;

			DataSet version = new DataSet("calvato");
			version.Tables.Add("version");
			version.Tables["version"].Columns.Add("FullVersion");
			version.Tables["version"].Columns.Add("Major");
			version.Tables["version"].Columns.Add("Minor");
			version.Tables["version"].Columns.Add("Build");

			DataRow row = version.Tables["version"].NewRow();
			row[0] = FullVersion;
			row[1] = FullVersion.Split('.')[0];
			row[2] = FullVersion.Split('.')[1];
			row[3] = FullVersion.Split('.')[2];
			version.Tables["version"].Rows.Add(row);
			try
			{
				version.WriteXml(Application.StartupPath + "\\version.xml");
			}
			catch
			{
			}
		}
	}
}
