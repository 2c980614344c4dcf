// Stand-in for the Infragistics.Shared licensing types (Infragistics is served by no registry here).
// The licence provider grants nothing; no code of this assembly asks it for a licence.
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Shared
{
	/// <summary>A component that carries the licence it was granted.</summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>A licence granted to a component; this provider never grants one.</summary>
	public abstract class UltraLicense : License
	{
	}

	/// <summary>Names the licensed component a class stands for.</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class UltraLicenseAttribute : Attribute
	{
		private readonly string componentName;

		public UltraLicenseAttribute(string componentName)
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get { return this.componentName; }
		}
	}

	/// <summary>The licence provider: it grants nothing.</summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance);
			return null;
		}
	}

	/// <summary>Design-time editor of the About property.</summary>
	public class AboutDialogEditor : UITypeEditor
	{
	}
}
