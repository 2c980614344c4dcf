/*
 * Holds five integer identifiers: the last-used payment address and method, the delivery address
 * and method, and the netstore. They are loaded once from a web service proxy and then exposed
 * read-only. Each value stays -1 until a successful load sets it.
 */
using System;
using System.Data;

namespace calvato
{
	public class UserPreferences
	{
		int iLastPaymentAddress = -1;
		int iLastPaymentMethod = -1;

		int iLastDeliveryAddress = -1;
		int iLastDeliveryMethod = -1;

		int iLastNetstore = -1;

		public UserPreferences()
		{
		}

		public void getPreferencesFromWebService(string Username, string Password)
		{
			proxyUserData oUserData = new proxyUserData();
			DataSet ds;
			try
			{
				// secure the password transfer
				if(Password != oUserData.getPassword())
				{
					// The password goes through passwordHasher unless it already equals the value
					// the proxy's getPassword returns; only then is getPreferences called.
					Password = oUserData.passwordHasher(Password);
				}
				// call the webservice
				ds = oUserData.getPreferences(Username, Password);
				// get the values
				this.iLastPaymentAddress = Convert.ToInt32(ds.Tables["userPreferences"].Rows[0]["lastPaymentAddress"].ToString());
				this.iLastPaymentMethod = Convert.ToInt32(ds.Tables["userPreferences"].Rows[0]["lastPaymentMethod"].ToString());

				this.iLastDeliveryMethod = Convert.ToInt32(ds.Tables["userPreferences"].Rows[0]["lastDeliveryMethod"].ToString());
				this.iLastDeliveryAddress = Convert.ToInt32(ds.Tables["userPreferences"].Rows[0]["lastDeliveryAddress"].ToString());

				this.iLastNetstore = Convert.ToInt32(ds.Tables["userPreferences"].Rows[0]["lastNetstore"].ToString());


				oUserData = null;
			}
			catch
			{
			}

		}

		public int lastPaymentAddress
		{
			get
			{
				return this.iLastPaymentAddress;
			}
		}

		public int lastPaymentMethod
		{
			get
			{
				return this.iLastPaymentMethod;
			}
		}

		public int lastDeliveryAddress
		{
			get
			{
				return this.iLastDeliveryAddress;
			}
		}

		public int lastDeliveryMethod
		{
			get
			{
				return this.iLastDeliveryMethod;
			}
		}
		
		public int lastNetstore
		{
			get
			{
				return this.iLastNetstore;
			}
		}


	}

}
