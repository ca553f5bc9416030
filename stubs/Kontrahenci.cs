// Stand-in for the ERP host's contractor windows: the add/edit form that saves a company of the
// public registry as a new contractor, and the dialog that chooses a contractor.
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne.ClientAPI.Domain;

namespace SelroTro.Kontrahenci
{
    public class FmDodajEdytujKontr : Form
    {
        private FirmBir firma;
        private string nip;

        /// <summary>The stand-in only adds contractors, so the arguments for editing change nothing.</summary>
        public FmDodajEdytujKontr(int kontr_id, bool edycja, decimal limit, bool zablokowany)
        {
        }

        public void SetFirmBir(FirmBir firmBir, string nip)
        {
            firma = firmBir;
            this.nip = nip;
        }

        /// <summary>Saves the company as a contractor in the first exchange-rate currency and
        /// returns its new id.</summary>
        public int SaveNewContractor()
        {
            DataTable kontrahenci = Baza.Dane.Tables["Kontrahenci"];
            int id = Baza.Wiersze("Kontrahenci").Max(k => Baza.Int(k, "Kontr_id")) + 1;
            kontrahenci.Rows.Add(id, firma.Nazwa, nip, "", Baza.Wiersze("Kursy").First()["Nr_waluty"], false);
            return id;
        }
    }

    public class FmWyborKontr : Form
    {
        private readonly ListBox lista = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Nazwa" };

        /// <summary>Lists every contractor, with the one of id kontr_id selected.</summary>
        public FmWyborKontr(int kontr_id)
        {
            Text = "Wybór kontrahenta";
            StartPosition = FormStartPosition.CenterParent;
            foreach (int id in Baza.Wiersze("Kontrahenci").Select(k => Baza.Int(k, "Kontr_id")))
            {
                lista.Items.Add(CLKontrahent.ZaladujKontrahenta(id));
            }
            lista.SelectedItem = lista.Items.Cast<CLKontrahent>().FirstOrDefault(k => k.Kontr_id == kontr_id);
            Button wybierz = new Button { Text = "Wybierz", Dock = DockStyle.Bottom };
            wybierz.Click += Wybierz;
            lista.DoubleClick += Wybierz;
            Controls.Add(lista);
            Controls.Add(wybierz);
        }

        private void Wybierz(object sender, EventArgs e)
        {
            if (lista.SelectedItem != null)
            {
                DialogResult = DialogResult.OK;
            }
        }

        public CLKontrahent ZwrocWybranegoKontrahenta()
        {
            return (CLKontrahent)lista.SelectedItem;
        }
    }
}
