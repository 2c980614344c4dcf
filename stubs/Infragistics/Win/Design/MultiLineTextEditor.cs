// Stand-in for Infragistics.Win.Design.MultiLineTextEditor (Infragistics is served by no registry
// here): the design-time editor named on text properties.
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	public class MultiLineTextEditor : UITypeEditor
	{
	}
}
