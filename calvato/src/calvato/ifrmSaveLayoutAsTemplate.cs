namespace calvato
{
	/// <summary>
	/// Dialog for saving the page layout as a template: name, category and whether the pictures and texts are saved with it.
	/// </summary>
	public class ifrmSaveLayoutAsTemplate : ifrmSaveAsTemplate
	{
		public ifrmSaveLayoutAsTemplate() : base("Layout als Vorlage speichern", "Mit Inhalt (Bilder und Texte) speichern")
		{
			this.Name = "ifrmSaveLayoutAsTemplate";
		}

		internal bool SaveContent
		{
			get {return OptionChecked;}
		}
	}
}
