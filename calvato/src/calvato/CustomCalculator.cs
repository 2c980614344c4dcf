using System; 
using System.Data; 

namespace calvato
{
	/// <summary>
	/// Zusammenfassung für CustomCalculator.
	/// </summary>
	public class CustomCalculator
	{
		/// <summary>
		/// used to calculate price for an order, includeing book & gift
		/// </summary>
		/// <param name="productcode"></param>
		/// <returns></returns>
		static internal float CalculateOrder(string productcode, int Pages, int Quantity, DataTable dtPriceList, bool STK)
		{
			float fCopyPrice = 0;
			float fSTK = 0;
			int currency= 0;
			// Single quotes are doubled so the code cannot break the Select filter string. Null is
			// treated as an empty code.
			string sProductCode = (productcode ?? "").Replace("'", "''");


			DataRow[] rows = null;
			// STK is added once per order, while the FDK base and the FDKS per-page price are
			// multiplied by quantity. Example: STK 5, FDK 10, FDKS 0.5, 20 pages, quantity 3 gives
			// 5 + (10 + 10) * 3 = 65.
			if (STK) //hardcover needed
			{
				//get the STK 
				rows = dtPriceList.Select("productcode='"+sProductCode+"' and currency="+currency+" and type='STK'");
				if (rows.Length > 0) 
				{
					// "." is turned into "," before Convert.ToDecimal, which parses with the
					// German culture, whatever the current one is. Only the first matching row counts, and a missing row adds
					// 0.
					fSTK +=(float)  System.Convert.ToDecimal(rows[0]["price"].ToString().Replace(".",","), new System.Globalization.CultureInfo("de-DE"));
				} 


			}
			//get the basic price
			rows = dtPriceList.Select("productcode='"+sProductCode+"' and currency="+currency+" and type='FDK'");
			if (rows.Length > 0) 
			{
				fCopyPrice +=(float)  System.Convert.ToDecimal(rows[0]["price"].ToString().Replace(".",","), new System.Globalization.CultureInfo("de-DE")); 
			} 
			//get the price for each page
			rows = dtPriceList.Select("productcode='"+sProductCode+"' and currency="+currency+" and type='FDKS'");
			if (rows.Length > 0) 
			{ 
				fCopyPrice +=(float)  System.Convert.ToDecimal(rows[0]["price"].ToString().Replace(".",","), new System.Globalization.CultureInfo("de-DE")) *Pages; 
			} 
			//now add it
			return  fSTK +(fCopyPrice * Quantity);



		}
	}
}
