// Stand-in for the order web services calvato calls (getData, Order, User, update, communication;
// SOAP 1.1, document/literal, namespace http://tempuri.org/). A small HttpListener server on 127.0.0.1
// that keeps its data in orderdata.xml and pricelist.xml in its data folder, stores placed orders
// and uploaded files under orders/, and serves the program updater ndupdate.exe.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;

namespace OrderServer
{
	public class Server
	{
		const string Tns = "http://tempuri.org/";
		const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

		private readonly HttpListener listener = new HttpListener();
		private readonly string dataDir;
		private readonly object sync = new object();
		private DataSet data;

		public Server(int port, string dataDirectory)
		{
			dataDir = dataDirectory;
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}

		public static void Main(string[] args)
		{
			// port: argument 1, else ORDERSERVER_PORT, else the setting "port"; data folder: argument 2,
			// else ORDERSERVER_DATA, else the setting "dataDirectory", else the program's folder
			string port = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("ORDERSERVER_PORT") ?? ConfigurationManager.AppSettings["port"];
			string dir = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("ORDERSERVER_DATA") ?? ConfigurationManager.AppSettings["dataDirectory"];
			if (string.IsNullOrEmpty(dir))
				dir = AppDomain.CurrentDomain.BaseDirectory;
			Server server = new Server(int.Parse(port), Path.GetFullPath(dir));
			server.Start();
			Console.WriteLine("order services on http://127.0.0.1:" + port + "/, data in " + server.dataDir);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			data = new DataSet("OrderServer");
			data.ReadXml(Path.Combine(dataDir, "orderdata.xml"));
			if (!data.Tables.Contains("orders"))
			{
				DataTable orders = data.Tables.Add("orders");
				foreach (string c in new string[] { "reference", "ordernumber", "username", "date", "complete" })
					orders.Columns.Add(c);
			}
			listener.Start();
			Thread loop = new Thread(Listen);
			loop.IsBackground = true;
			loop.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Listen()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
			}
		}

