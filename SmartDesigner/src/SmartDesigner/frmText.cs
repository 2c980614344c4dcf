/*
 * Implements a text editor dialog that applies one font, size, style, colour and alignment to all
 * of its text. A caller fills the properties, which write into the Format toolbar's tools or the
 * rich text box, and afterwards reads them back together with Result. ToolClick rebuilds the style
 * flags and alignment from the buttons, and ToolValueChanged rereads font name, size and colour
 * from the combos and picker. Both handlers end in ApplyFont, which builds a new font from the
 * fields and realigns the whole text. The constructor fills the font combo with the installed
 * families that appear in FONTS_SUPPORTED.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win;

namespace SmartDesigner
{
	/// <summary>
	/// Dialog that edits one text with a single font, colour and alignment for the whole box. Read
	/// Result to tell whether the user confirmed.
	/// </summary>
	internal class frmText : System.Windows.Forms.Form
	{
		internal event EventHandler TypedTextChanged;

		private System.Windows.Forms.RichTextBox richTextBox1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private System.Windows.Forms.Panel frmText_Fill_Panel;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmText_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmText_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmText_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _frmText_Toolbars_Dock_Area_Bottom;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Size, style and family that ApplyFont combines; they start as 10-point Regular Verdana
		/// and change only through the FontSize setter or the two toolbar handlers.
		/// </summary>
		float fFontSize = 10 ;
		FontStyle myFontStyle = FontStyle.Regular;
		string sFontName = "Verdana";
		/// <summary>
		/// Stays Color.Empty until FontColor is set or the colour picker changes.
		/// </summary>
		Color myFontColor ;
		private UltraButton btnOK;
		private UltraButton btnCancel;
		HorizontalAlignment myHorizontalAlignment = HorizontalAlignment.Left;
		DialogResult myResult = DialogResult.None;
		/// <summary>
		/// Matched case-insensitively against installed families in the constructor, so a listed
		/// name that is not installed never appears in the font combo.
		/// </summary>
		string[] FONTS_SUPPORTED = {"Arial","Verdana","Courier New","Times New Roman", "Symbol","Wingdings",
															 "MS Serif","MS Sans Serif","Tahoma","Impact","Trebuchet MS","Arial Narrow"};

		/// <summary>
		/// Reads and writes the box's Text directly, so only plain characters pass through;
		/// formatting comes from the box-wide font.
		/// </summary>
		internal string TypedText
		{
			get{return richTextBox1.Text;}
			set{richTextBox1.Text = value;}
		}

		/// <summary>
		/// Stays None unless OK or Cancel is clicked, so closing the window another way leaves
		/// None.
		/// </summary>
		internal DialogResult Result
		{
			get{return myResult;}
		}

	  /// <summary>
	  /// The setter shows the family name in cboFont, which ToolValueChanged later copies into
	  /// sFontName, but it leaves fFontSize and myFontStyle unchanged.
	  /// </summary>
	  internal Font TypedTextFont
	  {
	    get{return richTextBox1.Font;}
	    set
	    {
	      ComboBoxTool cboFont = (ComboBoxTool) ultraToolbarsManager1.Toolbars["Format"].Tools["cboFont"];
	      cboFont.Text =  value.FontFamily.Name;
	      richTextBox1.Font = value;
	      
	    }
	  }

		/// <summary>
		/// The bold state lives only in the sbtnBold button, as italic and underline do in theirs;
		/// ToolClick reads all three back into myFontStyle.
		/// </summary>
		internal bool IsBold
		{
			get
			{
				StateButtonTool tool  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnBold"];
				return tool.Checked;
			}
			set
			{
				StateButtonTool tool  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnBold"];
				tool.Checked = value;
			}
		}

		internal bool IsItalic
		{
			get
			{
				StateButtonTool tool  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnItalic"];
				return tool.Checked;
			}
			set
			{
				StateButtonTool tool  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnItalic"];
				tool.Checked = value;
			}
		}

		internal bool IsUnderline
		{
			get
			{
				StateButtonTool tool  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnUnderline"];
				return tool.Checked;
			}
			set
			{
				StateButtonTool tool  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnUnderline"];
				tool.Checked = value;
			}
		}

		internal HorizontalAlignment HAlign
		{
			get
			{
				// Returns the field, which only ToolClick updates, when one of the three alignment
				// buttons is clicked.
				return myHorizontalAlignment;
			}
			set
			{
				// The three buttons share the HAlignment option set, which does not allow all up,
				// so checking one clears the other two.
				StateButtonTool toolLeft  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnAlignLeft"];
				StateButtonTool toolCenter  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnAlignCenter"];
				StateButtonTool toolRight  = (StateButtonTool) ultraToolbarsManager1.Toolbars["Format"].Tools["sbtnAlignRight"];

				switch (value)
				{
					case HorizontalAlignment.Left :
						toolLeft.Checked = true;
						break;

					case HorizontalAlignment.Right :
						toolRight.Checked = true;
						break;

					case HorizontalAlignment.Center :
						toolCenter.Checked = true;
						break;
				}
			}
		}

		internal Color FontColor
		{
			get
			{
				return myFontColor;
			}
			set
			{
				// Only the picker, the background and the field change here; the text colour
				// follows on the next ApplyFont.
				PopupColorPickerTool pcpFontColor = (PopupColorPickerTool) ultraToolbarsManager1.Toolbars["Format"].Tools["pcpFontColor"];
				pcpFontColor.SelectedColor = value;

				// Compares ARGB values, so both the named White and an unnamed colour with the
				// same ARGB value get the black background. Any other colour, however light, gets
				// white.
				if(value.ToArgb() == Color.White.ToArgb())
				{
					richTextBox1.BackColor = Color.Black;
				}
				else
				{
					richTextBox1.BackColor = Color.White;
				}

				myFontColor = value;
			}
		}

		internal float FontSize
		{
			get
			{
				return fFontSize;
			}
			set
			{
				// Stored before updating the combo text; the box font itself changes only on the
				// next ApplyFont.
				fFontSize = value;
				ComboBoxTool cboFontSize = (ComboBoxTool) ultraToolbarsManager1.Toolbars["Format"].Tools["cboFontSize"];
				// Uses the current culture, as the parse in ToolValueChanged does, so 10.5 shows
				// as "10,5" under a German culture and still parses back.
				cboFontSize.Text =  fFontSize.ToString();
			}
		}

		internal frmText()
		{
			System.Drawing.Text.InstalledFontCollection installedFonts = new System.Drawing.Text.InstalledFontCollection();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			ComboBoxTool cboFont = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)this.ultraToolbarsManager1.Toolbars["Format"].Tools["cboFont"];
			// Lists only installed families that also appear in FONTS_SUPPORTED, matched ignoring
			// case, and shows the installed spelling.
			foreach (System.Drawing.FontFamily fF in installedFonts.Families)
			{
			
				// FONTS_SUPPORTED holds no duplicate names, so each installed family is added at
				// most once.
				foreach (string sf in FONTS_SUPPORTED)
				{
					if(sf.ToLower() == fF.Name.ToLower())
					{
						ValueListItem item = new ValueListItem();
						item.DisplayText = fF.Name;
						// The item keeps the FontFamily, but ToolValueChanged reads the combo's
						// Text rather than this value.
						item.DataValue = fF;
						cboFont.ValueList.ValueListItems.Add(item);
					}
				}
			}
			installedFonts.Dispose();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}		

		/// <summary>
		/// Raises TypedTextChanged only when a handler is attached, and any exception a handler
		/// throws is swallowed here so it never reaches the caller.
		/// </summary>
		protected virtual void OnTypedTextChanged(EventArgs e)
		{
			if(TypedTextChanged!=null)
			{
				try
				{
					TypedTextChanged(this,e);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// The tools on the Format toolbar are instances of the tools registered in
		/// ultraToolbarsManager1.Tools under the same keys, so their captions, images, size list
		/// and HAlignment option set are defined in that registration. btnCancel is also the form's
		/// CancelButton, so Escape goes through btnCancel_Click.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("HAlignment");
      Infragistics.Win.UltraWinToolbars.UltraToolbar Format = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Format");
      Infragistics.Win.UltraWinToolbars.ComboBoxTool cboFont2 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cboFont");
      Infragistics.Win.UltraWinToolbars.ComboBoxTool cboFontSize1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cboFontSize");
      Infragistics.Win.UltraWinToolbars.PopupColorPickerTool pcpFontColor1 = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("pcpFontColor");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnBold1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnBold", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnItalic1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnItalic", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnUnderline1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnUnderline", "");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnAlignLeft1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnAlignLeft", "HAlignment");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnAlignCenter1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnAlignCenter", "HAlignment");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnAlignRight1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnAlignRight", "HAlignment");
      Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cboFontSize");
      Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
      Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.UltraWinToolbars.PopupColorPickerTool pcpFontColor = new Infragistics.Win.UltraWinToolbars.PopupColorPickerTool("pcpFontColor");
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnBold = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnBold", "");
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmText));
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnItalic = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnItalic", "");
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnUnderline = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnUnderline", "");
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnAlignLeft = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnAlignLeft", "HAlignment");
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnAlignCenter = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnAlignCenter", "HAlignment");
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.StateButtonTool sbtnAlignRight = new Infragistics.Win.UltraWinToolbars.StateButtonTool("sbtnAlignRight", "HAlignment");
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool3x = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cboFont");
      Infragistics.Win.ValueList valueList1x = new Infragistics.Win.ValueList(0);
      this.richTextBox1 = new System.Windows.Forms.RichTextBox();
      this.btnOK = new Infragistics.Win.Misc.UltraButton();
      this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
      this.frmText_Fill_Panel = new System.Windows.Forms.Panel();
      this.btnCancel = new Infragistics.Win.Misc.UltraButton();
      this._frmText_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._frmText_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._frmText_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      this._frmText_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
      ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
      this.frmText_Fill_Panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // richTextBox1
      // 
      this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.richTextBox1.Location = new System.Drawing.Point(0, 0);
      this.richTextBox1.Name = "richTextBox1";
      this.richTextBox1.Size = new System.Drawing.Size(520, 288);
      this.richTextBox1.TabIndex = 0;
      this.richTextBox1.Text = "";
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.Location = new System.Drawing.Point(360, 296);
      this.btnOK.Name = "btnOK";
      this.btnOK.TabIndex = 2;
      this.btnOK.Text = "&OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // ultraToolbarsManager1
      // 
      this.ultraToolbarsManager1.DesignerFlags = 1;
      this.ultraToolbarsManager1.DockWithinContainer = this;
      optionSet1.AllowAllUp = false;
      this.ultraToolbarsManager1.OptionSets.Add(optionSet1);
      this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
      this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
      Format.DockedColumn = 0;
      Format.DockedRow = 0;
      Format.FloatingLocation = new System.Drawing.Point(1667, 311);
      Format.FloatingSize = new System.Drawing.Size(501, 26);
      Format.Text = "Format";
      sbtnBold1.InstanceProps.IsFirstInGroup = true;
      sbtnAlignLeft1.InstanceProps.IsFirstInGroup = true;
      Format.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            cboFont2,
            cboFontSize1,
            pcpFontColor1,
            sbtnBold1,
            sbtnItalic1,
            sbtnUnderline1,
            sbtnAlignLeft1,
            sbtnAlignCenter1,
            sbtnAlignRight1});
      this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            Format});
      comboBoxTool3.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
      comboBoxTool3.MaxLength = 4;
      comboBoxTool3.SharedProps.Caption = "Schriftgröße";
      comboBoxTool3.SharedProps.Category = "Format";
      comboBoxTool3.Text = "11";
      valueListItem1.DataValue = ((System.Decimal)(new System.Decimal(new int[] {
            7,
            0,
            0,
            0})));
      valueListItem1.DisplayText = "7";
      valueListItem2.DataValue = ((System.Decimal)(new System.Decimal(new int[] {
            8,
            0,
            0,
            0})));
      valueListItem2.DisplayText = "8";
      valueListItem3.DataValue = "9";
      valueListItem3.DisplayText = "9";
      valueListItem4.DataValue = "10";
      valueListItem4.DisplayText = "10";
      valueListItem5.DataValue = "11";
      valueListItem5.DisplayText = "11";
      valueListItem6.DataValue = "12";
      valueListItem6.DisplayText = "12";
      valueListItem7.DataValue = "14";
      valueListItem7.DisplayText = "14";
      valueListItem8.DataValue = "16";
      valueListItem8.DisplayText = "16";
      valueListItem9.DataValue = "24";
      valueListItem9.DisplayText = "24";
      valueListItem10.DataValue = "36";
      valueListItem10.DisplayText = "36";
      valueListItem11.DataValue = "42";
      valueListItem11.DisplayText = "42";
      valueListItem12.DataValue = "62";
      valueListItem12.DisplayText = "62";
      valueList1.ValueListItems.Add(valueListItem1);
      valueList1.ValueListItems.Add(valueListItem2);
      valueList1.ValueListItems.Add(valueListItem3);
      valueList1.ValueListItems.Add(valueListItem4);
      valueList1.ValueListItems.Add(valueListItem5);
      valueList1.ValueListItems.Add(valueListItem6);
      valueList1.ValueListItems.Add(valueListItem7);
      valueList1.ValueListItems.Add(valueListItem8);
      valueList1.ValueListItems.Add(valueListItem9);
      valueList1.ValueListItems.Add(valueListItem10);
      valueList1.ValueListItems.Add(valueListItem11);
      valueList1.ValueListItems.Add(valueListItem12);
      comboBoxTool3.ValueList = valueList1;
      pcpFontColor.SharedProps.Caption = "Farbe";
      pcpFontColor.SharedProps.Category = "Format";
      appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
      sbtnBold.SharedProps.AppearancesSmall.Appearance = appearance1;
      sbtnBold.SharedProps.Caption = "Fett";
      sbtnBold.SharedProps.Category = "Format";
      appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
      sbtnItalic.SharedProps.AppearancesSmall.Appearance = appearance2;
      sbtnItalic.SharedProps.Caption = "Kursiv";
      sbtnItalic.SharedProps.Category = "Format";
      appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
      sbtnUnderline.SharedProps.AppearancesSmall.Appearance = appearance3;
      sbtnUnderline.SharedProps.Caption = "Unterstrichen";
      sbtnUnderline.SharedProps.Category = "Format";
      sbtnAlignLeft.OptionSetKey = "HAlignment";
      appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
      sbtnAlignLeft.SharedProps.AppearancesSmall.Appearance = appearance4;
      sbtnAlignLeft.SharedProps.Caption = "Links";
      sbtnAlignLeft.SharedProps.Category = "Format";
      sbtnAlignCenter.OptionSetKey = "HAlignment";
      appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
      sbtnAlignCenter.SharedProps.AppearancesSmall.Appearance = appearance5;
      sbtnAlignCenter.SharedProps.Caption = "Zentriert";
      sbtnAlignCenter.SharedProps.Category = "Format";
      sbtnAlignRight.OptionSetKey = "HAlignment";
      appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
      sbtnAlignRight.SharedProps.AppearancesSmall.Appearance = appearance6;
      sbtnAlignRight.SharedProps.Caption = "Rechts";
      sbtnAlignRight.SharedProps.Category = "Format";
      comboBoxTool3x.AutoComplete = true;
      comboBoxTool3x.SharedProps.Caption = "Schriftart";
      comboBoxTool3x.SharedProps.Category = "Format";
      comboBoxTool3x.Text = "Arial";
      valueList1x.DropDownListAlignment = Infragistics.Win.DropDownListAlignment.Left;
      valueList1x.MaxDropDownItems = 12;
      comboBoxTool3x.ValueList = valueList1x;
      this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool3,
            pcpFontColor,
            sbtnBold,
            sbtnItalic,
            sbtnUnderline,
            sbtnAlignLeft,
            sbtnAlignCenter,
            sbtnAlignRight,
            comboBoxTool3x});
      this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
      this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
      // 
      // frmText_Fill_Panel
      // 
      this.frmText_Fill_Panel.Controls.Add(this.btnOK);
      this.frmText_Fill_Panel.Controls.Add(this.richTextBox1);
      this.frmText_Fill_Panel.Controls.Add(this.btnCancel);
      this.frmText_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
      this.frmText_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.frmText_Fill_Panel.Location = new System.Drawing.Point(0, 27);
      this.frmText_Fill_Panel.Name = "frmText_Fill_Panel";
      this.frmText_Fill_Panel.Size = new System.Drawing.Size(520, 331);
      this.frmText_Fill_Panel.TabIndex = 0;
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(440, 296);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "&Abbrechen";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // _frmText_Toolbars_Dock_Area_Left
      // 
      this._frmText_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._frmText_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
      this._frmText_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
      this._frmText_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
      this._frmText_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 27);
      this._frmText_Toolbars_Dock_Area_Left.Name = "_frmText_Toolbars_Dock_Area_Left";
      this._frmText_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 331);
      this._frmText_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _frmText_Toolbars_Dock_Area_Right
      // 
      this._frmText_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._frmText_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
      this._frmText_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
      this._frmText_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
      this._frmText_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(520, 27);
      this._frmText_Toolbars_Dock_Area_Right.Name = "_frmText_Toolbars_Dock_Area_Right";
      this._frmText_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 331);
      this._frmText_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _frmText_Toolbars_Dock_Area_Top
      // 
      this._frmText_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._frmText_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
      this._frmText_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
      this._frmText_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
      this._frmText_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
      this._frmText_Toolbars_Dock_Area_Top.Name = "_frmText_Toolbars_Dock_Area_Top";
      this._frmText_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(520, 27);
      this._frmText_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // _frmText_Toolbars_Dock_Area_Bottom
      // 
      this._frmText_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
      this._frmText_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
      this._frmText_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
      this._frmText_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
      this._frmText_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 358);
      this._frmText_Toolbars_Dock_Area_Bottom.Name = "_frmText_Toolbars_Dock_Area_Bottom";
      this._frmText_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(520, 0);
      this._frmText_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
      // 
      // frmText
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(520, 358);
      this.Controls.Add(this.frmText_Fill_Panel);
      this.Controls.Add(this._frmText_Toolbars_Dock_Area_Left);
      this.Controls.Add(this._frmText_Toolbars_Dock_Area_Right);
      this.Controls.Add(this._frmText_Toolbars_Dock_Area_Top);
      this.Controls.Add(this._frmText_Toolbars_Dock_Area_Bottom);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmText";
      this.Text = "calvato Texteditor";
      ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
      this.frmText_Fill_Panel.ResumeLayout(false);
      this.ResumeLayout(false);

		}


    private void ultraFontNameEditor1_ValueChanged(object sender, System.EventArgs e)
    {
    
    }

		/// <summary>
		/// Every tool click rebuilds the style from all three button states. Bold is assigned
		/// rather than OR'd because it resets the Regular start value.
		/// </summary>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			myFontStyle = FontStyle.Regular;
			// Example: with Bold and Underline checked and Italic clear, the style becomes Bold |
			// Underline; with none checked it stays Regular.
			if( IsBold)
			{
				myFontStyle = FontStyle.Bold;
			}
			if( IsItalic)
			{
				myFontStyle |= FontStyle.Italic;
			}
			if( IsUnderline)
			{
				myFontStyle |= FontStyle.Underline;
			}

			// Clicks on non-alignment tools leave myHorizontalAlignment as it was.
			switch (e.Tool.Key) 
			{
				case "sbtnAlignLeft" :
					myHorizontalAlignment = HorizontalAlignment.Left;
					break;

				case "sbtnAlignCenter" :
					myHorizontalAlignment = HorizontalAlignment.Center;
					break;

				case "sbtnAlignRight" :
					myHorizontalAlignment = HorizontalAlignment.Right;
					break;
			}
			ApplyFont();
		}

		/// <summary>
		/// Builds the font from the fields, not from richTextBox1.Font, so a font set through
		/// TypedTextFont is replaced on the next toolbar change.
		/// </summary>
		private void ApplyFont()
		{
			// sFontName is only set in ToolValueChanged, so before any value change the Verdana
			// default is used even if cboFont shows another name.
			Font newFont = new Font(sFontName, fFontSize, myFontStyle);
			richTextBox1.ForeColor = myFontColor;
			richTextBox1.Font = newFont;
			// Saved before SelectAll because SelectAll moves the caret. Alignment is applied to
			// all text, then the caret is restored with no selection.
			int start = richTextBox1.SelectionStart ;

			richTextBox1.SuspendLayout();
			richTextBox1.SelectAll();
			richTextBox1.SelectionAlignment = myHorizontalAlignment;
			// The caret goes back to its saved position, and a zero length leaves nothing
			// highlighted after SelectAll.
			if (start >= 0)
				richTextBox1.SelectionStart = start;
			richTextBox1.SelectionLength = 0;
			richTextBox1.ResumeLayout();
		}


		/// <summary>
		/// Any tool value change rereads name, size and colour together.
		/// </summary>
		private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
		{
			// On a parse failure the catch runs before the assignment to fFontSize, so the
			// previous size is kept there too.
			float size = 0f;
			ComboBoxTool cboFont = (ComboBoxTool) ultraToolbarsManager1.Toolbars["Format"].Tools["cboFont"];
			sFontName = cboFont.Text;

			ComboBoxTool cboFontSize = (ComboBoxTool) ultraToolbarsManager1.Toolbars["Format"].Tools["cboFontSize"];
			try
			{
				// Example: "12" sets 12 points; "abc" throws, shows the warning and keeps the old
				// size, and ApplyFont still runs afterwards.
				size = float.Parse(cboFontSize.Text);
				// If the text does not parse, or parses to zero or less, the previous size is
				// kept.
				if (size > 0) fFontSize = size;
			}
			catch (Exception ex)
			{
				// The warning is shown on every value change while the size text stays
				// non-numeric, including changes made with the font combo or the colour picker.
				MessageBox.Show("Bitte nur Zahlen eingeben!" + "\n\n" + ex.Message,"Falsches Format!",MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}

			PopupColorPickerTool pcpFontColor = (PopupColorPickerTool) ultraToolbarsManager1.Toolbars["Format"].Tools["pcpFontColor"];
			// Goes through the property so the background contrast is updated too.
			FontColor = pcpFontColor.SelectedColor;

			ApplyFont();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Result is stored before Close so the caller can still read it after the form has
			// closed.
			myResult = DialogResult.OK;
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Escape reaches this handler through CancelButton, so it also records Cancel.
			myResult = DialogResult.Cancel;
			Close();
		}
	}
}
