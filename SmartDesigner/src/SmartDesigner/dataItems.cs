/*
 * Builds empty DataTable layouts for design items, project settings, worksheets, work files and
 * backgrounds. Each method returns a new table that belongs to no DataSet and has no keys or
 * constraints, so the caller owns it and may combine it freely. Only the project table comes with
 * a row. The design-item table is flat, with position, image and text columns in one row, unlike
 * the separate linked tables in cProject.
 */
using System;
using System.Data;
using System.Drawing;
namespace SmartDesigner
{
    /// <summary>
    /// Contains all DataTable schemas for Items and so on.
    /// </summary>
    internal class dataItems
    {
        internal dataItems()
        {
        }
        /// <summary>
        /// One row per element of any type, with DesignItemType as a string and PageNumber linking
        /// the row to a page instead of a worksheet ID. Unlike cProject, TextFontSize is Decimal
        /// here. Which columns a row fills is left to the caller.
        /// </summary>
        internal DataTable GetDesignItemDataSchema()
        {
            DataTable tempTable = new DataTable("DesignItem");
            tempTable.Columns.Add("DesignItemType", System.Type.GetType("System.String"));
            tempTable.Columns.Add("PageNumber", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("ZOrderOnPage", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("WidthInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("HeightInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("XInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("YInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("Rotation", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("Locked", System.Type.GetType("System.Boolean"));
            tempTable.Columns.Add("GodLocked", System.Type.GetType("System.Boolean"));
            tempTable.Columns.Add("FileName", System.Type.GetType("System.String"));
            tempTable.Columns.Add("VisibleRectOnImageX", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("VisibleRectOnImageY", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("VisibleRectOnImageWidth", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("VisibleRectOnImageHeight", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("FitIn", System.Type.GetType("System.Boolean"));
            tempTable.Columns.Add("TextContent", System.Type.GetType("System.String"));
            tempTable.Columns.Add("TextColor", System.Type.GetType("System.String"));//Speicherung als HTMLSTYLE z.B. {FARBE:#00ff12}
            tempTable.Columns.Add("Bold", System.Type.GetType("System.Boolean"));
            tempTable.Columns.Add("Italic", System.Type.GetType("System.Boolean"));
            tempTable.Columns.Add("Underline", System.Type.GetType("System.Boolean"));
            tempTable.Columns.Add("TextFontFamily", System.Type.GetType("System.String"));
            tempTable.Columns.Add("TextFontSize", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("Alignment", System.Type.GetType("System.String"));
            // ColorARGB is a second colour column next to TextColor; this method sets no format
            // for its text.
            tempTable.Columns.Add("ColorARGB", System.Type.GetType("System.String"));
            
            return tempTable;
        }
        /// <summary>
        /// The returned table already holds one row with Pages set to 1, so callers can use Rows[0]
        /// at once. All other columns of that row are DBNull until set.
        /// </summary>
        internal DataTable GetProjectDataSchema()
        {
            DataTable tempTable = new DataTable("Project");
            tempTable.Columns.Add("Pages", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("WidthInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("HeightInMM", System.Type.GetType("System.Decimal"));
            
            
            tempTable.Columns.Add("PagesOnScreen", System.Type.GetType("System.Int32"));//Anzeigen von 1-2 Seiten
            tempTable.Columns.Add("DesignType", System.Type.GetType("System.Int32"));//Einseitig,Doppelseitig
            tempTable.Columns.Add("ArticleNumber", System.Type.GetType("System.String"));
            tempTable.Columns.Add("HasCover", System.Type.GetType("System.Boolean"));//Gibt es Covers? True/False
            tempTable.Columns.Add("CoverWidthInMM", System.Type.GetType("System.Decimal"));//Die Gesamtbreite eines Front und der Buchrücken?
            tempTable.Columns.Add("CoverHeightInMM", System.Type.GetType("System.Decimal"));//Die Gesamthöhe?
            tempTable.Columns.Add("CoverPicture", System.Type.GetType("System.String"));
            DataRow projRow = tempTable.NewRow();
            projRow["Pages"] = 1;//Immer 1 Seite
            tempTable.Rows.Add(projRow);

            return tempTable;
        }
        
        /// <summary>
        /// Images are referenced by string columns, and the background size is in millimetres as
        /// Decimal. The table starts empty.
        /// </summary>
        internal DataTable GetWorksheetDataSchema()
        {
            DataTable tempTable = new DataTable("Worksheet");
            tempTable.Columns.Add("PageNumber", System.Type.GetType("System.Int32"));
            tempTable.Columns.Add("BackgroundImage", System.Type.GetType("System.String"));
            tempTable.Columns.Add("BackgroundImageWidthInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("BackgroundImageHeightInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("PageImage", System.Type.GetType("System.String"));
            tempTable.Columns.Add("ThumbnailImage", System.Type.GetType("System.String"));
            return tempTable;
        }
        /// <summary>
        /// Picture is typed System.Drawing.Image, so rows hold image objects in memory next to a
        /// FileName string.
        /// </summary>
        internal DataTable GetWorkFileData()
        {
            DataTable tempTable = new DataTable("WorkFile");
            tempTable.Columns.Add("FileName", System.Type.GetType("System.String"));
            tempTable.Columns.Add("Picture", typeof(System.Drawing.Image));
            return tempTable;
        }
        /// <summary>
        /// Rows describe background files with their width and height in millimetres. The table
        /// starts empty.
        /// </summary>
        internal DataTable GetBackgroundDataSchema()
        {
            DataTable tempTable = new DataTable("Background");
            tempTable.Columns.Add("Cat", System.Type.GetType("System.String"));//Galerie der Designs
            tempTable.Columns.Add("WidthInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("HeightInMM", System.Type.GetType("System.Decimal"));
            tempTable.Columns.Add("FileName", System.Type.GetType("System.String"));
            return tempTable;
        }
        
    }
}
