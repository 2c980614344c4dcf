// Stand-in for the Infragistics.Win value list (Infragistics is served by no registry here):
// an ordered list of display text / value pairs that a combo box tool shows as its choices.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	public enum DropDownListAlignment { Default, Left, Center, Right }

	public enum DropDownStyle { Default, DropDown, DropDownList }

	public class ValueList
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();

		public ValueList()
		{
		}

		public ValueList(int key)
		{
		}

		public ValueListItemsCollection ValueListItems
		{
			get { return items; }
		}

		public DropDownListAlignment DropDownListAlignment { get; set; }

		public int MaxDropDownItems { get; set; }
	}

	public class ValueListItem
	{
		public string DisplayText { get; set; }

		public object DataValue { get; set; }

		public override string ToString()
		{
			if (DisplayText != null) return DisplayText;
			return DataValue == null ? "" : DataValue.ToString();
		}
	}

	public class ValueListItemsCollection : IEnumerable
	{
		private readonly List<ValueListItem> list = new List<ValueListItem>();

		public ValueListItem Add(ValueListItem item)
		{
			list.Add(item);
			return item;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public ValueListItem this[int index]
		{
			get { return list[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
