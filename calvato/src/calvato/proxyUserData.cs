/*
 * Handles login checks, password reminders and address lists against the user web service. It
 * caches the login and the addresses as DataSet XML files under the roaming application data
 * folder. user.xml holds one row of UserName and Password, where the password is the hash the
 * service accepted. Methods that compare passwords accept either the plain password or that stored
 * hash: input equal to the stored value is used as is, and anything else is hashed first.
 */
using System;
using System.Data;
using System.IO;

namespace calvato
{
	// wrapper for the user web service; caches login and addresses in the application data folder
	public class proxyUserData
	{
		private string isUserPath;
		/// <summary>
		/// Shared service proxy used by checkPwd and the pass-through methods; RequestPassword and
		/// getAddresses create their own.
		/// </summary>
		private calvato.wsUser.User ioUser = null;

		public proxyUserData()
		{
			ioUser = new calvato.wsUser.User();
			isUserPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\calvato\\user.xml";
		}

		public bool RequestPassword(string UserName)
		{
			bool result;
			calvato.wsUser.User service = new calvato.wsUser.User();
			result = service.sendPwd(UserName);
			service = null;
			return result;
		}

		public string getUserName()
		{
			string result = "";
			FileInfo file = new FileInfo(isUserPath);
			// Only the first row of the first table is read, and a missing file yields an empty
			// string.
			if (file.Exists)
			{
				DataSet ds = new DataSet();
				ds.ReadXml(isUserPath);
				result = ds.Tables[0].Rows[0]["UserName"].ToString();
				ds.Dispose();
				ds = null;
			}
			return result;
		}

		public string getPassword()
		{
			string result = "";
			FileInfo file = new FileInfo(isUserPath);
			if (file.Exists)
			{
				DataSet ds = new DataSet();
				ds.ReadXml(isUserPath);
				result = ds.Tables[0].Rows[0]["Password"].ToString();
				ds.Dispose();
				ds = null;
			}
			return result;
		}

		public void setData(string psUser, string psPassword)
		{
			FileInfo file = new FileInfo(isUserPath);
			DataSet ds = new DataSet("User");
			// An existing file is updated in its first row only; otherwise a new one-row User
			// table is built.
			if (file.Exists)
			{
				ds.ReadXml(isUserPath);
				ds.Tables[0].Rows[0]["UserName"] = psUser;
				ds.Tables[0].Rows[0]["Password"] = psPassword;
			}
			else
			{
				ds.Tables.Add(new DataTable("User"));
				ds.Tables["User"].Columns.Add(new DataColumn("UserName"));
				ds.Tables["User"].Columns.Add(new DataColumn("Password"));
				DataRow row = ds.Tables["User"].NewRow();
				row["UserName"] = psUser;
				row["Password"] = psPassword;
				ds.Tables["User"].Rows.Add(row);
			}
			ds.WriteXml(isUserPath);
			file = null;
		}

