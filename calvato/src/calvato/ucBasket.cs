/*
 * Keeps an order basket of picture items and design items as child controls of an inner panel, and
 * turns that panel into a DataSet of positions, grouped summary lines and options. SaveOrder
 * writes the same DataSet to .ned XML files, LoadNedFile reads its positions back, and
 * RefreshOrderSummary shows its summary lines in the summary pane. Items arrive through drag and
 * drop, LoadBasket, LoadNedFile and the AddItem and AddDesignItem overloads, and each add marks
 * the basket unsaved. Bulk loads first count the image files, then add items while raising
 * progress events, and set a flag that suppresses summary refreshes until the load is done. The
 * price list is loaded on first need and shared by all items.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TD.SandBar;
using Infragistics.Win.Misc;
using System.IO;
using System.Xml.XPath;
using Infragistics.Win.UltraWinEditors;
using System.Data;
using System.Threading;
using calvato;

namespace calvato
{
    /// <summary>
    /// UserControl (Basket)
    /// </summary>
    /// <remarks></remarks>
    public class ucBasket : System.Windows.Forms.UserControl
    {
        #region Events

        /// <summary>
        /// Event OrderClicked
        /// </summary>
        /// <remarks></remarks>
        public event System.EventHandler OrderClicked;

        /// <summary>
        /// Burn CD Clicked
        /// </summary>
        /// <remarks></remarks>
        public event System.EventHandler BurnCDClicked;

        /// <summary>
        /// On Order Summary Clicked
        /// </summary>
        /// <remarks></remarks>
        public event System.EventHandler OrderSummaryClicked;

        /// <summary>
        /// On file Name Changed called after Filename was changed
        /// </summary>
        /// <remarks></remarks>
        public event System.EventHandler FileNameChanged;

        /// <summary>
        /// LoadBasket Start
        /// </summary>
        /// <remarks></remarks>
        public event System.EventHandler LoadBasketStart;

        /// <summary>
        /// LoadBasket End
        /// </summary>
        /// <remarks></remarks>
        public event System.EventHandler LoadBasketEnd;

        /// <summary>
        /// Status Update delegate
        /// </summary>
        /// <remarks></remarks>
        public event LoadStatus LoadStatusUpdate;

        #endregion

        #region controls

        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxSummary;
        /// <summary>
        /// Holds the basket items themselves; its child order is the order of positions in saved
        /// files.
        /// </summary>
        private System.Windows.Forms.Panel panelBasket;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.PictureBox pictureBoxResizeInfo;
        private System.Windows.Forms.PictureBox pictureBoxDownGray;
        private System.Windows.Forms.PictureBox pictureBoxUpGray;
        private System.Windows.Forms.PictureBox pictureBoxUpBlue;
        private System.Windows.Forms.PictureBox pictureBoxDownBlue;
        /// <summary>
        /// Null until LoadPrizeList runs; its "articles" table feeds new items and product group
        /// lookups, and its "prices" table feeds design item pricing.
        /// </summary>
        private System.Data.DataSet dsPriceList;
        private System.Windows.Forms.LinkLabel linkLabel1;
        /// <summary>
        /// Chooses the Fitinmethod option that GetDataSetFromBasket writes.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkAutoCrop;
        private TD.SandBar.ToolBar toolBar1;
        private TD.SandBar.ButtonItem buttonItem1;
        private TD.SandBar.ButtonItem buttonItem2;
        private TD.SandBar.ButtonItem buttonItem3;
        private System.Windows.Forms.Panel panelSummary;
        private Infragistics.Win.Misc.UltraFlowLayoutManager ultraFlowLayoutManager2;
        private ucOrderSummaryItem ucOrderSummaryItem1;
        private System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Its ticks compare load progress between intervals to tell when a load has stopped
        /// advancing.
        /// </summary>
        private System.Windows.Forms.Timer timerCheckLoadingState;

        #endregion

        #region properties

        /// <summary>
        /// Raised by one for each added item and set to 0 by Clear; RefreshOrderSummary, when it
        /// runs, overwrites it with the number of summary lines.
        /// </summary>
        private int iItemCount;

        /// <summary>
        /// An empty name makes SaveOrder ask for a file before writing.
        /// </summary>
        private string sFileName = "";

        /// <summary>
        /// Cleared by every add and set again by a save, Clear and a completed .ned load; Clear
        /// prompts only while it is false.
        /// </summary>
        private bool blnSaved = true;

        /// <summary>
        /// True while the summary box is expanded to 144 pixels instead of 72.
        /// </summary>
        private bool blnOrderInfoBig = false;

        /// <summary>
        /// Handed to each new picture item as its DefaultFormat.
        /// </summary>
        private int iDefaultFormat = 0;

        /// <summary>
        /// Makes only the first price calculation press force an internet update of the price list.
        /// </summary>
        private bool PrizesLoaded = false;

        /// <summary>
        /// While true, RefreshOrderSummary returns without doing anything, so bulk loads refresh
        /// the summary once at the end instead of once per item.
        /// </summary>
        private bool blnBulkActionRunning = false;

        /// <summary>
        /// Set by CancelLoading; while true, AddItem(string, bool) and GetTotalItemCount return
        /// without work. LoadOrderList and LoadBasket clear it again.
        /// </summary>
        private bool blnCancelLoading = false;

        /// <summary>
        /// Items added since the last counting pass, reported as ItemsDone; iItemLoadedBefore holds
        /// its value at the previous timer tick.
        /// </summary>
        private int iItemLoaded = 0;
        private int iItemLoadedBefore = 0;

        /// <summary>
        /// Image files counted before a load, reported as ItemsCount.
        /// </summary>
        private int iTotalFiles = 0;

        /// <summary>
        /// Quantity given to single pictures added by path; design items added by path get 1
        /// instead.
        /// </summary>
        private int iDefaultItemQuantity = 1;

        #endregion

        #region constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <remarks></remarks>
        public ucBasket()
        {
            // InitializeComponent does not create dsPriceList, so it stays null until an add or
            // the price button loads it.
            InitializeComponent();
        }

        #endregion

        #region events

        /// <summary>
        /// Fires the File Name Changed
        /// </summary>
        /// <param name="e">arguments</param>
        /// <remarks></remarks>
        protected virtual void OnFileNameChanged(System.EventArgs e)
        {
            // A null event means no subscribers, and the notification is skipped.
            if (FileNameChanged != null)
            {
                FileNameChanged(this, e);
            }
        }

        /// <summary>
        /// Fires the Load Basket Start event
        /// </summary>
        /// <param name="e">arguments</param>
        /// <remarks></remarks>
        protected virtual void OnLoadBasketStart(System.EventArgs e)
        {
            if (LoadBasketStart != null)
            {
                LoadBasketStart(this, e);
            }
        }

        /// <summary>
        /// Fires the LoadBasket End event
        /// </summary>
        /// <param name="e">arguments</param>
        /// <remarks></remarks>
        protected virtual void OnLoadBasketEnd(System.EventArgs e)
        {
            if (LoadBasketEnd != null)
            {
                LoadBasketEnd(this, e);
            }
        }

        /// <summary>
        /// Fires the LoadStatusUpdate
        /// </summary>
        /// <param name="e">arguments</param>
        /// <remarks></remarks>
        protected virtual void OnLoadStatusUpdate(LoadStatusEventArgs e)
        {
            if (LoadStatusUpdate != null)
            {
                LoadStatusUpdate(this, e);
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the amount of Items in this basket
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int ItemCount
        {
            get { return iItemCount; }
        }

        /// <summary>
        /// FileName of the current Basket
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public string FileName
        {
            get { return sFileName; }
            set
            {
                // The event is raised on every set, including the empty name set by Clear and a
                // name equal to the old one.
                sFileName = value;
                OnFileNameChanged(new System.EventArgs());
            }
        }

        /// <summary>
        /// Returns the collection of the basket items (Tifs, ndws)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public Control.ControlCollection BasketItems
        {
            // Returns the live panel collection, so controls added or removed through it skip the
            // event wiring, counters and saved flag that the Add methods maintain.
            get { return this.panelBasket.Controls; }
        }

        /// <summary>
        /// Cancels the loading of the Items into the Cart
        /// </summary>
        /// <remarks></remarks>
        public void CancelLoading()
        {
            // Only the flag is set; running loops keep iterating, but each AddItem(string, bool)
            // call returns at once. The four-argument AddItem that LoadNedFile uses does not read
            // the flag, though its counting pass does.
            blnCancelLoading = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears this Cart
        /// </summary>
        /// <remarks></remarks>
        public DialogResult Clear()
        {
            // When nothing is unsaved, no prompt is shown and default(DialogResult), which is
            // None, is returned. Only a Cancel answer, or a Yes whose save was cancelled, stops
            // the clear and returns Cancel.
            DialogResult dlg = default(DialogResult);
            // The prompt appears only when there are unsaved changes and ItemCount is above zero;
            // ItemCount is whatever the last add or RefreshOrderSummary left.
            if (!blnSaved & ItemCount > 0)
            {
                dlg = MessageBox.Show("Der aktuelle Warenkorb ist nicht gespeichert. Wollen Sie jetzt speichern?", "Änderungen speichern?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dlg == DialogResult.Yes)
                {
                    Save();
                    // A save dialog cancelled by the user leaves the basket unsaved, and so
                    // stops the clear like a Cancel answer.
                    if (!blnSaved)
                        dlg = DialogResult.Cancel;
                }

                if (dlg == DialogResult.Cancel)
                {
                    return dlg;
                }
            }

            // Controls.Clear removes the items without disposing them, so their Disposed handlers
            // do not refresh the summary; the explicit refresh below does that, unless a bulk load
            // such as LoadNedFile has set the suppress flag.
            this.panelBasket.Controls.Clear();
            // Resetting the name raises FileNameChanged and makes the next Save ask for a file.
            FileName = "";
            RefreshOrderSummary(GetDataSetFromBasket());
            IsSaved = true;
            // Set explicitly because the refresh above is skipped during bulk loads and would then
            // leave the old count.
            iItemCount = 0;
            return dlg;
        }

        /// <summary>
        /// Saves this Cart
        /// </summary>
        /// <remarks></remarks>
        public void Save()
        {
            // Writes to FileName when one is set, and asks for a file only when it is empty.
            SaveOrder(false);
        }

        /// <summary>
        /// Saves this Cart under a new name
        /// </summary>
        /// <remarks></remarks>
        public void SaveAs()
        {
            // Always asks for a file, even when the basket already has a name.
            SaveOrder(true);
        }

        /// <summary>
        /// Loads the selected ned file
        /// </summary>
        /// <param name="myFileName"></param>
        /// <remarks></remarks>
        public void LoadNedFile(string myFileName)
        {
            // The start event is raised before the existence check, and each of the three exits
            // below (cancelled clear, loaded file, missing file) raises the end event once.
            OnLoadBasketStart(new System.EventArgs());
            // Set before Clear so that its summary refresh is skipped; the summary is refreshed
            // once after all positions are added.
            blnBulkActionRunning = true;
            if (File.Exists(myFileName))
            {
                // Clear may ask the user to save the current basket. It also empties the panel and
                // resets ItemCount before the file's positions are added. A Cancel answer keeps
                // the current basket and loads nothing.
                if (Clear() == DialogResult.Cancel)
                {
                    blnBulkActionRunning = false;
                    OnLoadBasketEnd(new System.EventArgs());
                    return;
                }
                DataSet ds = new DataSet();
                // ReadXml infers the schema from the file, so every column read back is a string,
                // which is why quantities are converted below.
                ds.ReadXml(myFileName);
                // A basket saved while empty has no positions, so its file holds no such table.
                if (!ds.Tables.Contains("ORDERPOSITIONS"))
                    ds.Tables.Add("ORDERPOSITIONS");
                // Reset so that the counting pass and the progress numbers cover only this file.
                iTotalFiles = 0;
                iItemLoaded = 0;

                LoadStatusEventArgs e = new LoadStatusEventArgs();

                foreach (DataRow rw in ds.Tables["ORDERPOSITIONS"].Rows)
                {
                    // GetTotalItemCount adds to the iTotalFiles field and returns its running
                    // total, so the assignment keeps the grand total across all positions. Only
                    // .jpg and .tif files are counted, so design files are not included in the
                    // total.
                    iTotalFiles = GetTotalItemCount(rw["lsFilePath"].ToString());
                    System.Windows.Forms.Application.DoEvents();
                }
                // An initial progress update reports the total with nothing done yet; each add
                // then reports its running count.
                e.ItemsCount = iTotalFiles;
                e.ItemsDone = 0;
                OnLoadStatusUpdate(e);


                // Positions ending in .ndw or .ndwb are restored as design items and all others as
                // picture items. lsQty must parse as an int, or as a UInt16 for pictures; a value
                // that does not parse throws out of this method.
                foreach (DataRow rw in ds.Tables["ORDERPOSITIONS"].Rows)
                {
                    if (rw["lsFilePath"].ToString().ToLower().EndsWith(".ndw") || rw["lsFilePath"].ToString().ToLower().EndsWith(".ndwb"))
                        AddDesignItem(rw["lsFilePath"].ToString(), System.Convert.ToInt32(rw["lsQty"].ToString()));
                    else
                        AddItem(rw["lsFilePath"].ToString(), System.Convert.ToUInt16(rw["lsQty"].ToString()), rw["lsArticleNr"].ToString(), -1);
                    System.Windows.Forms.Application.DoEvents();
                }

                // Set after the adds, each of which marks the basket unsaved, so a freshly loaded
                // file counts as saved.
                IsSaved = true;
                // Cleared before the refresh, which would otherwise return without updating the
                // summary.
                blnBulkActionRunning = false;
                RefreshOrderSummary(GetDataSetFromBasket());
                // Set last, so FileNameChanged handlers see the fully loaded basket.
                FileName = myFileName;
            }
            else
            {
                // Reset here since no load follows; the basket is left unchanged.
                blnBulkActionRunning = false;
                System.Windows.Forms.MessageBox.Show("Die Datei " + myFileName + " konnte nicht gefunden werden!", "Datei nicht gefunden!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            OnLoadBasketEnd(new System.EventArgs());
        }

        /// <summary>
        /// Loads an order List
        /// </summary>
        public void LoadOrderList()
        {
            // Cleared so that a cancel from an earlier load does not block the counting pass of
            // this one.
            blnCancelLoading = false;
            string fName = "";
            openFileDialog.Filter = "Calvato Dateien(*.ned)|*.ned";

            // The dialog opens in the folder named by AppSettings.calvatoFiles.
            openFileDialog.InitialDirectory = AppSettings.calvatoFiles;
            // A cancelled dialog, or an empty FileName after it closes, means nothing was chosen,
            // and loading is abandoned.
            if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName.Length > 0)
            {
                fName = openFileDialog.FileName;
            }
            else
            {
                return;
            }
            LoadNedFile(fName);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Gets the File Name
        /// </summary>
        /// <returns></returns>
        private string GetFileName()
        {
            // Same .ned filter and starting folder as LoadOrderList.
            saveFileDialog.Filter = "Calvato Dateien(*.ned)|*.ned";
            saveFileDialog.InitialDirectory = AppSettings.calvatoFiles;
            // A cancelled dialog returns an empty name, even if a file was chosen in it before.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return "";

            return saveFileDialog.FileName;
        }

        /// <summary>
        /// Saves the actual basket to the Harddisk.
        /// </summary>
        /// <param name="bSaveAs">
        /// TRUE if the Saveas was used
        /// </param>
        /// <remarks></remarks>
        private void SaveOrder(bool bSaveAs)
        {
            string fName = "";

            // A file must be chosen when the basket has no name yet or Save As was used.
            if (sFileName.Length <= 0 | bSaveAs)
            {
                fName = GetFileName();
                if (fName.Length > 0)
                {
                    // FileName, and with it FileNameChanged, is updated before the file is
                    // written.
                    FileName = fName;
                }
                else
                {
                    // Cancelling leaves IsSaved unchanged, which Clear reads to detect a cancelled
                    // save.
                    return;
                }
            }

            DataSet ds = GetDataSetFromBasket();

            // The whole DataSet, named ORDER with its three tables, is written; LoadNedFile later
            // reads only ORDERPOSITIONS back.
            ds.WriteXml(FileName);
            IsSaved = true;
        }

        /// <summary>
        /// Looks up the product group of a design item's article in the price list's articles table
        /// by productcode. Single quotes are doubled for the Select filter, so AB'C becomes
        /// productcode='AB''C', and null becomes an empty code. The first match wins; no match
        /// gives an empty string.
        /// </summary>
        private string lookupProductGroup(String ArticleNumber)
        {
            DataRow[] rowlist = dsPriceList.Tables["articles"].Select("productcode='" + (ArticleNumber ?? "").Replace("'", "''") + "'");
            if (rowlist.Length > 0)
            {
                return rowlist[0]["productgroup"].ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Generates a dataset from a basket
        /// </summary>
        /// <returns>
        /// Dataset from the Basket
        /// </returns>
        /// <remarks></remarks>
        public DataSet GetDataSetFromBasket()
        {
            // Called after every add, change or removal to refresh the summary, and by SaveOrder
            // to write the file, so it reads the panel afresh each time. ORDERPOSITIONS gets one
            // row per item in panel order, ORDERSUMMARY groups those rows, and OPTIONS holds one
            // row of settings.
            DataSet ds = new DataSet("ORDER");
            DataTable dt = ds.Tables.Add("ORDERPOSITIONS");
            DataTable ot = ds.Tables.Add("ORDERSUMMARY");
            DataTable OptionsTable = ds.Tables.Add("OPTIONS");
            string myFitin;


            // The position columns are given no type, so they hold strings; lsPrice is the only
            // column in the set with a declared type.
            dt.Columns.Add("lsFilePath");
            dt.Columns.Add("lsQty");
            dt.Columns.Add("lsArticleNr");
            dt.Columns.Add("productgroup");
            dt.Columns.Add("Pages");

            ot.Columns.Add("lsArticleNr");
            ot.Columns.Add("lsQty");
            ot.Columns.Add("lsPrice", System.Type.GetType("System.Decimal"));

            OptionsTable.Columns.Add("Fitinmethod");
            OptionsTable.Columns.Add("sendBackCd");

            DataRow newrow;
            foreach (object myControl in this.BasketItems)
            {
                // Controls are matched by class name, so any other child control is skipped.
                if (myControl.GetType().Name == "ucBasketItem")
                {
                    ucBasketItem myBasketItem = (ucBasketItem)myControl;
                    newrow = dt.NewRow();
                    newrow["lsFilePath"] = myBasketItem.FileName;
                    newrow["lsQty"] = myBasketItem.Quantity;
                    // Pictures get 0 pages, which routes them into the per-article grouping below;
                    // design items carry their own page count.
                    newrow["Pages"] = 0;
                    newrow["lsArticleNr"] = myBasketItem.ArticleNumber;
                    // Picture items supply their own product group, while design items have theirs
                    // looked up in the price list.
                    newrow["productgroup"] = myBasketItem.ProductGroup;
                    dt.Rows.Add(newrow);
                }
                else if (myControl.GetType().Name == "ucDesignItem")
                {
                    ucDesignItem myDesignItem = (ucDesignItem)myControl;
                    newrow = dt.NewRow();
                    newrow["lsFilePath"] = myDesignItem.FileName;
                    newrow["lsQty"] = myDesignItem.Quantity;
                    newrow["Pages"] = myDesignItem.Pages;
                    newrow["lsArticleNr"] = myDesignItem.ArticleNumber;
                    newrow["productgroup"] = lookupProductGroup(myDesignItem.ArticleNumber);
                    dt.Rows.Add(newrow);
                }
            }

            // ok, jetzt muss ich alle Partien sortieren..
            // zuerst flach drücken => name-auflösen..
            DataRow[] rowlist = dt.Select("lsQty>0 and Pages=0", "lsArticleNr");
            string artnum = null;
            DataRow otnewrow = null;
            foreach (DataRow dr in rowlist)
            {
                if (artnum != dr["lsArticleNr"].ToString())
                {
                    // A new article closes the previous line, which is added only now because its
                    // quantity could still grow.
                    if (artnum != null)
                    {
                        ot.Rows.Add(otnewrow);
                    }
                    artnum = dr["lsArticleNr"].ToString();

                    otnewrow = ot.NewRow();
                    otnewrow["lsArticleNr"] = artnum;
                    otnewrow["lsQty"] = System.Convert.ToInt32(dr["lsQty"].ToString());
                    // Picture lines carry a price of 0 here; this method computes no price for
                    // them.
                    otnewrow["lsPrice"] = 0.0f;
                }
                else
                {
                    otnewrow["lsQty"] = System.Convert.ToInt32(otnewrow["lsQty"].ToString()) + System.Convert.ToInt32(dr["lsQty"].ToString());
                }

            }
            // The loop adds a line only when the next article starts, so the last line is added
            // here; with no matching rows nothing is added.
            if (artnum != null)
            {
                ot.Rows.Add(otnewrow);
            }
            // and the NDWs.. that's the tricky part.. we have to go file by Filename
            rowlist = dt.Select("lsQty>0 and Pages>0", "lsFilePath");
            string filename = null;

            artnum = null;
            float price = 0.0f;
            foreach (DataRow dr in rowlist)
            {
                if (filename != dr["lsFilePath"].ToString())
                {
                    if (filename != null)
                    {
                        // finish and save entry..
                        ot.Rows.Add(otnewrow);
                        price = 0;
                    }
                    artnum = dr["lsArticleNr"].ToString();
                    filename = dr["lsFilePath"].ToString();


                    otnewrow = ot.NewRow();
                    otnewrow["lsArticleNr"] = artnum;
                    // Price calculation here...
                    price = CustomCalculator.CalculateOrder(artnum, System.Convert.ToInt32(dr["Pages"].ToString()), System.Convert.ToInt32(dr["lsQty"].ToString()), dsPriceList.Tables["prices"], true);
                    otnewrow["lsPrice"] = price;
                    // Add up..
                    otnewrow["lsQty"] = System.Convert.ToInt32(dr["lsQty"].ToString());

                }
                else
                {
                    // add other qty
                    price += CustomCalculator.CalculateOrder(artnum, System.Convert.ToInt32(dr["Pages"].ToString()), System.Convert.ToInt32(dr["lsQty"].ToString()), dsPriceList.Tables["prices"], false);
                    otnewrow["lsPrice"] = price;
                    otnewrow["lsQty"] = System.Convert.ToInt32(otnewrow["lsQty"].ToString()) + System.Convert.ToInt32(dr["lsQty"].ToString());

                }

            }
            // As in the first grouping, the last open line is added after the loop.
            if (filename != null)
            {
                // finish and save entry..
                ot.Rows.Add(otnewrow);
            }


            // Crop
            if (chkAutoCrop.Checked)
            {
                // The auto crop box, checked by default, selects Fillin; unchecked, Fitin is used.
                myFitin = "Fillin";
            }
            else
            {
                myFitin = "Fitin";
            }

            // A single options row is added; its sendBackCd stays empty.
            OptionsTable.Rows.Add(OptionsTable.NewRow());
            OptionsTable.Rows[0]["Fitinmethod"] = myFitin;

            return ds;
        }

        /// <summary>
        /// Gets or Sets wether the batch is saved or not
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public bool IsSaved
        {
            // A plain flag with no event; Clear and SaveOrder's callers read it.
            get { return blnSaved; }
            set { blnSaved = value; }
        }
        #endregion

        #region Windows Form Designer generated code


        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        /// <remarks></remarks>
        protected override void Dispose(bool disposing)
        {
            // components owns the flow layout managers and the timer, so disposing it disposes
            // them with this control.
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Code

        /// <summary>
        /// Builds the layout: panel1 fills the control above a bottom toolbar with three buttons,
        /// and holds the drop target panelBasket with a 72 pixel summary box docked below it. Both
        /// inner panels use flow layout managers, the summary panel starts with a header item, the
        /// auto crop box starts checked, and the timer interval is 2000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ucBasket));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelBasket = new System.Windows.Forms.Panel();
            this.ultraGroupBoxSummary = new Infragistics.Win.Misc.UltraGroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.chkAutoCrop = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.panelSummary = new System.Windows.Forms.Panel();
            this.ucOrderSummaryItem1 = new ucOrderSummaryItem();
            this.pictureBoxDownBlue = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpBlue = new System.Windows.Forms.PictureBox();
            this.pictureBoxUpGray = new System.Windows.Forms.PictureBox();
            this.pictureBoxDownGray = new System.Windows.Forms.PictureBox();
            this.pictureBoxResizeInfo = new System.Windows.Forms.PictureBox();
            this.ultraFlowLayoutManager1 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolBar1 = new TD.SandBar.ToolBar();
            this.buttonItem3 = new TD.SandBar.ButtonItem();
            this.buttonItem2 = new TD.SandBar.ButtonItem();
            this.buttonItem1 = new TD.SandBar.ButtonItem();
            this.ultraFlowLayoutManager2 = new Infragistics.Win.Misc.UltraFlowLayoutManager(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.timerCheckLoadingState = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxSummary)).BeginInit();
            this.ultraGroupBoxSummary.SuspendLayout();
            this.panelSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panelBasket);
            this.panel1.Controls.Add(this.ultraGroupBoxSummary);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.DockPadding.All = 3;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(432, 424);
            this.panel1.TabIndex = 0;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panelBasket
            // 
            this.panelBasket.AllowDrop = true;
            this.panelBasket.AutoScroll = true;
            this.panelBasket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBasket.Location = new System.Drawing.Point(3, 3);
            this.panelBasket.Name = "panelBasket";
            this.panelBasket.Size = new System.Drawing.Size(424, 344);
            this.panelBasket.TabIndex = 3;
            this.panelBasket.TabStop = true;
            this.panelBasket.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelBasket_DragEnter);
            this.panelBasket.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelBasket_DragDrop);
            // 
            // ultraGroupBoxSummary
            // 
            this.ultraGroupBoxSummary.Controls.Add(this.linkLabel1);
            this.ultraGroupBoxSummary.Controls.Add(this.chkAutoCrop);
            this.ultraGroupBoxSummary.Controls.Add(this.panelSummary);
            this.ultraGroupBoxSummary.Controls.Add(this.pictureBoxDownBlue);
            this.ultraGroupBoxSummary.Controls.Add(this.pictureBoxUpBlue);
            this.ultraGroupBoxSummary.Controls.Add(this.pictureBoxUpGray);
            this.ultraGroupBoxSummary.Controls.Add(this.pictureBoxDownGray);
            this.ultraGroupBoxSummary.Controls.Add(this.pictureBoxResizeInfo);
            this.ultraGroupBoxSummary.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ultraGroupBoxSummary.Location = new System.Drawing.Point(3, 347);
            this.ultraGroupBoxSummary.Name = "ultraGroupBoxSummary";
            this.ultraGroupBoxSummary.Size = new System.Drawing.Size(424, 72);
            this.ultraGroupBoxSummary.SupportThemes = false;
            this.ultraGroupBoxSummary.TabIndex = 4;
            this.ultraGroupBoxSummary.Text = "Zusammenfassung";
            this.ultraGroupBoxSummary.Click += new System.EventHandler(this.ultraGroupBoxSummary_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.BackColor = System.Drawing.Color.White;
            this.helpProvider.SetHelpNavigator(this.linkLabel1, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider.SetHelpString(this.linkLabel1, "Zuschneiden.htm");
            this.linkLabel1.Location = new System.Drawing.Point(350, 40);
            this.linkLabel1.Name = "linkLabel1";
            this.helpProvider.SetShowHelp(this.linkLabel1, true);
            this.linkLabel1.Size = new System.Drawing.Size(72, 32);
            this.linkLabel1.TabIndex = 18;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Automatisch Zuschneiden";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // chkAutoCrop
            // 
            this.chkAutoCrop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAutoCrop.BackColor = System.Drawing.Color.White;
            this.chkAutoCrop.Checked = true;
            this.chkAutoCrop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoCrop.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkAutoCrop.Location = new System.Drawing.Point(334, 40);
            this.chkAutoCrop.Name = "chkAutoCrop";
            this.chkAutoCrop.Size = new System.Drawing.Size(88, 32);
            this.chkAutoCrop.TabIndex = 17;
            // 
            // panelSummary
            // 
            this.panelSummary.AutoScroll = true;
            this.panelSummary.Controls.Add(this.ucOrderSummaryItem1);
            this.panelSummary.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSummary.Location = new System.Drawing.Point(3, 16);
            this.panelSummary.Name = "panelSummary";
            this.panelSummary.Size = new System.Drawing.Size(225, 53);
            this.panelSummary.TabIndex = 16;
            this.panelSummary.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSummary_Paint);
            // 
            // ucOrderSummaryItem1
            // 
            this.ucOrderSummaryItem1.Article = "";
            this.ucOrderSummaryItem1.BackColor = System.Drawing.Color.Navy;
            this.ucOrderSummaryItem1.IsHeader = true;
            this.ucOrderSummaryItem1.Location = new System.Drawing.Point(5, 5);
            this.ucOrderSummaryItem1.Name = "ucOrderSummaryItem1";
            this.ucOrderSummaryItem1.Prize = "";
            this.ucOrderSummaryItem1.PrizeNetto = "";
            this.ucOrderSummaryItem1.Quantity = "";
            this.ucOrderSummaryItem1.Size = new System.Drawing.Size(198, 16);
            this.ucOrderSummaryItem1.SmallSize = true;
            this.ucOrderSummaryItem1.TabIndex = 0;
            // 
            // pictureBoxDownBlue
            // 
            this.pictureBoxDownBlue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDownBlue.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDownBlue.Image")));
            this.pictureBoxDownBlue.Location = new System.Drawing.Point(302, 16);
            this.pictureBoxDownBlue.Name = "pictureBoxDownBlue";
            this.pictureBoxDownBlue.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDownBlue.TabIndex = 15;
            this.pictureBoxDownBlue.TabStop = false;
            this.pictureBoxDownBlue.Visible = false;
            // 
            // pictureBoxUpBlue
            // 
            this.pictureBoxUpBlue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxUpBlue.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUpBlue.Image")));
            this.pictureBoxUpBlue.Location = new System.Drawing.Point(374, 16);
            this.pictureBoxUpBlue.Name = "pictureBoxUpBlue";
            this.pictureBoxUpBlue.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxUpBlue.TabIndex = 14;
            this.pictureBoxUpBlue.TabStop = false;
            this.pictureBoxUpBlue.Visible = false;
            // 
            // pictureBoxUpGray
            // 
            this.pictureBoxUpGray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxUpGray.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxUpGray.Image")));
            this.pictureBoxUpGray.Location = new System.Drawing.Point(350, 16);
            this.pictureBoxUpGray.Name = "pictureBoxUpGray";
            this.pictureBoxUpGray.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxUpGray.TabIndex = 13;
            this.pictureBoxUpGray.TabStop = false;
            this.pictureBoxUpGray.Visible = false;
            this.pictureBoxUpGray.Click += new System.EventHandler(this.pictureBoxUpGray_Click);
            // 
            // pictureBoxDownGray
            // 
            this.pictureBoxDownGray.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDownGray.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDownGray.Image")));
            this.pictureBoxDownGray.Location = new System.Drawing.Point(326, 16);
            this.pictureBoxDownGray.Name = "pictureBoxDownGray";
            this.pictureBoxDownGray.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDownGray.TabIndex = 12;
            this.pictureBoxDownGray.TabStop = false;
            this.pictureBoxDownGray.Visible = false;
            // 
            // pictureBoxResizeInfo
            // 
            this.pictureBoxResizeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxResizeInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxResizeInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxResizeInfo.Image")));
            this.pictureBoxResizeInfo.Location = new System.Drawing.Point(400, 16);
            this.pictureBoxResizeInfo.Name = "pictureBoxResizeInfo";
            this.pictureBoxResizeInfo.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxResizeInfo.TabIndex = 11;
            this.pictureBoxResizeInfo.TabStop = false;
            this.pictureBoxResizeInfo.Click += new System.EventHandler(this.pictureBoxResizeInfo_Click);
            this.pictureBoxResizeInfo.MouseEnter += new System.EventHandler(this.pictureBoxResizeInfo_MouseEnter);
            this.pictureBoxResizeInfo.MouseLeave += new System.EventHandler(this.pictureBoxResizeInfo_MouseLeave);
            // 
            // ultraFlowLayoutManager1
            // 
            this.ultraFlowLayoutManager1.Alignment = Infragistics.Win.Layout.FlowLayoutAlignment.Center;
            this.ultraFlowLayoutManager1.ContainerControl = this.panelBasket;
            // 
            // toolBar1
            // 
            this.toolBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolBar1.Guid = new System.Guid("a5f6d6f7-d13d-4b20-83fd-f6f80ffedcc2");
            this.toolBar1.Items.AddRange(new TD.SandBar.ToolbarItemBase[] {
            this.buttonItem3,
            this.buttonItem2,
            this.buttonItem1});
            this.toolBar1.Location = new System.Drawing.Point(0, 424);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.Size = new System.Drawing.Size(432, 24);
            this.toolBar1.TabIndex = 1;
            this.toolBar1.Text = "";
            // 
            // buttonItem3
            // 
            this.buttonItem3.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem3.Image")));
            this.buttonItem3.Text = "B&estellen";
            this.buttonItem3.Activate += new System.EventHandler(this.buttonItem3_Activate);
            // 
            // buttonItem2
            // 
            this.buttonItem2.BeginGroup = true;
            this.buttonItem2.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem2.Image")));
            this.buttonItem2.Text = "&CD Brennen";
            this.buttonItem2.Activate += new System.EventHandler(this.buttonItem2_Activate);
            // 
            // buttonItem1
            // 
            this.buttonItem1.BeginGroup = true;
            this.buttonItem1.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem1.Image")));
            this.buttonItem1.Text = "&Preisberechnung";
            this.buttonItem1.Activate += new System.EventHandler(this.buttonItem1_Activate);
            // 
            // ultraFlowLayoutManager2
            // 
            this.ultraFlowLayoutManager2.Alignment = Infragistics.Win.Layout.FlowLayoutAlignment.Near;
            this.ultraFlowLayoutManager2.ContainerControl = this.panelSummary;
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = "calvato.chm";
            // 
            // timerCheckLoadingState
            // 
            this.timerCheckLoadingState.Interval = 2000;
            this.timerCheckLoadingState.Tick += new System.EventHandler(this.timerCheckLoadingState_Tick);
            // 
            // ucBasket
            // 
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolBar1);
            this.Name = "ucBasket";
            this.Size = new System.Drawing.Size(432, 448);
            this.Load += new System.EventHandler(this.Basket_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxSummary)).EndInit();
            this.ultraGroupBoxSummary.ResumeLayout(false);
            this.panelSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraFlowLayoutManager2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Handles the drag enter event of the basket
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void panelBasket_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Only file drops get an effect; anything else keeps the default None and the drop is
            // refused.
            if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop, true) == true)
            {
                e.Effect = DragDropEffects.All;
            }
        }

        internal void AddItem(string fileName)
        {
            // A single add refreshes the summary at once.
            AddItem(fileName, true);
        }

        /// <summary>
        /// Adds an item to this basket
        /// </summary>
        /// <param name="fileName">filename of the Item</param>
        /// <remarks></remarks>
        internal void AddItem(string fileName, bool refresh)
        {
            if (blnCancelLoading == false)
            {
                try
                {
                    // Exists is true only for a folder, so files, missing paths and anything else
                    // fall through to the extension checks below.
                    DirectoryInfo di = new DirectoryInfo(fileName);

                    if (di.Exists == true)
                    {
                        // A folder is walked recursively, subfolders first, then .jpg, then .tif
                        // files, each with refresh false; each found path comes back through this
                        // method, so the extension test decides again whether it is added.
                        blnBulkActionRunning = true;
                        // is folder..
                        foreach (DirectoryInfo folderin in di.GetDirectories())
                        {
                            AddItem(folderin.FullName.ToString(), false);
                        }

                        foreach (FileInfo fileit in di.GetFiles("*.jpg"))
                        {
                            AddItem(fileit.FullName.ToString(), false);
                        }

                        foreach (FileInfo fileit in di.GetFiles("*.tif"))
                        {
                            AddItem(fileit.FullName.ToString(), false);
                        }
                        blnBulkActionRunning = false;
                    }
                    else
                    {
                        // Jpg or tif?

                        if (fileName.ToLower().EndsWith(".jpg") || fileName.ToLower().EndsWith(".tif"))
                        {
                            // A picture is appended with the default quantity and no article
                            // number.
                            AddItem(fileName, iDefaultItemQuantity, "", -1);
                        }

                        // Design files are accepted here as .ndw or .ndwb, as in LoadNedFile.
                        if (fileName.ToLower().EndsWith(".ndw") || fileName.ToLower().EndsWith(".ndwb"))
                        {
                            // Design files added this way get quantity 1.
                            AddDesignItem(fileName);
                        }
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                catch (System.Exception ex)
                {
                    // An exception is shown in a message box; inside a folder walk it ends only
                    // the call that threw, and the caller goes on with its next entry.
                    System.Windows.Forms.MessageBox.Show(ex.Source + "\n\n" + ex.Message, ex.HelpLink);
                }
                // and finally, refresh the summary
                if (refresh)
                    RefreshOrderSummary(GetDataSetFromBasket());

            }
        }

        /// <summary>
        /// Gets or Sets the default Format for this Basket
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DefaultFormat
        {
            get { return iDefaultFormat; }
            set { iDefaultFormat = value; }
        }

        /// <summary>
        /// Gets or Sets the default quantity of new items (only values above zero are taken)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public int DefaultItemQuantity
        {
            get { return iDefaultItemQuantity; }
            set
            {
                // Zero or negative values are ignored; setting 0 keeps the previous quantity,
                // which starts at 1.
                if (value > 0)
                {
                    iDefaultItemQuantity = value;
                }
            }
        }

        /// <summary>
        /// Loads the price list into dsPriceList. If a forced update comes back with no tables at
        /// all, it falls back to the non-forced source so the basket still has article and price
        /// tables.
        /// </summary>
        public void LoadPrizeList(bool forceInternetUpdate)
        {
            ioData myio = new ioData();
            dsPriceList = myio.GetPrizeList(forceInternetUpdate);
            if (dsPriceList.Tables.Count == 0)
            {
                dsPriceList = myio.GetPrizeList(false);
            }
        }

        public void AddItem(string fileName, int quantity, string articleNumber)
        {
            // Index -1 appends the item at the end of the panel.
            AddItem(fileName, quantity, articleNumber, -1);
        }
        /// <summary>
        /// Adds an item to this basket
        /// </summary>
        /// <param name="fileName">FileName of the Item</param>
        /// <param name="quantity">Qty of the item</param>
        /// <param name="Index">Index of the Control in the Collection</param>
        /// <remarks></remarks>
        internal void AddItem(string fileName, Int32 quantity, string articleNumber, Int32 Index)
        {
            // This overload is called for single files, for each file found in folders, and for
            // loaded positions. ItemsDone is counted against the iTotalFiles total from the
            // last counting pass.
            LoadStatusEventArgs e = new LoadStatusEventArgs();
            // On the first add the price list is loaded without a forced update.
            if (dsPriceList == null)
            {
                LoadPrizeList(false);
            }
            // The new item receives the price list's articles table.
            ucBasketItem newBasketItem = new ucBasketItem(dsPriceList.Tables["articles"]);
            // These handlers refresh the summary when the item changes or is disposed, and insert
            // a copy when the item asks to be duplicated.
            newBasketItem.WasModified += new System.EventHandler(newBasketItem_WasModified);
            newBasketItem.Duplicate += new CopyBasketItem(newBasketItem_Duplicate);
            newBasketItem.Disposed += new System.EventHandler(newBasketItem_Disposed);
            newBasketItem.HasBadResolution += new BadResolution(basketItem_HasBadResolution);
            newBasketItem.DefaultFormat = iDefaultFormat;

            // The control is added at the end first; with an index, SetChildIndex moves it there
            // and shifts the control at that index one place later. For a duplicate that index is
            // the original's, so the copy ends up just before the original.
            this.panelBasket.Controls.Add(newBasketItem);
            if (Index > -1)
            {
                this.panelBasket.Controls.SetChildIndex(newBasketItem, Index);
            }
            newBasketItem.ArticleNumber = articleNumber;
            newBasketItem.Quantity = quantity;
            newBasketItem.FileName = fileName;
            // Any add leaves the basket unsaved; LoadNedFile sets it back after its loop.
            IsSaved = false;

            System.Windows.Forms.Application.DoEvents();
            // With 10 counted files, the third add reports ItemsDone 3 of ItemsCount 10.
            iItemLoaded = iItemLoaded + 1;
            e.ItemsCount = iTotalFiles;
            e.ItemsDone = iItemLoaded;
            OnLoadStatusUpdate(e);
            // The count rises here even though the summary is not refreshed; the next refresh
            // replaces it with the line count.
            iItemCount = iItemCount + 1;
        }

        /// <summary>
        /// This mirrors the folder walk in AddItem but only counts .jpg and .tif files into
        /// iTotalFiles. Errors are ignored, so an unreadable path simply adds nothing to the
        /// count.
        /// </summary>
        private int GetTotalItemCount(string fileName)
        {
            if (blnCancelLoading == false)
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(fileName);

                    if (di.Exists == true)
                    {
                        blnBulkActionRunning = true;
                        // is folder..
                        foreach (DirectoryInfo folderin in di.GetDirectories())
                        {
                            // The return values of the recursive calls are ignored because each
                            // call adds to iTotalFiles directly.
                            GetTotalItemCount(folderin.FullName.ToString());
                        }

                        foreach (FileInfo fileit in di.GetFiles("*.jpg"))
                        {
                            GetTotalItemCount(fileit.FullName.ToString());
                        }

                        foreach (FileInfo fileit in di.GetFiles("*.tif"))
                        {
                            GetTotalItemCount(fileit.FullName.ToString());
                        }
                        blnBulkActionRunning = false;
                    }
                    else
                    {
                        // Jpg or tif?

                        if (fileName.ToLower().EndsWith(".jpg") || fileName.ToLower().EndsWith(".tif"))
                        {
                            // Only files reached here raise the total; a folder counts only
                            // through its contents.
                            iTotalFiles = iTotalFiles + 1;
                        }

                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                catch
                { }


            }
            // The running total is returned even when the cancel flag stopped the count, in which
            // case it is unchanged.
            return iTotalFiles;
        }

        /// <summary>
        /// Handles the DragDrop Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks></remarks>
        private void panelBasket_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // FileDrop data is an array of the dropped paths.
            string[] ItemArray = (string[])e.Data.GetData(DataFormats.FileDrop);
            try
            {
                // Only the first path decides whether the drop is a .ned basket or a design file;
                // in either case any other dropped paths are ignored.
                string sFn = ((string[])e.Data.GetData(DataFormats.FileDrop))[0].ToString();
                // A path without a dot makes LastIndexOf return -1 and Substring throw; the empty
                // catch then lets the drop fall through to LoadBasket, so a folder such as
                // C:\Bilder is loaded as items.
                if (sFn.Substring(sFn.LastIndexOf('.')).ToLower() == ".ned")
                {
                    LoadNedFile(sFn);
                    return;
                }
                else if (sFn.ToLower().EndsWith(".ndw") || sFn.ToLower().EndsWith(".ndwb"))
                {
                    AddDesignItem(sFn);
                    return;
                }
            }
            catch
            { }
            // All paths are handed over; design files that are not first are still added by
            // AddItem's extension checks.
            LoadBasket(ItemArray);




        }

        internal void AddDesignItem(string filename)
        {
            // Design files added by path start at quantity 1.
            AddDesignItem(filename, 1);
        }

        internal void AddDesignItem(string filename, int quantity)
        {
            if (dsPriceList == null)
            {
                LoadPrizeList(false);
            }
            ucDesignItem myDesignItem = new ucDesignItem();
            // Design items get no Duplicate handler, unlike picture items.
            myDesignItem.Disposed += new System.EventHandler(newDesignItem_Disposed);
            myDesignItem.WasModified += new System.EventHandler(newDesignItem_WasModified);
            // The design item is added to the panel before it is loaded, using the shared price
            // data, so the summary refresh its loading raises counts it.
            this.panelBasket.Controls.Add(myDesignItem);
            myDesignItem.LoadItem(filename, quantity, dsPriceList);
            // As with picture adds, a design add marks the basket unsaved, but it raises no
            // progress update.
            IsSaved = false;
            iItemCount = iItemCount + 1;
        }

        /// <summary>
        /// Loads the complete basket
        /// </summary>
        /// <param name="ItemArray">List of Items</param>
        /// <remarks></remarks>
        internal void LoadBasket(string[] ItemArray)
        {
            // Unlike LoadNedFile, this does not clear the basket, so dropped items are appended to
            // what is already there.
            blnCancelLoading = false;
            OnLoadBasketStart(new System.EventArgs());
            this.panelBasket.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            blnBulkActionRunning = true;
            // Counters are reset so that progress covers only this drop.
            iTotalFiles = 0;
            iItemLoaded = 0;

            LoadStatusEventArgs e = new LoadStatusEventArgs();

            foreach (string i in ItemArray)
            {
                // The first pass only counts image files, so that progress can report a total
                // before any item is added.
                GetTotalItemCount(i);
                System.Windows.Forms.Application.DoEvents();
            }
            e.ItemsCount = iTotalFiles;
            e.ItemsDone = 0;
            OnLoadStatusUpdate(e);

            foreach (string i in ItemArray)
            {
                // Items are added without a refresh; the summary is rebuilt once at the end.
                AddItem(i, false);
                System.Windows.Forms.Application.DoEvents();
            }
            this.panelBasket.Cursor = System.Windows.Forms.Cursors.Default;
            // The flag is cleared and the end event raised before the summary refresh, so end
            // handlers run before the summary is rebuilt.
            blnBulkActionRunning = false;
            OnLoadBasketEnd(new System.EventArgs());
            RefreshOrderSummary(GetDataSetFromBasket());
        }

        /// <summary>
        /// Refreshes the order summary pane.
        /// </summary>
        /// <remarks></remarks>
        internal void RefreshOrderSummary(DataSet orderSummary)
        {
            // Skipped during bulk loads; the load refreshes once afterwards.
            if (!blnBulkActionRunning)
            {
                ioData myio = new ioData();
                // Index 0 of the summary panel is the header; the designer already adds one, and a
                // new one is created if the panel has been emptied.
                if (this.panelSummary.Controls.Count == 0)
                {
                    ucOrderSummaryItem headerItem = new ucOrderSummaryItem();
                    headerItem.SmallSize = true;
                    headerItem.IsHeader = true;
                    headerItem.Quantity = "Anzahl";
                    headerItem.Article = "Artikel";
                    this.panelSummary.Controls.Add(headerItem);
                }

                if (this.panelSummary.Controls.Count == 1)
                {
                    ucOrderSummaryItem headerItem = (ucOrderSummaryItem)this.panelSummary.Controls[0];
                    headerItem.SmallSize = true;
                    headerItem.IsHeader = true;
                    headerItem.Quantity = "Anzahl";
                    headerItem.Article = "Artikel";
                }

                // Controls are added or removed at the end so that the panel holds one control per
                // summary line plus the header. Example: 4 controls and 1 line remove indexes 3
                // and 2, leaving 2.
                if (this.panelSummary.Controls.Count < orderSummary.Tables["ORDERSUMMARY"].Rows.Count + 1)
                {
                    for (int i = this.panelSummary.Controls.Count; i < (orderSummary.Tables["ORDERSUMMARY"].Rows.Count + 1); i++)
                    {
                        ucOrderSummaryItem summaryItem = new ucOrderSummaryItem();
                        summaryItem.SmallSize = true;
                        this.panelSummary.Controls.Add(summaryItem);
                    }
                }

                if (this.panelSummary.Controls.Count > orderSummary.Tables["ORDERSUMMARY"].Rows.Count + 1)
                {
                    for (int i = this.panelSummary.Controls.Count; i > (orderSummary.Tables["ORDERSUMMARY"].Rows.Count + 1); i--)
                    {
                        this.panelSummary.Controls.RemoveAt(i - 1);
                    }
                }
                // Show Prize summary

                iItemCount = 0;
                // Each line i fills control i+1 with its quantity and the article name from
                // ioData; lsPrice is not shown. iItemCount ends as the number of lines.
                for (int i = 0; i < orderSummary.Tables["ORDERSUMMARY"].Rows.Count; i++)
                {
                    ucOrderSummaryItem summaryItem = (ucOrderSummaryItem)this.panelSummary.Controls[i + 1];
                    summaryItem.Quantity = orderSummary.Tables["ORDERSUMMARY"].Rows[i]["lsQty"].ToString();
                    summaryItem.Article = myio.GetArticleNameFromPrizeList(orderSummary.Tables["ORDERSUMMARY"].Rows[i]["lsArticleNr"].ToString());
                    iItemCount = iItemCount + 1;
                }
            }
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        /// <summary>
        /// Resizes the Info pane on the left lower bottom,.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>to get more space for advanced summary</remarks>
        private void pictureBoxResizeInfo_Click(object sender, System.EventArgs e)
        {
            // Toggles the summary box between 72 and 144 pixels; the hidden picture boxes only
            // store the arrow images, and the icon shows the down arrow while expanded.
            if (!this.blnOrderInfoBig)
            {
                this.ultraGroupBoxSummary.Height = 144;
                this.pictureBoxResizeInfo.Image = this.pictureBoxDownGray.Image;
            }
            else
            {
                this.ultraGroupBoxSummary.Height = 72;
                this.pictureBoxResizeInfo.Image = this.pictureBoxUpGray.Image;
            }

            this.blnOrderInfoBig = !this.blnOrderInfoBig;
        }
        private void basketItem_HasBadResolution(object sender, BadResolutionEventArgs e)
        {
        }

        private void ultraGroupBoxSummary_Click(object sender, System.EventArgs e)
        {

        }

        private void Basket_Load(object sender, System.EventArgs e)
        {
            // The summary starts collapsed, so the gray up arrow is shown.
            this.pictureBoxResizeInfo.Image = this.pictureBoxUpGray.Image;
        }

        private void pictureBoxResizeInfo_MouseEnter(object sender, System.EventArgs e)
        {
            // Hovering shows the blue arrow for the current state, and leaving restores the gray
            // one.
            if (!blnOrderInfoBig)
            {
                this.pictureBoxResizeInfo.Image = this.pictureBoxUpBlue.Image;
            }
            else
            {
                this.pictureBoxResizeInfo.Image = this.pictureBoxDownBlue.Image;
            }
        }

        private void pictureBoxResizeInfo_MouseLeave(object sender, System.EventArgs e)
        {
            if (!blnOrderInfoBig)
            {
                this.pictureBoxResizeInfo.Image = this.pictureBoxUpGray.Image;
            }
            else
            {
                this.pictureBoxResizeInfo.Image = this.pictureBoxDownGray.Image;
            }
        }

        private void pictureBoxUpGray_Click(object sender, System.EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            System.Windows.Forms.HelpNavigator navigator = System.Windows.Forms.HelpNavigator.Topic;
            // Opens, from calvato.chm, the same help topic that F1 on the link shows.
            Help.ShowHelp(this, this.helpProvider.HelpNamespace, navigator, "Zuschneiden.htm");
        }

        private void buttonItem3_Activate(object sender, System.EventArgs e)
        {
            // The toolbar button is passed on as the sender.
            OrderClicked(sender, e);
        }

        private void buttonItem2_Activate(object sender, System.EventArgs e)
        {
            BurnCDClicked(sender, e);
        }

        private void panelSummary_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {

        }

        private void newBasketItem_WasModified(object sender, System.EventArgs e)
        {
            // Every change to an item rebuilds the whole DataSet and the summary.
            RefreshOrderSummary(GetDataSetFromBasket());
        }

        private void newBasketItem_Disposed(object sender, System.EventArgs e)
        {
            RefreshOrderSummary(GetDataSetFromBasket());
        }

        private void newBasketItem_Duplicate(object sender, CopyBasketItemEventArgs e)
        {
            // The copy takes the original's current index in the panel.
            AddItem(e.FileName, e.Quantity, e.ArticleNumber, this.panelBasket.Controls.IndexOf((System.Windows.Forms.Control)sender));
        }

        private void buttonItem1_Activate(object sender, System.EventArgs e)
        {
            // The first press forces an internet update of the price list, and later presses reuse
            // what is loaded; the flag is set even when LoadPrizeList fell back to the non-forced
            // source.
            if (!PrizesLoaded)
            {
                LoadPrizeList(true);
                PrizesLoaded = true;
            }
            OrderSummaryClicked(sender, e);
        }


        private void timerCheckLoadingState_Tick(object sender, System.EventArgs e)
        {
            // Runs every 2000 ms: when nothing was added since the previous tick and at least one
            // item was loaded, the counters are reset and LoadBasketEnd is raised. Example: one
            // tick stores 5, the next still sees 5, so the load counts as finished.
            if (iItemLoaded <= iItemLoadedBefore && iItemLoaded > 0)
            {
                iItemLoaded = 0;
                iItemLoadedBefore = 0;
                OnLoadBasketEnd(new System.EventArgs());
            }
            else
            {
                iItemLoadedBefore = iItemLoaded;
            }
        }

        private void newDesignItem_Disposed(object sender, System.EventArgs e)
        {
            // Design items refresh the summary just as picture items do.
            RefreshOrderSummary(GetDataSetFromBasket());
        }

        private void newDesignItem_WasModified(object sender, System.EventArgs e)
        {
            RefreshOrderSummary(GetDataSetFromBasket());
        }
    }
}
