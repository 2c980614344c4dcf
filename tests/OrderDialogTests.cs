/*
 * Steps formOrderDialog through its wizard pages against OrderServerFixture's local order
 * services, by setting its private controls and calling its private methods. A WinForms timer
 * closes every message box and transmitting window and records their texts in shown, in the order
 * they appeared, so tests can assert on what the user would have seen. Open, Login and ToPayment
 * build on each other, and ToPayment leaves the dialog on the payment page. Pump spins the message
 * loop until a condition holds. OrderCarries replaces the crypto random generator so an encrypted
 * value can be compared, and OrderServiceDown switches the order service address for one action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

// the order services fixture and XDG_CONFIG_HOME are process-wide: test classes run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace calvato.Tests
{
	// The order dialog as the basket opens it, driven against the order services stand-in; a timer answers message boxes.
	public class OrderDialogTests : IClassFixture<OrderServerFixture>, IDisposable
	{
		/// <summary>
		/// Unlike the flags in MainWindowTests this includes Static, so Get and Set also reach
		/// static fields such as LicensedForTests.
		/// </summary>
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		readonly OrderServerFixture fx;
		readonly string photos;
		readonly List<string> shown = new List<string>();
		readonly System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Each Open call replaces this field, and Dispose cleans up only the dialog it holds at
		/// the end.
		/// </summary>
		formOrderDialog dlg;
		// a test still running after two minutes ends the run instead of hanging it
		readonly System.Threading.Timer watchdog = new System.Threading.Timer(_ => Environment.Exit(3), null, 120000, Timeout.Infinite);

		public OrderDialogTests(OrderServerFixture fixture)
		{
			fx = fixture;
			new WebServiceTests(fx);
			// the preferences of welvavio (currency index 0: Euro), so no first-start questions are asked
			File.WriteAllText(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Settings.xml"), "<S><SETTINGS><ibChbUserData>True</ibChbUserData><ibChbUpdates>False</ibChbUpdates>"
				+ "<ibChbPrcLst>False</ibChbPrcLst><ibChbInternet>False</ibChbInternet><iiCurrencyIndex>0</iiCurrencyIndex></SETTINGS></S>");
			// Folder for the basket's photos and the upload test's files.
			photos = NdbeTests.NewDir();
			answer.Interval = 50;
			answer.Tick += delegate { Answer(); };
			// Ticks run on the UI thread only while messages are pumped, that is during DoEvents,
			// Pump or a modal loop.
			answer.Start();
		}

		public void Dispose()
		{
			answer.Stop();
			watchdog.Dispose();
			if (dlg != null && !dlg.IsDisposed)
			{
				// The completion flag is set before disposing, the same way MainWindowTests closes
				// its dialog.
				Set(dlg, "blnOrderComplete", true);
				dlg.Dispose();
			}
		}

		// closes each message box (answering Yes) and each confirmation, keeping title and text
		void Answer()
		{
			// ToArray copies the list first, because closing forms changes Application.OpenForms
			// during the loop; message box forms are recognised by type name since their class is
			// not accessible here.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (f.GetType().Name == "MessageBoxForm")
				{
					shown.Add(f.Text);
					// Setting DialogResult to Yes before Close makes the waiting MessageBox.Show
					// call return Yes.
					f.DialogResult = DialogResult.Yes;
					f.Close();
				}
				else if (f is iFormTransmitting && f.Visible)
				{
					shown.Add(f.Text + ": " + ((iFormTransmitting)f).DisplayText);
					// Recorded as title and text joined by ": "; the close is queued with
					// BeginInvoke so it runs after the current handler instead of inside the tick.
					f.BeginInvoke((MethodInvoker)delegate { f.Close(); });
				}
			}
		}

		static void Pump(Func<bool> done, int seconds = 30)
		{
			// Runs DoEvents every 20 ms until done is true or the time runs out; the final assert
			// checks done once more, so a condition met right at the deadline still passes.
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			Assert.True(done(), "timed out");
		}

		/// <summary>
		/// Looks up by the runtime type; a misspelled name makes GetField or GetMethod return null,
		/// which then fails with NullReferenceException.
		/// </summary>
		static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }
		static void Set(object o, string name, object value) { o.GetType().GetField(name, Any).SetValue(o, value); }
		static object Call(object o, string name, params object[] args) { return o.GetType().GetMethod(name, Any).Invoke(o, args); }
		Control C(string name) { return Get<Control>(dlg, name); }
		void Type(string name, string text) { C(name).Text = text; }
		// as a user enters a value: into the focused field, then on to the next button
		void Enter(string name, string text) { C(name).Select(); Type(name, text); C("btnNext").Select(); }

		/// <summary>
		/// Any control that is not a RadioButton is cast to CheckBox, so other control types throw
		/// InvalidCastException.
		/// </summary>
		void Check(string name) { Control c = C(name); if (c is RadioButton) ((RadioButton)c).Checked = true; else ((CheckBox)c).Checked = true; }

		/// <summary>
		/// The key of the selected tab tells which wizard step the dialog is on.
		/// </summary>
		string Tab { get { return Get<UltraTabControl>(dlg, "ultraTabControlOrder").SelectedTab.Key; } }

		/// <summary>
		/// DoEvents after the click lets queued work, such as BeginInvoke calls, finish before the
		/// test asserts.
		/// </summary>
		void Next() { ((Button)C("btnNext")).PerformClick(); Application.DoEvents(); }

		/// <summary>
		/// Returns an empty string when no error is set on the control.
		/// </summary>
		string Error(string name) { return Get<ErrorProvider>(dlg, "errorProvider1").GetError(C(name)); }

		// the basket's data set as ucBasket builds it: 12 prints 10x15 of two photos, a photobook with its price
		DataSet Basket()
		{
			var ds = new DataSet("ORDER");
			DataTable pos = ds.Tables.Add("ORDERPOSITIONS");
			foreach (string c in new[] { "lsFilePath", "lsQty", "lsArticleNr", "productgroup", "Pages" })
				pos.Columns.Add(c);
			// The summary price of F1015 is 0 here, while OrderSummaryPricesEachLine expects 2.64
			// gross for the 12 prints, so the print price comes from somewhere other than this
			// column.
			DataTable sum = ds.Tables.Add("ORDERSUMMARY"), opt = ds.Tables.Add("OPTIONS");
			sum.Columns.Add("lsArticleNr"); sum.Columns.Add("lsQty"); sum.Columns.Add("lsPrice", typeof(decimal));
			opt.Columns.Add("Fitinmethod"); opt.Columns.Add("sendBackCd");
			pos.Rows.Add(NdbeTests.MakeImage(photos, "a.jpg", 60, 40, Color.Red), "5", "F1015", "015-001-01", "0");
			pos.Rows.Add(NdbeTests.MakeImage(photos, "b.jpg", 40, 60, Color.Blue), "7", "F1015", "015-001-01", "0");
			// The quantity 12 is the sum of the two positions, 5 and 7.
			sum.Rows.Add("F1015", "12", 0m);
			sum.Rows.Add("B2030", "1", 29.90m);
			opt.Rows.Add("1", "False");
			return ds;
		}

		void Open(bool burnCD = false)
		{
			dlg = new formOrderDialog(Basket(), burnCD);
			dlg.Show();
			// Show is not modal, so DoEvents is called to let the dialog finish loading before any
			// field is touched.
			Application.DoEvents();
		}

		void Login(string user = OrderServerFixture.User, string password = OrderServerFixture.Password)
		{
			Open();
			Type("txtEmailAddressLogin", user);
			Type("txtPassword", password);
			Next();
		}

		// from the invoice address (first stored address) on to the payment page, shipped by post
		void ToPayment()
		{
			// Login already leads to the invoice address page; the next Next reaches the delivery
			// page.
			Login();
			Next();
			Check("radioDeliveryInvoiceAddress");
			Next();
			Assert.Equal("PaymentMethod", Tab);
		}

		string[] SummaryLines()
		{
			// Each line reads quantity, article, net and gross, using the summary items' own text.
			return Get<Panel>(Get<ucOrderSummary>(dlg, "ucOrderSummary"), "panelOrderPositions").Controls.Cast<ucOrderSummaryItem>()
				.Select(i => i.Quantity + " " + i.Article + " " + i.PrizeNetto + " " + i.Prize).ToArray();
		}

		public class FixedRandom : RandomNumberGenerator
		{
			/// <summary>
			/// Every byte is 1, which is never zero, so GetNonZeroBytes can reuse GetBytes and the
			/// padding is the same on each call.
			/// </summary>
			public override void GetBytes(byte[] data) { for (int i = 0; i < data.Length; i++) data[i] = 1; }
			public override void GetNonZeroBytes(byte[] data) { GetBytes(data); }
		}

		// whether the order data carry the value (encrypted) in the column: with fixed RSA padding equal values encrypt alike
		bool OrderCarries(string column, string value)
		{
			const string rng = "System.Security.Cryptography.RandomNumberGenerator";
			// Registers FixedRandom under the generator's name in CryptoConfig; the value is
			// compared with the chosen column of the last OrderData row that PrepareOrderData
			// builds.
			CryptoConfig.AddAlgorithm(typeof(FixedRandom), rng);
			try { return AppSecurity.Encrypt(value) == (string)((DataSet)Call(dlg, "PrepareOrderData")).Tables["OrderData"].Rows.Cast<DataRow>().Last()[column]; }
			finally { CryptoConfig.AddAlgorithm(typeof(RNGCryptoServiceProvider), rng); }
		}

		// runs the action with the order service's address on a port where nothing answers
		static void OrderServiceDown(Action action)
		{
			var settings = System.Web.Configuration.WebConfigurationManager.AppSettings;
			string url = settings["calvato.wsOrder.Order"];
			// Port 1 on loopback has nothing listening, so every call to the order service fails.
			settings["calvato.wsOrder.Order"] = "http://127.0.0.1:1/wsOrder.Order.asmx";
			try { action(); }
			finally { settings["calvato.wsOrder.Order"] = url; }
		}

		XmlDocument PlacedOrder(out string folder)
		{
			string orders = Path.Combine(fx.DataDir, "orders");
			// The newest folder by creation time is taken to be the order just placed;
			// Directory.GetDirectories throws if the orders folder does not exist.
			folder = Directory.GetDirectories(orders).OrderBy(Directory.GetCreationTime).Last();
			var doc = new XmlDocument();
			doc.Load(Path.Combine(folder, "order.xml"));
			return doc;
		}

		[Fact]
		public void NewCustomerIsRegisteredAndLoggedIn()
		{
			Open();
			Check("radioNewCustomer");
			// Choosing a new customer disables the password field.
			Assert.False(C("txtPassword").Enabled);
			Type("txtEmailAddressLogin", "neu.kunde@example.com");
			Next();
			Assert.Equal("InvoiceAddress", Tab);
			Assert.True(((RadioButton)C("radioCustomer")).Checked);
			// The password generated during registration and shown in txtPassword must log in on
			// the service.
			Assert.True(new proxyUserData().checkPwd("neu.kunde@example.com", C("txtPassword").Text, true));
			Assert.Equal("Neue Adresse", ((ComboBox)C("cboAddress")).Text);
		}

		[Fact]
		public void LoginLoadsAddressesAndPreferences()
		{
			Login();
			Assert.Equal("InvoiceAddress", Tab);
			// After login the address list has exactly three entries.
			Assert.Equal(3, ((ComboBox)C("cboAddress")).Items.Count);
			Assert.Equal("Anna", C("txtFirstName").Text);
			Assert.Equal("Deutschland", C("cboCountry").Text);
			Assert.True(((RadioButton)C("radioInvoice")).Checked);
			Assert.True(((RadioButton)C("radioDeliveryNetstore")).Checked);
		}

		[Fact]
		public void WrongPasswordOrAddressStaysOnLogin()
		{
			Login(password: "falsch");
			// A wrong password keeps the UserData step and shows the message both on the error
			// provider and in lblError.
			Assert.Equal("UserData", Tab);
			Assert.Equal("Passwort falsch!", Error("txtPassword"));
			Assert.Contains("Passwort falsch!", C("lblError").Text);
			Type("txtEmailAddressLogin", "keine-adresse");
			Next();
			// A malformed address is rejected before the service is asked.
			Assert.Equal("Email Adresse ungültig!", Error("txtEmailAddressLogin"));
		}

		[Fact]
		public void ForgottenPasswordIsRequested()
		{
			Open();
			Type("txtEmailAddressLogin", OrderServerFixture.User);
			// Calls the link's click handler directly with the link as sender and null event args;
			// the test expects exactly two texts, a connecting window and then a message.
			Call(dlg, "linkLabel1_LinkClicked", C("linkLabel1"), null);
			Assert.Equal(new[] { "Verbindung mit Server herstellen", "Passwort wurde gesendet" }, shown);
		}

		[Fact]
		public void AddressRulesMarkEachField()
		{
			Login();
			var cbo = (ComboBox)C("cboAddress");
			// The last entry of the list empties the address fields.
			cbo.SelectedIndex = cbo.Items.Count - 1;
			Assert.Equal("", C("txtFirstName").Text);
			Next();
			Assert.Equal("InvoiceAddress", Tab);
			Assert.Equal("darf nicht leer sein!", Error("txtLastName"));
			Assert.Equal("Bitte Telefonnummer angeben!", Error("txtPhoneDay"));
			Type("txtZIP", "12a");
			Type("txtEmailAddress", "anna@");
			// IsAddressOK is called directly, so the ZIP and e-mail rules get checked without
			// moving to another page.
			Assert.False((bool)Call(dlg, "IsAddressOK"));
			Assert.Equal("Bitte nur Zahlen eingeben!", Error("txtZIP"));
			Assert.Equal("Ungültige Email Adresse", Error("txtEmailAddress"));
		}

		[Fact]
		public void PickupAtStoreCarriesNoHandlingAndAllowsCash()
		{
			Login();
			Next();
			var summary = Get<ucOrderSummary>(dlg, "ucOrderSummary");
			Check("radioDeliveryInvoiceAddress");
			// Invoice address is checked first and store pickup second, so the delivery choice
			// actually changes.
			Check("radioDeliveryNetstore");
			((ComboBox)C("cboNetstore")).SelectedIndex = 1;
			Next();
			// Cash payment is enabled once pickup at a store is chosen.
			Assert.True(C("radioCash").Enabled);
			Check("radioCash");
			Next();
			Assert.Equal("Finish", Tab);
			// Pickup leaves no handling charge in the summary.
			Assert.Equal(0, summary.HandlingBrutto);
			Assert.Equal("Firma lanvetix im Gewerbepark in Beispieldorf", C("lblDACompany").Text);
			Assert.Equal("Bar bei Selbstabholung", C("lblPaymentMethod").Text);
		}

		[Fact]
		public void DebitNeedsTheBankDetails()
		{
			ToPayment();
			Check("radioDebit");
			Next();
			Assert.Equal("Debit", Tab);
			// With bank fields still empty, Next stays on Debit and marks both number fields.
			Next();
			Assert.Equal("Debit", Tab);
			Assert.Equal("Bitte geben Sie Ihre Kontonummer ein!", Error("txtPaymentDebitAccountNumber"));
			Assert.Equal("Bitte geben Sie die Bankleitzahl ein!", Error("txtPaymentDebitBanknumber"));
			Type("txtPaymentDebitBankName", "Musterbank");
			Type("txtPaymentDebitBanknumber", "12345");
			Type("txtPaymentDebitAccountNumber", "1234567");
			// The country goes in through Enter, so focus leaves the combo box the way it would
			// for a user.
			Enter("cboPaymentDebitBankCountry", "Deutschland");
			Next();
			Assert.Equal("Finish", Tab);
			// Debit is stored as payment method 5.
			Assert.Equal(5, Get<int>(dlg, "iPaymentMethod"));
			Assert.True(OrderCarries("paymentbankcountry", "Deutschland"));
		}

		[Fact]
		public void CreditCardNumberIsCheckedByLuhn()
		{
			ToPayment();
			Check("radioCreditCard");
			Next();
			Assert.Equal("CreditCard", Tab);
			Type("txtPaymentCreditCardNameOnCard", "Anna Muster");
			// This number fails the Luhn check (last digit 2), while the same number ending in 1
			// passes it.
			Type("txtPaymentCreditCardNumber", "4111 1111 1111 1112");
			Next();
			Assert.Equal("CreditCard", Tab);
			Assert.Equal("Kartennummer ungültig!", Error("txtPaymentCreditCardNumber"));
			Type("txtPaymentCreditCardNumber", "4111 1111 1111 1111");
			Enter("cboPaymentCreditCardValidYear", "2027");
			Next();
			Assert.Equal("Finish", Tab);
			// On success the spaces are removed from the field's text.
			Assert.Equal("4111111111111111", C("txtPaymentCreditCardNumber").Text);
			Assert.Equal("", Error("txtPaymentCreditCardNumber"));
			// Credit card is stored as payment method 6.
			Assert.Equal(6, Get<int>(dlg, "iPaymentMethod"));
			Assert.True(OrderCarries("paymentccyear", "2027"));
		}

		[Fact]
		public void VoucherIsCheckedAndCreditedUpToItsQuantity()
		{
			ToPayment();
			Check("radioAdvanceBooking");
			Next();
			Type("txtVoucher", "GIBTSNICHT");
			// CheckVoucher(true) returns false for an unknown code and records one message.
			Assert.False((bool)Call(dlg, "CheckVoucher", true));
			Assert.Equal(new[] { "Code ungültig!" }, shown);
			Type("txtVoucher", "FOTO10");
			((Button)C("ultraButtonCheckVoucher")).PerformClick();
			Assert.Equal("Der Code wurde angenommen", shown.Last());
			var summary = Get<ucOrderSummary>(dlg, "ucOrderSummary");
			// 12 prints in the basket (positions of 5 and 7), the voucher covers 10, each at its position's price tier
			Assert.Equal(2.50, summary.VoucherBrutto, 2);
			// The assertion implies a net value equal to the gross divided by 1.2.
			Assert.Equal(2.50 / 1.2, summary.VoucherNetto, 4);
			// a cleared code or a check that cannot reach the server leaves no discount
			Type("txtVoucher", "");
			// An empty code returns true and clears any discount.
			Assert.True((bool)Call(dlg, "CheckVoucher", true));
			Assert.Equal(0, summary.VoucherBrutto);
			Type("txtVoucher", "FOTO10");
			((Button)C("ultraButtonCheckVoucher")).PerformClick();
			// The second check runs with the service down, and the discount from the first check
			// is removed.
			OrderServiceDown(() => ((Button)C("ultraButtonCheckVoucher")).PerformClick());
			Assert.Equal("Fehler aufgetreten", shown.Last());
			Assert.Equal(0, summary.VoucherBrutto);
			// a voucher for two articles credits each at its own price: 12 prints at 0.25, 3 prints 13x18 at 0.49
			Get<DataSet>(dlg, "dsOrderDetail").Tables["ORDERPOSITIONS"].Rows.Add("c.jpg", "3", "F1318", "015-001-01", "0");
			var voucher = new DataSet();
			voucher.Tables.Add("coupon").Columns.Add("Quantity");
			voucher.Tables["coupon"].Rows.Add("20");
			voucher.Tables.Add("articles").Columns.Add("productcode");
			voucher.Tables["articles"].Rows.Add("F1015");
			voucher.Tables["articles"].Rows.Add("F1318");
			// The coupon allows 20 prints and covers all 15, giving 12 × 0.25 + 3 × 0.49 = 4.47.
			Assert.Equal(12 * 0.25 + 3 * 0.49, (double)Call(dlg, "CalculateVoucher", voucher, 0), 4);
		}

		[Fact]
		public void OrderSummaryPricesEachLine()
		{
			Open();
			Assert.Equal(new[] { "12 Foto 10x15 € 2,20 € 2,64", "1 Fotobuch A4 € 24,92 € 29,90" },
				SummaryLines().Select(l => l.Replace('.', ',')).ToArray());
			// The handling charge is asserted as 3.25 net.
			Assert.Equal(3.25, Get<ucOrderSummary>(dlg, "ucOrderSummary").HandlingNetto, 2);
		}

		[Fact]
		public void OrderNeedsTheTermsAccepted()
		{
			ToPayment();
			Check("radioInvoice");
			Next();
			// Counts the order folders on the fixture's side, and returns 0 while the orders
			// folder does not exist yet.
			Func<int> orders = () => Directory.Exists(fx.DataDir + "/orders") ? Directory.GetDirectories(fx.DataDir + "/orders").Length : 0;
			int placed = orders();
			Next();
			Assert.Equal(new[] { "Allgemeine Geschäftsbedingungen akzeptieren" }, shown);
			Assert.Equal("Finish", Tab);
			// Without the terms accepted, Next on the Finish page shows one message and creates no
			// new order folder.
			Assert.Equal(placed, orders());
		}

		[Fact]
		public void FinishedOrderIsPlacedAndItsFilesUploaded()
		{
			Login();
			// a new invoice address, delivered to a stored address
			var cbo = (ComboBox)C("cboAddress");
			// The last entry starts a new invoice address, filled in field by field below.
			cbo.SelectedIndex = cbo.Items.Count - 1;
			string[] fields = { "FirstName", "LastName", "Address", "ZIP", "City", "PhoneDay", "EmailAddress" };
			string[] values = { "Max", "Neu", "Neuweg 2", "54321", "Neustadt", "0999 1", "max@example.com" };
			for (int i = 0; i < fields.Length; i++)
				Type("txt" + fields[i], values[i]);
			((ComboBox)C("cboSalutation")).SelectedIndex = 0;
			((ComboBox)C("cboCountry")).SelectedIndex = 0;
			Next();
			Check("radioDeliveryDeliveryAddress");
			Next();
			Assert.Equal("DeliveryAddress", Tab);
			// the stored delivery address of the preferences, its name changed
			Type("txtDLastName", "Ziel");
			Next();
			Check("radioInvoice");
			Next();
			Check("chkBusinessOptions");
			Next();
			// Waits up to 60 seconds for the order confirmation message, which comes once the
			// upload ends.
			Pump(() => shown.Any(s => s.StartsWith("Bestellbestätigung")), 60);
			string folder;
			XmlDocument order = PlacedOrder(out folder);
			Assert.Equal(OrderServerFixture.User, order.SelectSingleNode("//username").InnerText);
			Assert.Equal("Neuweg 2", order.SelectSingleNode("//consumerstreetline1").InnerText);
			// Delivery to a stored address is sent as method 3 with delivery id 1, and invoice
			// payment as method 3.
			Assert.Equal("3", order.SelectSingleNode("//deliverymethod").InnerText);
			Assert.Equal("1", order.SelectSingleNode("//deliveryid").InnerText);
			Assert.Equal("Hauptstraße 1", order.SelectSingleNode("//deliverystreetline1").InnerText);
			Assert.Equal("Ziel", order.SelectSingleNode("//deliverylastname").InnerText);
			Assert.Equal("3", order.SelectSingleNode("//paymentmethod").InnerText);
			Assert.Equal(2, order.SelectNodes("//photo").Count);
			// A copy of the order is also kept below the application's user data path.
			Assert.True(File.Exists(Path.Combine(Application.UserAppDataPath, "calvato", "order.xml")));
			Assert.True(File.Exists(Path.Combine(folder, "file0000.jpg")) && File.Exists(Path.Combine(folder, "file0001.jpg")));
			// The order number 1000 is the one the fixture hands out.
			Assert.Contains("Ihre Auftragsnummer lautet: 1000", shown.Last());
		}

		[Fact]
		public void FailedOrNotAutoClosedOrderKeepsTheDialog()
		{
			ToPayment();
			Check("radioInvoice");
			Next();
			Check("chkBusinessOptions");
			// With the order service down, the dialog stays on Finish with Next enabled again and
			// the default cursor.
			OrderServiceDown(Next);
			Assert.False(dlg.IsDisposed);
			Assert.Equal("Finish", Tab);
			Assert.True(C("btnNext").Enabled);
			Assert.Equal(Cursors.Default, dlg.Cursor);
			((CheckBox)C("chkAutoClose")).Checked = false;
			// With auto-close turned off, a successful order keeps the dialog open but disables
			// Next.
			Next();
			Pump(() => shown.Any(s => s.StartsWith("Bestellbestätigung")), 60);
			Assert.False(dlg.IsDisposed);
			Assert.False(C("btnNext").Enabled);
		}

		[Fact]
		public void UploadTouchesTheFormOnItsThreadAndRetriesAMissingFile()
		{
			var account = new proxyUserData();
			account.checkPwd(OrderServerFixture.User, OrderServerFixture.Password, true);
			var order = new XmlDocument();
			order.LoadXml("<communication><order><username>" + OrderServerFixture.User + "</username><userpassword>"
				+ account.getPassword() + "</userpassword></order></communication>");
			// The order is placed straight through the proxy with the account's password from
			// getPassword, so the upload form can be tested without the dialog.
			string reference = new proxyOrder().placeOrder(order);
			var ds = new DataSet();
			DataTable files = ds.Tables.Add("Upload");
			foreach (string c in new[] { "FullPath", "UploadFileName", "WidthInCM", "HeightInCM", "TempFileName", "Done" })
				files.Columns.Add(c);
			// The second file is created in another folder and moved to the expected path only
			// after the "not found" message, which shows the upload retrying the same file.
			string missing = Path.Combine(photos, "later.jpg"), later = NdbeTests.MakeImage(NdbeTests.NewDir(), "later.jpg", 40, 60, Color.Blue);
			files.Rows.Add(NdbeTests.MakeImage(photos, "a.jpg", 60, 40, Color.Red), "file0000.jpg", "15", "10", "", "0");
			files.Rows.Add(missing, "file0001.jpg", "10", "15", "", "0");
			var up = new formUpload();
			up.Show();
			var threads = new List<int>();
			// Records the thread of every label change; every entry must be the test's UI thread,
			// so updates from the upload work reach the form on its own thread.
			Get<Control>(up, "lblFileName").TextChanged += delegate { threads.Add(Thread.CurrentThread.ManagedThreadId); };
			up.LoadData(ds, reference, 1);
			up.StartUpload();
			Pump(() => shown.Contains("Datei nicht gefunden!"));
			File.Move(later, missing);
			Pump(() => shown.Any(s => s.StartsWith("Bestellbestätigung")), 60);
			Assert.NotEmpty(threads);
			Assert.All(threads, t => Assert.Equal(Thread.CurrentThread.ManagedThreadId, t));
			// The tray icon's text reports the finished upload.
			Assert.Equal("Download abgeschlossen!", Get<NotifyIcon>(up, "notifyIconUpload").Text);
			string folder = Path.Combine(fx.DataDir, "orders", reference);
			Assert.True(File.Exists(Path.Combine(folder, "file0000.jpg")) && File.Exists(Path.Combine(folder, "file0001.jpg")));
		}

		[Fact]
		public void BurnCdOrderIsBurntOnlyWithTheLicence()
		{
			new proxyUserData().getAddresses(OrderServerFixture.User, OrderServerFixture.Password, true);
			string disc = NdbeTests.NewDir();
			// Both runs write the disc's files into this folder.
			Environment.SetEnvironmentVariable("BURNER_DISC_DIR", disc);
			FieldInfo licensed = typeof(FoxBurnerNet.Burner).GetField("LicensedForTests", Any);
			var results = new List<string>();
			for (int run = 0; run < 2; run++)
			{
				// The first run is unlicensed and must fail, the second is licensed and must write
				// the disc.
				licensed.SetValue(null, run == 1);
				shown.Clear();
				Open(true);
				Assert.Equal("InvoiceAddress", Tab);
				// Opened for burning, the dialog starts on the invoice address page with Back
				// disabled and the stored address already filled in.
				Assert.False(C("btnBack").Enabled);
				Assert.Equal("Anna", C("txtFirstName").Text);
				Next();
				Check("radioDeliveryNetstore");
				Next();
				Check("radioCash");
				Next();
				// On the last page the Next button is relabelled for burning.
				Assert.Equal("&CD Brennen", C("btnNext").Text);
				Check("chkBusinessOptions");
				Check("chkSendBackCd");
				Next();
				Form burner = Application.OpenForms.OfType<formCDBurner>().Last();
				Pump(() => burner.Visible);
				((Button)Get<Control>(burner, "btnBurn")).PerformClick();
				Pump(() => shown.Count > 0);
				// Single fails unless the burn showed exactly one message.
				results.Add(shown.Single());
				if (run == 1)
				{
					// the written disc is ejected once, after two seconds
					Pump(() => Get<FoxBurnerNet.Burner>(burner, "m_Burner").GetMediumInfoStatus() == 0);
					Assert.False(Get<System.Windows.Forms.Timer>(burner, "Timer2").Enabled);
				}
				burner.Dispose();
				// order.xml only exists on the disc after the licensed run.
				Assert.Equal(run == 1, File.Exists(Path.Combine(disc, "order", "order.xml")));
			}
			// The static flag is reset so that later tests burn unlicensed.
			licensed.SetValue(null, false);
			Assert.Equal(new[] { "Fehler beim Brennen!", "Schreiben erfolgreich beendet!" }, results);
			Assert.True(File.Exists(Path.Combine(disc, "order", "file0000.jpg")));
			XmlDocument order = new XmlDocument();
			order.Load(Path.Combine(disc, "order", "order.xml"));
			// The send-back option checked in the dialog ends up as True in the burnt order.
			Assert.Equal("True", order.SelectSingleNode("//sendBackCd").InnerText);
		}
	}
}
