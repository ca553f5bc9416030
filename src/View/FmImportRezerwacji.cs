/*
 * Drives a bulk reservation import from a CSV file in three user steps: choose a path, import it,
 * then book. Import asks ImportService to parse the file into rows, and GetOrders groups those
 * rows into ImportOrder objects with contractors looked up by NIP before the list is filled.
 * Booking validates the orders and calls ImportService.BookOrder once per order, with the chosen
 * warehouse and shortage option. The handlers share _filePath, _orders, contractorTech and
 * importResults, which collects every summary line that is shown in lbResult and can be saved to a
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ImportRezerwacji.Entity;
using ImportRezerwacji.Helpers;
using ImportRezerwacji.Logic;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;

namespace ImportRezerwacji.View
{
    public partial class FmImportRezerwacji : SelroTro.ModulBazowy.FmModulBazowy
    {
        OrderImportHelpers importHelper;
        ImportService importService;
        ContractorServiceHelper contractorService;
        ViewBuilder viewBuilder;
        List<ImportOrderRow> importOrders;
        List<ImportOrder> _orders;
        /// <summary>
        /// Summary lines for the current run; ClearInstances resets it to a single header line, and
        /// both import and booking append to it.
        /// </summary>
        List<string> importResults;
        /// <summary>
        /// The technical contractor used for orders without a 10-digit NIP; it is loaded at startup
        /// and can be replaced through btnContractor.
        /// </summary>
        CLKontrahent contractorTech;
        string _filePath = "";

        /// <summary>
        /// Sets only the module metadata and does not build the controls or the services.
        /// </summary>
        public FmImportRezerwacji()
        {
            KonstruktorModulu();
        }

        /// <summary>
        /// InitializeComponent must run before ClearInstances and BuildColumns, which use clvOrders.
        /// ClearInstances must run before GetTechnicalFromSettings, which needs contractorService.
        /// </summary>
        public FmImportRezerwacji(object o)
        {
            KonstruktorModulu();
            InitializeComponent();
            ClearInstances();
            viewBuilder.BuildColumns(clvOrders, ViewBuilder.ListType.ORDER);
            GetWarehouseList();
            GetTechnicalFromSettings();
        }

        #region init

        /// <summary>
        /// Recreates every helper and service and drops the built orders; importOrders and
        /// contractorTech are left unchanged.
        /// </summary>
        private void ClearInstances()
        {
            importResults = new List<string>() { "Zbiorczy import rezerwacji" };
            importHelper = new OrderImportHelpers();
            viewBuilder = new ViewBuilder();
            importService = new ImportService();
            contractorService = new ContractorServiceHelper();
            _orders = null;
        }

        private void KonstruktorModulu()
        {
            base.Nazwa = "Import Rezerwacji";
            base.Opis = "Zbiorczy import rezerwacji";
            base.Wersja = "1.0";
            base.Instalacja = true;
            base.TypModulu = "Menu";
            base.Ikona = base.ListaIkon["Zamowienia"];
        }

        #endregion

        #region event

        /// <summary>
        /// An empty path from the picker leaves the current state alone; otherwise the table and
        /// summary are reset and Import is enabled again for the new file.
        /// </summary>
        private void btnPath_Click(object sender, EventArgs e)
        {
            string path = importHelper.GetFilePath();
            if (path != "")
            {
                txtPath.Text = path;
                _filePath = path;
                importOrders = new List<ImportOrderRow>();
                _orders = null;
                viewBuilder.ClearTable(clvOrders);
                lbResult.Visible = false;
                btnResult.Enabled = false;
                btnResult.Text = "Pokaż podsumowanie";
                // The Tag holds the next action of btnResult: true means the next click shows the
                // summary.
                btnResult.Tag = true;
                btnSaveResult.Enabled = false;
                btnImport.Enabled = true;
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            if (_filePath.Length == 0 || _filePath == null)
            {
                MessageBox.Show("Proszę wybrać plik z danymi.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var progBarr = new FmProgressMaly("Trwa analiza danych z pliku...", false, FormBorderStyle.FixedSingle);
            progBarr.Pokaz();
            ShowHideResult(false);

            // Runs on each import, so a repeated import starts a fresh summary instead of adding
            // to the previous one.
            ClearInstances();
            lbResult.Items.Clear();
            lbResult.Refresh();

            // A null result means the file could not be processed; the messages from
            // GetImportResults are appended in both cases.
            importOrders = importService.GetImportData(_filePath);
            importResults.AddRange(importService.GetImportResults());

            // On failure only the summary is shown, and the order table stays empty.
            if (importOrders == null)
            {
                btnResult.Enabled = true;
                btnSaveResult.Enabled = true;
                lbResult.Items.AddRange(importResults.ToArray());
                ShowHideResult(true);
                progBarr.Zamknij();

                MessageBox.Show("Błąd podczas przetwarzania pliku. Zobacz podsumowanie.", "Błąd danych", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            _orders = GetOrders();
            viewBuilder.FillList(clvOrders, _orders);
            progBarr.Zamknij();
            btnBookOrder.Enabled = true;
            // Import stays disabled until a new path is picked or the form is cleared.
            btnImport.Enabled = false;
        }

        /// <summary>
        /// The anonymous-type key compares NIP, remarks and document type together, so two rows
        /// with the same NIP but remarks "A" and "B" become two orders. A NIP of exactly 10
        /// characters triggers a contractor lookup; any other length, such as an empty one, makes
        /// the order Technical with no contractor list and the label "Techniczny". Articles are
        /// added in row order.
        /// </summary>
        private List<ImportOrder> GetOrders()
        {
            List<ImportOrder> olist = new List<ImportOrder>();
            var orders = importOrders.GroupBy(g => new { Nip = g.Nip, Uwagi = g.Uwagi, Docelowo = g.Docelowo });

            foreach (var order in orders)
            {
                var contractorData = (order.Key.Nip.Length == 10) ? contractorService.GetContractor(order.Key.Nip) : new KeyValuePair<ContractorType, List<CLKontrahent>>(ContractorType.Technical, null);
                ImportOrder o = new ImportOrder();
                o.Contractors = contractorData.Value;
                o.Nip = (order.Key.Nip.Length == 10) ? order.Key.Nip : "Techniczny";
                o.ContractorType = contractorData.Key;
                o.Remarks = order.Key.Uwagi;
                o.Destiny = order.Key.Docelowo;

                o.Articles = new List<ArticleImport>();
                foreach (var a in order)
                {
                    o.Articles.Add(importHelper.GetArticle(a.Prefiks, a.Indeks, a.Ilosc, a.Cena));
                }
                olist.Add(o);
            }
            return olist;
        }

        private void btnContractor_Click(object sender, EventArgs e)
        {
            // A null result means no contractor was picked; the label then shows "brak", but the
            // stored setting is not overwritten.
            contractorTech = importHelper.GetContractor();
            if (contractorTech != null)
                new ZWInne().ZapiszWartoscUstawienia("techniczny_rezimp_id", contractorTech.Kontr_id.ToString());
            lblContractor.Text = (contractorTech != null) ? contractorTech.Nazwa : "brak";
        }

        private void clvOrders_DoubleClick(object sender, EventArgs e)
        {
            // The cast expects the row Tag to hold the ImportOrder for that row.
            if (clvOrders.SelectedItems.Count != 1) return;
            var frm = new FmSzczegolyZamowienia((ImportOrder)this.clvOrders.SelectedItems[0].Tag);
            frm.Show();
        }

        private void GetWarehouseList()
        {
            var magazyny = GetWarehouses();
            if (magazyny.Count > 0)
            {
                // The dictionary entries are KeyValuePairs, so the combo shows Value (the name)
                // while SelectedValue yields Key, the warehouse number passed to BookOrder. With
                // no active warehouses the combo is left unbound.
                ComboboxMagazyn.DataSource = new BindingSource(magazyny, null);
                ComboboxMagazyn.DisplayMember = "Value";
                ComboboxMagazyn.ValueMember = "Key";
                ComboboxMagazyn.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Only active warehouses of the current branch are used; a repeated warehouse number would
        /// make Dictionary.Add throw.
        /// </summary>
        private Dictionary<int, string> GetWarehouses()
        {
            var magazyny = CLListaFilii.AkutalnaFilia.ListaMagazynow.Where(x => x.Aktywny == true).ToList();
            var mag_dict = new Dictionary<int, string>();
            foreach (var m in magazyny)
            {
                mag_dict.Add(m.NrMagazynu, m.Nazwa);
            }
            return mag_dict;
        }

        private void btnBookOrder_Click(object sender, EventArgs e)
        {
            if (_orders == null || _orders.Count == 0)
            {
                MessageBox.Show("Brak danych do utworzenia rezerwacji.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The checks run in order: any orders at all, then a technical contractor if some
            // order needs one, then a choice in every contractor combo.
            if (_orders.Any(o => o.ContractorType == ContractorType.Technical) && contractorTech == null)
            {
                MessageBox.Show("Aby kontynuować musisz wybrać kontrahenta tehnicznego.", "Brak kontrahenta", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // This check looks at all combos, not just those of the orders that have several
            // contractors.
            if (_orders.Any(o => o.Contractors?.Count > 1) && clvOrders.Controls.OfType<ContractorCombo>().Any(c => c.SelectedIndex == -1))
            {
                MessageBox.Show("Numer NIP przypisany jest do więcej niż jednego kontrahenta. \n Proszę wybrać z listy odpowiednią opcję.", "Brak danych", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var progBarr = new FmProgressMaly("Trwa tworzenie rezerwacji. Proszę czekać...", false, FormBorderStyle.FixedSingle);
            progBarr.Pokaz();
            importResults.Add("--==Rezerwacja==--");
            importResults.Add("");

            foreach (var item in _orders)
            {
                // An order with no contractor for its NIP is not booked; each of its articles is
                // written to the summary as a CSV-style line with a warning appended.
                if (item.ContractorType == ContractorType.CantFind)
                {
                    importResults.Add("---== Wynik rezerwacji ==---");
                    item.Articles.ForEach(
                        t =>
                        {
                            importResults.Add(importService.CreateLine(t, item.Remarks, item.Destiny, item.Nip) + ";Nie znaleziono kontrahenta o podanym numerze NIP. REZERWACJA NIE ZOSTANIE WYKONANA !!!");

                        });

                    importResults.Add("");

                    continue;
                }

                // A technical order gets a one-item list, so contractorIndex stays 0 for it.
                if (item.ContractorType == ContractorType.Technical)
                {
                    item.Contractors = new List<CLKontrahent>();
                    item.Contractors.Add(contractorTech);
                }

                // An order with an empty contractor list is skipped here without adding any
                // summary line.
                if (item.Contractors == null || item.Contractors.Count == 0) continue;

                int contractorIndex = 0;
                // The combo for an order is found by its NIP, remarks and document type, and its
                // selected index picks the contractor from item.Contractors. The check above
                // ensures that no combo is left unselected.
                if (item.Contractors.Count > 1)
                    contractorIndex = clvOrders.Controls.OfType<ContractorCombo>().FirstOrDefault(c => c.Nip == item.Nip && c.Remarks == item.Remarks && c.Destiny == item.Destiny).SelectedIndex;

                // The three flags come from gbBrak, which the designer hides, so the default
                // choice rbZamowienieOczekujace is the one sent.
                var res = importService.BookOrder(item, contractorIndex, rbZamowienieOczekujace.Checked, rbSprzedazUtracona.Checked, rbBezAkcji.Checked, (int)ComboboxMagazyn.SelectedValue);
                if (res.Count > 0)
                {
                    importResults.AddRange(res);
                }
            }
            progBarr.Zamknij();

            MessageBox.Show("Import został zakończony. ", "Koniec importu", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // The list box is rebuilt from the whole summary, so the import messages come before
            // the booking results.
            lbResult.Items.Clear();
            importResults.ForEach(res =>
            {
                lbResult.Items.Add(res);
            });

            // Booking stays disabled until the next import or until the form is cleared.
            btnBookOrder.Enabled = false;
            btnResult.Enabled = true;
            btnSaveResult.Enabled = true;
            ShowHideResult(true);
        }

        /// <summary>
        /// If no technical contractor is found, the label keeps the designer text "Brak".
        /// </summary>
        private void GetTechnicalFromSettings()
        {
            CLKontrahent technical = contractorService.GetTechnicalContractor();
            if (technical != null)
            {
                contractorTech = technical;
                lblContractor.Text = technical.Nazwa;
            }
        }

        private void btnResult_Click(object sender, EventArgs e)
        {
            if ((Boolean)btnResult.Tag)
            {
                ShowHideResult(true);
            }
            else
            {
                ShowHideResult(false);
            }
        }

        private void btnSaveResult_Click(object sender, EventArgs e)
        {
            // Separators in the current time text are replaced with underscores to get a valid
            // file name; for example 14:05:09 becomes 14_05_09. Any file with the same name is
            // overwritten.
            string path = CLOgolne.SciezkaRaportow + @"\ImportResult-" + DateTime.Now.ToString().Replace(".", "_").Replace("/", "_").Replace("-", "_").Replace(":", "_") + ".txt";
            var wr = new System.IO.StreamWriter(path, false, System.Text.Encoding.Default);
            foreach (var i in importResults)
            {
                wr.WriteLine(i);
            }
            wr.Close();
            Teksty.Informacja("Import zakończony. Utworzono plik z rozbieżnościami: " + path);
        }

        /// <summary>
        /// lbResult lies over clvOrders at the same position and size, so showing it hides the
        /// order table. The Tag and Text are flipped so the next click of btnResult does the
        /// opposite.
        /// </summary>
        private void ShowHideResult(Boolean show)
        {
            if (show == true)
            {
                lbResult.Visible = true;
                btnResult.Tag = false;
                btnResult.Text = "Ukryj podsumowanie";
            }
            else
            {
                lbResult.Visible = false;
                btnResult.Tag = true;
                btnResult.Text = "Pokaż podsumowanie";
            }
        }

        private void btnNewImport_Click(object sender, EventArgs e)
        {
            ShowHideResult(false);
            ClearInstances();
            viewBuilder.ClearTable(clvOrders);
            lbResult.Items.Clear();
            _filePath = "";
            lbResult.Refresh();
            // Book is enabled again even though _orders is now null; pressing it before a new
            // import only shows the no-data message. The technical contractor and the warehouse
            // choice are kept.
            btnBookOrder.Enabled = true;
            btnSaveResult.Enabled = false;
            btnImport.Enabled = true;
            txtPath.Text = string.Empty;
        }
        #endregion
    }
}
