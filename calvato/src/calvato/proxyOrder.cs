/*
 * Thin wrappers around the order web service. Each method creates a new service proxy per call and
 * passes its arguments straight through.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace calvato
{
	// wrapper for the order web service
	public class proxyOrder
	{
		public proxyOrder()
		{
		}

		public DataSet GetVoucherData(string VoucherCode)
		{
			calvato.wsOrder.Order service = new calvato.wsOrder.Order();
			DataSet result = service.getCoupon(VoucherCode);
			service = null;
			return result;
		}

		/// <summary>
		/// Works like the one-argument overload but also sends the user name.
		/// </summary>
		public DataSet GetVoucherData(string VoucherCode, string UserName)
		{
			calvato.wsOrder.Order service = new calvato.wsOrder.Order();
			DataSet result = service.getCouponWithUsername(VoucherCode, UserName);
			service = null;
			return result;
		}

		public string placeOrder(XmlDocument poXDocOrder)
		{
			string result;
			calvato.wsOrder.Order service = new calvato.wsOrder.Order();
			try
			{
				result = service.placeOrder(poXDocOrder);
			}
			catch (Exception ex)
			{
				// The error is shown to the user and then rethrown unchanged, so callers still see
				// the failure.
				MessageBox.Show(ex.Message);
				throw;
			}
			return result;
		}

		public void Order(string sXMLOrder)
		{
		}
	}
}
