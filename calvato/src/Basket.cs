/*
 * Keeps basket rows in a DataTable whose columns are created by Load, and Add fills one row per
 * photo item from that item's photo file. Load must run before Add, because the row indexer throws
 * unless the Dateiname, Format and Anzahl columns already exist. The Bild column is never filled
 * here, so it stays DBNull.
 */
using System; 
using System.Collections; 
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;

public class Basket 
{ 
    public DataTable BasketData = new DataTable("Warenkorb");
    public ArrayList BasketItems = new ArrayList();

    public void Add(BasketBookItem BookItem) 
    { 
    } 

    public void Add(BasketPhotoItem PhotoItem) 
    {
        // -- create a new DataRow
        System.Data.DataRow drNew;

        // -- get a new DataRow
        drNew = BasketData.NewRow();

        // -- insert the photo into worksheet
        drNew["Dateiname"] = PhotoItem.BasketPhoto.FullFileName;
        // Opening the file throws if it is missing or is not a readable image, so such a file
        // never gets a row. Disposing the bitmap at once releases its lock on the file.
        Bitmap bmTest = (Bitmap)Image.FromFile(PhotoItem.BasketPhoto.FullFileName);
        bmTest.Dispose();
        drNew["Format"] = "9x13 cm";
        drNew["Anzahl"] = 1;

        // -- add DataRow to Basket
        this.BasketData.Rows.Add(drNew);
    } 

    public void Remove(int Index) 
    { 
    } 

    public void Save(string FullFileName) 
    { 
    } 

    public void Load(string FullFileName) 
    {
        // -- init Basket DataTable (Warenkorb)
        // -- DateiName
        System.Data.DataColumn dcDateiName = new System.Data.DataColumn("Dateiname", Type.GetType("System.String"));
        // A second call to Load throws DuplicateNameException here, because the column already
        // exists.
        this.BasketData.Columns.Add(dcDateiName);

        // -- Bild
        System.Data.DataColumn dcThumbnail = new System.Data.DataColumn("Bild", Type.GetType("System.Byte[]"));
        this.BasketData.Columns.Add(dcThumbnail);

        // -- Format
        System.Data.DataColumn dcFormat = new System.Data.DataColumn("Format", Type.GetType("System.String"));
        this.BasketData.Columns.Add(dcFormat);

        // -- Anzahl
        System.Data.DataColumn dcAnzahl = new System.Data.DataColumn("Anzahl", Type.GetType("System.Int16"));
        this.BasketData.Columns.Add(dcAnzahl);

    } 

    public float CalculatePrize(int Index) 
    { 
        float fTotalPrice = 0;

        return fTotalPrice;

    } 
} 

public class BasketBookItem
{ 
    /// <summary>
    /// Each BasketBookItem holds its own book and quantity.
    /// </summary>
    public object BasketBook; 
    public int Quantity; 
} 

public sealed class BasketPhotoItem 
{ 
    public Photo BasketPhoto; 
    public int Quantity; 
} 

public class Cash : IPayment 
{ 
    public bool IsValid() 
    {
        return false;
    } 
} 
