using System;
using System.Text.RegularExpressions;
using System.Collections;

namespace calvato
{
	/// <summary>
	/// Offers two separate checks: a static mod 10 check of the digits, and an instance check of
	/// prefix and length.
	/// </summary>
	public class CreditCardValidator
	{
		/* 
			Function takes a credit card number and check if it follow mod 10 standard.

			Program basically take all even number from start and double it.and similarly
			take all od place numbers.finally add this doubledrand od place number together.

			if this sum is divisible by 10 it pass mod 10 standard.
			 
		*/
		public static bool ValidateCardNumber(string cardNumber)
		{
			// Any non-digit character makes int.Parse throw, and null throws on Length. An empty
			// string sums to 0 and passes. Example: for 79927398713 the doubled digits give 28 and
			// the others give 42. The total is 70, so the number passes.
			try
			{
				//to store cardNumber
				ArrayList numberArray = new ArrayList();
				//get length of the card number
				int clength    = cardNumber.Length;
				//loop throw all even number 
				for(int i=clength-2;i>=0;i-=2)
				{
					//take every even value and double it
					numberArray.Add(int.Parse(cardNumber[i].ToString())*2);

				}

				//to store sum of even number
				int totalevenNo = 0;
				
				/*
					a doubled value > 9 is replaced by the sum of its digits,
					e.g. 7*2 = 14 becomes 1+4 = 5 and 10 becomes 1+0 = 1
				*/
				for(int i=0;i<=numberArray.Count-1;i++)
				{
					//to store singal numeric value
					int evalue = 0;

					//if value>9
					if ((int)numberArray[i] > 9)
					{
						// A doubled digit is at most 18, so it has at most two digits to add up.
						int nlength = ((int)numberArray[i]).ToString().Length;

						for (int j=0;j<nlength;j++)
						{
							evalue += int.Parse(((int)numberArray[i]).ToString()[j].ToString());
						}
					}
                    //if value ==a single value
                    else
                    {
                        evalue = (int)numberArray[i];
                    }

					//add every value of array numberArray
					totalevenNo += evalue;
	
				}
				
				
				#region odd value
				//now take od value from start--to form logic is same as last one
				int totaloddNo = 0;
				
				// Counting starts at the last digit and steps left by two, so positions are taken
				// from the right. This makes the check independent of the card length.
				for(int i=clength-1;i>=0;i-=2)
				{
					totaloddNo += int.Parse(cardNumber[i].ToString());
				}
				
				#endregion
				
				//finlay mod 10
				return ((totaloddNo+totalevenNo)%10==0);
			}
			catch(Exception e)
			{
				throw e;
			}
			
		}	

        private CardType _cardTypes; 
        private bool _validateCardType;
         
        /// <summary>
        /// Every card type, including Unknown, is accepted from the start.
        /// </summary>
        public CreditCardValidator() 
        { 
            // initialize the cardtypes flag
            //init with all valid card
            _validateCardType = true; 
            _cardTypes = CardType.MasterCard | CardType.VISA | CardType.Amex | 
                CardType.DinersClub | CardType.enRoute | CardType.Discover | 
                CardType.JCB | CardType.Unknown; 
        }

        /// <summary>
        /// Rules are tried in order, and the first prefix that matches decides on length alone. A
        /// 15-digit number starting with 4 returns false without reaching later rules. Numbers
        /// starting 34 or 37 are judged as Amex before the JCB rule for a leading 3. While Unknown
        /// is set, a number matching no prefix returns true, even an empty one.
        /// </summary>
        public bool IsValidCardType(string cardNumber) 
        {
            // AMEX card numbers start with 34 or 37 and have 15 digits
            if (Regex.IsMatch(cardNumber, "^(34|37)") && (_cardTypes & CardType.Amex) != 0) 
                return 15 == cardNumber.Length;
            // MASTERCARD card numbers start with 51, 52, 53, 54 or 55 and have 16 digits
            if (Regex.IsMatch(cardNumber, "^(51|52|53|54|55)") && (_cardTypes & CardType.MasterCard) != 0) 
                return 16 == cardNumber.Length;
            // VISA card numbers start with a 4 and have either 13 or 16 digits
            if (Regex.IsMatch(cardNumber, "^(4)") && (_cardTypes & CardType.VISA) != 0) 
                return (13 == cardNumber.Length || 16 == cardNumber.Length); 
            // Diners Club cards start with 300, 301, 302, 303, 304, 305, 36 or 38 and have 14 digits
            if (Regex.IsMatch(cardNumber, "^(300|301|302|303|304|305|36|38)") && (_cardTypes & CardType.DinersClub) != 0) 
                return 14 == cardNumber.Length;
            // Numbers starting 2014 or 2149 must have 15 digits.
            if (Regex.IsMatch(cardNumber, "^(2014|2149)") && (_cardTypes & CardType.DinersClub) != 0)
                return 15 == cardNumber.Length;
            // Discover card numbers begin with 6011 and have 16 digits

            if (Regex.IsMatch(cardNumber, "^(6011)") && (_cardTypes & CardType.Discover) != 0)
                return 16 == cardNumber.Length;
            // JCB cards beginning with 3 have 16 digits
            if (Regex.IsMatch(cardNumber, "^(3)") && (_cardTypes & CardType.JCB) != 0) 
                return 16 == cardNumber.Length; 
            // JCB cards beginning with 2131 or 1800 have 15 digits
            if (Regex.IsMatch(cardNumber, "^(2131|1800)") && (_cardTypes & CardType.JCB) != 0) 
                return 15 == cardNumber.Length; 
            // If unknown cards are acceptable then return true.
            if ((_cardTypes & CardType.Unknown) != 0) 
                return true; 
            // This is an invalid card
            return false; 
        }

        public bool ValidateCardType 
        {  
            get {return _validateCardType;} 
            set {_validateCardType = value;} 
        } 
	}
}
