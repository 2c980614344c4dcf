using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace calvato.wsUpdate
{
	/// <summary>
	/// SOAP client of the update service; its address is the appSettings value "calvato.wsUpdate.update".
	/// </summary>
	[WebServiceBinding(Name = "updateSoap", Namespace = "http://tempuri.org/")]
	public class update : ConfiguredSoapClient
	{
		[SoapDocumentMethod("http://tempuri.org/Version", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet Version()
		{
			object[] results = this.Invoke("Version", new object[0]);
			return (DataSet)results[0];
		}
	}
}
