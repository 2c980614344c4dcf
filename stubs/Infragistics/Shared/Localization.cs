// Stand-in for the Infragistics.Shared string resources and localized attributes (Infragistics is
// served by no registry here): a plain string table.
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>The string table of this assembly.</summary>
	public static class SR
	{
		private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
		{
			{ "LC_Action", "Action" },
			{ "LC_Appearance", "Appearance" },
			{ "LC_Behavior", "Behavior" },
			{ "LC_Design", "Design" },
			{ "UltraExpandableGroupBox_DefaultAction_Collapse", "Collapse" },
			{ "UltraExpandableGroupBox_DefaultAction_Expand", "Expand" },
		};

		/// <summary>Returns the string stored under the name, or null.</summary>
		public static string GetString(string name)
		{
			string value;
			return strings.TryGetValue(name, out value) ? value : null;
		}
	}

	/// <summary>A property category looked up in the string table.</summary>
	public sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	/// <summary>A property description looked up in the string table.</summary>
	public sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}

		public override string Description
		{
			get { return SR.GetString(this.DescriptionValue) ?? this.DescriptionValue; }
		}
	}

	/// <summary>Told when a property of a sub-object (e.g. an appearance) changed.</summary>
	public delegate void SubObjectPropChangeEventHandler(object subObject);
}
