using System;
using System.Drawing;

namespace data
{
    /// <summary>
    /// Fixed branding values, held in public static fields that are not readonly, so any code can
    /// reassign them. The static initializer loads the logo from the embedded resource
    /// "data.logo_velratia.png". If no resource has that name, the stream is null, the Bitmap
    /// constructor throws, and the first access to any field fails with a
    /// TypeInitializationException. The stream stays open because a Bitmap reads from its stream
    /// for its lifetime.
    /// </summary>
    public class branding
    {
        /// <summary>
        /// Interne ID der Firma.
        /// </summary>
        public static String firmId = "NP";

        /// <summary>
        /// Logo der Firma für die Oberfläche.
        /// </summary>
        public static System.Drawing.Bitmap firmLogo = new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("data.logo_velratia.png"));

        /// <summary>
        /// Kurzbezeichnung der Firma.
        /// </summary>
        public static String firmShortName = "musterfirma";

        /// <summary>
        /// Langbezeichnung der Firma.
        /// </summary>
        public static String firmLongName = "Musterfirma Beispiel AG";

        /// <summary>
        /// Anschrift der Firma.
        /// </summary>
        public static String firmAddressStreet = "Musterstraße 1";

        /// <summary>
        /// Postleitzahl der Firma.
        /// </summary>
        public static String firmAddressZip = "1234";

		/// <summary>
		/// Ort der Firma.
		/// </summary>
		public static String firmAddressCity = "Musterstadt";

        /// <summary>
        /// Land der Firma.
        /// </summary>
        public static String firmAddressCountry = "A";

        /// <summary>
        /// Telefonnummer der Firma.
        /// </summary>
        public static String firmTel = "+43 / (0) 12 34 / 567 - 0";

        /// <summary>
        /// Faxnummer der Firma.
        /// </summary>
        public static String firmFax = "+43 / (0) 12 34 / 567 - 22";

        /// <summary>
        /// Emailadresse der Firma.
        /// </summary>
        public static String firmEmail = "office@musterfirma.example";

        /// <summary>
        /// URL zum Fimen-Webserver.
        /// </summary>
        public static String firmHomepageUrl = "http://www.musterfirma.example";

        /// <summary>
        /// URL zu den Allgemeinen Geschäftsbedingungen der Firma.
        /// </summary>
        public static String firmAgbUrl = "http://www.musterfirma.example/agb.asp";

        /// <summary>
        /// Bezeichnung der Basis-Kampagne.
        /// </summary>
        public static String campainName = "Download Musterfirma";
    }
}
