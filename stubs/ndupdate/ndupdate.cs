// Stand-in for the program updater ndupdate.exe that calvato downloads and starts. It asks the update
// service (the address in calvato.exe.config beside it) for the current version and tells whether the
// calvato.exe beside it is up to date; there are no newer program files to install.
// "/silentupdate" shows a message only when a newer version exists.
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ndupdate
{
	public static class Program
	{
		[STAThread]
		public static int Main(string[] args)
		{
			bool silent = args.Length > 0 && args[0] == "/silentupdate";
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			try
			{
				string installed = AssemblyName.GetAssemblyName(Path.Combine(dir, "calvato.exe")).Version.ToString();
				ExeConfigurationFileMap map = new ExeConfigurationFileMap();
				map.ExeConfigFilename = Path.Combine(dir, "calvato.exe.config");
				string url = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings["calvato.wsUpdate.update"].Value;
				string current = ServerVersion(url);
				if (current != installed)
					MessageBox.Show("Auf dem Server liegt calvato " + current + ", installiert ist " + installed + ".", "ndupdate");
				else if (!silent)
					MessageBox.Show("calvato " + installed + " ist auf dem neuesten Stand.", "ndupdate");
				return 0;
			}
			catch (Exception ex)
			{
				if (!silent)
					MessageBox.Show("Die Aktualisierung ist fehlgeschlagen:\n" + ex.Message, "ndupdate");
				return 1;
			}
		}

		// SOAP call Version of the update service; the first value of its result's diffgram
		static string ServerVersion(string url)
		{
			WebClient client = new WebClient();
			client.Headers["Content-Type"] = "text/xml; charset=utf-8";
			client.Headers["SOAPAction"] = "\"http://tempuri.org/Version\"";
			string answer = client.UploadString(url, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><Version xmlns=\"http://tempuri.org/\" /></soap:Body></soap:Envelope>");
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(answer);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("diffgr", "urn:schemas-microsoft-com:xml-diffgram-v1");
			return doc.SelectSingleNode("//diffgr:diffgram/*/*/*", ns).InnerText;
		}
	}
}
