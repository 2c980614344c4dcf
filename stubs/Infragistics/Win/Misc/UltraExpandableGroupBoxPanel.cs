// Stand-in for Infragistics.Win.Misc.UltraExpandableGroupBoxPanel and the control collection of
// UltraExpandableGroupBox (Infragistics is served by no registry here).
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>The panel an UltraExpandableGroupBox embeds; its children hide when the box collapses.</summary>
	public class UltraExpandableGroupBoxPanel : Panel
	{
	}

	/// <summary>
	/// Controls of an UltraExpandableGroupBox: once the box has its panel, controls added to the box
	/// go into the panel.
	/// </summary>
	public class ExpandableGroupBoxControlCollection : Control.ControlCollection
	{
		private readonly UltraExpandableGroupBox owner;

		public ExpandableGroupBoxControlCollection(UltraExpandableGroupBox owner) : base(owner)
		{
			this.owner = owner;
		}

		public override void Add(Control value)
		{
			UltraExpandableGroupBoxPanel panel = this.owner.Panel;
			if (value is UltraExpandableGroupBoxPanel || panel == null || panel.IsDisposed)
				base.Add(value);
			else
				panel.Controls.Add(value);
		}
	}
}
