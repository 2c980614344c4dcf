// Stand-in for Infragistics.Shared.Serialization (Infragistics is served by no registry here):
// writes a property into a SerializationInfo and reads it back as the wanted type.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	public static class Utils
	{
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value);
		}

		/// <summary>Returns the entry's value as <paramref name="type"/>, or the default when it holds none.</summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;
			if (value == null)
				return defaultValue;
			if (type.IsInstanceOfType(value))
				return value;
			string text = value as string;
			if (text != null)
				return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}
}
