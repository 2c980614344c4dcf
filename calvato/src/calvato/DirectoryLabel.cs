/*
 * An ImageLinkLabel that also carries a product group and a directory path. Setting the directory
 * shows that path as the control's tooltip.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Summary description for DirectoryLabel.
	/// </summary>
	public class DirectoryLabel : ImageLinkLabel
	{
		private System.ComponentModel.IContainer components = null;
		private string sDirectory = "";
		private string sProductGroup = "";

		public string ProductGroup
		{
			get
			{
				return this.sProductGroup;
			}
			set
			{
				this.sProductGroup = value;
			}
		}

		/// <summary>
		/// Returns the directory for this categorie
		/// </summary>
		public string Directory 
		{
			get
			{
				return this.sDirectory;
			}
			set
			{
				this.sDirectory = value;

				// Each set creates a new ToolTip. ShowAlways makes the path appear even while the
				// form containing the control is inactive.
				ToolTip toolTip1 = new ToolTip();
				toolTip1.SetToolTip(this, value);
				toolTip1.ShowAlways = true;
			}
		}
    
		public DirectoryLabel()
		{
			 InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			// 
			// DirectoryLabel
			// 
			this.Name = "DirectoryLabel";

		}


	}
}
