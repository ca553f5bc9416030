/*
 * Builds the columns and rows of the order list and of the details list. BuildColumns adds headers
 * and widths from one of two dictionaries, and the ColumnOrder positions used by FillList must
 * follow that order. Each order row keeps its ImportOrder in Tag. The contractor column gets a
 * control: a ContractorCombo when several contractors match, otherwise a label whose text and
 * colour come from ContractorType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ImportRezerwacji.Entity;
using ImportRezerwacji.Helpers;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace ImportRezerwacji.View
{
	public class ViewBuilder
	{
		/// <summary>
		/// Subitem positions; they must follow the order of OrderColumns.
		/// </summary>
		private enum ColumnOrder
		{
			NIP,
			QUANTITY,
			REMARK,
			DESTINY,
			CONTRACTOR
		}

		internal enum ListType
		{
			ORDER,
			DETAILS
		}

		/// <summary>
		/// Header text mapped to column width in pixels.
		/// </summary>
		private Dictionary<string, int> OrderColumns = new Dictionary<string, int>
		{
			{ "Kontrahent(NIP)", 100 },
			{ "Ilość pozycji", 80 },
			{ "Uwagi", 250 },
			{ "Docelowo", 80 },
			{ "Dane kontrahenta", 360 }
		};

		private Dictionary<string, int> DetailsColumns = new Dictionary<string, int>
		{
			{ "Prefiks", 100 },
			{ "Indeks", 100 },
			{ "Nazwa", 250 },
			{ "Ilość", 80 },
			{ "Cena", 100 }
		};

		/// <summary>
		/// More than one contractor gives a combo. New and Exists read contractorData[0], so for
		/// those types the list must be non-null and non-empty.
		/// </summary>
		private Control GetControl(List<CLKontrahent> contractorData, ContractorType contractorType, string remarks, string destiny)
		{
			if (contractorData != null && contractorData.Count > 1)
			{
				return GetComboBox(contractorData, remarks, destiny);
			}
			Label label = new Label
			{
				Height = 25,
				Width = 350,
				BackColor = Color.Transparent,
				TextAlign = ContentAlignment.MiddleCenter,
				FlatStyle = FlatStyle.Standard,
				AutoSize = false,
				AutoEllipsis = true,
				UseCompatibleTextRendering = true
			};
			switch (contractorType)
			{
			case ContractorType.New:
			{
				label.ForeColor = Color.Blue;
				// New removes every newline, carriage return and tab, while Exists only trims them
				// at the ends, plus trailing spaces. So "Firma\nX\t" shows as "FirmaX" for New and
				// "Firma\nX" for Exists.
				label.Text = contractorData[0].Nazwa.Replace("\n", "").Replace("\r", "")
					.Replace("\t", "");
				break;
			}
			case ContractorType.Exists:
			{
				label.Text = contractorData[0].Nazwa.Trim('\n', '\r', '\t').TrimEnd('\n', '\r', '\t', ' ');
				break;
			}
			case ContractorType.Technical:
				label.Text = "Kontrahent Techniczny";
				break;
			case ContractorType.NotSaved:
				label.ForeColor = Color.Red;
				label.Text = "Błąd zapisu kontrahenta!";
				break;
			case ContractorType.CantFind:
				label.ForeColor = Color.Red;
				label.Text = "Nie znaleziono kontrahenta o tym numerze NIP";
				break;
			// Covers every other ContractorType value.
			default:
				label.ForeColor = Color.Red;
				label.Text = "Wystąpił nieokreślony błąd importu";
				break;
			}
			return label;
		}

		/// <summary>
		/// The combo keeps the NIP, remarks and document type, so the chosen contractor can be matched
		/// back to its order.
		/// </summary>
		private ContractorCombo GetComboBox(List<CLKontrahent> contractorData, string remarks, string destiny)
		{
			ContractorCombo combo = new ContractorCombo
			{
				Height = 18,
				Width = 352,
				FormattingEnabled = false,
				Sorted = false,
				Nip = contractorData[0].Nipx,
				Remarks = remarks,
				Destiny = destiny
			};
			// Each item is the name followed directly by FiliaGlowna. With Sorted false, item
			// index equals the contractor's position in contractorData.
			contractorData.ForEach(delegate(CLKontrahent cd)
			{
				combo.Items.Add(cd.Nazwa + cd.FiliaGlowna);
			});
			// Nothing is preselected, and the prompt text is shown until the user picks an item.
			combo.SelectedIndex = -1;
			combo.Text = "Wybierz kontrahenta";
			return combo;
		}

		internal void BuildColumns(ContainerListView containerListView, ListType listType)
		{
			// Any list type other than ORDER gets the details columns.
			Dictionary<string, int> dictionary = ((listType == ListType.ORDER) ? OrderColumns : DetailsColumns);
			containerListView.Columns.Clear();
			dictionary.ToList().ForEach(delegate(KeyValuePair<string, int> c)
			{
				containerListView.Columns.Add(c.Key, c.Value, ContentAlignment.MiddleCenter);
			});
		}

		internal void FillList(ContainerListView containerListView, List<ImportOrder> orders)
		{
			FmProgressMaly fmProgressMaly = new FmProgressMaly();
			fmProgressMaly.Pokaz();
			containerListView.BeginUpdate();
			containerListView.Items.Clear();
			// orders must not be null, because it is enumerated directly.
			foreach (ImportOrder order in orders)
			{
				ContainerListViewItem item = containerListView.Items.Add("");
				item.Tag = order;
				item.SubItems[(int)ColumnOrder.NIP].Text = order.Nip;
				// A null article list is shown as 0 items.
				item.SubItems[(int)ColumnOrder.QUANTITY].Text = ((order.Articles != null) ? order.Articles.Count.ToString() : "0");
				item.SubItems[(int)ColumnOrder.REMARK].Text = order.Remarks;
				item.SubItems[(int)ColumnOrder.DESTINY].Text = order.Destiny;
				item.SubItems[(int)ColumnOrder.CONTRACTOR].ItemControl = GetControl(order.Contractors, order.ContractorType, order.Remarks, order.Destiny);
			}
			containerListView.EndUpdate();
			fmProgressMaly.Zamknij();
		}

		/// <summary>
		/// Removes the rows but keeps the columns.
		/// </summary>
		internal void ClearTable(ContainerListView containerListView)
		{
			containerListView.BeginUpdate();
			containerListView.Items.Clear();
			containerListView.EndUpdate();
		}
	}
}
