/*
 * A single order-summary row drawn as four labels: quantity, article, net price and price. Callers
 * fill the row through string properties and change its look with SmallSize and IsHeader. Both
 * setters act at once: SmallSize rebuilds every label's font, position and size, and IsHeader
 * restyles fonts and colours. The layout methods reset fonts to regular, so the row's final
 * appearance depends on which of the two was set last.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace calvato
{
	public class ucOrderSummaryItem : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblArticle;
		/// <summary>
		/// This flag is kept only for the getter; the visible styling is applied by SetHeader when
		/// the property is set.
		/// </summary>
		private bool bIsHeader=false;
		private System.Windows.Forms.Label lblQuantity;
		private System.Windows.Forms.Label lblPrizeNetto;
		private System.Windows.Forms.Label lblPrize;
		/// <summary>
		/// Records which of the two layouts was last applied, and changes only through the
		/// SmallSize setter.
		/// </summary>
		private bool bSmallSize=false;
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>

		private System.ComponentModel.Container components = null;

		public ucOrderSummaryItem()
		{
			// Erforderlich für die Windows.Forms-Klassenkompositions-Designerunterstützung
			InitializeComponent();
			// RestoreSize replaces the designer size of 250 x 16 with the full 576 x 22 layout, so
			// every new row starts wide; the label positions are the same as the designer's.
			this.RestoreSize();

		}

		/// <summary>
		/// This property and the other text properties pass straight through to their labels' Text,
		/// so they show whatever string the caller formats.
		/// </summary>
		public string Quantity
		{
			get
			{
				return this.lblQuantity.Text;
			}
			set
			{
				lblQuantity.Text = value;
			}
		}

		public bool SmallSize
		{
			get
			{
				return this.bSmallSize;
			}
			set
			{
				// The flag is stored first and then the matching layout is applied; setting the
				// same value again reapplies that layout.
				this.bSmallSize=value;
				if(!bSmallSize)
				{
					this.RestoreSize();
				}
				else
				{
					// ChangeToSmall sets regular 8pt fonts, so a header row loses its bold text
					// here but keeps its white-on-navy colours; setting IsHeader afterwards brings
					// back bold, but at 9pt.
					this.ChangeToSmall();
				}
			}
		}

		/// <summary>
		/// Compact layout packs four columns into a 198 x 16 row with 2-pixel gaps: quantity spans
		/// x 2 to 36, article 38 to 120, net price 122 to 156 and price 162 to 196.
		/// </summary>
		private void ChangeToSmall()
		{
			// base
			this.Width=198;
			this.Height= 16;

			// lblQuantity
			this.lblQuantity.Font= new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblQuantity.Location= new System.Drawing.Point(2, 2);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size= new System.Drawing.Size(34, 12);
			this.lblQuantity.TabIndex= 0;
			this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblQuantity.Click += new System.EventHandler(this.lblQuantity_Click);

			// lblArticle
			this.lblArticle.Font= new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblArticle.Location= new System.Drawing.Point(38, 2);
			this.lblArticle.Name = "lblArticle";
			this.lblArticle.Size= new System.Drawing.Size(82, 12);
			this.lblArticle.TabIndex= 0;
			this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblArticle.Click += new System.EventHandler(this.lblArticle_Click);

			// lblPrizeNetto
			this.lblPrizeNetto.Font= new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrizeNetto.Location= new System.Drawing.Point(122, 2);
			this.lblPrizeNetto.Name = "lblPrizeNetto";
			this.lblPrizeNetto.Size= new System.Drawing.Size(34, 12);
			this.lblPrizeNetto.TabIndex= 1;
			this.lblPrizeNetto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// lblPrize
			this.lblPrize.Font= new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrize.Location= new System.Drawing.Point(162, 2);
			this.lblPrize.Name = "lblPrize";
			this.lblPrize.Size= new System.Drawing.Size(34, 12);
			this.lblPrize.TabIndex= 2;
			this.lblPrize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

		}

		/// <summary>
		/// Full layout with the same geometry as InitializeComponent: a 576 x 22 row whose last
		/// column, price at x 480 with width 88, ends at 568.
		/// </summary>
		private void RestoreSize()
		{
			// base
			this.Width=576;
			this.Height= 22;

			// lblQuantity
			this.lblQuantity.Font= new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblQuantity.Location= new System.Drawing.Point(5, 5);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size= new System.Drawing.Size(88, 16);
			this.lblQuantity.TabIndex= 0;
			this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblQuantity.Click += new System.EventHandler(this.lblQuantity_Click);

			// lblArticle
			this.lblArticle.Font= new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblArticle.Location= new System.Drawing.Point(104, 5);
			this.lblArticle.Name = "lblArticle";
			this.lblArticle.Size= new System.Drawing.Size(264, 16);
			this.lblArticle.TabIndex= 0;
			this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblArticle.Click += new System.EventHandler(this.lblArticle_Click);

			// lblPrizeNetto
			this.lblPrizeNetto.Font= new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrizeNetto.Location= new System.Drawing.Point(384, 5);
			this.lblPrizeNetto.Name = "lblPrizeNetto";
			this.lblPrizeNetto.Size= new System.Drawing.Size(88, 16);
			this.lblPrizeNetto.TabIndex= 1;
			this.lblPrizeNetto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			// lblPrize
			this.lblPrize.Font= new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrize.Location= new System.Drawing.Point(480, 5);
			this.lblPrize.Name = "lblPrize";
			this.lblPrize.Size= new System.Drawing.Size(88, 16);
			this.lblPrize.TabIndex= 2;
			this.lblPrize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		}

		public string Article
		{
			get
			{
				return lblArticle.Text;
			}
			set
			{
				lblArticle.Text = value;
			}
		}


		public string PrizeNetto
		{
			get
			{
				return this.lblPrizeNetto.Text;
			}
			set
			{
				this.lblPrizeNetto.Text = value;
			}
		}

		public string Prize
		{
			get
			{
				return this.lblPrize.Text;
			}
			set
			{
				lblPrize.Text = value;
			}
		}

		public bool IsHeader
		{
			get
			{
				return this.bIsHeader;
			}
			set
			{
				this.bIsHeader=value;
				// SetHeader runs on every set, even when the value is unchanged, so setting
				// IsHeader also replaces any 8pt fonts left by the compact layout with 9pt ones.
				this.SetHeader(this.bIsHeader);
			}
		}

		/// <summary>
		/// Fonts, text colours and the background change here: bold white on navy for a header,
		/// regular black on the parent's background otherwise. The font is always Tahoma 9pt, so
		/// calling this after SmallSize replaces the compact 8pt font on every label.
		/// </summary>
		public void SetHeader(bool IsHeader)
		{
			System.Drawing.Font font;
			if (IsHeader == true)
			{
                font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			}
			else
			{
                font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			}

			// Every child control gets the same Font instance and colour; the row holds only the
			// four labels, so all columns change together.
			foreach(System.Windows.Forms.Control ctrl in this.Controls)
			{
				ctrl.Font=font;
				if (IsHeader == true)
				{
					ctrl.ForeColor = Color.White;
				}
				else
				{
					ctrl.ForeColor = Color.Black;
				}
			}
			// Only a header is navy; a normal row takes its parent's background again.
			this.BackColor = IsHeader ? Color.Navy : Color.Empty;
		}

		/// <summary> 
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the labels are child controls and are
			// released by the base Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblQuantity = new System.Windows.Forms.Label();
			this.lblArticle = new System.Windows.Forms.Label();
			this.lblPrizeNetto = new System.Windows.Forms.Label();
			this.lblPrize = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			// lblQuantity
			//
			this.lblQuantity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblQuantity.Location = new System.Drawing.Point(5, 5);
			this.lblQuantity.Name = "lblQuantity";
			this.lblQuantity.Size = new System.Drawing.Size(88, 16);
			this.lblQuantity.TabIndex = 0;
			this.lblQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblQuantity.Click += new System.EventHandler(this.lblQuantity_Click);
			//
			// lblArticle
			//
			this.lblArticle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblArticle.Location = new System.Drawing.Point(104, 5);
			this.lblArticle.Name = "lblArticle";
			this.lblArticle.Size = new System.Drawing.Size(264, 16);
			this.lblArticle.TabIndex = 0;
			this.lblArticle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblArticle.Click += new System.EventHandler(this.lblArticle_Click);
			//
			// lblPrizeNetto
			//
			this.lblPrizeNetto.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrizeNetto.Location = new System.Drawing.Point(384, 5);
			this.lblPrizeNetto.Name = "lblPrizeNetto";
			this.lblPrizeNetto.Size = new System.Drawing.Size(88, 16);
			this.lblPrizeNetto.TabIndex = 1;
			this.lblPrizeNetto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// lblPrize
			//
			this.lblPrize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrize.Location = new System.Drawing.Point(480, 5);
			this.lblPrize.Name = "lblPrize";
			this.lblPrize.Size = new System.Drawing.Size(88, 16);
			this.lblPrize.TabIndex = 2;
			this.lblPrize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// ucOrderSummaryItem
			//
			this.Controls.Add(this.lblPrize);
			this.Controls.Add(this.lblPrizeNetto);
			this.Controls.Add(this.lblQuantity);
			this.Controls.Add(this.lblArticle);
			this.Name = "ucOrderSummaryItem";
			this.Size = new System.Drawing.Size(250, 16);
			this.Load += new System.EventHandler(this.ucOrderSummaryItem_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void lblQuantity_Click(object sender, System.EventArgs e)
		{
		
		}

		private void ucOrderSummaryItem_Load(object sender, System.EventArgs e)
		{
		
		}

		private void lblArticle_Click(object sender, System.EventArgs e)
		{
		
		}
	}

}
