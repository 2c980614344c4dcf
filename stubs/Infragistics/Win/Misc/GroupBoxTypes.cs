// Stand-in for the Infragistics.Win.Misc group box settings (Infragistics is served by no registry
// here): the enums of UltraGroupBox and UltraExpandableGroupBox and their helper.
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle
	{
		Default, None,
		HeaderSolid, HeaderDoubleSolid, Header3D,
		ParallelSolid, ParallelDoubleSolid, Parallel3D,
		RectangularSolid, RectangularDoubleSolid, Rectangular3D,
		Rounded, RoundedRectangle3,
	}

	public enum GroupBoxViewStyle { Default, Office2000, Office2003, VisualStudio2005, WindowsXP }

	public enum GroupBoxHeaderPosition { Default, TopOnBorder, TopInsideBorder, TopOutsideBorder }

	public enum GroupBoxExpansionIndicator { Default, None, Near, Far }

	public enum GroupBoxHeaderClickAction { Default, None, ToggleExpansion }

	public enum GroupBoxEventId { ExpandedStateChanging, ExpandedStateChanged }

	public enum GroupBoxPropertyIds
	{
		Appearance, BorderStyle, ViewStyle, SupportThemes,
		Expanded, ExpansionIndicator, ExpansionIndicatorCollapsed, ExpansionIndicatorExpanded,
		HeaderClickAction, HeaderCollapsedAppearance, HeaderExpandedAppearance, HeaderHotTrackingAppearance,
		HotTracking, ShowFocus,
	}

	internal static class GroupBoxUtil
	{
		public static void ValidateEnumValue(Type enumType, object value)
		{
			if (!Enum.IsDefined(enumType, value))
				throw new InvalidEnumArgumentException("value", Convert.ToInt32(value), enumType);
		}

		public static AppearanceHolder CreateAppearanceHolder(SubObjectPropChangeEventHandler handler)
		{
			return new AppearanceHolder(handler);
		}

		/// <summary>True when <paramref name="value"/> is another appearance than the holder has.</summary>
		public static bool ShouldUseNewAppearance(AppearanceHolder holder, AppearanceBase value)
		{
			AppearanceBase current = holder == null ? null : holder.AppearanceIfCreated;
			return !ReferenceEquals(current, value);
		}
	}
}
