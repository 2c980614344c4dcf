/*
 * Drives a tabbed order wizard. The Next and Back buttons move between tab pages whose keys are
 * held in sNextTab and sPreviousTab; ultraTabControlOrder_SelectedTabChanged sets both from the
 * tab now shown and from the delivery and payment radio buttons. Before moving forward,
 * btnNext_Click calls ValidateNavigationAction, which checks the current page and marks bad fields
 * through errorProvider1. On the Finish page it checks the voucher and the terms checkbox, then
 * CommitOrder builds order.xml under the user's application data folder and either opens a CD
 * burner form or places the order through proxyOrder and starts an upload. DisableMe then sets
 * blnOrderComplete, which keeps Next disabled from then on.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using System.Text.RegularExpressions;
using System.IO;

namespace calvato
{
	/// <summary>
	/// Summary description for formOrderDialog.
	/// </summary>
	public partial class formOrderDialog : System.Windows.Forms.Form
	{
		#region Methods
		/// <summary>
		/// Net amounts are the gross price divided by (100 + dTaxRate) / 100; with dTaxRate 19, a
		/// gross 11.90 becomes 11.90 / 1.19 = 10.00. Item rows are added to OrderSum only when
		/// FullRefresh is true, and the handling line is recomputed on every call. Any exception is
		/// caught and shown in a message box, so callers never see it.
		/// </summary>
		private void LoadOrderSummary(int myCurrency, ucOrderSummary OrderSum, DataSet OrderData, bool FullRefresh)
		{
			double dPrice;
			
			double dHandling;
			
			ioData oData = new ioData();
			
			try 
			{
				if (FullRefresh)
				{
					// Rows with lsPrice 0 carry no price of their own, so the unit price is looked
					// up in the price list by article number, currency and quantity.
					DataRow[] drArtLine = OrderData.Tables["ORDERSUMMARY"].Select("lsPrice=0");
					if (drArtLine.Length > 0)
					{
						dHandling = oData.GetHandlingPrize(myCurrency, "netfoto.photos");
						OrderSum.HandlingNetto = (dHandling/((100 + dTaxRate) / 100));
						OrderSum.HandlingBrutto = dHandling;
					}
						
					int iQty;
					string artName;
					foreach (DataRow drArt in drArtLine)
					{
						iQty = Convert.ToInt32(drArt["lsQty"].ToString());
						dPrice = oData.GetPrizeFromPrizeList(drArt["lsArticleNr"].ToString(), myCurrency, iQty);
						artName = oData.GetArticleNameFromPrizeList(drArt["lsArticleNr"].ToString());
						// With lsQty 3, a unit price of 2.38 and dTaxRate 19, the line gets a net
						// total of 2.00 * 3 = 6.00 and a gross total of 7.14.
						OrderSum.AddItem(iQty
							, artName
							, (dPrice/((100 + dTaxRate) / 100)) * iQty
							, dPrice * iQty);
					}

					// Rows with lsPrice above 0 use the stored price as it is, and unlike the
					// branch above it is not multiplied by lsQty.
					DataRow[] drOrder = OrderData.Tables["ORDERSUMMARY"].Select("lsPrice>0");
					int iNumberToPrint;
					foreach(DataRow drItem in drOrder)
					{
						iNumberToPrint = Convert.ToInt32(drItem["lsQty"].ToString());
						// The column text is parsed in the current culture. A value that does not
						// parse throws, and the exception ends up in the catch below.
						dPrice = Convert.ToDouble(Convert.ToDecimal(drItem["lsPrice"].ToString()));
						artName = oData.GetArticleNameFromPrizeList(drItem["lsArticleNr"].ToString());
						OrderSum.AddItem(iNumberToPrint
							, artName
							, dPrice/((100 + dTaxRate) / 100)
							, dPrice);
					}
				}			
					
				// The price list result is clamped at 0 when it is negative. Delivery to a
				// Netstore sets handling to 0, so a change of delivery method shows up in the
				// summary on the next refresh.
				dHandling = oData.GetHandlingPrize(myCurrency, "netfoto.photos");
				if (dHandling < 0)
					dHandling = 0;
				if (radioDeliveryNetstore.Checked)
					dHandling = 0;
				OrderSum.HandlingNetto = (dHandling/((100 + dTaxRate) / 100));
				OrderSum.HandlingBrutto = dHandling;
				
			}
			catch (Exception oEx)
			{
				MessageBox.Show("Es ist ein Fehler aufgetreten.\n\n" +
					"Details:\n" +
					oEx.Message,
					"Funktion konnte nicht durchgeführt werden!",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error
					);
			}
		}
		#endregion

		#region User interface events

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label5_Click(object sender, System.EventArgs e)
		{
		
		}

		private void ioLnkBusinessConditions_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the terms and conditions page with the system's default handler for the
			// address.
			System.Diagnostics.Process.Start("http://www.photoshop-service.example/agb.asp");
		}

		private void formOrderDialog_Load(object sender, System.EventArgs e)
		{
		
		}

		private void ultraTabPageControl2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		
		}

		private void ultraGroupBox2_Click(object sender, System.EventArgs e)
		{
		
		}

		private void ultraTextEditor3_ValueChanged(object sender, System.EventArgs e)
		{
		
		}

		private void ultraLabel10_Click(object sender, System.EventArgs e)
		{
		
		}

		private void ultraGroupBox3_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Each tab change first re-enables Back and resets the Next caption, then records the keys
		/// that Next and Back lead to. btnBack_Click and btnNext_Click follow only these two
		/// fields. The progress image is copied from one of five picture boxes.
		/// </summary>
		private void ultraTabControlOrder_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			btnBack.Enabled = true;
			btnNext.Text = "&Weiter >";
			switch(e.Tab.Key)
			{
				case "UserData":

					pictureBoxOrderState.Image = pictureBoxOrderState1.Image;
					// The first page has no predecessor, so Back is disabled here and sPreviousTab
					// is emptied.
					btnBack.Enabled = false;
					txtEmailAddressLogin.Focus();	
					sNextTab = "InvoiceAddress";
					sPreviousTab = "";
					break;
				case "InvoiceAddress":
					pictureBoxOrderState.Image = pictureBoxOrderState2.Image;
					// When a CD is being burned, Back is disabled on the invoice page.
					if (blnBurnCD)
						btnBack.Enabled = false;
					sPreviousTab = "UserData";
					sNextTab = "DeliveryMethod";
					break;
				case "DeliveryMethod":
					pictureBoxOrderState.Image = pictureBoxOrderState3.Image;
					sPreviousTab = "InvoiceAddress";
					sNextTab = "PaymentMethod";
					// The delivery address page is part of the path only when that delivery option
					// is checked; otherwise Next goes straight to payment.
					if (radioDeliveryDeliveryAddress.Checked)
						sNextTab = "DeliveryAddress";					
					break;
				case "DeliveryAddress":
					pictureBoxOrderState.Image = pictureBoxOrderState3.Image;
					sPreviousTab = "DeliveryMethod";
					sNextTab = "PaymentMethod";
					break;
				case "PaymentMethod":
					pictureBoxOrderState.Image = pictureBoxOrderState4.Image;
					sPreviousTab = "DeliveryMethod";
					sNextTab = "Finish";
					// Back returns to the delivery address page only if it was on the path. Next
					// goes to the card or debit page for those methods and otherwise straight to
					// Finish.
					if (radioDeliveryDeliveryAddress.Checked)
						sPreviousTab = "DeliveryAddress";
					if (radioCreditCard.Checked)
						sNextTab = "CreditCard";
					if (radioDebit.Checked)
						sNextTab = "Debit";
					break;
				case "CreditCard":
					pictureBoxOrderState.Image = pictureBoxOrderState4.Image;
					sPreviousTab = "PaymentMethod";
					sNextTab = "Finish";
					break;
				case "Debit":
					pictureBoxOrderState.Image = pictureBoxOrderState4.Image;
					sPreviousTab = "PaymentMethod";
					sNextTab = "Finish";
					break;
				case "Finish":
					pictureBoxOrderState.Image = pictureBoxOrderState5.Image;
					// On the last page the Next caption names the final action, and the summary
					// labels are refilled every time Finish is shown. sNextTab is emptied, so
					// btnNext_Click selects no further tab.
					if (!blnBurnCD)
						btnNext.Text = "&Bestellen";
					else
						btnNext.Text = "&CD Brennen";
					PopulateInvoiceData();
					sPreviousTab = "PaymentMethod";
					sNextTab = "";
					if (radioCreditCard.Checked)
						sPreviousTab = "CreditCard";
					if (radioDebit.Checked)
							sPreviousTab = "Debit";
					break;
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			// The tab is looked up by key. On the first page sPreviousTab is empty, but Back is
			// disabled there.
			ultraTabControlOrder.Tabs[sPreviousTab].Selected = true;
		}
		#endregion

		#region Form-Methods
		/// <summary>
		/// Returns whether Next may leave the selected tab. It also has side effects: it can
		/// rewrite sNextTab and sPreviousTab, sets iPaymentMethod, and on Finish places the order.
		/// blnHasAlreadyValidated marks the branches that skip the error summary at the end.
		/// </summary>
		private bool ValidateNavigationAction()
		{
			bool blnValidationOK = false;
			bool blnHasAlreadyValidated = false;
			switch (ultraTabControlOrder.SelectedTab.Key)
			{
				case "UserData":
					// Once a login has succeeded, returning to this page does not contact the
					// server again.
					if (!bPasswordValidated)
						blnValidationOK = IsLoginOK();
					else
						blnValidationOK = true;
					break;
				case "InvoiceAddress":
					blnValidationOK = IsAddressOK();
					break;
				case "DeliveryMethod":
					// Check, if the shipping method has been chosen
					if (radioDeliveryDeliveryAddress.Checked || radioDeliveryInvoiceAddress.Checked || radioDeliveryNetstore.Checked)
						blnValidationOK = true;
					else
						blnValidationOK = false;
					if (radioDeliveryDeliveryAddress.Checked)
					{
						// The delivery address tab is enabled here, so btnNext_Click can then
						// select it through sNextTab.
						ultraTabControlOrder.Tabs["DeliveryAddress"].Enabled = true;
						sNextTab = "DeliveryAddress";
						sPreviousTab = "DeliveryMethod";					
					}
					break;
				case "DeliveryAddress":
					blnValidationOK = IsDeliveryAddressOK();
					break;
				case "PaymentMethod":
					if (radioDeliveryDeliveryAddress.Checked)
						sPreviousTab = "DeliveryAddress";
					// Debit and credit card return at once with codes 5 and 6, because their data
					// are checked on their own pages. The other methods map to 3, 4 and 9, the
					// same codes IsLoginOK reads back from the stored preferences. With no method
					// checked, navigation is refused.
					if (radioDebit.Checked)
					{
						iPaymentMethod = 5;
						return true;
					}
					else
						if (radioCreditCard.Checked)
						{
							iPaymentMethod = 6;
							return true;
						}
					
					if (radioInvoice.Checked)
						iPaymentMethod = 3;
					else
					{
						if (radioCash.Checked)
							iPaymentMethod = 4;
						else
						{
							if (radioAdvanceBooking.Checked)
								iPaymentMethod = 9;
							else
								return false;
						}
					}
					// For invoice, cash and advance booking, Finish is selected directly here.
					// blnValidationOK is still false, so the method returns false and
					// btnNext_Click navigates no further.
					ultraTabControlOrder.Tabs["Finish"].Enabled = true;
					this.PopulateInvoiceData();
					ultraTabControlOrder.Tabs["Finish"].Selected = true;
					break;
				case "CreditCard":
					// Validate the method and data entered for the credit card
					if (this.IsCreditCardOK())
						blnValidationOK = true;
					else
						blnValidationOK = false;
					// The card and debit branches skip the error summary block below.
					blnHasAlreadyValidated = true;
					break;
				case "Debit":
					// Validate the data entered for the bank account
					if (this.IsBankInformationOK()) 
						blnValidationOK = true;
					else
						blnValidationOK = false;
					blnHasAlreadyValidated = true;
					break;
				case "Finish":
					// Commit the order then!
					btnNext.Enabled = true;
					this.Cursor = Cursors.Default;
					// The voucher is checked first and then the terms checkbox. If either fails,
					// the wizard stays on Finish.
					if (!this.CheckVoucher(true))
						return false;
					if (!chkBusinessOptions.Checked)
					{
						MessageBox.Show("Sie müssen die allgemeinen Geschäftsbedingungen akzeptieren, um die Bestellung durchzuführen!",
							"Allgemeine Geschäftsbedingungen akzeptieren",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error
							);
						return false;
					}
						this.CommitOrder();	
						// A failed order stays on Finish; blnOrderComplete is set only once the
						// order has been placed.
						blnValidationOK = blnOrderComplete;
						blnHasAlreadyValidated = true;
						// The dialog is closed after a placed order only when auto-close is ticked.
						if (blnOrderComplete && chkAutoClose.Checked)
							this.Close();
						break;
			}
			if (!blnHasAlreadyValidated)
			{
				// For the remaining pages, the error texts of the controls on ultraTabPageControl1
				// are concatenated into lblError with no separator. Next is re-enabled and the
				// cursor restored before the result is returned.
				lblError.Text = "";
				foreach (Control ctrl in OwnControls(this.ultraTabPageControl1))
				{
					lblError.Text += errorProvider1.GetError(ctrl);
				}
				btnNext.Enabled = true;
				this.Cursor = Cursors.Default;
				return blnValidationOK;
			}
			else
				return blnValidationOK;
		}

		/// <summary>
		/// Creates the calvato folder under the user's application data path, then has getOrderFile
		/// build order.xml from PrepareOrderData and dsOrderDetail. dsOrderFileData comes back
		/// through the out parameter and feeds the follow-up form. With blnBurnCD the order goes to
		/// a CD burner form; otherwise placeOrder receives the result of getOrderFile and returns
		/// the reference used for the upload.
		/// </summary>
		private void CommitOrder()
		{
			DataSet dsOrderFileData = null;
			ioData oData = new ioData();

			if (!Directory.Exists(Application.UserAppDataPath + @"\calvato"))
				Directory.CreateDirectory(Application.UserAppDataPath + @"\calvato");


			if (blnBurnCD)
			{
				// The checkbox state is written as text into the first OPTIONS row before the file
				// is built, so it becomes part of the order data. The table must already have a
				// row.
				dsOrderDetail.Tables["OPTIONS"].Rows[0]["sendBackCd"] = chkSendBackCd.Checked.ToString();
				oData.getOrderFile(Application.UserAppDataPath + @"\calvato\order.xml", 
					this.PrepareOrderData(), 
					dsOrderDetail, 
					out dsOrderFileData);
				
				formCDBurner frmBurner = new formCDBurner(dsOrderFileData, Application.UserAppDataPath + @"\calvato\order.xml");
				frmBurner.Show();
				// DisableMe locks the wizard and sets blnOrderComplete, which
				// ValidateNavigationAction returns as the Finish result.
				this.DisableMe();
				if (chkAutoClose.Checked)
					this.Close();
			}
			else
			{
				proxyOrder oOrder = new proxyOrder();
			
				this.Cursor = Cursors.WaitCursor;
				string referenceUrl = "";
				try
				{
					// Exceptions from building the file or placing the order are swallowed.
					// referenceUrl then stays empty and the else branch below shows the error
					// message.
					referenceUrl = oOrder.placeOrder(oData.getOrderFile(Application.UserAppDataPath + @"\calvato\order.xml", 
						this.PrepareOrderData(), 
						dsOrderDetail, 
						out dsOrderFileData));
				}
				catch {}
				this.Cursor = Cursors.Default;
				// An empty reference means the order was not placed: the server did not accept it,
				// or the call failed (proxyOrder shows the server's error). Nothing is uploaded.
				if (referenceUrl.Length > 0)
				{
					formUpload frmUpload = new formUpload();
					frmUpload.Show();
					this.DisableMe();
					// The upload form receives the order data, the server reference and
					// iQualityFactor before StartUpload is called.
					frmUpload.LoadData(dsOrderFileData, referenceUrl, iQualityFactor);
					frmUpload.StartUpload();
					if (chkAutoClose.Checked)
						this.Close();
				}
				else
					MessageBox.Show("Bei der Bestellung ist ein Fehler aufgetreten!");
			}
		}

		/// <summary>
		/// Disables the tabs with indexes 0 to Count - 2, the voucher, Back and Next buttons, and
		/// relabels Cancel as close.
		/// </summary>
		private void DisableMe()
		{
			// Disable the control, so he cant do any harm
			for (int i = 0;i < this.ultraTabControlOrder.Tabs.Count - 1;i++)
				ultraTabControlOrder.Tabs[i].Enabled = false;
			ultraButtonCheckVoucher.Enabled = false;
			btnBack.Enabled = false;
			btnNext.Enabled = false;
			btnCancel.Text = "&Schließen";
			// This flag is what makes btnNext_Click leave Next disabled and
			// ValidateNavigationAction report the order as done.
			this.blnOrderComplete = true;
		}
		#endregion
		
		#region Events
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// Next is disabled and the wait cursor shown while validating. If validation refuses,
			// both are restored and the tab stays put.
			this.Cursor = Cursors.WaitCursor;
			btnNext.Enabled = false;
			if (!ValidateNavigationAction())
			{
				this.Cursor = Cursors.Default;
				btnNext.Enabled = true;
				return;
			}
			try
			{
				// Addresses not loaded yet are fetched with ReloadFromServer false.
				if (dsUserData == null)
				{
					LoadAddresses(false);
				}
				// Exceptions from loading addresses or from enabling the next tab are ignored, and
				// the selection below still runs.
				ultraTabControlOrder.Tabs[sNextTab].Enabled = true;
			}
			catch {}
			if (sNextTab.Length > 0)
			ultraTabControlOrder.Tabs[sNextTab].Selected = true;
			// After a placed order the next button stays disabled, so the order cannot be sent twice.
			btnNext.Enabled = !blnOrderComplete;
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Copies the invoice address fields into the Finish labels. The delivery labels are filled
		/// from the invoice fields, from the delivery fields, or with only the Netstore name,
		/// depending on the delivery radio. The summary is then refreshed with FullRefresh false,
		/// so only the handling line changes.
		/// </summary>
		private void PopulateInvoiceData()
		{
			// Do InvoiceAddress
			lblIACompany.Text = txtCompany.Text;
			lblIACountry.Text = cboCountry.Text;
			lblIAName.Text = txtFirstName.Text + " " + txtLastName.Text;
			lblIAStreet.Text = txtAddress.Text;
			lblIAZIPCity.Text = txtZIP.Text + " " + txtCity.Text;
			// Now the delivery address
			if (radioDeliveryInvoiceAddress.Checked)
			{
				lblDACompany.Text = txtCompany.Text;
				lblDACountry.Text = cboCountry.Text;
				lblDAName.Text = txtFirstName.Text + " " + txtLastName.Text;
				lblDAStreet.Text = txtAddress.Text;
				lblDAZIPCity.Text = txtZIP.Text + " " + txtCity.Text;
			}
			if (radioDeliveryDeliveryAddress.Checked)
			{
				lblDACompany.Text = txtDCompany.Text;
				lblDACountry.Text = cboDCountry.Text;
				lblDAName.Text = txtDFirstName.Text + " " + txtDLastName.Text;
				lblDAStreet.Text = txtDAddress.Text;
				lblDAZIPCity.Text = txtDZIP.Text + " " + txtDCity.Text;
			}
			if (radioDeliveryNetstore.Checked)
			{
				lblDACompany.Text = cboNetstore.Text;
				lblDACountry.Text = "";
				lblDAName.Text = "";
				lblDAStreet.Text = "";
				lblDAZIPCity.Text = "";

			}
			try
			{
				// Only direct children of ultraTabPageControl4 are scanned. If more than one is
				// checked, the last one in the collection sets the label.
				foreach (Control ctrl in ultraTabPageControl4.Controls)
				{
					if (ctrl is RadioButton)
						if (((RadioButton)ctrl).Checked)
							lblPaymentMethod.Text = ctrl.Text;
				}
			}
			catch {}

			LoadOrderSummary(this.iCurrency, this.ucOrderSummary, this.dsOrderDetail, false);
		}

		/// <summary>
		/// Only lengths are checked: the account number needs at least 5 characters, the bank name
		/// 3 and the bank number 4. All three checks always run, so every failing field gets its
		/// own mark.
		/// </summary>
		private bool IsBankInformationOK()
		{
			bool blnIsOK = true;
			if (txtPaymentDebitAccountNumber.Text.Length < 5)
			{
				this.errorProvider1.SetError(txtPaymentDebitAccountNumber, "Bitte geben Sie Ihre Kontonummer ein!");
				blnIsOK = false;
			}
			if (txtPaymentDebitBankName.Text.Length < 3)
			{
				this.errorProvider1.SetError(txtPaymentDebitBankName, "Bitte geben Sie den vollständigen Namen Ihrer Bank ein!");
				blnIsOK = false;
			}
			if (txtPaymentDebitBanknumber.Text.Length < 4)
			{
				this.errorProvider1.SetError(txtPaymentDebitBanknumber, "Bitte geben Sie die Bankleitzahl ein!");
				blnIsOK = false;
			}
			return blnIsOK;
		}
		/// <summary>
		/// The name on the card needs at least 4 characters. The number must be longer than 4
		/// characters; spaces are removed and CreditCardValidator.ValidateCardNumber decides. Both
		/// error marks are cleared only when everything passed.
		/// </summary>
		private bool IsCreditCardOK()
		{
			bool blnIsOK = true;
			// Check on the Nameoncard
			if (this.txtPaymentCreditCardNameOnCard.Text.Length < 4)
			{
				this.errorProvider1.SetError(txtPaymentCreditCardNameOnCard, "Bitte geben Sie den Namen des Karteninhabers an!");
				blnIsOK = false;
			}
			// Do the Card checking (numeric, Luhn)
			if (this.txtPaymentCreditCardNumber.Text.Length > 4)
			{
				try
				{
					// The spaces are removed in the text box itself, so the user sees the cleaned
					// number.
					this.txtPaymentCreditCardNumber.Text = this.txtPaymentCreditCardNumber.Text.Replace(" ", "");
					bool blnIsValid = CreditCardValidator.ValidateCardNumber(txtPaymentCreditCardNumber.Text);
					if (!blnIsValid)
						this.errorProvider1.SetError(txtPaymentCreditCardNumber, "Kartennummer ungültig!");
					// A false from the name check is kept; a valid number cannot turn it back to
					// true.
					if (blnIsOK)
						blnIsOK = blnIsValid;
				}
				catch
				{
					// An exception from the validator counts as invalid, without an error text.
					blnIsOK = false;
				}
			}
			else
			{
				this.errorProvider1.SetError(txtPaymentCreditCardNumber, "Bitte geben Sie eine Kartennummer ein!");
				blnIsOK = false;
			}
			if (blnIsOK)
			{
				this.errorProvider1.SetError(txtPaymentCreditCardNameOnCard, "");
				this.errorProvider1.SetError(txtPaymentCreditCardNumber, "");
			}
			return blnIsOK;

		}

		/// <summary>
		/// Each control that OwnControls returns for the invoice group box must have text. Each
		/// mark is cleared first, so fields that have been corrected lose their mark. After that a
		/// day phone is required, the email must match emailregex, and the ZIP must be digits only.
		/// </summary>
		private bool IsAddressOK()
		{
			// Check, if one of the form fields has not been filled out
			bool blnIsOK = true;
			foreach (Control ctrl in OwnControls(gBoxInvoiceAddress))
			{
				this.errorProvider1.SetError(ctrl, "");
				if (ctrl.Text.Length < 1)
				{
					errorProvider1.SetError(ctrl, "darf nicht leer sein!");
					blnIsOK = false;
				}
			}
			if (this.txtPhoneDay.Text.Length < 1)
			{
				errorProvider1.SetError(txtPhoneDay, "Bitte Telefonnummer angeben!");
				blnIsOK = false;
			}
			else
				errorProvider1.SetError(txtPhoneDay, "");
			if (!emailregex.Match(txtEmailAddress.Text).Success)
			{
				errorProvider1.SetError(txtEmailAddress, "Ungültige Email Adresse");
				blnIsOK = false;
			}
			else
			{
				errorProvider1.SetError(txtEmailAddress, "");
			}
			// ^\d+$ needs one or more digits and nothing else: "12345" passes, while "D-12345" and
			// "" fail.
			Regex nums = new Regex(@"^\d+$");
			if (!nums.Match(txtZIP.Text).Success)
			{
				errorProvider1.SetError(txtZIP, "Bitte nur Zahlen eingeben!");
				blnIsOK = false;
			}
			return blnIsOK;

		}

		/// <summary>
		/// Follows the same pattern as IsAddressOK on gBoxDeliveryAddress and the D fields. The
		/// result comes from the empty-field loop and the email check.
		/// </summary>
		private bool IsDeliveryAddressOK()
		{
			// Check, if one of the form fields has not been filled out
			bool blnIsOK = true;
			foreach (Control ctrl in OwnControls(gBoxDeliveryAddress))
			{
				this.errorProvider1.SetError(ctrl, "");
				if (ctrl.Text.Length < 1)
				{
					errorProvider1.SetError(ctrl, "darf nicht leer sein!");
					blnIsOK = false;
				}
			}
			if (this.txtDPhoneDay.Text.Length < 1)
			{
				errorProvider1.SetError(txtDPhoneDay, "Bitte Telefonnummer angeben!");
			}
			else
				errorProvider1.SetError(txtDPhoneDay, "");
			if (!emailregex.Match(txtDEmailAddress.Text).Success)
			{
				errorProvider1.SetError(txtDEmailAddress, "Ungültige Email Adresse");
				blnIsOK = false;
			}
			else
			{
				errorProvider1.SetError(txtDEmailAddress, "");
			}
			Regex nums = new Regex(@"^\d+$");
			if (!nums.Match(txtDZIP.Text).Success)
			{
				errorProvider1.SetError(txtDZIP, "Bitte nur Zahlen eingeben!");
			}
			return blnIsOK;

		}

		/// <summary>
		/// With a valid email, the address is copied into the invoice email field. For a new
		/// customer it is first registered online: a null password means the account already
		/// exists, otherwise the returned password is filled in and the form switches to existing
		/// customer. checkPwd then validates online; on success, addresses and stored preferences
		/// are loaded. The result is bPasswordValidated, which also stays set for later calls.
		/// </summary>
		private bool IsLoginOK()
		{
			if (emailregex.Match(txtEmailAddressLogin.Text).Success)
			{
				errorProvider1.SetError(txtEmailAddressLogin, "");
				txtEmailAddress.Text = txtEmailAddressLogin.Text;
				if (radioNewCustomer.Checked)
				{
					if (ioCommunicator.IsConnectedToInternet())
					{
						proxyUserData optionClient = new proxyUserData();
						try
						{
							string sPassword = optionClient.registerUser(txtEmailAddressLogin.Text);
							if (sPassword == null)
							{
								MessageBox.Show("Dieses Konto existiert bereits am Server!\n\n"
									+ "Klicken Sie \"Ich habe mein Passwort vergessen\" um das Passwort anzufordern, \n"
									+ "das Ihnen dann per Email zugeschickt wird.",
									"Benutzerkonto existiert bereits!",
									System.Windows.Forms.MessageBoxButtons.OK,
									System.Windows.Forms.MessageBoxIcon.Warning);
								return false;
							}
							txtPassword.Enabled = true;
							radioCustomer.Checked = true;							
							txtPassword.Text = sPassword;
						}
						catch (Exception oEx)
						{
							// After a connection error while registering, the method goes on to
							// the password check below with whatever password is entered.
							MessageBox.Show(
								"Bei der Verbindung mit dem Server ist ein Fehler aufgetreten!\n\n" +
								oEx.Message,
								"Fehler bei der Verbindung",
								System.Windows.Forms.MessageBoxButtons.OK,
								System.Windows.Forms.MessageBoxIcon.Error);
						}
					}
					else
					{
						MessageBox.Show(
							"Für diesen Vorgang müssen Sie eine Verbindung zum Internet haben!\n\n" +
							"Bitte prüfen Sie Ihre Verbindung. Versuchen Sie den Vorgang erneut",
							"Verbindung fehlgeschlagen",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error);
						return false;
					}
					errorProvider1.SetError(txtPassword, "");
				}
				if (txtPassword.Text.Length < 1)
				{
					errorProvider1.SetError(txtPassword, "Passwort darf nicht leer sein!");
					return false;
				}
				if (ioCommunicator.IsConnectedToInternet())
				{
					try
					{
						bPasswordValidated = this.oUserData.checkPwd(txtEmailAddressLogin.Text, txtPassword.Text, true);
						if (bPasswordValidated)
						{
							errorProvider1.SetError(txtPassword, "");
							this.LoadAddresses(true);
							this.oUserPreferences.getPreferencesFromWebService(txtEmailAddressLogin.Text, txtPassword.Text);
							// If restoring the preferences throws, the method returns at once, the
							// rest stays unset and sNextTab is not reassigned.
							try
							{
								cboNetstore.SelectedValue = oUserPreferences.lastNetstore.ToString();
								cboInvoiceAddress.SelectedValue = oUserPreferences.lastPaymentAddress.ToString();
								cboDAddress.SelectedValue = oUserPreferences.lastDeliveryAddress.ToString();

								// Load PaymentMethod
								switch (oUserPreferences.lastPaymentMethod)
								{
									// These are the codes ValidateNavigationAction stores in
									// iPaymentMethod. Card and debit also make their tab visible,
									// and unknown codes leave the radios as they are.
									case 3:
										radioInvoice.Checked = true;
										break;
									case 4:
										radioCash.Checked = true;
										break;
									case 5:
										radioDebit.Checked = true;
										this.ultraTabControlOrder.Tabs["Debit"].Visible = true;
										break;
									case 6:
										radioCreditCard.Checked = true;
										this.ultraTabControlOrder.Tabs["CreditCard"].Visible = true;
										break;
									case 9:
										radioAdvanceBooking.Checked = true;
										break;
								}

								// Load DeliveryMethod
								switch (oUserPreferences.lastDeliveryMethod)
								{
									// Codes 1 to 3 select Netstore, invoice address or separate
									// delivery address; the last one also shows its tab.
									case 1:
										radioDeliveryNetstore.Checked = true;
										break;
									case 2:
										radioDeliveryInvoiceAddress.Checked = true;
										break;
									case 3:
										radioDeliveryDeliveryAddress.Checked = true;
										this.ultraTabControlOrder.Tabs["DeliveryAddress"].Visible = true;
										break;
								}
								this.sNextTab = "InvoiceAddress";
							}
							catch
							{
								return bPasswordValidated;
							}
						}
						else
						{
							errorProvider1.SetError(txtPassword, "Passwort falsch!");
						}
					}
					catch (System.Net.WebException oEx)
					{
						MessageBox.Show("Bei der Verbindung zum Internet ist ein Fehler "
							+ "aufgetreten. Bitte prüfen Sie Ihre "
							+ "Internetverbindung!\n\n"
							+ "Fehler:\n" + oEx.Message,
							"Verbindung nicht möglich",
							System.Windows.Forms.MessageBoxButtons.OK,
							System.Windows.Forms.MessageBoxIcon.Error
							);
					}
				}
				else
				{
					MessageBox.Show("Die Internetverbindung steht nicht zur Verfügung. Ihr "
						+ "Passwort kann nicht geprüft werden!"
						, "Keine Internetverbindung"
						, System.Windows.Forms.MessageBoxButtons.OK
						, System.Windows.Forms.MessageBoxIcon.Error
						);
				}
				// The result is whatever bPasswordValidated holds after the attempt above.
				return bPasswordValidated;
			}
			else
			{
				errorProvider1.SetError(txtEmailAddressLogin, "Email Adresse ungültig!");
				txtEmailAddressLogin.Focus();
				return false;
			}
		}


		/// <summary>
		/// Addresses come from oUserData, from the server when ReloadFromServer is true. The
		/// address and invoice combos share dsUserData, so they move together. SetFormData gets the
		/// address combo's index before that index is forced to 0. Binding errors, for example on
		/// an empty address table, are ignored.
		/// </summary>
		private void LoadAddresses(bool ReloadFromServer)
		{
			dsUserData = oUserData.getAddresses(txtEmailAddressLogin.Text, txtPassword.Text, ReloadFromServer);
			try
			{
				this.cboAddress.DataSource = dsUserData;
				this.cboAddress.ValueMember = "UserAddresses.id";
				this.cboAddress.DisplayMember = "UserAddresses.street";
				
				// The copy gives the delivery combo its own DataSet, so picking a delivery address
				// does not move the combos bound to dsUserData.
				this.dsDeliveryAddress = dsUserData.Copy();
				this.cboDAddress.DataSource = dsDeliveryAddress;
				this.cboDAddress.ValueMember = "UserAddresses.id";
				this.cboDAddress.DisplayMember = "UserAddresses.street";
				this.SetFormData(cboAddress.SelectedIndex);
				this.cboAddress.SelectedIndex = 0;

				this.cboInvoiceAddress.DataSource = dsUserData;
				this.cboInvoiceAddress.ValueMember = "UserAddresses.id";
				this.cboInvoiceAddress.DisplayMember = "UserAddresses.street";
				this.cboInvoiceAddress.SelectedIndex = 0;
			}
			catch {}
		}

		#endregion
	}
}
