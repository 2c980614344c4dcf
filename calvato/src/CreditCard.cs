/*
 * Stores card details for a payment, masking the number when it is read and shortening the expiry
 * year when it is written.
 */
using System;

public class CreditCard : IPayment
{
	private string sCardNumber; 
	private string sCardHolderName; 
	private string sExpMonth; 
	private string sExpYear; 

	public string CardNumber 
	{ 
		get
		{
			string sReturn = "";
			// For a 16-digit number the getter returns 12 asterisks followed by the last four
			// digits. A null number, or one of four or fewer characters, reads as an empty string.
			if(this.sCardNumber != null && this.sCardNumber.Length > 4)
			{
				for(int iDigitCounter = 0; iDigitCounter < this.sCardNumber.Length - 4; iDigitCounter++)
				{
					sReturn += "*";
				}

				sReturn += this.sCardNumber.Substring(this.sCardNumber.Length - 4, 4);
			}
			return sReturn;

		}
		set 
		{
			// Only 16-character values are stored. Any other length throws and leaves the stored
			// number as it was.
			if (value != null && value.Length == 16)
			{
					this.sCardNumber = value; 
			}
			else
			{
				throw new System.Exception("Ungültige Nummer!");
			}
		}
	} 

	public string CardHolderName 
	{ 
		get 
		{ 
			return this.sCardHolderName; 
		}
		set 
		{ 
			this.sCardHolderName = value; 
		} 
	} 

	public string ExpMonth 
	{ 
		get 
		{ 
			return this.sExpMonth; 
		}
		set 
		{ 
			this.sExpMonth = value; 
		} 
	} 

	public string ExpYear 
	{ 
		get 
		{ 
			return this.sExpYear; 
		}
		set 
		{
			// A year of two characters is kept as given, and one of four keeps only its last two,
			// so 1234 becomes 34. Any other length leaves the stored year unchanged, and null
			// throws on Length.
			switch (value.Length)
			{
                case 2:
					this.sExpYear = value; 
					break;
                case 3:
                    break;
				case 4:
					this.sExpYear = value.Substring(2, 2); 
					break;
				default:
					return;
			}
		} 
	} 

	public bool IsValid()
	{
		return false;
	}
}
