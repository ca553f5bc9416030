// Stand-in for the ERP host's common tools: the small progress window, message boxes, the
// reports folder, the settings' conversion, and a local replacement for the public company
// registry's client, which looks the NIP up in the stand-in's database instead of the server.
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelroTro.Ogolne.ClientAPI.Domain;

namespace SelroTro.Ogolne
{
    public class FmProgressMaly : Form
    {
        public FmProgressMaly()
            : this("Proszę czekać...", false, FormBorderStyle.FixedSingle)
        {
        }

        /// <summary>The stand-in offers no cancel button, so anuluj changes nothing.</summary>
        public FmProgressMaly(string tekst, bool anuluj, FormBorderStyle ramka)
        {
            Text = tekst;
            FormBorderStyle = ramka;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 40);
            ShowInTaskbar = false;
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Fill });
        }

        public void Pokaz()
        {
            Show();
            Refresh();
        }

        public void Zamknij()
        {
            Close();
        }
    }

    public static class Teksty
    {
        public static void Informacja(string tekst)
        {
            MessageBox.Show(tekst, "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    public static class CLOgolne
    {
        public static string SciezkaRaportow => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Raporty")).FullName;
    }

    public static class Rozszerzenia
    {
        public static int ToInt(this string tekst)
        {
            return int.Parse(tekst);
        }
    }

    public class ApiClient
    {
        /// <summary>Calls znaleziono with the registry's company of this NIP, else blad, before it
        /// returns.</summary>
        public void GetFirmRequestAsync(string nip, Action<FirmBir> znaleziono, Action<string> blad)
        {
            DataRow firma = Baza.Wiersze("Rejestr").FirstOrDefault(f => f["Nip"].ToString() == nip);
            if (firma == null)
            {
                blad("Brak w rejestrze podmiotu o numerze NIP " + nip);
                return;
            }
            znaleziono(new FirmBir { Nazwa = firma["Nazwa"].ToString() });
        }
    }
}

namespace SelroTro.Ogolne.ClientAPI.Domain
{
    public class FirmBir
    {
        public string Nazwa { get; set; }
    }
}
