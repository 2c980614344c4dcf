/*
 * Event data for copying a basket item: a file name, a quantity and an article number. The
 * parameterless constructor leaves all three at their defaults, so each is set afterwards through
 * its property.
 */
using System;

namespace calvato
{
	/// <summary>
	/// Zusammenfassung für CopyBasketItemEventArgs.
	/// </summary>
	public class CopyBasketItemEventArgs : EventArgs
	{
		private string sFileName;
		private int iQuantity;
		private string sArticleNumber;


		public string FileName
		{
			get
			{
				return this.sFileName;
			}
			set
			{
				this.sFileName = value;
			}
		}

		public int Quantity
		{
			get
			{
				return this.iQuantity;
			}
			set
			{
				this.iQuantity = value;
			}
		}

		public string ArticleNumber
		{
			get
			{
				return this.sArticleNumber;
			}
			set
			{
				this.sArticleNumber = value;
			}
		}

		public CopyBasketItemEventArgs()
		{
		}
	}
}
