/*
 * Checks business rules one at a time: the card number checksum and card type, the book price from
 * a small price table under two cultures, and reading and writing Settings.xml beside the running
 * executable. The settings test keeps the file's earlier content and puts it back, or deletes the
 * file, in finally.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace calvato.Tests
{
    public class CalvatoRulesTests
    {
        [Fact]
        public void CardNumberPassesOnlyTheMod10Check()
        {
            // 4111111111111111 passes the mod-10 (Luhn) check; changing the last digit to 2 breaks
            // the checksum.
            Assert.True(CreditCardValidator.ValidateCardNumber("4111111111111111"));
            Assert.False(CreditCardValidator.ValidateCardNumber("4111111111111112"));
            // Hyphens are not digits and make the check throw FormatException.
            Assert.Throws<FormatException>(() => CreditCardValidator.ValidateCardNumber("4111-1111"));
            // Assert.Throws matches the exact type, so the setter must throw Exception itself for
            // this 15-digit number, not a subclass.
            Assert.Throws<Exception>(() => new CreditCard().CardNumber = "411111111111111");
        }

        [Fact]
        public void CardTypeIsJudgedByPrefixAndLength()
        {
            var v = new CreditCardValidator();
            // An American Express number starts with 37 and has 15 digits; the same prefix with 16
            // digits is rejected.
            Assert.True(v.IsValidCardType("378282246310005"));
            Assert.False(v.IsValidCardType("3782822463100050"));
            // A Visa number starting with 4 passes with 13 digits but fails with 15; 5555554444 is
            // a 16-digit MasterCard number.
            Assert.True(v.IsValidCardType("4222222222222"));
            Assert.False(v.IsValidCardType("422222222222222"));
            Assert.True(v.IsValidCardType("5555555555554444"));
        }

        [Fact]
        public void BookPriceAddsCoverOnceAndPagesPerCopy()
        {
            var prices = new DataTable("prices");
            foreach (var c in new[] { "productcode", "currency", "minQty", "price", "type" }) prices.Columns.Add(c);
            // Prices are written with a dot as strings, so the culture loop checks that parsing
            // does not depend on the current culture.
            prices.Rows.Add("B2030", "0", "1", "5.00", "STK");
            prices.Rows.Add("B2030", "0", "1", "14.90", "FDK");
            prices.Rows.Add("B2030", "0", "1", "0.50", "FDKS");
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            foreach (string culture in new[] { "de-DE", "en-US" })
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                try
                {
                    // 5 + (14.90 + 0.50 × 20) × 3 = 5 + 24.90 × 3 = 79.70, the one-off STK price
                    // plus cover and pages for each of three copies.
                    Assert.Equal(5f + (14.9f + 0.5f * 20) * 3, CustomCalculator.CalculateOrder("B2030", 20, 3, prices, true), 3);
                    // With false the STK price is left out: 14.90 + 0.50 × 20 = 24.90 for one
                    // copy.
                    Assert.Equal(24.9f, CustomCalculator.CalculateOrder("B2030", 20, 1, prices, false), 3);
                    // A product code containing quote characters matches no row and prices at 0.
                    Assert.Equal(0f, CustomCalculator.CalculateOrder("X' or '1'='1", 20, 1, prices, true));
                }
                finally { Thread.CurrentThread.CurrentCulture = old; }
            }
        }

        [Fact]
        public void ProgramSettingsAreReadAndWrittenBesideTheProgram()
        {
            string file = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Settings.xml");
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                File.WriteAllText(file, "<NewDataSet><SETTINGS><ibChbUserData>True</ibChbUserData><ibChbUpdates>False</ibChbUpdates>"
                    + "<ibChbPrcLst>True</ibChbPrcLst><ibChbInternet>False</ibChbInternet><iiCurrencyIndex>0</iiCurrencyIndex></SETTINGS></NewDataSet>");
                var settings = new welvavio.Settings();
                Assert.False(settings.getChbUpdates());
                Assert.True(settings.getChbPrcLst());
                // The arguments map, as the rereading shows, to user data, updates, price list,
                // internet and currency index.
                settings.setSettings(false, true, false, true, 4);

                var reread = new welvavio.Settings();
                Assert.False(reread.getChbUserData());
                Assert.True(reread.getChbUpdates());
                Assert.False(reread.getChbPrcLst());
                Assert.True(reread.getChbInternet());
                Assert.Equal(4, reread.getCurrencyIndex());
            }
            finally
            {
                // Restores the earlier file, or removes the one the test created.
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
        }
    }
}
