/*
 * Integration tests that run calvato's service proxies and data helpers against a local order
 * server. A class fixture starts the server once on a free port, copies the sample order and price
 * data into a new directory, points every proxy URL in the web appSettings at the server and moves
 * the application data folder to a fresh directory. Before each test, the constructor deletes
 * cached user and address files and restores the local price list. The server and its data
 * directory are shared by all tests, so orders placed by one test stay there for the rest.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml;
using Xunit;

namespace calvato.Tests
{
	// Starts the order services stand-in on a free port with a fresh copy of its sample data, points
	// calvato's service settings at it and gives the user folders (ApplicationData) a fresh directory.
	public class OrderServerFixture : IDisposable
	{
		public const string User = "anna.muster@example.com", Password = "geheim";
		/// <summary>
		/// DataDir is the server's data root, and placed orders are stored under
		/// DataDir/orders/&lt;reference&gt;. AppData is calvato's folder under ApplicationData,
		/// where the tests delete and restore the app's cached files.
		/// </summary>
		public readonly string DataDir, AppData;
		readonly OrderServer.Server server;

		public OrderServerFixture()
		{
			DataDir = NdbeTests.NewDir();
			foreach (string f in new[] { "orderdata.xml", "pricelist.xml" })
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), Path.Combine(DataDir, f));
			// Binding to port 0 lets the operating system choose a free port; the listener is
			// stopped again so the server can bind that port itself.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			server = new OrderServer.Server(port, DataDir);
			server.Start();

			string url = "http://127.0.0.1:" + port + "/";
			foreach (string proxy in new[] { "wsGetData.getData", "wsOrder.Order", "wsUser.User", "wsUpdate.update", "wsUpload.communication" })
				SetSetting("calvato." + proxy, url + proxy + ".asmx");
			SetSetting("calvato.UpdaterUrl", url + "download/current/ndupdate.exe");

			string config = NdbeTests.NewDir();
			// On Unix, Mono resolves SpecialFolder.ApplicationData from XDG_CONFIG_HOME, so this
			// must be set before GetFolderPath for AppData to land in the new directory.
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
			AppData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "calvato");
			Directory.CreateDirectory(AppData);
		}

		// Mono's System.Web takes over the configuration when the first proxy is made; its appSettings can then be set.
		static void SetSetting(string key, string value)
		{
			// The proxy object is thrown away; only its construction is needed before the
			// assignment.
			new calvato.wsUpdate.update();
			System.Web.Configuration.WebConfigurationManager.AppSettings[key] = value;
		}

		public void Dispose()
		{
			// Runs once after all tests of the class; the data directories are left on disk.
			server.Stop();
		}
	}

	public class WebServiceTests : IClassFixture<OrderServerFixture>
	{
		const string User = OrderServerFixture.User, Password = OrderServerFixture.Password;
		readonly OrderServerFixture fx;

		public WebServiceTests(OrderServerFixture fixture)
		{
			fx = fixture;
			// xUnit builds a new instance for each test, so this reset runs before every test;
			// File.Delete does not throw when the file is absent.
			foreach (string f in new[] { "user.xml", "Address.xml" })
				File.Delete(Path.Combine(fx.AppData, f));
			File.Copy(Path.Combine(fx.DataDir, "pricelist.xml"), Path.Combine(fx.AppData, "pricelist.xml"), true);
		}

		[Fact]
		public void PriceListIsFetchedFromTheServerAndSaved()
		{
			// Without a local price list, GetDataSet must fetch the list from the server, which
			// holds 5 articles.
			File.Delete(Path.Combine(fx.AppData, "pricelist.xml"));
			DataSet set = new AppSettings().GetDataSet(AppSettings.AppFiles.PrizeList, true);
			Assert.Equal(5, set.Tables["articles"].Rows.Count);
			Assert.True(set.Tables.Contains("prices") && set.Tables.Contains("delivercost"));
			Assert.Equal("Foto 10x15", new ioData().GetArticleNameFromPrizeList("F1015"));

			// a failed update keeps the price list there is
			string url = System.Configuration.ConfigurationManager.AppSettings["calvato.wsGetData.getData"];
			// An unusable service address makes the fetch fail; the list saved by the first call
			// must still load, and finally restores the URL for the other tests.
			System.Web.Configuration.WebConfigurationManager.AppSettings["calvato.wsGetData.getData"] = "keine Adresse";
			try { Assert.Equal(5, new AppSettings().GetDataSet(AppSettings.AppFiles.PrizeList, true).Tables["articles"].Rows.Count); }
			finally { System.Web.Configuration.WebConfigurationManager.AppSettings["calvato.wsGetData.getData"] = url; }
		}

		[Fact]
		public void PriceTierFollowsQuantityAndCurrency()
		{
			var io = new ioData();
			// The last argument is the quantity: 9 pieces cost 0.25, 10 cost 0.22 and 100 cost
			// 0.18. The second argument 4 selects another currency (0.40), and an unknown article
			// gives -1.
			Assert.Equal(0.25, io.GetPrizeFromPrizeList("F1015", 0, 9));
			Assert.Equal(0.22, io.GetPrizeFromPrizeList("F1015", 0, 10));
			Assert.Equal(0.18, io.GetPrizeFromPrizeList("F1015", 0, 100));
			Assert.Equal(0.40, io.GetPrizeFromPrizeList("F1015", 4, 100));
			Assert.Equal(-1, io.GetPrizeFromPrizeList("X999", 0, 1));
		}

		[Fact]
		public void HandlingCostAndArticleNameComeFromThePriceList()
		{
			var io = new ioData();
			// The handling cost depends on the currency index and the delivery type; an unknown
			// type gives -1 and an unknown article name gives "".
			Assert.Equal(3.90, io.GetHandlingPrize(0, "netfoto.photos"));
			Assert.Equal(6.50, io.GetHandlingPrize(4, "netfoto.photos"));
			Assert.Equal(-1, io.GetHandlingPrize(0, "other"));
			Assert.Equal("", io.GetArticleNameFromPrizeList("X999"));
		}

		/// <summary>
		/// Positions come as flat triples of article number, file path and quantity, so the
		/// argument count must be a multiple of 3.
		/// </summary>
		static DataSet OrderDetail(params string[] positions)
		{
			var ds = new DataSet();
			var options = ds.Tables.Add("OPTIONS");
			options.Columns.Add("Fitinmethod");
			options.Columns.Add("sendBackCd");
			options.Rows.Add("1", "False");
			var pos = ds.Tables.Add("ORDERPOSITIONS");
			pos.Columns.Add("lsArticleNr");
			pos.Columns.Add("lsFilePath");
			pos.Columns.Add("lsQty");
			for (int i = 0; i < positions.Length; i += 3)
				pos.Rows.Add(positions[i], positions[i + 1], positions[i + 2]);
			return ds;
		}

		/// <summary>
		/// Builds a logged-in order with three positions: a.jpg is used for two products and b.png
		/// for one. The password is stored as its hash.
		/// </summary>
		XmlDocument OrderFile(string dir, out DataSet upload)
		{
			DataSet order = AppSettings.CreateOrderTemplate();
			order.Tables["OrderData"].Rows[0]["username"] = User;
			order.Tables["OrderData"].Rows[0]["userpassword"] = new proxyUserData().passwordHasher(Password);
			DataSet detail = OrderDetail("F1015", Path.Combine(dir, "a.jpg"), "2", "F1318", Path.Combine(dir, "a.jpg"), "1",
				"F1015", Path.Combine(dir, "b.png"), "3");
			return new ioData().getOrderFile(Path.Combine(dir, "order.xml"), order, detail, out upload);
		}

		[Fact]
		public void OrderFileGroupsPhotosByProductAndUploadsEachFileOnce()
		{
			string dir = NdbeTests.NewDir();
			DataSet upload;
			XmlDocument doc = OrderFile(dir, out upload);

			DataTable files = upload.Tables["Upload"];
			// Three positions yield only two uploads: a.jpg, used twice, becomes file0000.jpg and
			// b.png becomes file0001.png, keeping their extensions.
			Assert.Equal(2, files.Rows.Count);
			Assert.Equal("file0000.jpg", files.Rows[0]["UploadFileName"]);
			Assert.Equal("13", files.Rows[0]["WidthInCM"].ToString());
			Assert.Equal("18", files.Rows[0]["HeightInCM"].ToString());
			Assert.Equal("file0001.png", files.Rows[1]["UploadFileName"]);
			Assert.Equal(User, doc.SelectSingleNode("/communication/order/username").InnerText);
			XmlNodeList types = doc.SelectNodes("/communication/order/products/producttype");
			// F1318 must come before F1015 even though F1015 is the first position, and the F1015
			// group lists both files.
			Assert.Equal(new[] { "F1318", "F1015" }, types.Cast<XmlNode>().Select(t => t["productcode"].InnerText));
			Assert.Equal("file0000.jpg file0001.png", string.Join(" ", types[1].SelectNodes("photos/photo/filename").Cast<XmlNode>().Select(n => n.InnerText)));
		}

		[Fact]
		public void OrderIsPlacedAndItsFilesUploadedInChunks()
		{
			string dir = NdbeTests.NewDir();
			DataSet upload;
			// A non-empty reference means the server accepted the order and stored order.xml under
			// that reference.
			string reference = new proxyOrder().placeOrder(OrderFile(dir, out upload));
			Assert.NotEqual("", reference);
			Assert.True(File.Exists(Path.Combine(fx.DataDir, "orders", reference, "order.xml")));

			var service = new calvato.wsUpload.communication();
			// 250 bytes are sent in two chunks out of order: bytes 100 to 249 at offset 100 first,
			// then bytes 0 to 99 at offset 0. The stored file must still come out whole.
			byte[] content = Enumerable.Range(0, 250).Select(i => (byte)i).ToArray();
			service.AsyncUpload("file0000.jpg", content.Skip(100).ToArray(), 100, content.Length, reference);
			service.AsyncUpload("file0000.jpg", content.Take(100).ToArray(), 0, content.Length, reference);
			string number = service.UploadComplete(reference);
			Assert.Matches("^[0-9]+$", number);
			Assert.Equal(content, File.ReadAllBytes(Path.Combine(fx.DataDir, "orders", reference, "file0000.jpg")));
		}

		[Fact]
		public void OrderWithWrongPasswordIsRefused()
		{
			var doc = new XmlDocument();
			// "00" is not the hash of the password; placeOrder signals the refusal with an empty
			// string.
			doc.LoadXml("<communication><order><username>" + User + "</username><userpassword>00</userpassword></order></communication>");
			Assert.Equal("", new proxyOrder().placeOrder(doc));
		}

		[Fact]
		public void VoucherIsLookedUpWithItsArticlesAndOwner()
		{
			var px = new proxyOrder();
			// A voucher carries validity, quantity and article list. ANNA-BUCH is valid only for
			// its owner, and an unknown code comes back with isValid false.
			DataSet open = px.GetVoucherData("FOTO10");
			Assert.True((bool)open.Tables["coupon"].Rows[0]["isValid"]);
			Assert.Equal(10, open.Tables["coupon"].Rows[0]["quantity"]);
			Assert.Equal("F1015", open.Tables["articles"].Rows[0][0]);
			Assert.False((bool)px.GetVoucherData("ANNA-BUCH", "jemand@example.com").Tables["coupon"].Rows[0]["isValid"]);
			Assert.True((bool)px.GetVoucherData("ANNA-BUCH", User).Tables["coupon"].Rows[0]["isValid"]);
			Assert.False((bool)px.GetVoucherData("GIBTSNICHT").Tables["coupon"].Rows[0]["isValid"]);
		}

		[Fact]
		public void RegisteredUserLogsInOnlineThenOffline()
		{
			var px = new proxyUserData();
			// A new address on each run, since registrations stay on the shared server.
			string user = "neu" + Guid.NewGuid().ToString("N") + "@example.com";
			Assert.False(px.RequestPassword(user));
			// registerUser returns the new password and null for an address that is already
			// registered.
			string password = px.registerUser(user);
			Assert.False(string.IsNullOrEmpty(password));
			Assert.Null(px.registerUser(user));
			Assert.True(px.RequestPassword(user));
			// The third argument chooses the online check (true) or the offline check against the
			// saved login (false).
			Assert.False(px.checkPwd(user, "falsch", true));
			Assert.True(px.checkPwd(user, password, true));
			// the login is kept with its hash; the offline check compares against it
			Assert.Equal(px.passwordHasher(password), px.getPassword());
			Assert.True(px.checkPwd(user, password, false));
			// Offline, both the plain password and its hash are accepted, but only for the user
			// who logged in last.
			Assert.True(px.checkPwd(user, px.getPassword(), false));
			Assert.False(px.checkPwd(user, "falsch", false));
			Assert.False(px.checkPwd(User, password, false));
		}

		[Fact]
		public void AddressesAreCachedAndEndWithANewAddressRow()
		{
			var px = new proxyUserData();
			// With Address.xml deleted, the offline read has nothing cached and returns only the
			// placeholder row "Neue Adresse".
			DataTable empty = px.getAddresses(User, Password, false).Tables["UserAddresses"];
			Assert.Equal(1, empty.Rows.Count);
			Assert.Equal("Neue Adresse", empty.Rows[0]["street"]);

			// The online read returns the server's two addresses plus the placeholder with an
			// empty id and caches them, so the next offline read also has 3 rows.
			DataTable online = px.getAddresses(User, Password, true).Tables["UserAddresses"];
			Assert.Equal(new[] { "Hauptstraße 1", "Gewerbepark 7", "Neue Adresse" }, online.Rows.Cast<DataRow>().Select(r => r["street"].ToString()));
			Assert.Equal("", online.Rows[2]["id"]);
			DataTable cached = px.getAddresses(User, Password, false).Tables["UserAddresses"];
			Assert.Equal(3, cached.Rows.Count);
			Assert.Equal("Neue Adresse", cached.Rows[2]["street"]);
		}

		[Fact]
		public void PreferencesAndFtpAccessAreReadForTheUser()
		{
			var prefs = new UserPreferences();
			// Reads the user's last payment method and last delivery address from the service into
			// the preferences object.
			prefs.getPreferencesFromWebService(User, Password);
			Assert.Equal(3, prefs.lastPaymentMethod);
			Assert.Equal(1, prefs.lastDeliveryAddress);
			Assert.Equal(1, new proxyUserData().getFtpAccess().Tables[0].Rows.Count);
		}

		[Fact]
		public void UpdaterIsDownloadedWhenTheServerHasAnotherVersion()
		{
			string target = Path.Combine(NdbeTests.NewDir(), "ndupdate.exe");
			// DownloadUpdater is not public, so it is called by reflection with the target path;
			// the downloaded file must load as an assembly named ndupdate.
			typeof(AppSettings).GetMethod("DownloadUpdater", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new AppSettings(), new object[] { target });
			Assert.Equal("ndupdate", AssemblyName.GetAssemblyName(target).Name);
		}
	}
}
