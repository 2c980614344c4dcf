/*
 * AsyncUpload and UploadComplete both carry uploadId; AsyncUpload waits for the call to finish but
 * returns nothing, while UploadComplete returns the string the service sends back.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace calvato.wsUpload
{
	/// <summary>
	/// SOAP client of the upload service; its address is the appSettings value "calvato.wsUpload.communication".
	/// </summary>
	[WebServiceBinding(Name = "communicationSoap", Namespace = "http://tempuri.org/")]
	public class communication : ConfiguredSoapClient
	{
		[SoapDocumentMethod("http://tempuri.org/AsyncUpload", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void AsyncUpload(string fileName, byte[] buffer, int offset, long totalLength, string uploadId)
		{
			// The byte[] travels base64-encoded in the SOAP body, so each message is about a third
			// larger than buffer; offset and totalLength are passed on as given.
			this.Invoke("AsyncUpload", new object[] { fileName, buffer, offset, totalLength, uploadId });
		}

		[SoapDocumentMethod("http://tempuri.org/UploadComplete", RequestNamespace = "http://tempuri.org/", ResponseNamespace = "http://tempuri.org/", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string UploadComplete(string uploadId)
		{
			object[] results = this.Invoke("UploadComplete", new object[] { uploadId });
			return (string)results[0];
		}
	}
}
