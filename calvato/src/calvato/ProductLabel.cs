/*
 * A link label that also carries a product's article number and article group as plain strings,
 * both empty by default. The class only stores them for whoever handles the label.
 */
using System.ComponentModel;
using System.Drawing;

namespace calvato
{
	// link label carrying article number and group of a product
	public class ProductLabel : ImageLinkLabel
	{
		public string ArticleNumber
		{
			get { return sArticleNumber; }
			set { sArticleNumber = value; }
		}

		public string ArticleGroup
		{
			get { return sArticleGroup; }
			set { sArticleGroup = value; }
		}

		private IContainer components = null;
		private string sArticleNumber = "";
		private string sArticleGroup = "";

		public ProductLabel()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Name = "ProductLabel";
			this.Size = new Size(240, 18);
		}
	}
}
