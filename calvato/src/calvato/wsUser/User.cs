/*
 * Each of the six operations forwards its arguments by position to Invoke and casts results[0] to
 * bool, DataSet or string. Three of them send a username and password pair; getFtpAccess sends
 * nothing, and sendPwd and registerUser send only a username.
 */
using System.Data;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace calvato.wsUser
{
	/// <summary>
	/// SOAP client of the user account service; its address is the appSettings value "calvato.wsUser.User".
	/// Passwords travel as their MD5 hash.
	/// </summary>
	[WebServiceBinding(Name = "UserSoap", Namespace = "http://tempuri.org/")]
	public class User : ConfiguredSoapClient
	{
		[SoapDocumentMethod("http://tempuri.org/sendPwd", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool sendPwd(string username)
		{
			// Unboxing with (bool) throws NullReferenceException if results[0] is null, so a
			// response without a value raises an exception rather than returning false.
			object[] results = this.Invoke("sendPwd", new object[] { username });
			return (bool)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/chkPassword", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool chkPassword(string username, string password)
		{
			// No hashing happens here; password goes out exactly as passed.
			object[] results = this.Invoke("chkPassword", new object[] { username, password });
			return (bool)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/getAddresses", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet getAddresses(string username, string password)
		{
			// The DataSet is returned as the service sent it; no table or column is checked here.
			object[] results = this.Invoke("getAddresses", new object[] { username, password });
			return (DataSet)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/getFtpAccess", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet getFtpAccess()
		{
			// An empty array, not null, sends a request with no parameters.
			object[] results = this.Invoke("getFtpAccess", new object[0]);
			return (DataSet)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/registerUser", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string registerUser(string username)
		{
			// The (string) cast passes null through, unlike the bool casts above.
			object[] results = this.Invoke("registerUser", new object[] { username });
			return (string)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/getPreferences", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public DataSet getPreferences(string username, string password)
		{
			object[] results = this.Invoke("getPreferences", new object[] { username, password });
			return (DataSet)results[0];
		}
	}
}
