/*
 * Event handlers and helpers for a multi-tab order dialog. Delivery and payment radio buttons show
 * or hide tabs and set sNextTab to a tab name, and the delivery choice also decides through
 * ChangePayOnPickup whether cash payment is offered. Edits to the login inputs reset
 * bPasswordValidated. The Cancel button and the form's Closing event both go through CanBeClosed,
 * which stops asking once blnOrderComplete is set. CheckVoucher asks the server about the voucher
 * code, prices it against the basket with CalculateVoucher and writes the discount into
 * ucOrderSummary; PrepareOrderData copies the form fields into one new row of the order template,
 * encrypting the payment fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using System.Data;
 
namespace calvato {
	public partial class formOrderDialog : System.Windows.Forms.Form {
	
		/// <summary>
		/// The form is disposed only when CanBeClosed agrees, so answering No leaves the dialog
		/// open with its entries intact.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			if (CanBeClosed()){
				this.Dispose();				
			}
		}

		/// <summary>
		/// When blnOrderComplete is set this returns true without a prompt; otherwise it returns
		/// true only if the user answers Yes to the abort question.
		/// </summary>
		private bool CanBeClosed() {
			if (blnOrderComplete){
				return true;
			}

			DialogResult ret = System.Windows.Forms.MessageBox.Show("Wollen Sie den Bestellvorgang wirklich abbrechen?\n\n" + 
				"Sie können den Warenkorb speichern und die Bestellung zu einem späteren Zeitpunkt fortsetzen.", "Bestellvorgang abbrechen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (ret == DialogResult.Yes){
				return true;
			}

			return false;
		}

		private void radioCreditCard_CheckedChanged(object sender, System.EventArgs e) {
			// CheckedChanged fires on both checking and unchecking, so the tab is visible exactly
			// while the radio is checked, and sNextTab is set to "CreditCard" on either change.
			ultraTabControlOrder.Tabs["CreditCard"].Visible = radioCreditCard.Checked;
			sNextTab = "CreditCard";
		}

		private void radioDebit_CheckedChanged(object sender, System.EventArgs e) {
			ultraTabControlOrder.Tabs["Debit"].Visible = radioDebit.Checked;				
			sNextTab = "Debit";
		}

		private void ultraTabPageControl1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		}

		private void PictureBoxOrder_Click(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// The label is shown on every change, checked or not, and the password box is disabled
		/// while new customer is checked; any earlier password validation is dropped.
		/// </summary>
		private void radioNewCustomer_CheckedChanged(object sender, System.EventArgs e) {
			lblNewCustomer.Visible = true; 
			txtPassword.Enabled = !radioNewCustomer.Checked;
			bPasswordValidated = false;
		}

		private void txtPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
		}

		/// <summary>
		/// After the user confirms, a password request is sent only when IsConnectedToInternet
		/// reports a connection; otherwise nothing happens. A false result from RequestPassword
		/// shows no message, and any exception is reported in an error box.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
			if (DialogResult.Yes == System.Windows.Forms.MessageBox.Show("Sind Sie sicher, dass Sie eine Verbindung mit dem Server herstellen wollen?", "Verbindung mit Server herstellen", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)){
				if (!ioCommunicator.IsConnectedToInternet()){
				}else{
					try{
						proxyUserData px = new proxyUserData();
						if (px.RequestPassword(txtEmailAddressLogin.Text)){
							System.Windows.Forms.MessageBox.Show("Ihr Passwort wurde an die Adresse " + txtEmailAddressLogin.Text + " gesendet. Bitte prüfen Sie den Posteingang.", "Passwort wurde gesendet", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (Exception ex){
						System.Windows.Forms.MessageBox.Show("Bei der Kommunikation ist ein Fehler aufgetreten. \nBitte prüfen Sie die Internetverbindung.\n\nFehler:\n" + ex.Message, "Fehler aufgetreten", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// A changed login address makes an earlier password check invalid.
		/// </summary>
		private void txtEmailAddressLogin_ValueChanged(object sender, System.EventArgs e) {
			bPasswordValidated = false;
		}

		private void txtPassword_ValueChanged(object sender, System.EventArgs e) {
			bPasswordValidated = false;
		}

		private void cboAddress_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Copies the address selection to the invoice address combo when that index exists
			// there, e.g. index 2 needs at least 3 items; with no selection (-1) the test always
			// passes and the invoice selection is cleared too.
			if (cboInvoiceAddress.Items.Count >= cboAddress.SelectedIndex + 1){
				cboInvoiceAddress.SelectedIndex = cboAddress.SelectedIndex;
			}
		}

		/// <summary>
		/// Rows[Index] is read before the try block, so an out-of-range Index throws to the caller;
		/// drModifier is not used by the bindings, which follow the binding manager's current row
		/// of each data set.
		/// </summary>
		private void SetFormData(int Index) {
			DataTable dtAdresses = dsUserData.Tables["UserAddresses"];
			DataRow drModifier = dtAdresses.Rows[Index];
			
			// Any exception from Add, such as a property that is already bound on a repeat call,
			// is swallowed, and the bindings after the failing one are skipped.
			try{
				txtEmailAddress.DataBindings.Add("Text", this.dsUserData, "UserAddresses.email");
				txtCity.DataBindings.Add("Text", this.dsUserData, "UserAddresses.city");
				txtCompany.DataBindings.Add("Text", this.dsUserData, "UserAddresses.firm");
				cboSalutation.DataBindings.Add("Text", this.dsUserData, "UserAddresses.title");
				txtFirstName.DataBindings.Add("Text", this.dsUserData, "UserAddresses.firstName");
				txtLastName.DataBindings.Add("Text", this.dsUserData, "UserAddresses.lastName");
				txtAddress.DataBindings.Add("Text", this.dsUserData, "UserAddresses.street");
				txtZIP.DataBindings.Add("Text", this.dsUserData, "UserAddresses.postalcode");
				txtPhoneDay.DataBindings.Add("Text", this.dsUserData, "UserAddresses.tel");
				txtFAX.DataBindings.Add("Text", this.dsUserData, "UserAddresses.fax");
				txtMobile.DataBindings.Add("Text", this.dsUserData, "UserAddresses.mobile");
				// The country combo binds SelectedValue rather than Text, so the column holds the
				// combo's value, not its displayed text.
				cboCountry.DataBindings.Add("SelectedValue", dsUserData, "UserAddresses.country");

				// The same fields bound to dsDeliveryAddress feed the separate delivery address
				// tab.
				txtDEmailAddress.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.email");
				txtDCity.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.city");
				txtDCompany.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.firm");
				cboDSalutation.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.title");
				txtDFirstName.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.firstName");
				txtDLastName.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.lastName");
				txtDAddress.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.street");
				txtDZIP.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.postalcode");
				txtDPhoneDay.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.tel");
				txtDFAX.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.fax");
				txtDMobile.DataBindings.Add("Text", this.dsDeliveryAddress, "UserAddresses.mobile");
				cboDCountry.DataBindings.Add("SelectedValue", dsDeliveryAddress, "UserAddresses.country");
			}
			catch{
			}
		}

		private void formOrderDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Closing by the title bar or Close goes through the same confirmation, and a No
			// answer cancels the close.
			if (!CanBeClosed()){
				e.Cancel = true;
			}
		}
		
		private void radioDeliveryNetstore_CheckedChanged(object sender, System.EventArgs e) {
			// Cash on pickup is offered exactly while store pickup is checked.
			ChangePayOnPickup(radioDeliveryNetstore.Checked);
			sNextTab = "PaymentMethod";
		}
		private void radioDeliveryInvoiceAddress_CheckedChanged(object sender, System.EventArgs e) {
			ChangePayOnPickup(!radioDeliveryInvoiceAddress.Checked);
			sNextTab = "PaymentMethod";
		}

		/// <summary>
		/// A separate delivery address turns off cash payment, shows its own tab and makes that tab
		/// the next step instead of the payment tab.
		/// </summary>
		private void radioDeliveryDeliveryAddress_CheckedChanged(object sender, System.EventArgs e) {
			ChangePayOnPickup(!radioDeliveryDeliveryAddress.Checked);
			ultraTabControlOrder.Tabs["DeliveryAddress"].Visible = radioDeliveryDeliveryAddress.Checked;
			sNextTab = "DeliveryAddress";
		}

		/// <summary>
		/// bPayOnPickup and radioCash.Enabled always match. Unchecking a disabled cash radio raises
		/// radioCash_CheckedChanged, which sets sNextTab to "Finish"; the delivery handlers assign
		/// sNextTab after this call, so their value wins.
		/// </summary>
		private void ChangePayOnPickup(bool PayOnPickup){
			bPayOnPickup = PayOnPickup;
			radioCash.Enabled = PayOnPickup;
			if (!radioCash.Enabled && radioCash.Checked){
				radioCash.Checked = false;				
			}
		}

		private void cboInvoiceAddress_SelectedIndexChanged(object sender, System.EventArgs e) {
		
		}

		private void label8_Click(object sender, System.EventArgs e) {
		
		}

		private void panelSummary_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		
		}

		/// <summary>
		/// Unattended suppresses only the success message; the error, invalid-code and
		/// not-for-these-products messages still appear. An empty code counts as success with no
		/// discount, a communication error returns false, and a valid code with zero value returns
		/// false.
		/// </summary>
		private bool CheckVoucher(bool Unattended){
			bool bRet = false;
			DataSet dsVoucherDetails;
			double dVoucherValue;

			proxyOrder px = new proxyOrder();
			// A discount from an earlier check is dropped until this code has been found valid.
			ucOrderSummary.VoucherNetto = 0;
			ucOrderSummary.VoucherBrutto = 0;
			if (txtVoucher.Text.Trim().Length == 0){				
				return true;
			}
			else{		
				try{
					dsVoucherDetails = px.GetVoucherData(txtVoucher.Text.Trim(), txtEmailAddressLogin.Text);
				}
				catch (Exception ex){
					System.Windows.Forms.MessageBox.Show("Bei der Kommunikation ist ein Fehler aufgetreten. \nBitte prüfen Sie die Internetverbindung.\n\nFehler:\n" + ex.Message, "Fehler aufgetreten", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// Only the first row of the coupon table is read. An invalid code returns with no
				// discount in the summary.
				if (!Convert.ToBoolean(dsVoucherDetails.Tables["coupon"].Rows[0]["isValid"])){
					MessageBox.Show("Der Gutschein-Code " + txtVoucher.Text + " ist nicht gültig. Bitte überprüfen Sie Ihre Eingabe und versuchen Sie es erneut!", "Code ungültig!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					dsVoucherDetails = null;
					px = null;
					return false;
				}
			}
			// The voucher is priced in iCurrency against the current basket.
			dVoucherValue = CalculateVoucher(dsVoucherDetails, iCurrency);
			// A value above zero means at least one basket position matched an article covered by
			// the voucher.
			if (dVoucherValue > 0){				
				if (!Unattended){
					MessageBox.Show("Der Gutschein ist gültig.\n\n" + "Gutscheindaten:\n" + "Anzahl: " + dsVoucherDetails.Tables["coupon"].Rows[0]["quantity"] + "\nBeschreibung: " + dsVoucherDetails.Tables["coupon"].Rows[0]["description"], "Der Code wurde angenommen", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				bRet = true;
			}
			else{
				MessageBox.Show("Der Gutschein ist gültig, jedoch nicht für diese Produkte.\n\n" + "Gutscheindaten:\n" + "Anzahl: " + dsVoucherDetails.Tables["coupon"].Rows[0]["quantity"] + "\nBeschreibung: " + dsVoucherDetails.Tables["coupon"].Rows[0]["description"], "Der Code wurde angenommen", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				bRet = false;
			}
   	
			// The gross value is stored as given and the net value is derived from dTaxRate, e.g.
			// 24 gross at a rate of 20 gives 24 / 1.2 = 20 net. Both are written even when the
			// value is zero.
			ucOrderSummary.VoucherNetto = dVoucherValue / (1 + dTaxRate/100);
			ucOrderSummary.VoucherBrutto = dVoucherValue;
			dsVoucherDetails = null;
			px = null;

			return bRet; 
		}

		private void ultraButtonCheckVoucher_Click(object sender, System.EventArgs e) {
			// The returned result is not used here; the message boxes tell the user the outcome.
			CheckVoucher(false);
		}
		
		/// <summary>
		/// Each row of the voucher's articles table carries the article number in its first column,
		/// which is looked up in ORDERPOSITIONS by lsArticleNr. Example: voucher quantity 3,
		/// article A with 2 units at 10 and article B with 2 units at 15 credits 2 × 10 then 1 × 15
		/// = 35. Once the cap is reached, Num becomes 0 and later matches add nothing.
		/// </summary>
		private double CalculateVoucher(DataSet VoucherData, int myCurrency){
			double dResult = 0;
			int iVoucherQuantity = Convert.ToInt32(VoucherData.Tables["coupon"].Rows[0]["Quantity"]);
			int iApplicableCount = 0;
			int Num = 0;
			double dArticlePrice = 0;

			foreach (DataRow drVoucherRow in VoucherData.Tables["articles"].Rows){
				ioData iod = new ioData();
				DataRow[] drArticlesInBasket = dsOrderDetail.Tables["ORDERPOSITIONS"].Select("lsArticleNr='" + drVoucherRow[0] + "'");
				if (drArticlesInBasket.Length > 0){
					for (int i = 0; i < drArticlesInBasket.Length; i++){
						Num = Convert.ToInt32(drArticlesInBasket[i]["lsQty"].ToString());
						// The price is looked up with the full basket quantity before Num is
						// capped, so a quantity-dependent price reflects the whole basket line.
						dArticlePrice = Convert.ToDouble(iod.GetPrizeFromPrizeList(drVoucherRow[0].ToString(), myCurrency, Num));
						// The voucher quantity caps how many units are credited, e.g. quantity 2 with
						// 3 matching units in the basket credits 2; each unit at its own article's price.
						if (Num > iVoucherQuantity - iApplicableCount){
							Num = iVoucherQuantity - iApplicableCount;
						}
						iApplicableCount += Num;
						dResult += dArticlePrice * Convert.ToDouble(Num);
					}
				}
			}
			
			return dResult;
		}

		/// <summary>
		/// The row is built from the current control values, so the address and country combos (and
		/// for a separate address cboDAddress and cboDCountry) need a selection, or
		/// SelectedValue.ToString throws.
		/// </summary>
		private DataSet PrepareOrderData(){
			proxyUserData px = new proxyUserData();
			AppSettings appSettings = new AppSettings();
			DataSet ds = appSettings.GetDataSet(AppSettings.AppFiles.OrderTemplate);
			DataTable dt = ds.Tables["OrderData"];
			DataRow dr = dt.NewRow();

			dr["username"] = txtEmailAddressLogin.Text;
			// The password comes from proxyUserData rather than from txtPassword.
			dr["userpassword"] = px.getPassword();
			dr["ftpusername"] = "";

			dr["consumerid"] = cboAddress.SelectedValue.ToString();
			dr["consumerfirm"] = txtCompany.Text;
			dr["consumertitle"] = cboSalutation.Text;             
			dr["consumerfirstname"] = txtFirstName.Text;                                                          
			dr["consumerlastname"] = txtLastName.Text;                                    
			dr["consumerstreetline1"] = txtAddress.Text;                                               
			dr["consumercountry"] = cboCountry.SelectedValue.ToString();      
			dr["consumerpostalcode"] = txtZIP.Text;
			dr["consumercity"] = txtCity.Text;     
			dr["consumertelephone"] = txtPhoneDay.Text;                                     
			dr["consumerfax"] = txtFAX.Text;                                        
			dr["consumermobile"] = txtMobile.Text;                                     
			dr["consumeremail"] = txtEmailAddress.Text;                                      
			dr["consumerhomepage"] = txtHomepage.Text;                                 
			dr["consumeruid"] = txtUID.Text;                                   
			dr["consumerlanguage"] = "";

			// Delivery method codes are 1 for store pickup, 2 for the invoice address and 3 for a
			// separate address; with none checked the column keeps the template's value.
			if (radioDeliveryNetstore.Checked){
				dr["deliverymethod"] = "1";
			}
			if (radioDeliveryInvoiceAddress.Checked){
				dr["deliverymethod"] = "2";
			}
			if (radioDeliveryDeliveryAddress.Checked){
				dr["deliverymethod"] = "3";
			}
			// The selected store is written whatever delivery method is chosen.
			dr["deliverynetstore"] = cboNetstore.SelectedValue;
			// For the invoice address the delivery fields repeat the consumer fields; for store
			// pickup they stay at the template's values.
			if (radioDeliveryInvoiceAddress.Checked){
				dr["deliveryid"] = cboAddress.SelectedValue.ToString();
				dr["deliveryfirm"] = txtCompany.Text;
				dr["deliverytitle"] = cboSalutation.Text;
				dr["deliveryfirstname"] = txtFirstName.Text;
				dr["deliverylastname"] = txtLastName.Text;
				dr["deliverystreetline1"] = txtAddress.Text;
				dr["deliverycountry"] = cboCountry.SelectedValue.ToString();
				dr["deliverypostalcode"] = txtZIP.Text;
				dr["deliverycity"] = txtCity.Text;
				dr["deliverytelephone"] = txtPhoneDay.Text;
				dr["deliveryfax"] = txtFAX.Text;
				dr["deliverymobile"] = txtMobile.Text;
				dr["deliveryemail"] = txtEmailAddress.Text;
				dr["deliveryhomepage"] = txtHomepage.Text;
			}
			else if (radioDeliveryDeliveryAddress.Checked){
				dr["deliveryid"] = cboDAddress.SelectedValue.ToString();
				dr["deliveryfirm"] = txtDCompany.Text;
				dr["deliverytitle"] = cboDSalutation.Text;
				dr["deliveryfirstname"] = txtDFirstName.Text;
				dr["deliverylastname"] = txtDLastName.Text;
				dr["deliverystreetline1"] = txtDAddress.Text;
				dr["deliverycountry"] = cboDCountry.SelectedValue.ToString();
				dr["deliverypostalcode"] = txtDZIP.Text;
				dr["deliverycity"] = txtDCity.Text;
				dr["deliverytelephone"] = txtDPhoneDay.Text;
				dr["deliveryfax"] = txtDFAX.Text;
				dr["deliverymobile"] = txtDMobile.Text;
				dr["deliveryemail"] = txtDEmailAddress.Text;
				dr["deliveryhomepage"] = txtDHomepage.Text;
			}
			dr["paymentmethod"] = iPaymentMethod.ToString();
			// All bank and card fields are encrypted and written whatever payment method
			// iPaymentMethod holds.
			dr["paymentbankcountry"] = AppSecurity.Encrypt(cboPaymentDebitBankCountry.Text);
			dr["paymentbankname"] = AppSecurity.Encrypt(txtPaymentDebitBankName.Text);
			dr["paymentbanknumber"] = AppSecurity.Encrypt(txtPaymentDebitBanknumber.Text);
			dr["paymentbankaccount"] = AppSecurity.Encrypt(txtPaymentDebitAccountNumber.Text);
			dr["paymentccnumber"] = AppSecurity.Encrypt(txtPaymentCreditCardNumber.Text);
			// The month is sent as SelectedIndex + 1, so index 0 becomes "1" and index 11 becomes
			// "12"; with no selection it becomes "0".
			dr["paymentccmonth"] = AppSecurity.Encrypt(Convert.ToString(cboPaymentCreditCardValidMonth.SelectedIndex + 1));
			dr["paymentccyear"] = AppSecurity.Encrypt(cboPaymentCreditCardValidYear.Text);
			// The code is sent as typed, while CheckVoucher checked the trimmed text.
			dr["couponcode"] = txtVoucher.Text;
			dr["dealernumber"] = data.branding.firmId;
			dr["consumerpromotion"] = data.branding.campainName;
			dr["promotion"] = "";
			
			dt.Rows.Add(dr);
			// AcceptChanges leaves the new row in the Unchanged state rather than Added.
			ds.AcceptChanges();

			return ds;
		}

		private void cboSalutation_SelectedIndexChanged(object sender, System.EventArgs e) {
		
		}

		private void ultraTabPageControl6_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		
		}

		private void ultraTextEditor2_ValueChanged(object sender, System.EventArgs e) {
		
		}

		private void ultraTabPageControl3_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
		}

		private void radioAdvanceBooking_CheckedChanged(object sender, System.EventArgs e) {
			// Every payment choice on this tab leads straight to the final tab.
			sNextTab = "Finish";
		}

		private void radioCash_CheckedChanged(object sender, System.EventArgs e) {
			sNextTab = "Finish";
		}

		private void radioInvoice_CheckedChanged(object sender, System.EventArgs e) {
			sNextTab = "Finish";
		}

		private void ultraLabel16_Click(object sender, System.EventArgs e) {
		}

		private void radioCustomer_CheckedChanged(object sender, System.EventArgs e) {
			// Only the new-customer radio changes whether the password box is enabled; this one
			// hides the label and drops any earlier password check.
			lblNewCustomer.Visible = false; 
			bPasswordValidated = false;
		}

		private void label13_Click(object sender, System.EventArgs e) {
		}
	}
}
