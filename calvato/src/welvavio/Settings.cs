/*
 * Keeps the program's settings in one row of a table named SETTINGS inside a DataSet, stored as
 * Settings.xml beside the executable. The constructor loads that file if it exists; otherwise it
 * builds the table, asks the user three yes/no questions and writes the file. The getters read
 * single columns from row 0 and convert them from text, while setSettings overwrites all five
 * columns and rewrites the file. Every failure is shown in a message box and swallowed, so a
 * getter then returns its fallback value.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace welvavio {
    public class Settings {
        /// <summary>
        /// Holds the SETTINGS table; every accessor indexes Rows[0], so the table needs at least
        /// one row.
        /// </summary>
        private DataSet ioDSSettings;
        private string isSettingsPath;

        public Settings() {
			ioDSSettings = new DataSet();

			// The program's folder, without a trailing separator.
			string lsPath = Path.GetDirectoryName(Application.ExecutablePath);

			// A plain backslash is enough here because GetDirectoryName gives no trailing
			// separator.
			isSettingsPath = lsPath + @"\Settings.xml";

			FileInfo loSettingsFile = new FileInfo(isSettingsPath);

			// The file is read only here, so changes made to it later are not seen until a new
			// instance is built.
			if (loSettingsFile.Exists) {
				getSettings();
			} else {
				createSettings();
			}
        }

		public bool getChbUserData() {
			// Stays false if the table, row or column is missing, or if the text is neither True
			// nor False.
			bool lbtemp = false;

			try {
				lbtemp = Convert.ToBoolean(ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbUserData"].ToString());
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return lbtemp;
		}

		public bool getChbUpdates() {
			bool lbtemp = false;

			try {
				lbtemp = Convert.ToBoolean(ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbUpdates"].ToString());
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return lbtemp;
		}

		public bool getChbPrcLst() {
			bool lbtemp = false;

			try {
				lbtemp = Convert.ToBoolean(ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbPrcLst"].ToString());
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return lbtemp;
		}

		public bool getChbInternet() {
			bool lbtemp = false;

			try {
				lbtemp = Convert.ToBoolean(ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbInternet"].ToString());
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return lbtemp;
		}

		public int getCurrencyIndex() {
			// The fallback is 1, while createSettings stores 0; a value outside the Int16 range
			// also ends in the fallback.
			int liCurrencyIndex = 1;

			try {
				liCurrencyIndex = Convert.ToInt16(ioDSSettings.Tables["SETTINGS"].Rows[0]["iiCurrencyIndex"].ToString());
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return liCurrencyIndex;
		}

		public void setSettings(bool pbChbUserData, bool pbChbUpdate, bool pbChbPrcLst, bool pbChbInternet, int piCurrencyIndex) {

			try {
				// Values are stored as ToString text, so true becomes "True", which
				// Convert.ToBoolean reads back.
				ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbUserData"] = pbChbUserData.ToString();
				ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbUpdates"] = pbChbUpdate.ToString();
				ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbPrcLst"] = pbChbPrcLst.ToString();
				ioDSSettings.Tables["SETTINGS"].Rows[0]["ibChbInternet"] = pbChbInternet.ToString();
				ioDSSettings.Tables["SETTINGS"].Rows[0]["iiCurrencyIndex"] = piCurrencyIndex.ToString();
	
				// WriteXml replaces the whole file with the DataSet's current content.
				ioDSSettings.WriteXml(isSettingsPath);
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}

		private void getSettings()     {

			try {
				// If reading fails, no SETTINGS table exists, so every getter falls back to its
				// default.
				ioDSSettings.ReadXml(isSettingsPath);
			} catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void createSettings()      {
			try {
				// The columns are created without a type, so they hold strings, and assigning true
				// stores "True".
				DataTable ltbTable = new DataTable("SETTINGS");

				ioDSSettings.Tables.Add(ltbTable);

				ioDSSettings.Tables["SETTINGS"].Columns.Add (new DataColumn ("ibChbUserData"));
				ioDSSettings.Tables["SETTINGS"].Columns.Add (new DataColumn ("ibChbUpdates"));
				ioDSSettings.Tables["SETTINGS"].Columns.Add (new DataColumn ("ibChbPrcLst"));
				ioDSSettings.Tables["SETTINGS"].Columns.Add (new DataColumn ("ibChbInternet"));
				ioDSSettings.Tables["SETTINGS"].Columns.Add (new DataColumn ("iiCurrencyIndex"));
				
				DataRow ltrRow = ioDSSettings.Tables["SETTINGS"].NewRow();

				// This flag is set to true without asking the user.
				ltrRow["ibChbUserData"] = true;

				if(MessageBox.Show ("Soll beim Starten automatisch auf verfügbare Updates überprüft werden?", "welvavio", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					ltrRow["ibChbUpdates"] = true;
				else
					ltrRow["ibChbUpdates"] = false;
				
				if(MessageBox.Show ("Soll beim Starten automatisch die Preisliste aktualisiert werden?", "welvavio", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					ltrRow["ibChbPrcLst"] = true;
				else
					ltrRow["ibChbPrcLst"] = false;

				if(MessageBox.Show ("Immer nachfragen, wenn eine Verbindung ins Internet hergestellt wird?", "welvavio", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					ltrRow["ibChbInternet"] = true;
				else
					ltrRow["ibChbInternet"] = false;

				ltrRow["iiCurrencyIndex"] = "0";
				
				// The row must be added before WriteXml; otherwise the file holds a table with no
				// row, and Rows[0] fails on the next start.
				ioDSSettings.Tables["SETTINGS"].Rows.Add(ltrRow);

				ioDSSettings.WriteXml(isSettingsPath);
	        } catch (Exception e) {
				MessageBox.Show(e.ToString(), "welvavio", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
    }
}
