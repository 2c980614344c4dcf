/// <summary>
/// Stores a person's name, title and postal address as shipping data through plain get-set
/// properties, with the title and the country held as enum values. No setter validates or trims its
/// value. ZIP is held as an int, so an input of 01234 is stored as 1234, and a postal code
/// containing letters cannot be stored. Customer builds on this class.
/// </summary>
public class Person : IShipping 
{ 
    private string sFirstName; 
    private string sLastName; 
    private enumTitle enumPersonTitle;         
    private string sStreet; 
    private int uiZIP; 
    private string sCity; 
    private enumCountry enumCountry; 

    public string FirstName 
    { 
        get 
        { 
            return this.sFirstName; 
        } 
        set 
        { 
            this.sFirstName = value; 
        } 
    } 

    public string LastName 
    { 
        get
        {
            return this.sLastName;
        }
        set
        {
            this.sLastName = value; 
        } 
    } 

    public enumTitle Title 
    { 
        get 
        { 
            return this.enumPersonTitle; 
        } 
        set 
        { 
            this.enumPersonTitle = value; 
        } 
    }         

    public string Street 
    { 
        get 
        { 
            return this.sStreet; 
        } 
        set 
        { 
            this.sStreet = value; 
        } 
    } 

    public int ZIP 
    { 
        get 
        { 
            return this.uiZIP; 
        } 
        set 
        { 
            this.uiZIP = value; 
        } 
    } 

    public string City 
    { 
        get 
        { 
            return this.sCity; 
        } 
        set 
        { 
            this.sCity = value; 
        } 
    } 
 
 	public enumCountry Country
	{ 
		get 
		{ 
			return this.enumCountry; 
		} 
		set 
		{ 
			this.enumCountry = value; 
		} 
	}
} 
