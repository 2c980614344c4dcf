/// <summary>
/// Zusammenfassung für Invoice.
/// </summary>
public class Invoice: IPayment
{
	/// <summary>
	/// Order.CheckOut calls this through IPayment. It always returns false.
	/// </summary>
	public bool IsValid() {return false;}
}
