/*
 * Address and payment contracts for an order: IBilling holds a customer's name, address, company
 * and contact details, and IShipping holds only the name and address fields. IPayment exposes a
 * single validity check. Titles and countries are enum values rather than free text.
 */
using System;

    public interface IBilling
    {
        enumTitle Title { get; set; }
		string FirstName { get; set; }
		string LastName { get; set; }
        string Street { get; set; }
		int ZIP { get; set; }
		string City { get; set; }
        enumCountry Country { get; set; }
		string UID { get; set; }
		string Company { get; set; }
		string Mobile { get; set; }
		string FAX { get; set; }
		string Phone { get; set; }
        DateTime DateOfBirth { get; set; }
        string EmailAddress { get; set; }
    }

    public interface IShipping
    {
        enumTitle Title { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Street { get; set; }
        int ZIP { get; set; }
        string City { get; set; }
        enumCountry Country { get; set; }
    }

    public interface IPayment
    {
        bool IsValid();
    }

	public enum enumCountry
	{
		/// <summary>
		/// Numbering starts at 1, so a field left at its default of 0 matches no named country.
		/// </summary>
		Deutschland=1,
		Österreich=2,
		Schweiz=3,
		Liechtenstein=4
	}

	public enum enumTitle
	{
		Frau = 1,
		Herr = 2
	}
