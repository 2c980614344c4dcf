/*
 * Keeps one print design in a DataSet of five linked tables: Project, Worksheet, DesignItem,
 * ImageItem and TextItem. It converts between those rows and the value structs that callers edit.
 * The constructor builds the schema and adds one default project row, and every project property
 * and lookup reads that row as Rows[0]. LoadProject replaces that row with the file's. Pages come
 * out of LoadWorksheet or CreateWorksheet as sWorksheet copies and go back through SaveWorksheet,
 * which writes the page, then its items, then their image or text rows. GetItem reads one item's
 * image or text data back, and SaveProject writes the whole DataSet as XML.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;

namespace SmartDesigner
{
    /// <summary>
    /// Der Datenträger für alle Entwurfsinformationen
    /// </summary>
    ///     
    #region Structures
    internal struct sDesignItem
    {
        /// <summary>
        /// Holds the position, size, rotation and stacking order of one element on a page, and
        /// carries both an image part and a text part. SaveWorksheet treats the item as an image
        /// when IItem.FileName is not null, and otherwise as text when TItem.TextFontFamily is not
        /// null. A default struct leaves both strings null, so an item whose parts are never set is
        /// stored as Unknown, with no image or text row.
        /// </summary>
        private Guid gDesignItemID;
        internal Guid DesignItemID
        {
            get { return gDesignItemID; }
            set { gDesignItemID = value; }
        }
        private float fWidthInMM;
        internal float WidthInMM
        {
            get { return fWidthInMM; }
            set { fWidthInMM = value; }
        }
        private float fHeightInMM;
        internal float HeightInMM
        {
            get { return fHeightInMM; }
            set { fHeightInMM = value; }
        }
        private float fXInMM;
        internal float XInMM
        {
            get { return fXInMM; }
            set { fXInMM = value; }
        }
        private float fYInMM;
        internal float YInMM
        {
            get { return fYInMM; }
            set { fYInMM = value; }
        }
        private float fRotation;
        internal float Rotation
        {
            get { return fRotation; }
            set { fRotation = value; }
        }
        /// <summary>
        /// Saved to the ZOrderOnPage column exactly as given; nothing in this class renumbers these
        /// values or checks them for duplicates.
        /// </summary>
        private Int32 iZOrderOnPage;
        internal Int32 ZOrderOnPage
        {
            get { return iZOrderOnPage; }
            set { iZOrderOnPage = value; }
        }
        private sImageItem myImageItem;
        internal sImageItem IItem
        {
            get { return myImageItem; }
            set { myImageItem = value; }
        }
        private sTextItem myTextItem;
        internal sTextItem TItem
        {
            get { return myTextItem; }
            set { myTextItem = value; }
        }
    }
    /// <summary>
    /// Image part of a design item: the file, the pixel rectangle of the image that is shown, and
    /// the FitIn flag. GetItem fills these from the ImageItem row found for the item's ID.
    /// </summary>
    internal struct sImageItem
    {
        private string sFileName;
        internal string FileName
        {
            get { return sFileName; }
            set { sFileName = value; }
        }
        private int iVisibleRectOnImageX;
        internal int VisibleRectOnImageX
        {
            get { return iVisibleRectOnImageX; }
            set { iVisibleRectOnImageX = value; }
        }
        private int iVisibleRectOnImageY;
        internal int VisibleRectOnImageY
        {
            get { return iVisibleRectOnImageY; }
            set { iVisibleRectOnImageY = value; }
        }
        private int iVisibleRectOnImageWidth;
        internal int VisibleRectOnImageWidth
        {
            get { return iVisibleRectOnImageWidth; }
            set { iVisibleRectOnImageWidth = value; }
        }
        
        private int iVisibleRectOnImageHeight;
        internal int VisibleRectOnImageHeight
        {
            get { return iVisibleRectOnImageHeight; }
            set { iVisibleRectOnImageHeight = value; }
        }        
        
        private bool blnFitIn;
        internal bool FitIn
        {
            get { return blnFitIn; }
            set { blnFitIn = value; }
        }
        private Guid myDesignItemID;
        internal Guid DesignItemID
        {
            get { return myDesignItemID; }
            set { myDesignItemID = value; }
        }
    }
    /// <summary>
    /// Text part of a design item. SaveWorksheet writes TextColor as one comma-separated string,
    /// the font size as text and Alignment as its enum number, and GetItem parses all three back
    /// from those strings.
    /// </summary>
    internal struct sTextItem
    {
        private string sTextFontFamily;
        internal string TextFontFamily
        {
            get { return sTextFontFamily; }
            set { sTextFontFamily = value; }
        }

       
        private float fTextFontSize;
        internal float TextFontSize
        {
            get { return fTextFontSize; }
            set { fTextFontSize = value; }
        }
        private string sTextContent;
        internal string TextContent
        {
            get { return sTextContent; }
            set { sTextContent = value; }
        }
        private sColor sCTextColor;
        internal sColor TextColor
        {
            get { return sCTextColor; }
            set { sCTextColor = value; }
        }
        private bool blnBold;
        internal bool Bold
        {
            get { return blnBold; }
            set { blnBold = value; }
        }
        private bool blnItalic;
        internal bool Italic
        {
            get { return blnItalic; }
            set { blnItalic = value; }
        }
        private bool blnUnderline;
        internal bool Underline
        {
            get { return blnUnderline; }
            set { blnUnderline = value; }
        }
        private eAlignment eAAlignment;
        internal eAlignment Alignment
        {
            get { return eAAlignment; }
            set { eAAlignment = value; }
        }
        private Guid myDesignItemID;
        internal Guid DesignItemID
        {
            get { return myDesignItemID; }
            set { myDesignItemID = value; }
        }
    }
    /// <summary>
    /// Four colour channels, each kept within 0..255. A setter given a value outside that range
    /// stores 0 instead of clamping, so 300 and -1 both become 0. A new sColor has all four
    /// channels at 0.
    /// </summary>
    internal struct sColor
    {
        private Int32 iRed;
        internal Int32 Red
        {
            get { return iRed; }
            set
            {
                if (value >= 0 && value <= 255)
                {
                    iRed = value;
                }
                else
                {
                    iRed = 0;
                }
            }
        }
        private Int32 iGreen;
        internal Int32 Green
        {
            get { return iGreen; }
            set 
            {
                if (value >= 0 && value <= 255)
                {
                    iGreen = value;
                }
                else
                {
                    iGreen = 0;
                }
            }
        }
        private Int32 iBlue;
        internal Int32 Blue
        {
            get { return iBlue; }
            set 
            {
                if (value >= 0 && value <= 255)
                {
                    iBlue = value;
                }
                else
                {
                    iBlue = 0;
                }
            }
        }
        private Int32 iAlpha;
        internal Int32 Alpha
        {
            get { return iAlpha; }
            set
            {
                if (value >= 0 && value <= 255)
                {
                    iAlpha = value;
                }
                else
                {
                    iAlpha = 0;
                }
            }
        }
       
    }
    #endregion
    /// <summary>
    /// Holds no state outside the DataSet and its five table fields. The table fields are assigned
    /// once in CreateSchema and stay valid across LoadProject, which clears and refills the same
    /// tables rather than replacing them.
    /// </summary>
    internal class cProject
    {
        private DataSet dscalvato;
        private DataTable dtProject;
        private DataTable dtWorksheet;
        private DataTable dtDesignItem;
        private DataTable dtImageItem;
        private DataTable dtTextItem;

        /// <summary>
        /// The order matters: LoadDefaults adds a row to dtProject, which exists only after
        /// CreateSchema has created it.
        /// </summary>
        internal cProject()
        {
            // Die Struktur erstellen und Standardwerte übernehmen.
            CreateSchema();
            LoadDefaults();
        }
        #region Private Procedures
        /// <summary>
        /// Verbindet alle Tabellendaten miteinander
        /// </summary>
        internal void CreateSchema()
        {
            // Dataset erstellen
            dscalvato = new DataSet("calvato");

            // Tabellen erstellen
            dtProject = dscalvato.Tables.Add("Project");
            // Tables are added before any columns, keys or constraints, because the helper methods
            // below look tables up by these names in dscalvato.
            dtWorksheet = dscalvato.Tables.Add("Worksheet");
            dtDesignItem = dscalvato.Tables.Add("DesignItem");
            dtImageItem = dscalvato.Tables.Add("ImageItem");
            dtTextItem = dscalvato.Tables.Add("TextItem");
            
            
            // The width and height columns are Decimal. The float values assigned through the
            // properties are converted when stored, and the getters read them back through their
            // string form.
            dtProject.Columns.Add("ProjectID", System.Type.GetType("System.Guid"));
            dtProject.Columns.Add("ArticleNumber", System.Type.GetType("System.String"));
            dtProject.Columns.Add("FileName", System.Type.GetType("System.String"));
            dtProject.Columns.Add("Pages", System.Type.GetType("System.Int32"));
            dtProject.Columns.Add("WidthInMM", System.Type.GetType("System.Decimal"));
            dtProject.Columns.Add("HeightInMM", System.Type.GetType("System.Decimal"));
            
            dtWorksheet.Columns.Add("WorksheetID", System.Type.GetType("System.Guid"));
            dtWorksheet.Columns.Add("ProjectID", System.Type.GetType("System.Guid"));
            dtWorksheet.Columns.Add("PageNumber", System.Type.GetType("System.Int32"));
            dtWorksheet.Columns.Add("WidthInMM", System.Type.GetType("System.Decimal"));
            dtWorksheet.Columns.Add("HeightInMM", System.Type.GetType("System.Decimal"));
            dtWorksheet.Columns.Add("IsDoublepage", System.Type.GetType("System.Boolean"));
            
            // The ID columns of all five tables are Guids. Parents are found again by the
            // same-named column in the child table, for example WorksheetID in DesignItem.
            dtDesignItem.Columns.Add("DesignItemID", System.Type.GetType("System.Guid"));
            //Bild oder Text
            dtDesignItem.Columns.Add("ItemType", System.Type.GetType("System.Int32"));
            dtDesignItem.Columns.Add("WorksheetID", System.Type.GetType("System.Guid"));
            dtDesignItem.Columns.Add("ZOrderOnPage", System.Type.GetType("System.Int32"));
            dtDesignItem.Columns.Add("WidthInMM", System.Type.GetType("System.Decimal"));
            dtDesignItem.Columns.Add("HeightInMM", System.Type.GetType("System.Decimal"));
            dtDesignItem.Columns.Add("XInMM", System.Type.GetType("System.Decimal"));
            dtDesignItem.Columns.Add("YInMM", System.Type.GetType("System.Decimal"));
            dtDesignItem.Columns.Add("Rotation", System.Type.GetType("System.Decimal"));

            // Image and text rows have their own keys, but every lookup goes through DesignItemID.
            // SaveWorksheet updates the first match, so it keeps one such row per design item.
            dtImageItem.Columns.Add("ImageItemID", System.Type.GetType("System.Guid"));
            dtImageItem.Columns.Add("DesignItemID", System.Type.GetType("System.Guid"));
            dtImageItem.Columns.Add("FileName", System.Type.GetType("System.String"));
            dtImageItem.Columns.Add("VisibleRectOnImageX", System.Type.GetType("System.Int32"));
            dtImageItem.Columns.Add("VisibleRectOnImageY", System.Type.GetType("System.Int32"));
            dtImageItem.Columns.Add("VisibleRectOnImageWidth", System.Type.GetType("System.Int32"));
            dtImageItem.Columns.Add("VisibleRectOnImageHeight", System.Type.GetType("System.Int32"));
            dtImageItem.Columns.Add("FitIn", System.Type.GetType("System.Boolean"));

            dtTextItem.Columns.Add("TextItemID", System.Type.GetType("System.Guid"));
            dtTextItem.Columns.Add("DesignItemID", System.Type.GetType("System.Guid"));
            dtTextItem.Columns.Add("TextContent", System.Type.GetType("System.String"));
            dtTextItem.Columns.Add("TextColor", System.Type.GetType("System.String"));//Int.Int.Int.Int :A.R.G.B
            dtTextItem.Columns.Add("Bold", System.Type.GetType("System.Boolean"));
            dtTextItem.Columns.Add("Italic", System.Type.GetType("System.Boolean"));
            dtTextItem.Columns.Add("Underline", System.Type.GetType("System.Boolean"));
            dtTextItem.Columns.Add("TextFontFamily", System.Type.GetType("System.String"));
            // Font size and alignment are held as strings, not numbers. SaveWorksheet writes the
            // float's ToString and the alignment's enum number, and GetItem parses these strings.
            dtTextItem.Columns.Add("TextFontSize", System.Type.GetType("System.String"));
            dtTextItem.Columns.Add("Alignment", System.Type.GetType("System.String"));// Align 0=Left
            
            

            // Primary Keys erstellen
            SetPrimaryKey(dscalvato, "Project", "ProjectID", "PK_Project");
            SetPrimaryKey(dscalvato, "Worksheet", "WorksheetID", "PK_Worksheet");
            SetPrimaryKey(dscalvato, "DesignItem", "DesignItemID", "PK_DesignItem");
            SetPrimaryKey(dscalvato, "ImageItem", "ImageItemID", "PK_ImageItem");
            SetPrimaryKey(dscalvato, "TextItem", "TextItemID", "PK_TextItem");

            // Foreign Keys erstellen
            CreateConstraint(dscalvato,  "Worksheet", "Project","ProjectID","ProjectFKConstraint");
            CreateConstraint(dscalvato,  "DesignItem", "Worksheet", "WorksheetID", "WorksheetFKConstraint");
            CreateConstraint(dscalvato,  "ImageItem", "DesignItem", "DesignItemID", "DesignItemFKConstraint");
            CreateConstraint(dscalvato,  "TextItem", "DesignItem", "DesignItemID", "DesignItemFKConstraint");
        }

        /// <summary>
        /// Makes the column in tableName a child of the same-named column in foreignTable. Both
        /// rules cascade: deleting a Project row removes its worksheets, their design items and
        /// those items' image and text rows, and changing a parent ID rewrites it in the children.
        /// With constraints enforced, a child row whose ID names no existing parent is rejected,
        /// while a DBNull ID is accepted. This is why SaveWorksheet adds the parent rows before the
        /// child rows.
        /// </summary>
        private void CreateConstraint(DataSet ds, string tableName, string foreignTable, string column, string constraintName)
        {
            ForeignKeyConstraint fkc;
            DataColumn parentColumn = ds.Tables[foreignTable].Columns[column];
            DataColumn childColumn = ds.Tables[tableName].Columns[column];
            fkc = new ForeignKeyConstraint(constraintName,parentColumn, childColumn);
            fkc.DeleteRule = Rule.Cascade;
            fkc.UpdateRule = Rule.Cascade;
            ds.Tables[tableName].Constraints.Add(fkc);
            // Set on every call, so constraints stay enforced for all later row edits in this
            // DataSet.
            ds.EnforceConstraints = true;
        }
        /// <summary>
        /// The third argument marks the constraint as the primary key. Adding it therefore sets the
        /// table's PrimaryKey to colName, which must then hold unique, non-null values.
        /// SaveWorksheet's dtDesignItem.Rows.Find depends on that key, and new rows must get their
        /// ID before Rows.Add.
        /// </summary>
        private void SetPrimaryKey(DataSet ds, string tableName, string colName, string constraintName)
        {
            UniqueConstraint uc1 = new UniqueConstraint(constraintName, ds.Tables[tableName].Columns[colName], true);
            ds.Tables[tableName].Constraints.Add(uc1);
        }
        /// <summary>
        /// Lädt das Projekt mit Standardangaben
        /// </summary>
        internal void LoadDefaults()
        {
            // Adds the single project row with a fresh ID, one page and a size of 210 x 290 mm.
            // ArticleNumber and FileName stay DBNull, which the string properties return as an
            // empty string.
            DataRow dr=dtProject.NewRow();
            dr["ProjectID"] = Guid.NewGuid();
            dr["Pages"] = 1;//Immer 1 Seite
            dr["WidthInMM"] = 210f;
            dr["HeightInMM"] = 290f;
            dtProject.Rows.Add(dr);
        }
        #endregion


        #region Public Procedures
        internal Guid ProjectID
        {
            // Every project property reads or writes row 0 of dtProject, so a project row must
            // exist. It exists after the constructor, and after LoadProject only if the file
            // contained one. Numeric getters go through the string form, so the stored Decimal 210
            // becomes "210" and parses to 210f.
            get { return new Guid(dtProject.Rows[0]["ProjectID"].ToString()); }
            set { dtProject.Rows[0]["ProjectID"] = value; }
        }
        internal string ArticleNumber
        {
            get { return dtProject.Rows[0]["ArticleNumber"].ToString(); }
            set { dtProject.Rows[0]["ArticleNumber"] = value; }
        }
        internal string FileName
        {
            get { return dtProject.Rows[0]["FileName"].ToString(); }
            set { dtProject.Rows[0]["FileName"] = value; }
        }
        internal Int32 Pages
        {
            get { return int.Parse(dtProject.Rows[0]["Pages"].ToString()); }
            set { dtProject.Rows[0]["Pages"] = value; }
        }       
        internal float WidthInMM
        {
            get { return float.Parse(dtProject.Rows[0]["WidthInMM"].ToString()); }
            set { dtProject.Rows[0]["WidthInMM"] = value; }
        }
        internal float HeightInMM
        {
            get { return float.Parse(dtProject.Rows[0]["HeightInMM"].ToString()); }
            set { dtProject.Rows[0]["HeightInMM"] = value; }
        }

        /// <summary>
        /// Prüft, ob für die Datei ein Dateiname gesetzt ist und speichert die Datei dann als XML Datei ab.
        /// </summary>
        internal void SaveProject()
        {
            // An unset FileName is DBNull and reads as "", so a fresh project throws here until
            // FileName has been assigned.
            if (dtProject.Rows[0]["FileName"].ToString().Length > 0)
            {
                // The schema is written with the data; LoadProject reads the data into the schema
                // built by CreateSchema and skips it.
                dscalvato.WriteXml(dtProject.Rows[0]["FileName"].ToString(), XmlWriteMode.WriteSchema);
            }
            else
            {
                throw new Exception("Es wurde kein Dateiname angegeben!");
            }
        }
        /// <summary>
        /// Lädt Entwurf als XML Datei mit allen Daten.
        /// </summary>
        /// <param name="FileName"></param>
        internal void LoadProject(string FileName)
        {
            // A missing file throws with an inner "not found" exception instead of reaching the
            // reader.
            if (File.Exists(FileName))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so the reader does not load external
                // entities or documents while parsing the file.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(FileName, settings))
                {
                    // The default project row from the constructor is dropped, so Rows[0] is the
                    // loaded project; the tables exist already, so the file's inline schema is skipped.
                    dscalvato.Clear();
                    dscalvato.ReadXml(reader, XmlReadMode.IgnoreSchema);
                }
            }
            else
            {
                throw new Exception("Die Datei " + FileName + " kann nicht geöffnet werden.", new Exception("Datei nicht gefunden!"));
            }

        }
        /// <summary>
        /// Lädt die Daten für eine Seite.
        /// </summary>
        /// <param name="PageNumber"></param>
        /// <returns></returns>
        internal sWorksheet LoadWorksheet(Int32 PageNumber)
        {
            
            // Looks the page up by number within this project. An existing page is loaded through
            // its ID; otherwise an unsaved page is created through CreateWorksheet. That new page
            // has PageNumber 0 and is stored only when SaveWorksheet is called. For example,
            // LoadWorksheet(3) on a project with two stored pages and no page 3 returns an empty
            // page of project size and sets Pages to 3. If page numbers repeat, the first match
            // wins.
            DataRow[] dr = dtWorksheet.Select("ProjectID='" + ProjectID.ToString() + "' AND PageNumber=" + PageNumber.ToString());
            if (dr.Length > 0)
            {
                return LoadWorksheet(new Guid(dr[0]["WorksheetID"].ToString()));
            }
            else
            {
                return CreateWorksheet();
            }
        }
        /// <summary>
        /// Lädt die Seite mit allen Designelementen
        /// </summary>
        /// <param name="WorksheetID"></param>
        /// <returns></returns>
        internal sWorksheet LoadWorksheet(Guid WorksheetID)
        {
            sWorksheet myWorksheet = new sWorksheet();
            myWorksheet.ProjectID = ProjectID;
            // Filters on both the project ID and the worksheet ID. An ID that is not stored falls
            // through to the else branch and yields a page with that ID, sized like the project,
            // with PageNumber 0 and IsDoublePage false. In both branches DesignItems stays null.
            DataRow[] dr = dtWorksheet.Select("ProjectID = '" + ProjectID.ToString() + "' AND WorksheetID = '" + WorksheetID.ToString() + "'");

            if (dr.Length > 0)
            {
                myWorksheet.WidthInMM = float.Parse(dr[0]["WidthInMM"].ToString());
                myWorksheet.HeightInMM = float.Parse(dr[0]["HeightInMM"].ToString());
                // The column was created as IsDoublepage. DataTable column lookup falls back to a
                // case-insensitive match when no exact name exists, so this name reads that
                // column.
                myWorksheet.IsDoublePage = bool.Parse(dr[0]["IsDoublePage"].ToString());
                myWorksheet.WorksheetID = new Guid(dr[0]["WorksheetID"].ToString());
                myWorksheet.PageNumber = int.Parse(dr[0]["PageNumber"].ToString());

            }
            else
            {
                myWorksheet.WorksheetID = WorksheetID;
                myWorksheet.WidthInMM = float.Parse(dtProject.Rows[0]["WidthInMM"].ToString());
                myWorksheet.HeightInMM = float.Parse(dtProject.Rows[0]["HeightInMM"].ToString());
            }
            
            return myWorksheet;
        }
        /// <summary>
        /// Erstellt eine neue Seite
        /// </summary>
        /// <returns></returns>
        internal sWorksheet CreateWorksheet()
        {
            // A fresh Guid matches no row, so LoadWorksheet returns a page of default size for it,
            // and no row is added here. With two stored pages, Pages becomes 3. Calling this twice
            // before saving sets 3 both times, because only SaveWorksheet adds rows.
            sWorksheet myWorksheet = LoadWorksheet(Guid.NewGuid());
            myWorksheet.ProjectID = ProjectID;
            // Pages counts the stored worksheet rows plus the page just created, which is stored
            // only once SaveWorksheet adds its row.
            Pages = dtWorksheet.Rows.Count + 1;
            return myWorksheet;
        }
        /// <summary>
        /// gibt das passende Designitem zur ID
        /// </summary>
        /// <param name="DesignItemID"></param>
        /// <returns></returns>
        internal object GetItem(string DesignItemID)
        {
            // Quotes in the ID are doubled so that the value stays one literal in the filter
            // expression. A null ID becomes "", which matches no row and ends in null. The image
            // table is searched first, so an ID with both an image row and a text row returns the
            // image. The result is a boxed sImageItem, a boxed sTextItem or null, so the caller
            // has to test its type.
            string filterID = (DesignItemID ?? "").Replace("'", "''");
            DataRow[] dr = dtImageItem.Select("DesignItemID='" + filterID + "'");
            if (dr.Length > 0)
            {
                sImageItem myImageItem = new sImageItem();
                myImageItem.FileName = dr[0]["FileName"].ToString();
                // Each field is read back through its string form. A DBNull cell reads as "",
                // which makes bool.Parse or int.Parse throw a FormatException.
                myImageItem.FitIn = bool.Parse(dr[0]["FitIn"].ToString());
                myImageItem.VisibleRectOnImageX = int.Parse(dr[0]["VisibleRectOnImageX"].ToString());
                myImageItem.VisibleRectOnImageY = int.Parse(dr[0]["VisibleRectOnImageY"].ToString());
                myImageItem.VisibleRectOnImageWidth = int.Parse(dr[0]["VisibleRectOnImageWidth"].ToString());
                myImageItem.VisibleRectOnImageHeight = int.Parse(dr[0]["VisibleRectOnImageHeight"].ToString());
                return myImageItem;
            }
            else
            {
                DataRow[] dr2 = dtTextItem.Select("DesignItemID='" + filterID + "'");
                if (dr2.Length > 0)
                {
                    sTextItem myTextItem = new sTextItem();
                    // Alignment is expected as "0", "1" or "2". Any other text, including an empty
                    // DBNull cell, leaves Alignment at its default value.
                    switch (dr2[0]["Alignment"].ToString())
                    {
                        case "0":
                            myTextItem.Alignment = eAlignment.Left;
                            break;
                        case "1":
                            myTextItem.Alignment = eAlignment.Center;
                            break;
                        case "2":
                            myTextItem.Alignment = eAlignment.Right;
                            break;
                    }
                    myTextItem.Bold = bool.Parse(dr2[0]["Bold"].ToString());
                    myTextItem.Italic = bool.Parse(dr2[0]["Italic"].ToString());
                    myTextItem.Underline = bool.Parse(dr2[0]["Underline"].ToString());
                    sColor mySColor = new sColor();
                    // TextColor is split on commas into Alpha, Red, Green and Blue in that order.
                    // "255,10,20,30" gives Alpha 255, Red 10, Green 20 and Blue 30, and any part
                    // above 255 is stored as 0 by sColor. A value with fewer than four parts
                    // throws IndexOutOfRangeException.
                    mySColor.Alpha = int.Parse(Convert.ToString(dr2[0]["TextColor"]).Split(',')[0]);
                    mySColor.Red = int.Parse(Convert.ToString(dr2[0]["TextColor"]).Split(',')[1]);
                    mySColor.Green = int.Parse(Convert.ToString(dr2[0]["TextColor"]).Split(',')[2]);
                    mySColor.Blue = int.Parse(Convert.ToString(dr2[0]["TextColor"]).Split(',')[3]);
                    myTextItem.TextColor = mySColor;
                    myTextItem.TextContent = dr2[0]["TextContent"].ToString();
                    myTextItem.TextFontFamily = dr2[0]["TextFontFamily"].ToString();
                    // Parses the text that SaveWorksheet wrote with float.ToString.
                    myTextItem.TextFontSize = float.Parse(dr2[0]["TextFontSize"].ToString());

                    return myTextItem;

                }
                // Reached when the ID has no image row and no text row, as for an item saved as
                // Unknown.
                return null;
            }
        }
        /// <summary>
        /// Writes one page and its items. The worksheet row is found by WorksheetID or added as a
        /// new row. Its PageNumber comes from the argument, not from newWorksheet.PageNumber. A new
        /// row gets its ID before Rows.Add because the primary key forbids null, and its other
        /// columns are filled after it is added. Rows already stored for items that are no longer
        /// in DesignItems are left as they are.
        /// </summary>
        internal void SaveWorksheet(Int32 PageNumber, sWorksheet newWorksheet)
        {
            DataRow[] selDR = dtWorksheet.Select("WorksheetID='" + newWorksheet.WorksheetID.ToString() + "'");
            DataRow eachRow;
            if (selDR.Length > 0)
            {
                eachRow = selDR[0];
            }
            else
            {
                eachRow = dtWorksheet.NewRow();
                eachRow["WorksheetID"] = newWorksheet.WorksheetID;
                dtWorksheet.Rows.Add(eachRow);
            }
            // Either branch stores the current ProjectID, which the LoadWorksheet filters need to
            // find this page again.
            if (newWorksheet.ProjectID.ToString().Length > 0)
            {
                eachRow["ProjectID"] = ProjectID;
            }
            else
            {
                eachRow["ProjectID"] = ProjectID;
            }
            eachRow["WidthInMM"] = newWorksheet.WidthInMM;
            eachRow["HeightInMM"] = newWorksheet.HeightInMM;
            eachRow["PageNumber"] = PageNumber;
            eachRow["IsDoublePage"] = newWorksheet.IsDoublePage;

            // Every design item is written with its image or text data; rows already stored under
            // the item's ID are updated in place, so saving the same page again adds no second
            // row. A page without items (DesignItems null) stores none. An item with a file name
            // (empty for an empty frame) is an image, one with a font family a text.
            foreach (sDesignItem item in newWorksheet.DesignItems ?? new sDesignItem[0])
            {
                // Rows.Find uses the primary key set in CreateSchema. A new item gets a detached
                // row from NewRow, and its RowState below decides whether it still has to be
                // added.
                DataRow diRow = dtDesignItem.Rows.Find(item.DesignItemID) ?? dtDesignItem.NewRow();
                diRow["DesignItemID"] = item.DesignItemID;
                // ItemType stores the enum's number. GetItem does not read it and searches the
                // image table first.
                diRow["ItemType"] = (int)(item.IItem.FileName != null ? DesignItemType.ImageItem : item.TItem.TextFontFamily != null ? DesignItemType.TextItem : DesignItemType.Unknown);
                diRow["WorksheetID"] = newWorksheet.WorksheetID;
                diRow["ZOrderOnPage"] = item.ZOrderOnPage;
                diRow["WidthInMM"] = item.WidthInMM;
                diRow["HeightInMM"] = item.HeightInMM;
                diRow["XInMM"] = item.XInMM;
                diRow["YInMM"] = item.YInMM;
                diRow["Rotation"] = item.Rotation;
                // The item row is added only after its WorksheetID is set and after the worksheet
                // row has been added above, so the foreign key finds its parent.
                if (diRow.RowState == DataRowState.Detached)
                {
                    dtDesignItem.Rows.Add(diRow);
                }

                // The image or text row is keyed by the design item's ID as GetItem looks it up.
                if (item.IItem.FileName != null)
                {
                    // Select takes the first row for this item, so repeated saves update that row
                    // instead of adding another.
                    DataRow[] iiRows = dtImageItem.Select("DesignItemID='" + item.DesignItemID.ToString() + "'");
                    DataRow iiRow = iiRows.Length > 0 ? iiRows[0] : dtImageItem.NewRow();
                    iiRow["DesignItemID"] = item.DesignItemID;
                    iiRow["FileName"] = item.IItem.FileName;
                    iiRow["VisibleRectOnImageX"] = item.IItem.VisibleRectOnImageX;
                    iiRow["VisibleRectOnImageY"] = item.IItem.VisibleRectOnImageY;
                    iiRow["VisibleRectOnImageWidth"] = item.IItem.VisibleRectOnImageWidth;
                    iiRow["VisibleRectOnImageHeight"] = item.IItem.VisibleRectOnImageHeight;
                    iiRow["FitIn"] = item.IItem.FitIn;
                    // A new image row needs its own key before it is added; an existing row keeps
                    // its ImageItemID.
                    if (iiRow.RowState == DataRowState.Detached)
                    {
                        iiRow["ImageItemID"] = Guid.NewGuid();
                        dtImageItem.Rows.Add(iiRow);
                    }
                }
                else if (item.TItem.TextFontFamily != null)
                {
                    DataRow[] tiRows = dtTextItem.Select("DesignItemID='" + item.DesignItemID.ToString() + "'");
                    DataRow tiRow = tiRows.Length > 0 ? tiRows[0] : dtTextItem.NewRow();
                    tiRow["DesignItemID"] = item.DesignItemID;
                    tiRow["TextContent"] = item.TItem.TextContent;
                    // Colour as "A,R,G,B" and alignment as 0, 1 or 2, as GetItem reads them.
                    tiRow["TextColor"] = item.TItem.TextColor.Alpha + "," + item.TItem.TextColor.Red + "," + item.TItem.TextColor.Green + "," + item.TItem.TextColor.Blue;
                    tiRow["Bold"] = item.TItem.Bold;
                    tiRow["Italic"] = item.TItem.Italic;
                    tiRow["Underline"] = item.TItem.Underline;
                    tiRow["TextFontFamily"] = item.TItem.TextFontFamily;
                    tiRow["TextFontSize"] = item.TItem.TextFontSize.ToString();
                    tiRow["Alignment"] = ((int)item.TItem.Alignment).ToString();
                    // Like the image branch: a new text row gets a fresh TextItemID before it is
                    // added, and an existing row keeps its ID.
                    if (tiRow.RowState == DataRowState.Detached)
                    {
                        tiRow["TextItemID"] = Guid.NewGuid();
                        dtTextItem.Rows.Add(tiRow);
                    }
                }
            }

        }

        #endregion
    }
    #region Structures
    /// <summary>
    /// Value copy of one page, passed between LoadWorksheet, CreateWorksheet and SaveWorksheet.
    /// Changes to it reach the tables only through SaveWorksheet. DesignItems is an array, so
    /// copies of the struct share the same array.
    /// </summary>
    internal struct sWorksheet
    {
        private Guid gWorksheetID;
        internal Guid WorksheetID
        {
            get { return gWorksheetID; }
            set { gWorksheetID = value; }
        }
        private sDesignItem[] sDItems;
        internal sDesignItem[] DesignItems
        {
            get { return sDItems; }
            set { sDItems = value; }
        }
        private Guid gProjectID;
        internal Guid ProjectID
        {
            get { return gProjectID; }
            set { gProjectID = value; }
        }
        private int iPageNumber;
        internal int PageNumber
        {
            get { return iPageNumber; }
            set { iPageNumber = value; }
        }
        private float fWidthInMM;
        internal float WidthInMM
        {
            get { return fWidthInMM; }
            set { fWidthInMM = value; }
        }
        private float fHeightInMM;
        internal float HeightInMM
        {
            get { return fHeightInMM; }
            set { fHeightInMM = value; }
        }
        private bool blnIsDoublePage;
        internal bool IsDoublePage
        {
            get { return blnIsDoublePage; }
            set { blnIsDoublePage = value; }
        }
    }
    #endregion
}
