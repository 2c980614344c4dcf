using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace calvato
{
	public partial class formOrderDialog
	{
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlOrder;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pictureBoxOrderState;
		private System.Windows.Forms.PictureBox pictureBoxOrderState1;
		private System.Windows.Forms.PictureBox pictureBoxOrderState2;
		private System.Windows.Forms.PictureBox pictureBoxOrderState3;
		private System.Windows.Forms.PictureBox pictureBoxOrderState4;
		private System.Windows.Forms.PictureBox pictureBoxOrderState5;
		private System.Windows.Forms.Panel panel2;
		private Infragistics.Win.Misc.UltraButton btnBack;
		private Infragistics.Win.Misc.UltraButton btnNext;
		private Infragistics.Win.Misc.UltraButton btnCancel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton radioCustomer;
		private System.Windows.Forms.RadioButton radioNewCustomer;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEmailAddressLogin;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPassword;
		private System.Windows.Forms.Label lblNewCustomer;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label lblError;
		private System.Windows.Forms.Label label3;
		private AddressComboBox cboAddress;
		private AddressComboBox cboInvoiceAddress;
		private Infragistics.Win.Misc.UltraGroupBox gBoxInvoiceAddress;
		private System.Windows.Forms.Label lblInvoiceAddress1;
		private System.Windows.Forms.ComboBox cboSalutation;
		private System.Windows.Forms.Label lblInvoiceAddress2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFirstName;
		private System.Windows.Forms.Label lblInvoiceAddress3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLastName;
		private System.Windows.Forms.Label lblInvoiceAddress4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAddress;
		private System.Windows.Forms.Label lblInvoiceAddress5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtZIP;
		private System.Windows.Forms.Label lblInvoiceAddress6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCity;
		private System.Windows.Forms.Label lblInvoiceAddress7;
		private System.Windows.Forms.ComboBox cboCountry;
		private System.Windows.Forms.Label lblIContact1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtCompany;
		private System.Windows.Forms.Label lblIContact2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPhoneDay;
		private System.Windows.Forms.Label lblIContact3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtFAX;
		private System.Windows.Forms.Label lblIContact4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMobile;
		private System.Windows.Forms.Label lblIContact5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtEmailAddress;
		private System.Windows.Forms.Label lblIContact6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtHomepage;
		private System.Windows.Forms.Label lblIContact7;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtUID;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton radioDeliveryNetstore;
		private System.Windows.Forms.ComboBox cboNetstore;
		private System.Windows.Forms.RadioButton radioDeliveryInvoiceAddress;
		private System.Windows.Forms.RadioButton radioDeliveryDeliveryAddress;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton radioInvoice;
		private System.Windows.Forms.RadioButton radioCash;
		private System.Windows.Forms.RadioButton radioAdvanceBooking;
		private System.Windows.Forms.RadioButton radioDebit;
		private System.Windows.Forms.RadioButton radioCreditCard;
		private System.Windows.Forms.Label label7;
		private AddressComboBox cboDAddress;
		private Infragistics.Win.Misc.UltraGroupBox gBoxDeliveryAddress;
		private System.Windows.Forms.Label lblDeliveryAddress1;
		private System.Windows.Forms.ComboBox cboDSalutation;
		private System.Windows.Forms.Label lblDeliveryAddress2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDFirstName;
		private System.Windows.Forms.Label lblDeliveryAddress3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDLastName;
		private System.Windows.Forms.Label lblDeliveryAddress4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDAddress;
		private System.Windows.Forms.Label lblDeliveryAddress5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDZIP;
		private System.Windows.Forms.Label lblDeliveryAddress6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDCity;
		private System.Windows.Forms.Label lblDeliveryAddress7;
		private System.Windows.Forms.ComboBox cboDCountry;
		private System.Windows.Forms.Label lblDContact1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDCompany;
		private System.Windows.Forms.Label lblDContact2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDPhoneDay;
		private System.Windows.Forms.Label lblDContact3;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDFAX;
		private System.Windows.Forms.Label lblDContact4;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDMobile;
		private System.Windows.Forms.Label lblDContact5;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDEmailAddress;
		private System.Windows.Forms.Label lblDContact6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtDHomepage;
		private System.Windows.Forms.Label label10;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPaymentCreditCardNameOnCard;
		private System.Windows.Forms.Label label11;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPaymentCreditCardNumber;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private System.Windows.Forms.ComboBox cboPaymentCreditCardValidMonth;
		private System.Windows.Forms.ComboBox cboPaymentCreditCardValidYear;
		private System.Windows.Forms.Label label14;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPaymentDebitBankName;
		private System.Windows.Forms.Label label15;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPaymentDebitBanknumber;
		private System.Windows.Forms.Label label16;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPaymentDebitAccountNumber;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox cboPaymentDebitBankCountry;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label lblIACompany;
		private System.Windows.Forms.Label lblIAName;
		private System.Windows.Forms.Label lblIAStreet;
		private System.Windows.Forms.Label lblIAZIPCity;
		private System.Windows.Forms.Label lblIACountry;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label lblDACompany;
		private System.Windows.Forms.Label lblDAName;
		private System.Windows.Forms.Label lblDAStreet;
		private System.Windows.Forms.Label lblDAZIPCity;
		private System.Windows.Forms.Label lblDACountry;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label lblPaymentMethod;
		private System.Windows.Forms.Panel panelSummary;
		private calvato.ucOrderSummary ucOrderSummary;
		private Infragistics.Win.Misc.UltraLabel ultraLabel16;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtVoucher;
		private Infragistics.Win.Misc.UltraButton ultraButtonCheckVoucher;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkBusinessOptions;
		private System.Windows.Forms.LinkLabel ioLnkBusinessConditions;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkSendBackCd;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoClose;
		private System.Windows.Forms.ErrorProvider errorProvider1;

		// wizard state
		private string sNextTab = "InvoiceAddress";
		private string sPreviousTab = "";
		private bool bPasswordValidated = false;
		private bool bPayOnPickup = true;
		private bool blnOrderComplete = false;
		private int iPaymentMethod = 0;
		private DataSet dsUserData;
		private DataSet dsDeliveryAddress;

		// set by the constructor from the caller and the settings
		private DataSet dsOrderDetail;
		private bool blnBurnCD;
		private int iCurrency;
		private int iQualityFactor;
		private double dTaxRate;
		private proxyUserData oUserData;
		private UserPreferences oUserPreferences;
		private Regex emailregex;

		/// <summary>
		/// Opens the order wizard on the basket's data set (tables ORDERPOSITIONS, ORDERSUMMARY and
		/// OPTIONS). With BurnCD the order is burnt to CD instead of being sent, so the wizard starts
		/// at the invoice address with the addresses stored on this computer.
		/// </summary>
		public formOrderDialog(DataSet dsOrderDetail, bool blnBurnCD)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.dsOrderDetail = dsOrderDetail;
			this.blnBurnCD = blnBurnCD;
			// the rate the order summary names ("Summe 20% MwSt")
			this.dTaxRate = 20;
			this.oUserData = new proxyUserData();
			this.oUserPreferences = new UserPreferences();
			this.emailregex = new Regex(@"^[\w\.\-]+@([\w\-]+\.)+[a-zA-Z]{2,}$");

			AppSettings appSettings = new AppSettings();
			DataSet dsAppParameters = appSettings.GetDataSet(AppSettings.AppFiles.ApplicationParameters);
			// the currency chosen in the preferences is a row of the currencies table
			this.iCurrency = Convert.ToInt32(dsAppParameters.Tables["currencies"].Rows[new welvavio.Settings().getCurrencyIndex()]["id"].ToString());
			this.iQualityFactor = Convert.ToInt32(appSettings.GetDataSet(AppSettings.AppFiles.Settings).Tables["Options"].Rows[0]["PictureQuality"].ToString());

			this.cboNetstore.DataSource = dsAppParameters.Tables["deliverynetstore"];
			this.cboNetstore.ValueMember = "id";
			this.cboNetstore.DisplayMember = "netstore";
			// each country list gets its own view, so the two selections stay apart
			this.cboCountry.DataSource = new DataView(dsAppParameters.Tables["countrycode"]);
			this.cboCountry.ValueMember = "id";
			this.cboCountry.DisplayMember = "country";
			this.cboDCountry.DataSource = new DataView(dsAppParameters.Tables["countrycode"]);
			this.cboDCountry.ValueMember = "id";
			this.cboDCountry.DisplayMember = "country";
			for (int i = 0; i < 10; i++)
				this.cboPaymentCreditCardValidYear.Items.Add(Convert.ToString(DateTime.Now.Year + i));

			LoadOrderSummary(this.iCurrency, this.ucOrderSummary, this.dsOrderDetail, true);

			if (blnBurnCD)
			{
				LoadAddresses(false);
				this.ultraTabControlOrder.Tabs["InvoiceAddress"].Enabled = true;
				this.ultraTabControlOrder.Tabs["InvoiceAddress"].Selected = true;
			}
		}

		/// <summary>
		/// The controls of a page or group without the icon windows Mono's ErrorProvider adds
		/// beside each marked control (they would be checked, and marked, themselves).
		/// </summary>
		private static Control[] OwnControls(Control parent)
		{
			System.Collections.Generic.List<Control> own = new System.Collections.Generic.List<Control>();
			foreach (Control ctrl in parent.Controls)
				if (ctrl.GetType().DeclaringType != typeof(ErrorProvider))
					own.Add(ctrl);
			return own.ToArray();
		}

		/// <summary>
		/// An address list bound as LoadAddresses binds it: a data set with "table.column" members.
		/// Mono's list controls ignore the table part of such members, so this one lists the rows of
		/// the table as the form's binding context holds them and moves that position with its
		/// selection, as the address fields bound to the same table follow it.
		/// </summary>
		private class AddressComboBox : ComboBox
		{
			private DataSet dataSet;
			private string table;

			public new object DataSource
			{
				get { return dataSet; }
				set { dataSet = (DataSet)value; }
			}

			public new string ValueMember
			{
				get { return table + "." + base.ValueMember; }
				set
				{
					table = value.Substring(0, value.IndexOf('.'));
					base.DataSource = ((CurrencyManager)BindingContext[dataSet, table]).List;
					base.ValueMember = value.Substring(table.Length + 1);
				}
			}

			public new string DisplayMember
			{
				get { return table + "." + base.DisplayMember; }
				set { base.DisplayMember = value.Substring(table.Length + 1); }
			}

			protected override void OnSelectedIndexChanged(EventArgs e)
			{
				if (dataSet != null && SelectedIndex >= 0)
					BindingContext[dataSet, table].Position = SelectedIndex;
				base.OnSelectedIndexChanged(e);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.ultraTabControlOrder = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pictureBoxOrderState = new System.Windows.Forms.PictureBox();
			this.pictureBoxOrderState1 = new System.Windows.Forms.PictureBox();
			this.pictureBoxOrderState2 = new System.Windows.Forms.PictureBox();
			this.pictureBoxOrderState3 = new System.Windows.Forms.PictureBox();
			this.pictureBoxOrderState4 = new System.Windows.Forms.PictureBox();
			this.pictureBoxOrderState5 = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnBack = new Infragistics.Win.Misc.UltraButton();
			this.btnNext = new Infragistics.Win.Misc.UltraButton();
			this.btnCancel = new Infragistics.Win.Misc.UltraButton();
			this.label1 = new System.Windows.Forms.Label();
			this.radioCustomer = new System.Windows.Forms.RadioButton();
			this.radioNewCustomer = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.txtEmailAddressLogin = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPassword = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblNewCustomer = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.LinkLabel();
			this.lblError = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cboAddress = new AddressComboBox();
			this.cboInvoiceAddress = new AddressComboBox();
			this.gBoxInvoiceAddress = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblInvoiceAddress1 = new System.Windows.Forms.Label();
			this.cboSalutation = new System.Windows.Forms.ComboBox();
			this.lblInvoiceAddress2 = new System.Windows.Forms.Label();
			this.txtFirstName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblInvoiceAddress3 = new System.Windows.Forms.Label();
			this.txtLastName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblInvoiceAddress4 = new System.Windows.Forms.Label();
			this.txtAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblInvoiceAddress5 = new System.Windows.Forms.Label();
			this.txtZIP = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblInvoiceAddress6 = new System.Windows.Forms.Label();
			this.txtCity = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblInvoiceAddress7 = new System.Windows.Forms.Label();
			this.cboCountry = new System.Windows.Forms.ComboBox();
			this.lblIContact1 = new System.Windows.Forms.Label();
			this.txtCompany = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblIContact2 = new System.Windows.Forms.Label();
			this.txtPhoneDay = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblIContact3 = new System.Windows.Forms.Label();
			this.txtFAX = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblIContact4 = new System.Windows.Forms.Label();
			this.txtMobile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblIContact5 = new System.Windows.Forms.Label();
			this.txtEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblIContact6 = new System.Windows.Forms.Label();
			this.txtHomepage = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblIContact7 = new System.Windows.Forms.Label();
			this.txtUID = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label4 = new System.Windows.Forms.Label();
			this.radioDeliveryNetstore = new System.Windows.Forms.RadioButton();
			this.cboNetstore = new System.Windows.Forms.ComboBox();
			this.radioDeliveryInvoiceAddress = new System.Windows.Forms.RadioButton();
			this.radioDeliveryDeliveryAddress = new System.Windows.Forms.RadioButton();
			this.label6 = new System.Windows.Forms.Label();
			this.radioInvoice = new System.Windows.Forms.RadioButton();
			this.radioCash = new System.Windows.Forms.RadioButton();
			this.radioAdvanceBooking = new System.Windows.Forms.RadioButton();
			this.radioDebit = new System.Windows.Forms.RadioButton();
			this.radioCreditCard = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.cboDAddress = new AddressComboBox();
			this.gBoxDeliveryAddress = new Infragistics.Win.Misc.UltraGroupBox();
			this.lblDeliveryAddress1 = new System.Windows.Forms.Label();
			this.cboDSalutation = new System.Windows.Forms.ComboBox();
			this.lblDeliveryAddress2 = new System.Windows.Forms.Label();
			this.txtDFirstName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeliveryAddress3 = new System.Windows.Forms.Label();
			this.txtDLastName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeliveryAddress4 = new System.Windows.Forms.Label();
			this.txtDAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeliveryAddress5 = new System.Windows.Forms.Label();
			this.txtDZIP = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeliveryAddress6 = new System.Windows.Forms.Label();
			this.txtDCity = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDeliveryAddress7 = new System.Windows.Forms.Label();
			this.cboDCountry = new System.Windows.Forms.ComboBox();
			this.lblDContact1 = new System.Windows.Forms.Label();
			this.txtDCompany = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDContact2 = new System.Windows.Forms.Label();
			this.txtDPhoneDay = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDContact3 = new System.Windows.Forms.Label();
			this.txtDFAX = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDContact4 = new System.Windows.Forms.Label();
			this.txtDMobile = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDContact5 = new System.Windows.Forms.Label();
			this.txtDEmailAddress = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lblDContact6 = new System.Windows.Forms.Label();
			this.txtDHomepage = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label10 = new System.Windows.Forms.Label();
			this.txtPaymentCreditCardNameOnCard = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label11 = new System.Windows.Forms.Label();
			this.txtPaymentCreditCardNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.cboPaymentCreditCardValidMonth = new System.Windows.Forms.ComboBox();
			this.cboPaymentCreditCardValidYear = new System.Windows.Forms.ComboBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtPaymentDebitBankName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label15 = new System.Windows.Forms.Label();
			this.txtPaymentDebitBanknumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label16 = new System.Windows.Forms.Label();
			this.txtPaymentDebitAccountNumber = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label17 = new System.Windows.Forms.Label();
			this.cboPaymentDebitBankCountry = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.lblIACompany = new System.Windows.Forms.Label();
			this.lblIAName = new System.Windows.Forms.Label();
			this.lblIAStreet = new System.Windows.Forms.Label();
			this.lblIAZIPCity = new System.Windows.Forms.Label();
			this.lblIACountry = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lblDACompany = new System.Windows.Forms.Label();
			this.lblDAName = new System.Windows.Forms.Label();
			this.lblDAStreet = new System.Windows.Forms.Label();
			this.lblDAZIPCity = new System.Windows.Forms.Label();
			this.lblDACountry = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblPaymentMethod = new System.Windows.Forms.Label();
			this.panelSummary = new System.Windows.Forms.Panel();
			this.ucOrderSummary = new calvato.ucOrderSummary();
			this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
			this.txtVoucher = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraButtonCheckVoucher = new Infragistics.Win.Misc.UltraButton();
			this.chkBusinessOptions = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ioLnkBusinessConditions = new System.Windows.Forms.LinkLabel();
			this.chkSendBackCd = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.chkAutoClose = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlOrder)).BeginInit();
			this.ultraTabControlOrder.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gBoxInvoiceAddress)).BeginInit();
			this.gBoxInvoiceAddress.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gBoxDeliveryAddress)).BeginInit();
			this.gBoxDeliveryAddress.SuspendLayout();
			this.panelSummary.SuspendLayout();
			this.ultraTabPageControl1.SuspendLayout();
			this.ultraTabPageControl2.SuspendLayout();
			this.ultraTabPageControl3.SuspendLayout();
			this.ultraTabPageControl5.SuspendLayout();
			this.ultraTabPageControl4.SuspendLayout();
			this.ultraTabPageControl6.SuspendLayout();
			this.ultraTabPageControl7.SuspendLayout();
			this.ultraTabPageControl8.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.label1);
			this.ultraTabPageControl1.Controls.Add(this.radioCustomer);
			this.ultraTabPageControl1.Controls.Add(this.radioNewCustomer);
			this.ultraTabPageControl1.Controls.Add(this.label2);
			this.ultraTabPageControl1.Controls.Add(this.txtEmailAddressLogin);
			this.ultraTabPageControl1.Controls.Add(this.label5);
			this.ultraTabPageControl1.Controls.Add(this.txtPassword);
			this.ultraTabPageControl1.Controls.Add(this.lblNewCustomer);
			this.ultraTabPageControl1.Controls.Add(this.linkLabel1);
			this.ultraTabPageControl1.Controls.Add(this.lblError);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 1);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(526, 300);
			this.ultraTabPageControl1.Paint += new System.Windows.Forms.PaintEventHandler(this.ultraTabPageControl1_Paint);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(496, 32);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bitte melden Sie sich mit Ihrer Email Adresse an. Als Neukunde erhalten Sie Ihr Passwort beim Weiterklicken.";
			// 
			// radioCustomer
			// 
			this.radioCustomer.Checked = true;
			this.radioCustomer.Location = new System.Drawing.Point(16, 48);
			this.radioCustomer.Name = "radioCustomer";
			this.radioCustomer.Size = new System.Drawing.Size(240, 24);
			this.radioCustomer.TabIndex = 1;
			this.radioCustomer.Text = "Ich bin bereits Kunde";
			this.radioCustomer.CheckedChanged += new System.EventHandler(this.radioCustomer_CheckedChanged);
			// 
			// radioNewCustomer
			// 
			this.radioNewCustomer.Location = new System.Drawing.Point(16, 72);
			this.radioNewCustomer.Name = "radioNewCustomer";
			this.radioNewCustomer.Size = new System.Drawing.Size(240, 24);
			this.radioNewCustomer.TabIndex = 2;
			this.radioNewCustomer.Text = "Ich bin Neukunde";
			this.radioNewCustomer.CheckedChanged += new System.EventHandler(this.radioNewCustomer_CheckedChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 112);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(112, 21);
			this.label2.TabIndex = 3;
			this.label2.Text = "Email Adresse:";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// txtEmailAddressLogin
			// 
			this.txtEmailAddressLogin.Location = new System.Drawing.Point(136, 112);
			this.txtEmailAddressLogin.Name = "txtEmailAddressLogin";
			this.txtEmailAddressLogin.Size = new System.Drawing.Size(240, 21);
			this.txtEmailAddressLogin.TabIndex = 4;
			this.txtEmailAddressLogin.ValueChanged += new System.EventHandler(this.txtEmailAddressLogin_ValueChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(112, 21);
			this.label5.TabIndex = 5;
			this.label5.Text = "Passwort:";
			this.label5.Click += new System.EventHandler(this.label5_Click);
			// 
			// txtPassword
			// 
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Location = new System.Drawing.Point(136, 144);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(240, 21);
			this.txtPassword.TabIndex = 6;
			this.txtPassword.ValueChanged += new System.EventHandler(this.txtPassword_ValueChanged);
			this.txtPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPassword_KeyDown);
			// 
			// lblNewCustomer
			// 
			this.lblNewCustomer.Visible = false;
			this.lblNewCustomer.Location = new System.Drawing.Point(136, 168);
			this.lblNewCustomer.Name = "lblNewCustomer";
			this.lblNewCustomer.Size = new System.Drawing.Size(376, 32);
			this.lblNewCustomer.TabIndex = 7;
			this.lblNewCustomer.Text = "Ihr Konto wird am Server angelegt; das Passwort wird Ihnen zusätzlich per Email zugeschickt.";
			// 
			// linkLabel1
			// 
			this.linkLabel1.Location = new System.Drawing.Point(136, 208);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(240, 21);
			this.linkLabel1.TabIndex = 8;
			this.linkLabel1.Text = "Ich habe mein Passwort vergessen";
			this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			// 
			// lblError
			// 
			this.lblError.ForeColor = System.Drawing.Color.Red;
			this.lblError.Location = new System.Drawing.Point(16, 240);
			this.lblError.Name = "lblError";
			this.lblError.Size = new System.Drawing.Size(496, 48);
			this.lblError.TabIndex = 9;
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.label3);
			this.ultraTabPageControl2.Controls.Add(this.cboAddress);
			this.ultraTabPageControl2.Controls.Add(this.cboInvoiceAddress);
			this.ultraTabPageControl2.Controls.Add(this.gBoxInvoiceAddress);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact1);
			this.ultraTabPageControl2.Controls.Add(this.txtCompany);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact2);
			this.ultraTabPageControl2.Controls.Add(this.txtPhoneDay);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact3);
			this.ultraTabPageControl2.Controls.Add(this.txtFAX);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact4);
			this.ultraTabPageControl2.Controls.Add(this.txtMobile);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact5);
			this.ultraTabPageControl2.Controls.Add(this.txtEmailAddress);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact6);
			this.ultraTabPageControl2.Controls.Add(this.txtHomepage);
			this.ultraTabPageControl2.Controls.Add(this.lblIContact7);
			this.ultraTabPageControl2.Controls.Add(this.txtUID);
			this.ultraTabPageControl2.Enabled = false;
			this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(526, 300);
			this.ultraTabPageControl2.Paint += new System.Windows.Forms.PaintEventHandler(this.ultraTabPageControl2_Paint);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 21);
			this.label3.TabIndex = 0;
			this.label3.Text = "Adresse:";
			// 
			// cboAddress
			// 
			this.cboAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAddress.Location = new System.Drawing.Point(112, 8);
			this.cboAddress.Name = "cboAddress";
			this.cboAddress.Size = new System.Drawing.Size(240, 21);
			this.cboAddress.TabIndex = 1;
			this.cboAddress.SelectedIndexChanged += new System.EventHandler(this.cboAddress_SelectedIndexChanged);
			// 
			// cboInvoiceAddress
			// 
			this.cboInvoiceAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInvoiceAddress.Visible = false;
			this.cboInvoiceAddress.Location = new System.Drawing.Point(360, 8);
			this.cboInvoiceAddress.Name = "cboInvoiceAddress";
			this.cboInvoiceAddress.Size = new System.Drawing.Size(152, 21);
			this.cboInvoiceAddress.TabIndex = 2;
			this.cboInvoiceAddress.SelectedIndexChanged += new System.EventHandler(this.cboInvoiceAddress_SelectedIndexChanged);
			// 
			// gBoxInvoiceAddress
			// 
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress1);
			this.gBoxInvoiceAddress.Controls.Add(this.cboSalutation);
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress2);
			this.gBoxInvoiceAddress.Controls.Add(this.txtFirstName);
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress3);
			this.gBoxInvoiceAddress.Controls.Add(this.txtLastName);
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress4);
			this.gBoxInvoiceAddress.Controls.Add(this.txtAddress);
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress5);
			this.gBoxInvoiceAddress.Controls.Add(this.txtZIP);
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress6);
			this.gBoxInvoiceAddress.Controls.Add(this.txtCity);
			this.gBoxInvoiceAddress.Controls.Add(this.lblInvoiceAddress7);
			this.gBoxInvoiceAddress.Controls.Add(this.cboCountry);
			this.gBoxInvoiceAddress.Location = new System.Drawing.Point(8, 36);
			this.gBoxInvoiceAddress.Name = "gBoxInvoiceAddress";
			this.gBoxInvoiceAddress.Size = new System.Drawing.Size(256, 256);
			this.gBoxInvoiceAddress.SupportThemes = false;
			this.gBoxInvoiceAddress.TabIndex = 3;
			this.gBoxInvoiceAddress.Text = "Rechnungsadresse";
			this.gBoxInvoiceAddress.Click += new System.EventHandler(this.ultraGroupBox2_Click);
			// 
			// lblInvoiceAddress1
			// 
			this.lblInvoiceAddress1.Location = new System.Drawing.Point(8, 24);
			this.lblInvoiceAddress1.Name = "lblInvoiceAddress1";
			this.lblInvoiceAddress1.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress1.TabIndex = 0;
			this.lblInvoiceAddress1.Text = "Anrede:";
			// 
			// cboSalutation
			// 
			this.cboSalutation.Items.AddRange(new object[] {
			"Herr",
			"Frau"});
			this.cboSalutation.Location = new System.Drawing.Point(88, 24);
			this.cboSalutation.Name = "cboSalutation";
			this.cboSalutation.Size = new System.Drawing.Size(160, 21);
			this.cboSalutation.TabIndex = 1;
			this.cboSalutation.SelectedIndexChanged += new System.EventHandler(this.cboSalutation_SelectedIndexChanged);
			// 
			// lblInvoiceAddress2
			// 
			this.lblInvoiceAddress2.Location = new System.Drawing.Point(8, 56);
			this.lblInvoiceAddress2.Name = "lblInvoiceAddress2";
			this.lblInvoiceAddress2.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress2.TabIndex = 2;
			this.lblInvoiceAddress2.Text = "Vorname:";
			// 
			// txtFirstName
			// 
			this.txtFirstName.Location = new System.Drawing.Point(88, 56);
			this.txtFirstName.Name = "txtFirstName";
			this.txtFirstName.Size = new System.Drawing.Size(160, 21);
			this.txtFirstName.TabIndex = 3;
			// 
			// lblInvoiceAddress3
			// 
			this.lblInvoiceAddress3.Location = new System.Drawing.Point(8, 88);
			this.lblInvoiceAddress3.Name = "lblInvoiceAddress3";
			this.lblInvoiceAddress3.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress3.TabIndex = 4;
			this.lblInvoiceAddress3.Text = "Nachname:";
			// 
			// txtLastName
			// 
			this.txtLastName.Location = new System.Drawing.Point(88, 88);
			this.txtLastName.Name = "txtLastName";
			this.txtLastName.Size = new System.Drawing.Size(160, 21);
			this.txtLastName.TabIndex = 5;
			// 
			// lblInvoiceAddress4
			// 
			this.lblInvoiceAddress4.Location = new System.Drawing.Point(8, 120);
			this.lblInvoiceAddress4.Name = "lblInvoiceAddress4";
			this.lblInvoiceAddress4.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress4.TabIndex = 6;
			this.lblInvoiceAddress4.Text = "Straße:";
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(88, 120);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(160, 21);
			this.txtAddress.TabIndex = 7;
			// 
			// lblInvoiceAddress5
			// 
			this.lblInvoiceAddress5.Location = new System.Drawing.Point(8, 152);
			this.lblInvoiceAddress5.Name = "lblInvoiceAddress5";
			this.lblInvoiceAddress5.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress5.TabIndex = 8;
			this.lblInvoiceAddress5.Text = "PLZ:";
			// 
			// txtZIP
			// 
			this.txtZIP.Location = new System.Drawing.Point(88, 152);
			this.txtZIP.Name = "txtZIP";
			this.txtZIP.Size = new System.Drawing.Size(160, 21);
			this.txtZIP.TabIndex = 9;
			// 
			// lblInvoiceAddress6
			// 
			this.lblInvoiceAddress6.Location = new System.Drawing.Point(8, 184);
			this.lblInvoiceAddress6.Name = "lblInvoiceAddress6";
			this.lblInvoiceAddress6.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress6.TabIndex = 10;
			this.lblInvoiceAddress6.Text = "Ort:";
			// 
			// txtCity
			// 
			this.txtCity.Location = new System.Drawing.Point(88, 184);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(160, 21);
			this.txtCity.TabIndex = 11;
			// 
			// lblInvoiceAddress7
			// 
			this.lblInvoiceAddress7.Location = new System.Drawing.Point(8, 216);
			this.lblInvoiceAddress7.Name = "lblInvoiceAddress7";
			this.lblInvoiceAddress7.Size = new System.Drawing.Size(72, 21);
			this.lblInvoiceAddress7.TabIndex = 12;
			this.lblInvoiceAddress7.Text = "Land:";
			// 
			// cboCountry
			// 
			this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCountry.Location = new System.Drawing.Point(88, 216);
			this.cboCountry.Name = "cboCountry";
			this.cboCountry.Size = new System.Drawing.Size(160, 21);
			this.cboCountry.TabIndex = 13;
			// 
			// lblIContact1
			// 
			this.lblIContact1.Location = new System.Drawing.Point(272, 44);
			this.lblIContact1.Name = "lblIContact1";
			this.lblIContact1.Size = new System.Drawing.Size(72, 21);
			this.lblIContact1.TabIndex = 4;
			this.lblIContact1.Text = "Firma:";
			// 
			// txtCompany
			// 
			this.txtCompany.Location = new System.Drawing.Point(352, 44);
			this.txtCompany.Name = "txtCompany";
			this.txtCompany.Size = new System.Drawing.Size(160, 21);
			this.txtCompany.TabIndex = 5;
			// 
			// lblIContact2
			// 
			this.lblIContact2.Location = new System.Drawing.Point(272, 76);
			this.lblIContact2.Name = "lblIContact2";
			this.lblIContact2.Size = new System.Drawing.Size(72, 21);
			this.lblIContact2.TabIndex = 6;
			this.lblIContact2.Text = "Telefon:";
			// 
			// txtPhoneDay
			// 
			this.txtPhoneDay.Location = new System.Drawing.Point(352, 76);
			this.txtPhoneDay.Name = "txtPhoneDay";
			this.txtPhoneDay.Size = new System.Drawing.Size(160, 21);
			this.txtPhoneDay.TabIndex = 7;
			// 
			// lblIContact3
			// 
			this.lblIContact3.Location = new System.Drawing.Point(272, 108);
			this.lblIContact3.Name = "lblIContact3";
			this.lblIContact3.Size = new System.Drawing.Size(72, 21);
			this.lblIContact3.TabIndex = 8;
			this.lblIContact3.Text = "Fax:";
			// 
			// txtFAX
			// 
			this.txtFAX.Location = new System.Drawing.Point(352, 108);
			this.txtFAX.Name = "txtFAX";
			this.txtFAX.Size = new System.Drawing.Size(160, 21);
			this.txtFAX.TabIndex = 9;
			// 
			// lblIContact4
			// 
			this.lblIContact4.Location = new System.Drawing.Point(272, 140);
			this.lblIContact4.Name = "lblIContact4";
			this.lblIContact4.Size = new System.Drawing.Size(72, 21);
			this.lblIContact4.TabIndex = 10;
			this.lblIContact4.Text = "Mobil:";
			// 
			// txtMobile
			// 
			this.txtMobile.Location = new System.Drawing.Point(352, 140);
			this.txtMobile.Name = "txtMobile";
			this.txtMobile.Size = new System.Drawing.Size(160, 21);
			this.txtMobile.TabIndex = 11;
			// 
			// lblIContact5
			// 
			this.lblIContact5.Location = new System.Drawing.Point(272, 172);
			this.lblIContact5.Name = "lblIContact5";
			this.lblIContact5.Size = new System.Drawing.Size(72, 21);
			this.lblIContact5.TabIndex = 12;
			this.lblIContact5.Text = "Email:";
			// 
			// txtEmailAddress
			// 
			this.txtEmailAddress.Location = new System.Drawing.Point(352, 172);
			this.txtEmailAddress.Name = "txtEmailAddress";
			this.txtEmailAddress.Size = new System.Drawing.Size(160, 21);
			this.txtEmailAddress.TabIndex = 13;
			// 
			// lblIContact6
			// 
			this.lblIContact6.Location = new System.Drawing.Point(272, 204);
			this.lblIContact6.Name = "lblIContact6";
			this.lblIContact6.Size = new System.Drawing.Size(72, 21);
			this.lblIContact6.TabIndex = 14;
			this.lblIContact6.Text = "Homepage:";
			// 
			// txtHomepage
			// 
			this.txtHomepage.Location = new System.Drawing.Point(352, 204);
			this.txtHomepage.Name = "txtHomepage";
			this.txtHomepage.Size = new System.Drawing.Size(160, 21);
			this.txtHomepage.TabIndex = 15;
			// 
			// lblIContact7
			// 
			this.lblIContact7.Location = new System.Drawing.Point(272, 236);
			this.lblIContact7.Name = "lblIContact7";
			this.lblIContact7.Size = new System.Drawing.Size(72, 21);
			this.lblIContact7.TabIndex = 16;
			this.lblIContact7.Text = "UID:";
			// 
			// txtUID
			// 
			this.txtUID.Location = new System.Drawing.Point(352, 236);
			this.txtUID.Name = "txtUID";
			this.txtUID.Size = new System.Drawing.Size(160, 21);
			this.txtUID.TabIndex = 17;
			this.txtUID.ValueChanged += new System.EventHandler(this.ultraTextEditor3_ValueChanged);
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.label4);
			this.ultraTabPageControl3.Controls.Add(this.radioDeliveryNetstore);
			this.ultraTabPageControl3.Controls.Add(this.cboNetstore);
			this.ultraTabPageControl3.Controls.Add(this.radioDeliveryInvoiceAddress);
			this.ultraTabPageControl3.Controls.Add(this.radioDeliveryDeliveryAddress);
			this.ultraTabPageControl3.Enabled = false;
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(526, 300);
			this.ultraTabPageControl3.Paint += new System.Windows.Forms.PaintEventHandler(this.ultraTabPageControl3_Paint);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(496, 24);
			this.label4.TabIndex = 0;
			this.label4.Text = "Wie möchten Sie Ihre Bestellung erhalten?";
			// 
			// radioDeliveryNetstore
			// 
			this.radioDeliveryNetstore.Location = new System.Drawing.Point(16, 40);
			this.radioDeliveryNetstore.Name = "radioDeliveryNetstore";
			this.radioDeliveryNetstore.Size = new System.Drawing.Size(320, 24);
			this.radioDeliveryNetstore.TabIndex = 1;
			this.radioDeliveryNetstore.Text = "Abholung im Netstore";
			this.radioDeliveryNetstore.CheckedChanged += new System.EventHandler(this.radioDeliveryNetstore_CheckedChanged);
			// 
			// cboNetstore
			// 
			this.cboNetstore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNetstore.Location = new System.Drawing.Point(40, 68);
			this.cboNetstore.Name = "cboNetstore";
			this.cboNetstore.Size = new System.Drawing.Size(360, 21);
			this.cboNetstore.TabIndex = 2;
			// 
			// radioDeliveryInvoiceAddress
			// 
			this.radioDeliveryInvoiceAddress.Location = new System.Drawing.Point(16, 104);
			this.radioDeliveryInvoiceAddress.Name = "radioDeliveryInvoiceAddress";
			this.radioDeliveryInvoiceAddress.Size = new System.Drawing.Size(320, 24);
			this.radioDeliveryInvoiceAddress.TabIndex = 3;
			this.radioDeliveryInvoiceAddress.Text = "Versand an die Rechnungsadresse";
			this.radioDeliveryInvoiceAddress.CheckedChanged += new System.EventHandler(this.radioDeliveryInvoiceAddress_CheckedChanged);
			// 
			// radioDeliveryDeliveryAddress
			// 
			this.radioDeliveryDeliveryAddress.Location = new System.Drawing.Point(16, 136);
			this.radioDeliveryDeliveryAddress.Name = "radioDeliveryDeliveryAddress";
			this.radioDeliveryDeliveryAddress.Size = new System.Drawing.Size(320, 24);
			this.radioDeliveryDeliveryAddress.TabIndex = 4;
			this.radioDeliveryDeliveryAddress.Text = "Versand an eine andere Lieferadresse";
			this.radioDeliveryDeliveryAddress.CheckedChanged += new System.EventHandler(this.radioDeliveryDeliveryAddress_CheckedChanged);
			// 
			// ultraTabPageControl5
			// 
			this.ultraTabPageControl5.Controls.Add(this.label7);
			this.ultraTabPageControl5.Controls.Add(this.cboDAddress);
			this.ultraTabPageControl5.Controls.Add(this.gBoxDeliveryAddress);
			this.ultraTabPageControl5.Controls.Add(this.lblDContact1);
			this.ultraTabPageControl5.Controls.Add(this.txtDCompany);
			this.ultraTabPageControl5.Controls.Add(this.lblDContact2);
			this.ultraTabPageControl5.Controls.Add(this.txtDPhoneDay);
			this.ultraTabPageControl5.Controls.Add(this.lblDContact3);
			this.ultraTabPageControl5.Controls.Add(this.txtDFAX);
			this.ultraTabPageControl5.Controls.Add(this.lblDContact4);
			this.ultraTabPageControl5.Controls.Add(this.txtDMobile);
			this.ultraTabPageControl5.Controls.Add(this.lblDContact5);
			this.ultraTabPageControl5.Controls.Add(this.txtDEmailAddress);
			this.ultraTabPageControl5.Controls.Add(this.lblDContact6);
			this.ultraTabPageControl5.Controls.Add(this.txtDHomepage);
			this.ultraTabPageControl5.Enabled = false;
			this.ultraTabPageControl5.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl5.Name = "ultraTabPageControl5";
			this.ultraTabPageControl5.Size = new System.Drawing.Size(526, 300);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 21);
			this.label7.TabIndex = 0;
			this.label7.Text = "Adresse:";
			// 
			// cboDAddress
			// 
			this.cboDAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDAddress.Location = new System.Drawing.Point(112, 8);
			this.cboDAddress.Name = "cboDAddress";
			this.cboDAddress.Size = new System.Drawing.Size(240, 21);
			this.cboDAddress.TabIndex = 1;
			// 
			// gBoxDeliveryAddress
			// 
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress1);
			this.gBoxDeliveryAddress.Controls.Add(this.cboDSalutation);
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress2);
			this.gBoxDeliveryAddress.Controls.Add(this.txtDFirstName);
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress3);
			this.gBoxDeliveryAddress.Controls.Add(this.txtDLastName);
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress4);
			this.gBoxDeliveryAddress.Controls.Add(this.txtDAddress);
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress5);
			this.gBoxDeliveryAddress.Controls.Add(this.txtDZIP);
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress6);
			this.gBoxDeliveryAddress.Controls.Add(this.txtDCity);
			this.gBoxDeliveryAddress.Controls.Add(this.lblDeliveryAddress7);
			this.gBoxDeliveryAddress.Controls.Add(this.cboDCountry);
			this.gBoxDeliveryAddress.Location = new System.Drawing.Point(8, 36);
			this.gBoxDeliveryAddress.Name = "gBoxDeliveryAddress";
			this.gBoxDeliveryAddress.Size = new System.Drawing.Size(256, 256);
			this.gBoxDeliveryAddress.SupportThemes = false;
			this.gBoxDeliveryAddress.TabIndex = 2;
			this.gBoxDeliveryAddress.Text = "Lieferadresse";
			this.gBoxDeliveryAddress.Click += new System.EventHandler(this.ultraGroupBox3_Click);
			// 
			// lblDeliveryAddress1
			// 
			this.lblDeliveryAddress1.Location = new System.Drawing.Point(8, 24);
			this.lblDeliveryAddress1.Name = "lblDeliveryAddress1";
			this.lblDeliveryAddress1.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress1.TabIndex = 0;
			this.lblDeliveryAddress1.Text = "Anrede:";
			// 
			// cboDSalutation
			// 
			this.cboDSalutation.Items.AddRange(new object[] {
			"Herr",
			"Frau"});
			this.cboDSalutation.Location = new System.Drawing.Point(88, 24);
			this.cboDSalutation.Name = "cboDSalutation";
			this.cboDSalutation.Size = new System.Drawing.Size(160, 21);
			this.cboDSalutation.TabIndex = 1;
			// 
			// lblDeliveryAddress2
			// 
			this.lblDeliveryAddress2.Location = new System.Drawing.Point(8, 56);
			this.lblDeliveryAddress2.Name = "lblDeliveryAddress2";
			this.lblDeliveryAddress2.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress2.TabIndex = 2;
			this.lblDeliveryAddress2.Text = "Vorname:";
			// 
			// txtDFirstName
			// 
			this.txtDFirstName.Location = new System.Drawing.Point(88, 56);
			this.txtDFirstName.Name = "txtDFirstName";
			this.txtDFirstName.Size = new System.Drawing.Size(160, 21);
			this.txtDFirstName.TabIndex = 3;
			// 
			// lblDeliveryAddress3
			// 
			this.lblDeliveryAddress3.Location = new System.Drawing.Point(8, 88);
			this.lblDeliveryAddress3.Name = "lblDeliveryAddress3";
			this.lblDeliveryAddress3.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress3.TabIndex = 4;
			this.lblDeliveryAddress3.Text = "Nachname:";
			// 
			// txtDLastName
			// 
			this.txtDLastName.Location = new System.Drawing.Point(88, 88);
			this.txtDLastName.Name = "txtDLastName";
			this.txtDLastName.Size = new System.Drawing.Size(160, 21);
			this.txtDLastName.TabIndex = 5;
			// 
			// lblDeliveryAddress4
			// 
			this.lblDeliveryAddress4.Location = new System.Drawing.Point(8, 120);
			this.lblDeliveryAddress4.Name = "lblDeliveryAddress4";
			this.lblDeliveryAddress4.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress4.TabIndex = 6;
			this.lblDeliveryAddress4.Text = "Straße:";
			// 
			// txtDAddress
			// 
			this.txtDAddress.Location = new System.Drawing.Point(88, 120);
			this.txtDAddress.Name = "txtDAddress";
			this.txtDAddress.Size = new System.Drawing.Size(160, 21);
			this.txtDAddress.TabIndex = 7;
			// 
			// lblDeliveryAddress5
			// 
			this.lblDeliveryAddress5.Location = new System.Drawing.Point(8, 152);
			this.lblDeliveryAddress5.Name = "lblDeliveryAddress5";
			this.lblDeliveryAddress5.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress5.TabIndex = 8;
			this.lblDeliveryAddress5.Text = "PLZ:";
			// 
			// txtDZIP
			// 
			this.txtDZIP.Location = new System.Drawing.Point(88, 152);
			this.txtDZIP.Name = "txtDZIP";
			this.txtDZIP.Size = new System.Drawing.Size(160, 21);
			this.txtDZIP.TabIndex = 9;
			// 
			// lblDeliveryAddress6
			// 
			this.lblDeliveryAddress6.Location = new System.Drawing.Point(8, 184);
			this.lblDeliveryAddress6.Name = "lblDeliveryAddress6";
			this.lblDeliveryAddress6.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress6.TabIndex = 10;
			this.lblDeliveryAddress6.Text = "Ort:";
			// 
			// txtDCity
			// 
			this.txtDCity.Location = new System.Drawing.Point(88, 184);
			this.txtDCity.Name = "txtDCity";
			this.txtDCity.Size = new System.Drawing.Size(160, 21);
			this.txtDCity.TabIndex = 11;
			// 
			// lblDeliveryAddress7
			// 
			this.lblDeliveryAddress7.Location = new System.Drawing.Point(8, 216);
			this.lblDeliveryAddress7.Name = "lblDeliveryAddress7";
			this.lblDeliveryAddress7.Size = new System.Drawing.Size(72, 21);
			this.lblDeliveryAddress7.TabIndex = 12;
			this.lblDeliveryAddress7.Text = "Land:";
			// 
			// cboDCountry
			// 
			this.cboDCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDCountry.Location = new System.Drawing.Point(88, 216);
			this.cboDCountry.Name = "cboDCountry";
			this.cboDCountry.Size = new System.Drawing.Size(160, 21);
			this.cboDCountry.TabIndex = 13;
			// 
			// lblDContact1
			// 
			this.lblDContact1.Location = new System.Drawing.Point(272, 44);
			this.lblDContact1.Name = "lblDContact1";
			this.lblDContact1.Size = new System.Drawing.Size(72, 21);
			this.lblDContact1.TabIndex = 3;
			this.lblDContact1.Text = "Firma:";
			// 
			// txtDCompany
			// 
			this.txtDCompany.Location = new System.Drawing.Point(352, 44);
			this.txtDCompany.Name = "txtDCompany";
			this.txtDCompany.Size = new System.Drawing.Size(160, 21);
			this.txtDCompany.TabIndex = 4;
			// 
			// lblDContact2
			// 
			this.lblDContact2.Location = new System.Drawing.Point(272, 76);
			this.lblDContact2.Name = "lblDContact2";
			this.lblDContact2.Size = new System.Drawing.Size(72, 21);
			this.lblDContact2.TabIndex = 5;
			this.lblDContact2.Text = "Telefon:";
			// 
			// txtDPhoneDay
			// 
			this.txtDPhoneDay.Location = new System.Drawing.Point(352, 76);
			this.txtDPhoneDay.Name = "txtDPhoneDay";
			this.txtDPhoneDay.Size = new System.Drawing.Size(160, 21);
			this.txtDPhoneDay.TabIndex = 6;
			// 
			// lblDContact3
			// 
			this.lblDContact3.Location = new System.Drawing.Point(272, 108);
			this.lblDContact3.Name = "lblDContact3";
			this.lblDContact3.Size = new System.Drawing.Size(72, 21);
			this.lblDContact3.TabIndex = 7;
			this.lblDContact3.Text = "Fax:";
			// 
			// txtDFAX
			// 
			this.txtDFAX.Location = new System.Drawing.Point(352, 108);
			this.txtDFAX.Name = "txtDFAX";
			this.txtDFAX.Size = new System.Drawing.Size(160, 21);
			this.txtDFAX.TabIndex = 8;
			// 
			// lblDContact4
			// 
			this.lblDContact4.Location = new System.Drawing.Point(272, 140);
			this.lblDContact4.Name = "lblDContact4";
			this.lblDContact4.Size = new System.Drawing.Size(72, 21);
			this.lblDContact4.TabIndex = 9;
			this.lblDContact4.Text = "Mobil:";
			// 
			// txtDMobile
			// 
			this.txtDMobile.Location = new System.Drawing.Point(352, 140);
			this.txtDMobile.Name = "txtDMobile";
			this.txtDMobile.Size = new System.Drawing.Size(160, 21);
			this.txtDMobile.TabIndex = 10;
			// 
			// lblDContact5
			// 
			this.lblDContact5.Location = new System.Drawing.Point(272, 172);
			this.lblDContact5.Name = "lblDContact5";
			this.lblDContact5.Size = new System.Drawing.Size(72, 21);
			this.lblDContact5.TabIndex = 11;
			this.lblDContact5.Text = "Email:";
			// 
			// txtDEmailAddress
			// 
			this.txtDEmailAddress.Location = new System.Drawing.Point(352, 172);
			this.txtDEmailAddress.Name = "txtDEmailAddress";
			this.txtDEmailAddress.Size = new System.Drawing.Size(160, 21);
			this.txtDEmailAddress.TabIndex = 12;
			// 
			// lblDContact6
			// 
			this.lblDContact6.Location = new System.Drawing.Point(272, 204);
			this.lblDContact6.Name = "lblDContact6";
			this.lblDContact6.Size = new System.Drawing.Size(72, 21);
			this.lblDContact6.TabIndex = 13;
			this.lblDContact6.Text = "Homepage:";
			// 
			// txtDHomepage
			// 
			this.txtDHomepage.Location = new System.Drawing.Point(352, 204);
			this.txtDHomepage.Name = "txtDHomepage";
			this.txtDHomepage.Size = new System.Drawing.Size(160, 21);
			this.txtDHomepage.TabIndex = 14;
			this.txtDHomepage.ValueChanged += new System.EventHandler(this.ultraTextEditor2_ValueChanged);
			// 
			// ultraTabPageControl4
			// 
			this.ultraTabPageControl4.Controls.Add(this.label6);
			this.ultraTabPageControl4.Controls.Add(this.radioInvoice);
			this.ultraTabPageControl4.Controls.Add(this.radioCash);
			this.ultraTabPageControl4.Controls.Add(this.radioAdvanceBooking);
			this.ultraTabPageControl4.Controls.Add(this.radioDebit);
			this.ultraTabPageControl4.Controls.Add(this.radioCreditCard);
			this.ultraTabPageControl4.Enabled = false;
			this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl4.Name = "ultraTabPageControl4";
			this.ultraTabPageControl4.Size = new System.Drawing.Size(526, 300);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(496, 24);
			this.label6.TabIndex = 0;
			this.label6.Text = "Wie möchten Sie bezahlen?";
			// 
			// radioInvoice
			// 
			this.radioInvoice.Location = new System.Drawing.Point(16, 40);
			this.radioInvoice.Name = "radioInvoice";
			this.radioInvoice.Size = new System.Drawing.Size(320, 24);
			this.radioInvoice.TabIndex = 1;
			this.radioInvoice.Text = "Rechnung";
			this.radioInvoice.CheckedChanged += new System.EventHandler(this.radioInvoice_CheckedChanged);
			// 
			// radioCash
			// 
			this.radioCash.Location = new System.Drawing.Point(16, 72);
			this.radioCash.Name = "radioCash";
			this.radioCash.Size = new System.Drawing.Size(320, 24);
			this.radioCash.TabIndex = 2;
			this.radioCash.Text = "Bar bei Selbstabholung";
			this.radioCash.CheckedChanged += new System.EventHandler(this.radioCash_CheckedChanged);
			// 
			// radioAdvanceBooking
			// 
			this.radioAdvanceBooking.Location = new System.Drawing.Point(16, 104);
			this.radioAdvanceBooking.Name = "radioAdvanceBooking";
			this.radioAdvanceBooking.Size = new System.Drawing.Size(320, 24);
			this.radioAdvanceBooking.TabIndex = 3;
			this.radioAdvanceBooking.Text = "Vorkasse";
			this.radioAdvanceBooking.CheckedChanged += new System.EventHandler(this.radioAdvanceBooking_CheckedChanged);
			// 
			// radioDebit
			// 
			this.radioDebit.Location = new System.Drawing.Point(16, 136);
			this.radioDebit.Name = "radioDebit";
			this.radioDebit.Size = new System.Drawing.Size(320, 24);
			this.radioDebit.TabIndex = 4;
			this.radioDebit.Text = "Lastschrift";
			this.radioDebit.CheckedChanged += new System.EventHandler(this.radioDebit_CheckedChanged);
			// 
			// radioCreditCard
			// 
			this.radioCreditCard.Location = new System.Drawing.Point(16, 168);
			this.radioCreditCard.Name = "radioCreditCard";
			this.radioCreditCard.Size = new System.Drawing.Size(320, 24);
			this.radioCreditCard.TabIndex = 5;
			this.radioCreditCard.Text = "Kreditkarte";
			this.radioCreditCard.CheckedChanged += new System.EventHandler(this.radioCreditCard_CheckedChanged);
			// 
			// ultraTabPageControl6
			// 
			this.ultraTabPageControl6.Controls.Add(this.label10);
			this.ultraTabPageControl6.Controls.Add(this.txtPaymentCreditCardNameOnCard);
			this.ultraTabPageControl6.Controls.Add(this.label11);
			this.ultraTabPageControl6.Controls.Add(this.txtPaymentCreditCardNumber);
			this.ultraTabPageControl6.Controls.Add(this.ultraLabel10);
			this.ultraTabPageControl6.Controls.Add(this.cboPaymentCreditCardValidMonth);
			this.ultraTabPageControl6.Controls.Add(this.cboPaymentCreditCardValidYear);
			this.ultraTabPageControl6.Enabled = false;
			this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl6.Name = "ultraTabPageControl6";
			this.ultraTabPageControl6.Size = new System.Drawing.Size(526, 300);
			this.ultraTabPageControl6.Paint += new System.Windows.Forms.PaintEventHandler(this.ultraTabPageControl6_Paint);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(136, 21);
			this.label10.TabIndex = 0;
			this.label10.Text = "Karteninhaber:";
			// 
			// txtPaymentCreditCardNameOnCard
			// 
			this.txtPaymentCreditCardNameOnCard.Location = new System.Drawing.Point(160, 16);
			this.txtPaymentCreditCardNameOnCard.Name = "txtPaymentCreditCardNameOnCard";
			this.txtPaymentCreditCardNameOnCard.Size = new System.Drawing.Size(240, 21);
			this.txtPaymentCreditCardNameOnCard.TabIndex = 1;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 48);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(136, 21);
			this.label11.TabIndex = 2;
			this.label11.Text = "Kartennummer:";
			// 
			// txtPaymentCreditCardNumber
			// 
			this.txtPaymentCreditCardNumber.Location = new System.Drawing.Point(160, 48);
			this.txtPaymentCreditCardNumber.Name = "txtPaymentCreditCardNumber";
			this.txtPaymentCreditCardNumber.Size = new System.Drawing.Size(240, 21);
			this.txtPaymentCreditCardNumber.TabIndex = 3;
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.Location = new System.Drawing.Point(16, 80);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(136, 21);
			this.ultraLabel10.TabIndex = 4;
			this.ultraLabel10.Text = "Gültig bis (Monat/Jahr):";
			this.ultraLabel10.Click += new System.EventHandler(this.ultraLabel10_Click);
			// 
			// cboPaymentCreditCardValidMonth
			// 
			this.cboPaymentCreditCardValidMonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPaymentCreditCardValidMonth.Items.AddRange(new object[] {
			"01",
			"02",
			"03",
			"04",
			"05",
			"06",
			"07",
			"08",
			"09",
			"10",
			"11",
			"12"});
			this.cboPaymentCreditCardValidMonth.Location = new System.Drawing.Point(160, 80);
			this.cboPaymentCreditCardValidMonth.Name = "cboPaymentCreditCardValidMonth";
			this.cboPaymentCreditCardValidMonth.Size = new System.Drawing.Size(64, 21);
			this.cboPaymentCreditCardValidMonth.TabIndex = 5;
			// 
			// cboPaymentCreditCardValidYear
			// 
			this.cboPaymentCreditCardValidYear.Location = new System.Drawing.Point(232, 80);
			this.cboPaymentCreditCardValidYear.Name = "cboPaymentCreditCardValidYear";
			this.cboPaymentCreditCardValidYear.Size = new System.Drawing.Size(80, 21);
			this.cboPaymentCreditCardValidYear.TabIndex = 6;
			// 
			// ultraTabPageControl7
			// 
			this.ultraTabPageControl7.Controls.Add(this.label14);
			this.ultraTabPageControl7.Controls.Add(this.txtPaymentDebitBankName);
			this.ultraTabPageControl7.Controls.Add(this.label15);
			this.ultraTabPageControl7.Controls.Add(this.txtPaymentDebitBanknumber);
			this.ultraTabPageControl7.Controls.Add(this.label16);
			this.ultraTabPageControl7.Controls.Add(this.txtPaymentDebitAccountNumber);
			this.ultraTabPageControl7.Controls.Add(this.label17);
			this.ultraTabPageControl7.Controls.Add(this.cboPaymentDebitBankCountry);
			this.ultraTabPageControl7.Enabled = false;
			this.ultraTabPageControl7.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl7.Name = "ultraTabPageControl7";
			this.ultraTabPageControl7.Size = new System.Drawing.Size(526, 300);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(16, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(136, 21);
			this.label14.TabIndex = 0;
			this.label14.Text = "Bank:";
			// 
			// txtPaymentDebitBankName
			// 
			this.txtPaymentDebitBankName.Location = new System.Drawing.Point(160, 16);
			this.txtPaymentDebitBankName.Name = "txtPaymentDebitBankName";
			this.txtPaymentDebitBankName.Size = new System.Drawing.Size(240, 21);
			this.txtPaymentDebitBankName.TabIndex = 1;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(16, 48);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(136, 21);
			this.label15.TabIndex = 2;
			this.label15.Text = "Bankleitzahl:";
			// 
			// txtPaymentDebitBanknumber
			// 
			this.txtPaymentDebitBanknumber.Location = new System.Drawing.Point(160, 48);
			this.txtPaymentDebitBanknumber.Name = "txtPaymentDebitBanknumber";
			this.txtPaymentDebitBanknumber.Size = new System.Drawing.Size(240, 21);
			this.txtPaymentDebitBanknumber.TabIndex = 3;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(16, 80);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(136, 21);
			this.label16.TabIndex = 4;
			this.label16.Text = "Kontonummer:";
			// 
			// txtPaymentDebitAccountNumber
			// 
			this.txtPaymentDebitAccountNumber.Location = new System.Drawing.Point(160, 80);
			this.txtPaymentDebitAccountNumber.Name = "txtPaymentDebitAccountNumber";
			this.txtPaymentDebitAccountNumber.Size = new System.Drawing.Size(240, 21);
			this.txtPaymentDebitAccountNumber.TabIndex = 5;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 112);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(136, 21);
			this.label17.TabIndex = 6;
			this.label17.Text = "Land der Bank:";
			// 
			// cboPaymentDebitBankCountry
			// 
			this.cboPaymentDebitBankCountry.Items.AddRange(new object[] {
			"Österreich",
			"Deutschland",
			"Schweiz",
			"Liechtenstein",
			"Italien"});
			this.cboPaymentDebitBankCountry.Location = new System.Drawing.Point(160, 112);
			this.cboPaymentDebitBankCountry.Name = "cboPaymentDebitBankCountry";
			this.cboPaymentDebitBankCountry.Size = new System.Drawing.Size(240, 21);
			this.cboPaymentDebitBankCountry.TabIndex = 7;
			// 
			// ultraTabPageControl8
			// 
			this.ultraTabPageControl8.Controls.Add(this.label8);
			this.ultraTabPageControl8.Controls.Add(this.lblIACompany);
			this.ultraTabPageControl8.Controls.Add(this.lblIAName);
			this.ultraTabPageControl8.Controls.Add(this.lblIAStreet);
			this.ultraTabPageControl8.Controls.Add(this.lblIAZIPCity);
			this.ultraTabPageControl8.Controls.Add(this.lblIACountry);
			this.ultraTabPageControl8.Controls.Add(this.label13);
			this.ultraTabPageControl8.Controls.Add(this.lblDACompany);
			this.ultraTabPageControl8.Controls.Add(this.lblDAName);
			this.ultraTabPageControl8.Controls.Add(this.lblDAStreet);
			this.ultraTabPageControl8.Controls.Add(this.lblDAZIPCity);
			this.ultraTabPageControl8.Controls.Add(this.lblDACountry);
			this.ultraTabPageControl8.Controls.Add(this.label9);
			this.ultraTabPageControl8.Controls.Add(this.lblPaymentMethod);
			this.ultraTabPageControl8.Controls.Add(this.panelSummary);
			this.ultraTabPageControl8.Controls.Add(this.ultraLabel16);
			this.ultraTabPageControl8.Controls.Add(this.txtVoucher);
			this.ultraTabPageControl8.Controls.Add(this.ultraButtonCheckVoucher);
			this.ultraTabPageControl8.Controls.Add(this.chkBusinessOptions);
			this.ultraTabPageControl8.Controls.Add(this.ioLnkBusinessConditions);
			this.ultraTabPageControl8.Controls.Add(this.chkSendBackCd);
			this.ultraTabPageControl8.Controls.Add(this.chkAutoClose);
			this.ultraTabPageControl8.Enabled = false;
			this.ultraTabPageControl8.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl8.Name = "ultraTabPageControl8";
			this.ultraTabPageControl8.Size = new System.Drawing.Size(526, 300);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label8.Location = new System.Drawing.Point(8, 4);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Rechnungsadresse:";
			this.label8.Click += new System.EventHandler(this.label8_Click);
			// 
			// lblIACompany
			// 
			this.lblIACompany.Location = new System.Drawing.Point(8, 20);
			this.lblIACompany.Name = "lblIACompany";
			this.lblIACompany.Size = new System.Drawing.Size(168, 16);
			this.lblIACompany.TabIndex = 1;
			// 
			// lblIAName
			// 
			this.lblIAName.Location = new System.Drawing.Point(8, 36);
			this.lblIAName.Name = "lblIAName";
			this.lblIAName.Size = new System.Drawing.Size(168, 16);
			this.lblIAName.TabIndex = 2;
			// 
			// lblIAStreet
			// 
			this.lblIAStreet.Location = new System.Drawing.Point(8, 52);
			this.lblIAStreet.Name = "lblIAStreet";
			this.lblIAStreet.Size = new System.Drawing.Size(168, 16);
			this.lblIAStreet.TabIndex = 3;
			// 
			// lblIAZIPCity
			// 
			this.lblIAZIPCity.Location = new System.Drawing.Point(8, 68);
			this.lblIAZIPCity.Name = "lblIAZIPCity";
			this.lblIAZIPCity.Size = new System.Drawing.Size(168, 16);
			this.lblIAZIPCity.TabIndex = 4;
			// 
			// lblIACountry
			// 
			this.lblIACountry.Location = new System.Drawing.Point(8, 84);
			this.lblIACountry.Name = "lblIACountry";
			this.lblIACountry.Size = new System.Drawing.Size(168, 16);
			this.lblIACountry.TabIndex = 5;
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label13.Location = new System.Drawing.Point(184, 4);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(120, 16);
			this.label13.TabIndex = 6;
			this.label13.Text = "Lieferadresse:";
			this.label13.Click += new System.EventHandler(this.label13_Click);
			// 
			// lblDACompany
			// 
			this.lblDACompany.Location = new System.Drawing.Point(184, 20);
			this.lblDACompany.Name = "lblDACompany";
			this.lblDACompany.Size = new System.Drawing.Size(336, 16);
			this.lblDACompany.TabIndex = 7;
			// 
			// lblDAName
			// 
			this.lblDAName.Location = new System.Drawing.Point(184, 36);
			this.lblDAName.Name = "lblDAName";
			this.lblDAName.Size = new System.Drawing.Size(168, 16);
			this.lblDAName.TabIndex = 8;
			// 
			// lblDAStreet
			// 
			this.lblDAStreet.Location = new System.Drawing.Point(184, 52);
			this.lblDAStreet.Name = "lblDAStreet";
			this.lblDAStreet.Size = new System.Drawing.Size(168, 16);
			this.lblDAStreet.TabIndex = 9;
			// 
			// lblDAZIPCity
			// 
			this.lblDAZIPCity.Location = new System.Drawing.Point(184, 68);
			this.lblDAZIPCity.Name = "lblDAZIPCity";
			this.lblDAZIPCity.Size = new System.Drawing.Size(168, 16);
			this.lblDAZIPCity.TabIndex = 10;
			// 
			// lblDACountry
			// 
			this.lblDACountry.Location = new System.Drawing.Point(184, 84);
			this.lblDACountry.Name = "lblDACountry";
			this.lblDACountry.Size = new System.Drawing.Size(168, 16);
			this.lblDACountry.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.label9.Location = new System.Drawing.Point(360, 36);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(160, 16);
			this.label9.TabIndex = 12;
			this.label9.Text = "Zahlungsart:";
			// 
			// lblPaymentMethod
			// 
			this.lblPaymentMethod.Location = new System.Drawing.Point(360, 52);
			this.lblPaymentMethod.Name = "lblPaymentMethod";
			this.lblPaymentMethod.Size = new System.Drawing.Size(160, 32);
			this.lblPaymentMethod.TabIndex = 13;
			// 
			// panelSummary
			// 
			this.panelSummary.Controls.Add(this.ucOrderSummary);
			this.panelSummary.AutoScroll = true;
			this.panelSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSummary.Location = new System.Drawing.Point(8, 104);
			this.panelSummary.Name = "panelSummary";
			this.panelSummary.Size = new System.Drawing.Size(512, 120);
			this.panelSummary.TabIndex = 14;
			this.panelSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSummary_Paint);
			// 
			// ucOrderSummary
			// 
			this.ucOrderSummary.Location = new System.Drawing.Point(0, 0);
			this.ucOrderSummary.Name = "ucOrderSummary";
			this.ucOrderSummary.TabIndex = 0;
			// 
			// ultraLabel16
			// 
			this.ultraLabel16.Location = new System.Drawing.Point(8, 232);
			this.ultraLabel16.Name = "ultraLabel16";
			this.ultraLabel16.Size = new System.Drawing.Size(104, 21);
			this.ultraLabel16.TabIndex = 15;
			this.ultraLabel16.Text = "Gutschein-Code:";
			this.ultraLabel16.Click += new System.EventHandler(this.ultraLabel16_Click);
			// 
			// txtVoucher
			// 
			this.txtVoucher.Location = new System.Drawing.Point(112, 232);
			this.txtVoucher.Name = "txtVoucher";
			this.txtVoucher.Size = new System.Drawing.Size(136, 21);
			this.txtVoucher.TabIndex = 16;
			// 
			// ultraButtonCheckVoucher
			// 
			this.ultraButtonCheckVoucher.Location = new System.Drawing.Point(256, 232);
			this.ultraButtonCheckVoucher.Name = "ultraButtonCheckVoucher";
			this.ultraButtonCheckVoucher.Size = new System.Drawing.Size(120, 23);
			this.ultraButtonCheckVoucher.TabIndex = 17;
			this.ultraButtonCheckVoucher.Text = "Gutschein prüfen";
			this.ultraButtonCheckVoucher.Click += new System.EventHandler(this.ultraButtonCheckVoucher_Click);
			// 
			// chkBusinessOptions
			// 
			this.chkBusinessOptions.Location = new System.Drawing.Point(8, 256);
			this.chkBusinessOptions.Name = "chkBusinessOptions";
			this.chkBusinessOptions.Size = new System.Drawing.Size(160, 20);
			this.chkBusinessOptions.TabIndex = 18;
			this.chkBusinessOptions.Text = "Ich akzeptiere die";
			// 
			// ioLnkBusinessConditions
			// 
			this.ioLnkBusinessConditions.Location = new System.Drawing.Point(168, 259);
			this.ioLnkBusinessConditions.Name = "ioLnkBusinessConditions";
			this.ioLnkBusinessConditions.Size = new System.Drawing.Size(224, 16);
			this.ioLnkBusinessConditions.TabIndex = 19;
			this.ioLnkBusinessConditions.Text = "Allgemeinen Geschäftsbedingungen";
			this.ioLnkBusinessConditions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ioLnkBusinessConditions_LinkClicked);
			// 
			// chkSendBackCd
			// 
			this.chkSendBackCd.Location = new System.Drawing.Point(8, 278);
			this.chkSendBackCd.Name = "chkSendBackCd";
			this.chkSendBackCd.Size = new System.Drawing.Size(200, 20);
			this.chkSendBackCd.TabIndex = 20;
			this.chkSendBackCd.Text = "CD an mich zurücksenden";
			// 
			// chkAutoClose
			// 
			this.chkAutoClose.Checked = true;
			this.chkAutoClose.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAutoClose.Location = new System.Drawing.Point(216, 278);
			this.chkAutoClose.Name = "chkAutoClose";
			this.chkAutoClose.Size = new System.Drawing.Size(304, 20);
			this.chkAutoClose.TabIndex = 21;
			this.chkAutoClose.Text = "Fenster nach der Bestellung schließen";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.lblTitle);
			this.panel1.Controls.Add(this.pictureBoxOrderState);
			this.panel1.Controls.Add(this.pictureBoxOrderState1);
			this.panel1.Controls.Add(this.pictureBoxOrderState2);
			this.panel1.Controls.Add(this.pictureBoxOrderState3);
			this.panel1.Controls.Add(this.pictureBoxOrderState4);
			this.panel1.Controls.Add(this.pictureBoxOrderState5);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.BackColor = System.Drawing.SystemColors.Window;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(528, 56);
			this.panel1.TabIndex = 0;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(300, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "calvato - Online bestellen";
			// 
			// pictureBoxOrderState
			// 
			this.pictureBoxOrderState.TabStop = false;
			this.pictureBoxOrderState.Location = new System.Drawing.Point(312, 8);
			this.pictureBoxOrderState.Name = "pictureBoxOrderState";
			this.pictureBoxOrderState.Size = new System.Drawing.Size(208, 40);
			this.pictureBoxOrderState.TabIndex = 1;
			this.pictureBoxOrderState.Click += new System.EventHandler(this.PictureBoxOrder_Click);
			// 
			// pictureBoxOrderState1
			// 
			this.pictureBoxOrderState1.TabStop = false;
			this.pictureBoxOrderState1.Visible = false;
			this.pictureBoxOrderState1.Location = new System.Drawing.Point(312, 8);
			this.pictureBoxOrderState1.Name = "pictureBoxOrderState1";
			this.pictureBoxOrderState1.Size = new System.Drawing.Size(208, 40);
			this.pictureBoxOrderState1.TabIndex = 2;
			// 
			// pictureBoxOrderState2
			// 
			this.pictureBoxOrderState2.TabStop = false;
			this.pictureBoxOrderState2.Visible = false;
			this.pictureBoxOrderState2.Location = new System.Drawing.Point(312, 8);
			this.pictureBoxOrderState2.Name = "pictureBoxOrderState2";
			this.pictureBoxOrderState2.Size = new System.Drawing.Size(208, 40);
			this.pictureBoxOrderState2.TabIndex = 3;
			// 
			// pictureBoxOrderState3
			// 
			this.pictureBoxOrderState3.TabStop = false;
			this.pictureBoxOrderState3.Visible = false;
			this.pictureBoxOrderState3.Location = new System.Drawing.Point(312, 8);
			this.pictureBoxOrderState3.Name = "pictureBoxOrderState3";
			this.pictureBoxOrderState3.Size = new System.Drawing.Size(208, 40);
			this.pictureBoxOrderState3.TabIndex = 4;
			// 
			// pictureBoxOrderState4
			// 
			this.pictureBoxOrderState4.TabStop = false;
			this.pictureBoxOrderState4.Visible = false;
			this.pictureBoxOrderState4.Location = new System.Drawing.Point(312, 8);
			this.pictureBoxOrderState4.Name = "pictureBoxOrderState4";
			this.pictureBoxOrderState4.Size = new System.Drawing.Size(208, 40);
			this.pictureBoxOrderState4.TabIndex = 5;
			// 
			// pictureBoxOrderState5
			// 
			this.pictureBoxOrderState5.TabStop = false;
			this.pictureBoxOrderState5.Visible = false;
			this.pictureBoxOrderState5.Location = new System.Drawing.Point(312, 8);
			this.pictureBoxOrderState5.Name = "pictureBoxOrderState5";
			this.pictureBoxOrderState5.Size = new System.Drawing.Size(208, 40);
			this.pictureBoxOrderState5.TabIndex = 6;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnBack);
			this.panel2.Controls.Add(this.btnNext);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 388);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(528, 40);
			this.panel2.TabIndex = 1;
			// 
			// btnBack
			// 
			this.btnBack.Enabled = false;
			this.btnBack.Location = new System.Drawing.Point(200, 8);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(96, 23);
			this.btnBack.TabIndex = 0;
			this.btnBack.Text = "< &Zurück";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(304, 8);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(96, 23);
			this.btnNext.TabIndex = 1;
			this.btnNext.Text = "&Weiter >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(424, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 23);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "&Abbrechen";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ultraTabControlOrder
			// 
			this.ultraTabControlOrder.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl5);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl4);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl6);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl7);
			this.ultraTabControlOrder.Controls.Add(this.ultraTabPageControl8);
			this.ultraTabControlOrder.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraTabControlOrder.Location = new System.Drawing.Point(0, 56);
			this.ultraTabControlOrder.Name = "ultraTabControlOrder";
			this.ultraTabControlOrder.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControlOrder.Size = new System.Drawing.Size(528, 332);
			this.ultraTabControlOrder.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
			this.ultraTabControlOrder.TabIndex = 1;
			ultraTab1.Key = "UserData";
			ultraTab1.TabPage = this.ultraTabPageControl1;
			ultraTab1.Text = "Anmeldung";
			ultraTab2.Enabled = false;
			ultraTab2.Key = "InvoiceAddress";
			ultraTab2.TabPage = this.ultraTabPageControl2;
			ultraTab2.Text = "Rechnungsadresse";
			ultraTab3.Enabled = false;
			ultraTab3.Key = "DeliveryMethod";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "Versandart";
			ultraTab4.Enabled = false;
			ultraTab4.Key = "DeliveryAddress";
			ultraTab4.TabPage = this.ultraTabPageControl5;
			ultraTab4.Text = "Lieferadresse";
			ultraTab4.Visible = false;
			ultraTab5.Enabled = false;
			ultraTab5.Key = "PaymentMethod";
			ultraTab5.TabPage = this.ultraTabPageControl4;
			ultraTab5.Text = "Zahlungsart";
			ultraTab6.Enabled = false;
			ultraTab6.Key = "CreditCard";
			ultraTab6.TabPage = this.ultraTabPageControl6;
			ultraTab6.Text = "Kreditkarte";
			ultraTab6.Visible = false;
			ultraTab7.Enabled = false;
			ultraTab7.Key = "Debit";
			ultraTab7.TabPage = this.ultraTabPageControl7;
			ultraTab7.Text = "Lastschrift";
			ultraTab7.Visible = false;
			ultraTab8.Enabled = false;
			ultraTab8.Key = "Finish";
			ultraTab8.TabPage = this.ultraTabPageControl8;
			ultraTab8.Text = "Abschluss";
			this.ultraTabControlOrder.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
			ultraTab1,
			ultraTab2,
			ultraTab3,
			ultraTab4,
			ultraTab5,
			ultraTab6,
			ultraTab7,
			ultraTab8});
			this.ultraTabControlOrder.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControlOrder_SelectedTabChanged);
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(526, 300);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// formOrderDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 428);
			this.Controls.Add(this.ultraTabControlOrder);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "formOrderDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "calvato - Bestellung";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.formOrderDialog_Closing);
			this.Load += new System.EventHandler(this.formOrderDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControlOrder)).EndInit();
			this.ultraTabControlOrder.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gBoxInvoiceAddress)).EndInit();
			this.gBoxInvoiceAddress.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gBoxDeliveryAddress)).EndInit();
			this.gBoxDeliveryAddress.ResumeLayout(false);
			this.panelSummary.ResumeLayout(false);
			this.ultraTabPageControl1.ResumeLayout(false);
			this.ultraTabPageControl2.ResumeLayout(false);
			this.ultraTabPageControl3.ResumeLayout(false);
			this.ultraTabPageControl5.ResumeLayout(false);
			this.ultraTabPageControl4.ResumeLayout(false);
			this.ultraTabPageControl6.ResumeLayout(false);
			this.ultraTabPageControl7.ResumeLayout(false);
			this.ultraTabPageControl8.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
