// Stand-in for Infragistics.Win.Layout (Infragistics is served by no registry here).
namespace Infragistics.Win.Layout
{
	/// <summary>Where a row of a flow layout sits horizontally.</summary>
	public enum FlowLayoutAlignment { Near, Center, Far }
}
