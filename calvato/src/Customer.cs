/*
 * Extends Person with contact, company and login data for a party that both ships and bills. The
 * password can only be written: setting it stores just a salted PBKDF2 hash, which PasswordHash
 * exposes read-only.
 */
using System; 
using System.Security.Cryptography; 

public class Customer : Person, IShipping, IBilling 
{ 
    private DateTime dDateOfBirth; 
    private string sEmailAddress; 
    private string sPasswordHash; 
    private string sPhone; 
    private string sFAX; 
    private string sMobile; 
    private string sCompany; 
    private string sUID;
   
    
	public string UID 
	{ 
		get 
		{ 
			return this.sUID; 
		} 
		set 
		{ 
			this.sUID = value; 
		} 
	} 

    public string Company
    {
        get
        {
            return this.sCompany;
        }
        set
        {
            this.sCompany = value; 
        }
    }

    public string Mobile 
    { 
        get 
        { 
            return this.sMobile; 
        } 
        set 
        { 
            this.sMobile = value; 
        } 
    } 

    public string FAX 
    { 
        get 
        { 
            return this.sFAX; 
        } 
        set 
        { 
            this.sFAX = value; 
        } 
    } 

    public string Phone 
    { 
        get 
        { 
            return this.sPhone; 
        } 
        set 
        { 
            this.sPhone = value; 
        } 
    } 

    public string PasswordHash 
    { 
        get 
        { 
            return this.sPasswordHash; 
        }         
    } 

    public string Password 
    { 
        set 
        { 
            this.sPasswordHash = this.HashPassword(value); 
        } 
    } 

    public DateTime DateOfBirth 
    { 
        get 
        { 
            return this.dDateOfBirth; 
        }
        set 
        { 
            this.dDateOfBirth = value; 
        } 
    } 

    public string EmailAddress 
    { 
        get 
        { 
            return this.sEmailAddress; 
        } 
        set 
        { 
            this.sEmailAddress = value; 
        } 
    } 


    /// <summary>
    /// Draws 16 random salt bytes and derives 32 key bytes with Rfc2898DeriveBytes, using 10000
    /// iterations and its default HMAC-SHA1. Null is hashed as the empty string. Each call draws a
    /// fresh salt, so setting the same password twice gives different strings, and a later check
    /// must reuse the salt stored before the colon.
    /// </summary>
    private string HashPassword(string Password) 
    {
        byte[] salt = new byte[16];
        using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
        {
            rng.GetBytes(salt);
        }
        using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(Password ?? "", salt, 10000))
        {
            // The 16 salt bytes give 24 Base64 characters and the 32 key bytes give 44, so the
            // stored string is 24 + 1 + 44 = 69 characters long.
            return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
        }
    } 
} 
