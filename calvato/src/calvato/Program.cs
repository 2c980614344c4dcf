using System;
using System.Windows.Forms;

namespace calvato
{
	/// <summary>
	/// Start of calvato: prepares the user's folders and settings, updates program and price list
	/// when the preferences ask for it, then runs the tray helper, which opens the main window.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// The preferences ask their first-start questions when Settings.xml is missing.
		/// </summary>
		[STAThread]
		static void Main()
		{
			AppSettings.CheckAndCreateDirectoriesAndFiles();
			AppSettings.WriteVersionNumber();
			welvavio.Settings settings = new welvavio.Settings();
			if (settings.getChbUpdates())
			{
				new AppSettings().ApplicationUpdate(false);
			}
			if (settings.getChbPrcLst())
			{
				new ioData().GetPrizeList(true);
			}
			Application.Run(new formCommunicator());
		}
	}
}