		// checks the login online or against the locally stored data
		public bool checkPwd(string psUser, string psPassword, bool pbOnline)
		{
			bool result = false;
			string hashed = null;
			if (pbOnline)
			{
				// the stored password is already hashed
				if (getPassword() != psPassword)
				{
					hashed = passwordHasher(psPassword);
				}
				else
				{
					hashed = psPassword;
				}
				// On success, user.xml is rewritten from scratch with this user and the hashed
				// password, replacing any earlier login.
				result = ioUser.chkPassword(psUser, hashed);
				if (result)
				{
					DataSet ds = new DataSet("User");
					ds.Tables.Add(new DataTable("User"));
					ds.Tables[0].Columns.Add(new DataColumn("UserName"));
					ds.Tables[0].Columns.Add(new DataColumn("Password"));
					DataRow row = ds.Tables[0].NewRow();
					row["UserName"] = psUser;
					row["Password"] = hashed;
					ds.Tables[0].Rows.Add(row);
					ds.WriteXml(isUserPath);
				}
			}
			else
			{
				FileInfo file = new FileInfo(isUserPath);
				// The offline check compares against the cached row, and without a cached file the
				// result stays false.
				if (file.Exists)
				{
					DataSet ds = new DataSet();
					ds.ReadXml(isUserPath);
					if (getPassword() != psPassword)
					{
						hashed = passwordHasher(psPassword);
					}
					else
					{
						hashed = psPassword;
					}
					if (psUser == ds.Tables[0].Rows[0]["UserName"].ToString() && hashed == ds.Tables[0].Rows[0]["Password"].ToString())
					{
						result = true;
					}
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		// loads the user's addresses from the service or the local cache and appends an empty "new address" row
		public DataSet getAddresses(string psUser, string psPassword, bool pbRefresh)
		{
			DataSet ds = new DataSet();
			string addressPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\calvato\\Address.xml";
			FileInfo file = new FileInfo(addressPath);
			try
			{
				// Without a connection, the refresh request is dropped, so the cached file is read
				// instead.
				if (!ioCommunicator.IsConnectedToInternet())
				{
					pbRefresh = false;
				}
				if (pbRefresh)
				{
					if (getPassword() != psPassword)
					{
						psPassword = passwordHasher(psPassword);
					}
					calvato.wsUser.User service = new calvato.wsUser.User();
					ds = service.getAddresses(psUser, psPassword);
					// The cache is replaced only when the service returns at least one table. The
					// placeholder row added below is not part of what gets written.
					if (ds.Tables.Count > 0)
					{
						if (file.Exists)
						{
							file.Delete();
						}
						file = null;
						ds.WriteXml(addressPath);
					}
				}
			}
			catch
			{
			}
			// If the refresh threw or returned no tables, pbRefresh is still true, so the cache is
			// not read and the result holds only the placeholder row.
			try
			{
				if (!pbRefresh && file.Exists)
				{
					ds.ReadXml(addressPath);
				}
				if (ds != null)
				{
					// When there is no table at all, an empty UserAddresses table with the
					// expected columns is created so the placeholder can still be added.
					if (ds.Tables.Count < 1)
					{
						ds.Tables.Add(new DataTable("UserAddresses"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("id"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("firm"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("title"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("firstName"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("lastName"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("street"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("country"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("postalcode"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("city"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("tel"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("fax"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("mobile"));
						ds.Tables["UserAddresses"].Columns.Add(new DataColumn("email"));
					}
					DataTable addresses = ds.Tables["UserAddresses"];
					if (addresses.Rows.Count > 0)
					{
						// A placeholder with an empty id and street "Neue Adresse" is appended
						// unless the last row already has an empty id. For example, two saved
						// addresses give three rows.
						if (addresses.Rows[addresses.Rows.Count - 1]["id"].ToString().Trim() != "")
						{
							DataRow newRow = addresses.NewRow();
							newRow["id"] = "";
							newRow["street"] = "Neue Adresse";
							addresses.Rows.Add(newRow);
						}
					}
					else
					{
						DataRow newRow = addresses.NewRow();
						newRow["id"] = "";
						newRow["street"] = "Neue Adresse";
						addresses.Rows.Add(newRow);
					}
					// This marks the placeholder as unchanged, so it does not appear as an added
					// row.
					ds.AcceptChanges();
				}
			}
			finally
			{
				file = null;
			}
			return ds;
		}

		public DataSet getFtpAccess()
		{
			return ioUser.getFtpAccess();
		}

		public string registerUser(string psUser)
		{
			return ioUser.registerUser(psUser);
		}

		public string passwordHasher(string psPassword)
		{
			// Returns the MD5 digest of the password as an uppercase hex string.
			return System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(psPassword, "md5");
		}

		public DataSet getPreferences(string Username, string Password)
		{
			return ioUser.getPreferences(Username, Password);
		}
	}
}
