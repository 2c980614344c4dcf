/*
 * Holds an order's customer, shipping person, date and basket. Billing and Shipping hand out the
 * Customer and Person created with the order, and CheckOut calls IsValid on the payment method it
 * is given.
 */
using System;

/// <summary>
/// Zusammenfassung für Order.
/// </summary>
public class Order
{
	#region Properties
	private Customer oCustomer = new Customer();
	private Person oShippingPerson = new Person();
	private DateTime dDate;
	private Basket oBasket;

	public IBilling Billing
	{
		get
		{
			return oCustomer;
		}
		set
		{
		}
	}
	public IShipping Shipping
	{
		get
		{
			return oShippingPerson;
		}
		set
		{
		}
	}

	public Basket Basket 
	{
		get 
		{
			return oBasket;
		} 
		set 
		{
			oBasket = value;
		}
	}

	public DateTime Date
	{
		get
		{
			return dDate;
		}
		set
		{
			dDate = value;
		}
	}
	#endregion
	public void CheckOut(IPayment Method)
	{
		Method.IsValid();
	}
}
