/*
 * Each method is a thin SOAP proxy: it hands its arguments in order to Invoke under the operation
 * name and casts the first element of the returned array to DataSet or string. The
 * SoapDocumentMethod attributes set the SOAPAction and a wrapped, literal body, so method and
 * parameter names have to match the service's operation and element names.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace calvato.wsOrder
{
	/// <summary>
	/// SOAP client of the order service; its address is the appSettings value "calvato.wsOrder.Order".
	/// </summary>
	[WebServiceBinding(Name = "OrderSoap", Namespace = "http://tempuri.org/")]
	public class Order : ConfiguredSoapClient
	{
		[SoapDocumentMethod("http://tempuri.org/getCoupon", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet getCoupon(string code)
		{
			// The array order must follow the parameter list; Invoke matches entries to parameters
			// by position.
			object[] results = this.Invoke("getCoupon", new object[] { code });
			return (DataSet)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/getCouponWithUsername", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet getCouponWithUsername(string code, string username)
		{
			object[] results = this.Invoke("getCouponWithUsername", new object[] { code, username });
			return (DataSet)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/placeOrder", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string placeOrder(XmlNode order)
		{
			object[] results = this.Invoke("placeOrder", new object[] { order });
			return (string)results[0];
		}
	}
}
