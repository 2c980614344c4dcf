/*
 * Shows an order as rows of line items above a block of totals for voucher, shipping, net sum, tax
 * and amount due. AddItem adds a row control and adds its net and gross prices to running sums,
 * and each voucher or handling setter stores its value. Both paths then call UpdateSummary, which
 * recomputes every total label from the stored fields. Amounts are kept as unrounded doubles and
 * rounded to two decimals only for display.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace calvato
{
	/// <summary>
	/// Summary description for ucOrderSummary.
	/// </summary>
	public class ucOrderSummary : System.Windows.Forms.UserControl
	{
		#region private Variables
		private ucOrderSummaryItem ucOrderSummaryItem1;
		private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
		private ucOrderSummaryItem ucOrderSummaryItem2;
		private System.Windows.Forms.Label lblVoucher;
		private System.Windows.Forms.Label lblVoucherNetto;
		private System.Windows.Forms.Label lblVoucherBrutto;
		private System.Windows.Forms.Label lblHandlingBrutto;
		private System.Windows.Forms.Label lblHandling;
		private System.Windows.Forms.Label lblHandlingNetto;
		private System.Windows.Forms.Label lblTax;
		private System.Windows.Forms.Label lblTaxValue;
		private System.Windows.Forms.Label lblSumNettoValue;
		private System.Windows.Forms.Label lblSumNetto;
		private System.Windows.Forms.Label lblSum;
		private System.Windows.Forms.Label lblSumValue;
		private System.ComponentModel.IContainer components;
		#endregion
		private System.Windows.Forms.Panel panelLayout;
		private System.Windows.Forms.Panel panelOrderPositions;

		#region Public Functions
		public void AddItem(int Quantity, string Article, double PrizeNetto, double Prize)
		{
			ucOrderSummaryItem orderItem;
			orderItem = new ucOrderSummaryItem();
			orderItem.Quantity = Quantity.ToString();
			orderItem.Article = Article;
			// Prices are rounded to two places, then formatted with F2 after a euro sign, using
			// the current culture's decimal separator. For example, 4.999 becomes 5.00 and is
			// shown as "€ 5.00" or "€ 5,00".
			orderItem.PrizeNetto = String.Format("€ {0:F2}", Math.Round(PrizeNetto,2));
			orderItem.Prize = String.Format("€ {0:F2}", Math.Round(Prize,2));

			panelOrderPositions.Controls.Add(orderItem);	
			// The inner panel grows by the row height plus 2 pixels for each item. It sits inside
			// the auto-scrolling panelLayout, which is 112 pixels high, so a scroll bar appears
			// once the rows outgrow it.
			panelOrderPositions.Height += orderItem.Height+2;
		
			dSumNetto += PrizeNetto;
			dSumBrutto += Prize;
			dTax = dSumBrutto - dSumNetto;
			UpdateSummary();
		}

		private void UpdateSummary()
		{
			double sumNetto;
			double sumBrutto;
			double Tax;
				
			// Vouchers are subtracted and handling is added, separately for net and gross, and tax
			// is the gross minus net difference. For example, items at 100 net and 120 gross, a
			// voucher of 10 net and 12 gross, and handling of 5 net and 6 gross give 95 net, 114
			// gross and 19 tax.
			sumNetto = dSumNetto - dVoucherNetto + dHandlingNetto;
			sumBrutto = dSumBrutto - dVoucherBrutto + dHandlingBrutto;
			Tax = sumBrutto - sumNetto;

			lblSumNettoValue.Text = String.Format("€ {0:F2}",Math.Round(sumNetto,2));
			lblSumValue.Text = String.Format("€ {0:F2}",Math.Round(sumBrutto,2));
			lblTaxValue.Text = String.Format("€ {0:F2}",Math.Round(Tax,2));

			lblVoucherNetto.Text = String.Format("€ {0:F2}",Math.Round(VoucherNetto,2));
			lblVoucherBrutto.Text = String.Format("€ {0:F2}",Math.Round(VoucherBrutto,2));

			lblHandlingNetto.Text = String.Format("€ {0:F2}",Math.Round(HandlingNetto,2));
			lblHandlingBrutto.Text = String.Format("€ {0:F2}",Math.Round(HandlingBrutto,2));
		}
		#endregion
		#region Public Properties
		/// <summary>
		/// Each of the four setters redraws all the total labels at once, so the order in which
		/// they are set does not change the final display.
		/// </summary>
		public double VoucherNetto
		{
			get
			{
				return dVoucherNetto;
			}
			set
			{
				dVoucherNetto = value;
				UpdateSummary();
			}
		}
		public double VoucherBrutto
		{
			get
			{
				return dVoucherBrutto;
			}
			set
			{
				dVoucherBrutto = value;
				UpdateSummary();
			}
		}
		public double HandlingBrutto
		{
			get
			{
				return dHandlingBrutto;
			}
			set
			{
				dHandlingBrutto = value;
				UpdateSummary();
			}
		}
		public double HandlingNetto
		{
			get
			{
				return dHandlingNetto;
			}
			set
			{
				dHandlingNetto = value;
				UpdateSummary();
			}
		}
		#endregion
		#region Constructor + Destructor
		
		/// <summary>
		/// Running sums over every added item. They only ever grow, because items are never
		/// removed.
		/// </summary>
		private double dSumNetto = 0;
		private double dSumBrutto = 0;
		private double dTax = 0;
		private double dVoucherNetto = 0;
		private double dVoucherBrutto = 0;
		private double dHandlingNetto = 0;
		private double dHandlingBrutto = 0;

		public ucOrderSummary()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#endregion
		
		#region Generated Code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ucOrderSummaryItem1 = new ucOrderSummaryItem();
			this.panelLayout = new System.Windows.Forms.Panel();
			this.panelOrderPositions = new System.Windows.Forms.Panel();
			this.ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
			this.lblVoucher = new System.Windows.Forms.Label();
			this.ucOrderSummaryItem2 = new ucOrderSummaryItem();
			this.lblVoucherNetto = new System.Windows.Forms.Label();
			this.lblVoucherBrutto = new System.Windows.Forms.Label();
			this.lblHandlingBrutto = new System.Windows.Forms.Label();
			this.lblHandling = new System.Windows.Forms.Label();
			this.lblHandlingNetto = new System.Windows.Forms.Label();
			this.lblTax = new System.Windows.Forms.Label();
			this.lblTaxValue = new System.Windows.Forms.Label();
			this.lblSumNettoValue = new System.Windows.Forms.Label();
			this.lblSumNetto = new System.Windows.Forms.Label();
			this.lblSum = new System.Windows.Forms.Label();
			this.lblSumValue = new System.Windows.Forms.Label();
			this.panelLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// ucOrderSummaryItem1
			// 
			this.ucOrderSummaryItem1.Article = "Artikel";
			this.ucOrderSummaryItem1.BackColor = System.Drawing.Color.Navy;
			this.ucOrderSummaryItem1.IsHeader = true;
			this.ucOrderSummaryItem1.Location = new System.Drawing.Point(0, 0);
			this.ucOrderSummaryItem1.Name = "ucOrderSummaryItem1";
			this.ucOrderSummaryItem1.Prize = "incl. MwSt";
			this.ucOrderSummaryItem1.PrizeNetto = "Netto";
			this.ucOrderSummaryItem1.Quantity = "Anzahl";
			this.ucOrderSummaryItem1.Size = new System.Drawing.Size(576, 22);
			this.ucOrderSummaryItem1.SmallSize = false;
			this.ucOrderSummaryItem1.TabIndex = 0;
			// 
			// panelLayout
			// 
			this.panelLayout.AutoScroll = true;
			this.panelLayout.Controls.Add(this.panelOrderPositions);
			this.panelLayout.Location = new System.Drawing.Point(0, 32);
			this.panelLayout.Name = "panelLayout";
			this.panelLayout.Size = new System.Drawing.Size(600, 112);
			this.panelLayout.TabIndex = 1;
			// 
			// panelOrderPositions
			// 
			this.panelOrderPositions.Location = new System.Drawing.Point(0, 0);
			this.panelOrderPositions.Name = "panelOrderPositions";
			this.panelOrderPositions.Size = new System.Drawing.Size(578, 32);
			this.panelOrderPositions.TabIndex = 1;
			// 
			// ultraFlowLayoutManager1
			// 
			this.ultraFlowLayoutManager1.ContainerControl = this.panelOrderPositions;
			// 
			// lblVoucher
			// 
			this.lblVoucher.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVoucher.Location = new System.Drawing.Point(280, 160);
			this.lblVoucher.Name = "lblVoucher";
			this.lblVoucher.Size = new System.Drawing.Size(144, 16);
			this.lblVoucher.TabIndex = 2;
			this.lblVoucher.Text = "Gutschein:";
			this.lblVoucher.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucOrderSummaryItem2
			// 
			this.ucOrderSummaryItem2.Article = "Artikel";
			this.ucOrderSummaryItem2.BackColor = System.Drawing.Color.Navy;
			this.ucOrderSummaryItem2.IsHeader = true;
			this.ucOrderSummaryItem2.Location = new System.Drawing.Point(8, 8);
			this.ucOrderSummaryItem2.Name = "ucOrderSummaryItem2";
			this.ucOrderSummaryItem2.Prize = "Brutto";
			this.ucOrderSummaryItem2.PrizeNetto = "Netto";
			this.ucOrderSummaryItem2.Quantity = "Anzahl";
			this.ucOrderSummaryItem2.Size = new System.Drawing.Size(576, 22);
			this.ucOrderSummaryItem2.SmallSize = false;
			this.ucOrderSummaryItem2.TabIndex = 3;
			// 
			// lblVoucherNetto
			// 
			this.lblVoucherNetto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVoucherNetto.Location = new System.Drawing.Point(440, 160);
			this.lblVoucherNetto.Name = "lblVoucherNetto";
			this.lblVoucherNetto.Size = new System.Drawing.Size(56, 16);
			this.lblVoucherNetto.TabIndex = 2;
			this.lblVoucherNetto.Text = "€ 0,00";
			this.lblVoucherNetto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblVoucherBrutto
			// 
			this.lblVoucherBrutto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblVoucherBrutto.Location = new System.Drawing.Point(520, 160);
			this.lblVoucherBrutto.Name = "lblVoucherBrutto";
			this.lblVoucherBrutto.Size = new System.Drawing.Size(56, 16);
			this.lblVoucherBrutto.TabIndex = 2;
			this.lblVoucherBrutto.Text = "€ 0,00";
			this.lblVoucherBrutto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHandlingBrutto
			// 
			this.lblHandlingBrutto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHandlingBrutto.Location = new System.Drawing.Point(520, 176);
			this.lblHandlingBrutto.Name = "lblHandlingBrutto";
			this.lblHandlingBrutto.Size = new System.Drawing.Size(56, 16);
			this.lblHandlingBrutto.TabIndex = 2;
			this.lblHandlingBrutto.Text = "€ 0,00";
			this.lblHandlingBrutto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHandling
			// 
			this.lblHandling.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHandling.Location = new System.Drawing.Point(280, 176);
			this.lblHandling.Name = "lblHandling";
			this.lblHandling.Size = new System.Drawing.Size(144, 16);
			this.lblHandling.TabIndex = 2;
			this.lblHandling.Text = "Versandkosten:";
			this.lblHandling.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblHandlingNetto
			// 
			this.lblHandlingNetto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHandlingNetto.Location = new System.Drawing.Point(440, 176);
			this.lblHandlingNetto.Name = "lblHandlingNetto";
			this.lblHandlingNetto.Size = new System.Drawing.Size(56, 16);
			this.lblHandlingNetto.TabIndex = 2;
			this.lblHandlingNetto.Text = "€ 0,00";
			this.lblHandlingNetto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTax
			// 
			this.lblTax.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTax.Location = new System.Drawing.Point(280, 216);
			this.lblTax.Name = "lblTax";
			this.lblTax.Size = new System.Drawing.Size(216, 16);
			this.lblTax.TabIndex = 2;
			this.lblTax.Text = "Summe 20% MwSt:";
			this.lblTax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblTaxValue
			// 
			this.lblTaxValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTaxValue.Location = new System.Drawing.Point(520, 216);
			this.lblTaxValue.Name = "lblTaxValue";
			this.lblTaxValue.Size = new System.Drawing.Size(56, 16);
			this.lblTaxValue.TabIndex = 2;
			this.lblTaxValue.Text = "€ 0,00";
			this.lblTaxValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSumNettoValue
			// 
			this.lblSumNettoValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSumNettoValue.Location = new System.Drawing.Point(520, 200);
			this.lblSumNettoValue.Name = "lblSumNettoValue";
			this.lblSumNettoValue.Size = new System.Drawing.Size(56, 16);
			this.lblSumNettoValue.TabIndex = 2;
			this.lblSumNettoValue.Text = "€ 0,00";
			this.lblSumNettoValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSumNetto
			// 
			this.lblSumNetto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSumNetto.Location = new System.Drawing.Point(280, 200);
			this.lblSumNetto.Name = "lblSumNetto";
			this.lblSumNetto.Size = new System.Drawing.Size(216, 16);
			this.lblSumNetto.TabIndex = 2;
			this.lblSumNetto.Text = "Rechnungssumme netto:";
			this.lblSumNetto.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSum
			// 
			this.lblSum.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSum.Location = new System.Drawing.Point(272, 240);
			this.lblSum.Name = "lblSum";
			this.lblSum.Size = new System.Drawing.Size(224, 23);
			this.lblSum.TabIndex = 4;
			this.lblSum.Text = "Zu zahlender Betrag (brutto):";
			this.lblSum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblSumValue
			// 
			this.lblSumValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSumValue.Location = new System.Drawing.Point(504, 240);
			this.lblSumValue.Name = "lblSumValue";
			this.lblSumValue.Size = new System.Drawing.Size(72, 23);
			this.lblSumValue.TabIndex = 5;
			this.lblSumValue.Text = "€ 0,00";
			this.lblSumValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ucOrderSummary
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.ucOrderSummaryItem2);
			this.Controls.Add(this.lblVoucher);
			this.Controls.Add(this.panelLayout);
			this.Controls.Add(this.lblVoucherNetto);
			this.Controls.Add(this.lblVoucherBrutto);
			this.Controls.Add(this.lblHandlingBrutto);
			this.Controls.Add(this.lblHandling);
			this.Controls.Add(this.lblHandlingNetto);
			this.Controls.Add(this.lblTax);
			this.Controls.Add(this.lblTaxValue);
			this.Controls.Add(this.lblSumNettoValue);
			this.Controls.Add(this.lblSumNetto);
			this.Controls.Add(this.lblSum);
			this.Controls.Add(this.lblSumValue);
			this.Name = "ucOrderSummary";
			this.Size = new System.Drawing.Size(624, 272);
			this.Load += new System.EventHandler(this.ucOrderSummary_Load);
			this.panelLayout.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void ucOrderSummary_Load(object sender, System.EventArgs e)
		{
		
		}
	}
}