		private void Handle(HttpListenerContext context)
		{
			HttpListenerResponse response = context.Response;
			try
			{
				if (context.Request.HttpMethod == "GET")
				{
					string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ndupdate.exe");
					if (context.Request.Url.AbsolutePath.EndsWith("/ndupdate.exe") && File.Exists(file))
					{
						byte[] bytes = File.ReadAllBytes(file);
						response.ContentType = "application/octet-stream";
						response.OutputStream.Write(bytes, 0, bytes.Length);
					}
					else
						response.StatusCode = 404;
					return;
				}
				XmlDocument request = new XmlDocument();
				request.Load(context.Request.InputStream);
				XmlNamespaceManager ns = new XmlNamespaceManager(request.NameTable);
				ns.AddNamespace("soap", SoapNs);
				XmlElement call = (XmlElement)request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns);
				Dictionary<string, XmlElement> args = new Dictionary<string, XmlElement>();
				foreach (XmlNode node in call.ChildNodes)
					if (node is XmlElement)
						args[node.LocalName] = (XmlElement)node;
				object result;
				lock (sync)
				{
					result = Invoke(call.LocalName, args);
				}
				Write(response, 200, delegate (XmlWriter w)
				{
					w.WriteStartElement(call.LocalName + "Response", Tns);
					if (result is DataSet)
					{
						((DataSet)result).AcceptChanges();
						w.WriteStartElement(call.LocalName + "Result", Tns);
						// .NET's SOAP form of a DataSet: its schema followed by a diffgram
						((DataSet)result).WriteXmlSchema(w);
						((DataSet)result).WriteXml(w, XmlWriteMode.DiffGram);
						w.WriteEndElement();
					}
					else if (result is bool)
						w.WriteElementString(call.LocalName + "Result", Tns, (bool)result ? "true" : "false");
					else if (result != null)
						w.WriteElementString(call.LocalName + "Result", Tns, result.ToString());
					w.WriteEndElement();
				});
			}
			catch (Exception ex)
			{
				Write(response, 500, delegate (XmlWriter w)
				{
					w.WriteStartElement("soap", "Fault", SoapNs);
					w.WriteElementString("faultcode", "soap:Server");
					w.WriteElementString("faultstring", ex.Message);
					w.WriteEndElement();
				});
			}
			finally
			{
				response.Close();
			}
		}

		private static void Write(HttpListenerResponse response, int status, Action<XmlWriter> body)
		{
			response.StatusCode = status;
			response.ContentType = "text/xml; charset=utf-8";
			MemoryStream buffer = new MemoryStream();
			using (XmlWriter w = XmlWriter.Create(buffer, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
			{
				w.WriteStartElement("soap", "Envelope", SoapNs);
				w.WriteStartElement("soap", "Body", SoapNs);
				body(w);
				w.WriteEndElement();
				w.WriteEndElement();
			}
			response.ContentLength64 = buffer.Length;
			buffer.WriteTo(response.OutputStream);
		}

		private static string Text(Dictionary<string, XmlElement> args, string name)
		{
			XmlElement e;
			return args.TryGetValue(name, out e) ? e.InnerText : null;
		}

		private object Invoke(string method, Dictionary<string, XmlElement> args)
		{
			switch (method)
			{
				case "getArticleData":
					DataSet prices = new DataSet("pricelist");
					prices.ReadXml(Path.Combine(dataDir, "pricelist.xml"));
					return prices;
				case "Version":
					return Select("version", null, null);
				case "getFtpAccess":
					return Select("ftpAccess", null, null);
				case "registerUser":
					return RegisterUser(Text(args, "username"));
				case "sendPwd":
					return FindUser(Text(args, "username")) != null;
				case "chkPassword":
					return CheckUser(Text(args, "username"), Text(args, "password"));
				case "getAddresses":
					return CheckUser(Text(args, "username"), Text(args, "password")) ? Select("UserAddresses", "username", Text(args, "username")) : new DataSet();
				case "getPreferences":
					return CheckUser(Text(args, "username"), Text(args, "password")) ? Select("userPreferences", "username", Text(args, "username")) : new DataSet();
				case "getCoupon":
					return Coupon(Text(args, "code"), null);
				case "getCouponWithUsername":
					return Coupon(Text(args, "code"), Text(args, "username"));
				case "placeOrder":
					return PlaceOrder((XmlElement)args["order"].SelectSingleNode("*") ?? args["order"]);
				case "AsyncUpload":
					Upload(Text(args, "uploadId"), Text(args, "fileName"), Convert.FromBase64String(Text(args, "buffer")), long.Parse(Text(args, "offset")));
					return null;
				case "UploadComplete":
					return UploadComplete(Text(args, "uploadId"));
			}
			throw new InvalidOperationException("unknown method " + method);
		}

		private void Save()
		{
			data.WriteXml(Path.Combine(dataDir, "orderdata.xml"), XmlWriteMode.WriteSchema);
		}

		// rows of one of the data tables (those of one user when keyColumn is given), without that column
		private DataSet Select(string table, string keyColumn, string key)
		{
			DataSet result = new DataSet("NewDataSet");
			DataTable copy = data.Tables[table].Clone();
			foreach (DataRow row in data.Tables[table].Rows)
				if (keyColumn == null || string.Equals(row[keyColumn].ToString(), key, StringComparison.OrdinalIgnoreCase))
					copy.ImportRow(row);
			if (keyColumn != null)
				copy.Columns.Remove(keyColumn);
			result.Tables.Add(copy);
			return result;
		}

		private DataRow FindUser(string username)
		{
			foreach (DataRow row in data.Tables["users"].Rows)
				if (string.Equals(row["username"].ToString(), (username ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
					return row;
			return null;
		}

		// the client sends the MD5 hash of the password as hex text
		private bool CheckUser(string username, string passwordHash)
		{
			DataRow user = FindUser(username);
			return user != null && string.Equals(user["password"].ToString(), passwordHash, StringComparison.OrdinalIgnoreCase);
		}

		private static string Md5(string text)
		{
			using (MD5 md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
		}

		// a new account gets a random password, stored as its hash; null when the account exists
		private string RegisterUser(string username)
		{
			if (string.IsNullOrEmpty(username) || FindUser(username) != null)
				return null;
			const string chars = "abcdefghkmnpqrstuvwxyz23456789";
			byte[] random = new byte[8];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
				rng.GetBytes(random);
			StringBuilder password = new StringBuilder();
			foreach (byte b in random)
				password.Append(chars[b % chars.Length]);
			data.Tables["users"].Rows.Add(username.Trim(), Md5(password.ToString()));
			Save();
			return password.ToString();
		}

		// table coupon (isValid, quantity, description) and table articles (the product codes it applies to);
		// a coupon bound to a user is valid only for that user, an expired or used-up one not at all
		private DataSet Coupon(string code, string username)
		{
			DataSet result = new DataSet("NewDataSet");
			DataTable coupon = result.Tables.Add("coupon");
			coupon.Columns.Add("isValid", typeof(bool));
			coupon.Columns.Add("quantity", typeof(int));
			coupon.Columns.Add("description");
			DataTable articles = result.Tables.Add("articles");
			articles.Columns.Add("productcode");
			DataRow found = null;
			foreach (DataRow row in data.Tables["coupons"].Rows)
				if (row["code"].ToString() == (code ?? "").Trim())
					found = row;
			if (found == null)
			{
				coupon.Rows.Add(false, 0, "");
				return result;
			}
			string owner = found["username"].ToString();
			bool valid = (owner == "" || string.Equals(owner, username, StringComparison.OrdinalIgnoreCase))
				&& DateTime.Parse(found["validUntil"].ToString(), System.Globalization.CultureInfo.InvariantCulture) >= DateTime.Today
				&& int.Parse(found["quantity"].ToString()) > 0;
			coupon.Rows.Add(valid, int.Parse(found["quantity"].ToString()), found["description"].ToString());
			foreach (DataRow row in data.Tables["couponArticles"].Rows)
				if (row["code"].ToString() == found["code"].ToString())
					articles.Rows.Add(row["productcode"]);
			return result;
		}

		// stores the order file under orders/<reference>/ and returns the reference the files are uploaded to;
		// "" when the order's user and password hash are not those of an account
		private string PlaceOrder(XmlElement order)
		{
			XmlNode user = order.SelectSingleNode("order/username");
			XmlNode password = order.SelectSingleNode("order/userpassword");
			if (user == null || password == null || !CheckUser(user.InnerText, password.InnerText))
				return "";
			string reference = Guid.NewGuid().ToString("N");
			DataTable orders = data.Tables["orders"];
			string number = (100001 + orders.Rows.Count).ToString();
			string folder = Path.Combine(Path.Combine(dataDir, "orders"), reference);
			Directory.CreateDirectory(folder);
			XmlDocument file = new XmlDocument();
			file.AppendChild(file.ImportNode(order, true));
			XmlNode numberNode = file.SelectSingleNode("communication/order/ordernumber");
			if (numberNode != null)
				numberNode.InnerText = number;
			file.Save(Path.Combine(folder, "order.xml"));
			orders.Rows.Add(reference, number, user.InnerText, DateTime.Now.ToString("s"), "false");
			Save();
			return reference;
		}

		private DataRow FindOrder(string reference)
		{
			foreach (DataRow row in data.Tables["orders"].Rows)
				if (row["reference"].ToString() == reference)
					return row;
			throw new ArgumentException("unknown upload " + reference);
		}

		private void Upload(string reference, string fileName, byte[] chunk, long offset)
		{
			FindOrder(reference);
			string path = Path.Combine(Path.Combine(Path.Combine(dataDir, "orders"), reference), Path.GetFileName(fileName));
			using (FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write))
			{
				file.Seek(offset, SeekOrigin.Begin);
				file.Write(chunk, 0, chunk.Length);
			}
		}

		// marks the order's files as complete and returns its order number
		private string UploadComplete(string reference)
		{
			DataRow order = FindOrder(reference);
			order["complete"] = "true";
			Save();
			return order["ordernumber"].ToString();
		}
	}
}
