using System.Collections.Generic;
using System.Windows.Forms;

namespace Nova1200
{
	public partial class frmPartCatalog : Form
	{
		/// <summary>
		/// The catalog screen's mode: showing the list, editing a part or adding one.
		/// </summary>
		private enum eFormState
		{
			List,
			Edit,
			Add
		}
	}
}
