using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml;

namespace calvato.wsGetData
{
	/// <summary>
	/// SOAP client of the article data service; its address is the appSettings value "calvato.wsGetData.getData".
	/// </summary>
	[WebServiceBinding(Name = "getDataSoap", Namespace = "http://tempuri.org/")]
	public class getData : ConfiguredSoapClient
	{
		[SoapDocumentMethod("http://tempuri.org/getArticleData", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet getArticleData(XmlNode parameters)
		{
			object[] results = this.Invoke("getArticleData", new object[] { parameters });
			return (DataSet)results[0];
		}
	}
}
