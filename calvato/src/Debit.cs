/// <summary>
/// Holds the bank account details of a debit payment as plain properties, covering both the
/// domestic bank code and account number and the IBAN and BIC pair. No setter checks or reformats
/// its value, so each field keeps exactly what was last assigned, null included.
/// </summary>
public class Debit : IPayment
{
	private string sBankCountry; 
	private string sBankName; 
	private string sBankCodeNumber; 
	private string sAccountNumber; 
	private string sIBAN; 
	private string sBIC; 

	public string BankCountry 
	{ 
		get 
		{ 
			return this.sBankCountry; 
		}
		set 
		{ 
			this.sBankCountry = value; 
		} 
	} 

	public string BankName 
	{ 
		get 
		{ 
			return this.sBankName; 
		}
		set 
		{ 
			this.sBankName = value; 
		} 
	} 

	public string BankCodeNumber 
	{ 
		get 
		{ 
			return this.sBankCodeNumber; 
		}
		set 
		{ 
			this.sBankCodeNumber = value; 
		} 
	} 

	public string AccountNumber 
	{ 
		get 
		{ 
			return this.sAccountNumber; 
		}
		set 
		{ 
			this.sAccountNumber = value; 
		} 
	} 

	public string IBAN 
	{ 
		get 
		{ 
			return this.sIBAN; 
		}
		set 
		{ 
			this.sIBAN = value; 
		} 
	} 

	public string BIC 
	{ 
		get 
		{ 
			return this.sBIC; 
		}
		set 
		{ 
			this.sBIC = value; 
		} 
	} 

	public bool IsValid()
	{
		return false;
	}
}
