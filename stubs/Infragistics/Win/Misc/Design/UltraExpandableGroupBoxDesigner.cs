// Stand-in for Infragistics.Win.Misc.Design (Infragistics is served by no registry here): the
// designer named by UltraExpandableGroupBox, a plain parent control designer.
using System.Windows.Forms.Design;

namespace Infragistics.Win.Misc.Design
{
	public class UltraExpandableGroupBoxDesigner : ParentControlDesigner
	{
	}
}
