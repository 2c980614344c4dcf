using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace calvato
{
	// wrapper for the article data web service
	public class proxyGetData
	{
		public proxyGetData()
		{
		}

		// requests the online price list for the running program version
		public DataSet GetOnlinePrizeList()
		{
			calvato.wsGetData.getData service = new calvato.wsGetData.getData();
			XmlDocument doc = new XmlDocument();
			XmlNode parameters = doc.CreateNode(XmlNodeType.Element, "parameters", "");
			XmlElement version = doc.CreateElement("", "version", "");
			XmlText versionText = doc.CreateTextNode(Application.ProductVersion);
			version.AppendChild(versionText);
			parameters.AppendChild(version);
			doc.AppendChild(parameters);
			return service.getArticleData(parameters);
		}
	}
}
