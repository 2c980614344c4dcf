using System.Web.Services.Protocols;

namespace calvato
{
	/// <summary>
	/// Base of the web service clients: the service's address is the appSettings value whose key is
	/// the client's full class name.
	/// </summary>
	public class ConfiguredSoapClient : SoapHttpClientProtocol
	{
		public ConfiguredSoapClient()
		{
			string url = System.Configuration.ConfigurationManager.AppSettings[GetType().FullName];
			if (url != null)
				this.Url = url;
		}
	}
}
