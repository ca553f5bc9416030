using System.Windows.Forms;

namespace ImportRezerwacji.Helpers
{
	/// <summary>
	/// Combo box that also holds the NIP, remarks and document type of the order it belongs to.
	/// </summary>
	public class ContractorCombo : ComboBox
	{
		public string Nip { get; set; }

		public string Remarks { get; set; }

		public string Destiny { get; set; }
	}
}
