namespace calvato
{
	/// <summary>
	/// Dialog for saving the page background as a template: name, category and whether the template fits every page format.
	/// </summary>
	public class ifrmSaveBackgroundAsTemplate : ifrmSaveAsTemplate
	{
		public ifrmSaveBackgroundAsTemplate() : base("Hintergrund als Vorlage speichern", "Für alle Formate verwenden")
		{
			this.Name = "ifrmSaveBackgroundAsTemplate";
		}

		internal bool IsFormatIndependent
		{
			get {return OptionChecked;}
		}
	}
}
