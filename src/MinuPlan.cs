using System.Windows.Forms;

namespace Minum
{
	/// <summary>
	/// Description of MinuPlan.
	/// </summary>
	public partial class MinuPlan
	{
	}
}
