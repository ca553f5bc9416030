using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImportRezerwacji.View;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImportRezerwacji.Tests
{
    /// <summary>Drives the module's window as the host opens it: clicks, fields and the modal
    /// dialogs that its jobs show.</summary>
    internal static class Okno
    {
        internal const string Naglowek = "PREFIKS;INDEKS;CENA;ILOSC;UWAGI;DOCELOWO;NIP";

        internal static FmImportRezerwacji Otworz()
        {
            FmImportRezerwacji okno = new FmImportRezerwacji(null);
            okno.Show();
            Application.DoEvents();
            return okno;
        }

        internal static T Pole<T>(Form okno, string nazwa) where T : Control
        {
            return (T)okno.Controls.Find(nazwa, true).Single();
        }

        /// <summary>Clicks the button; a modal dialog that the click shows is passed to wDialogu, or
        /// closed. Returns the dialog's title, or null when none was shown.</summary>
        internal static string Kliknij(Form okno, string przycisk, Action<Form> wDialogu = null)
        {
            string tytul = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (dialog == null)
                        return;
                    timer.Stop();
                    tytul = dialog.Text;
                    (wDialogu ?? (d => d.Close()))(dialog);
                };
                timer.Start();
                Pole<Button>(okno, przycisk).PerformClick();
            }
            Application.DoEvents();
            return tytul;
        }

        /// <summary>Imports the lines as a CSV file, as if it had been chosen with "...".</summary>
        internal static string Importuj(Form okno, params string[] linie)
        {
            typeof(FmImportRezerwacji).GetField("_filePath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(okno, Plik(linie));
            return Kliknij(okno, "btnImport");
        }

        internal static string Plik(params string[] linie)
        {
            string sciezka = Path.GetTempFileName();
            File.WriteAllLines(sciezka, linie);
            return sciezka;
        }

        /// <summary>The rows of a list, each as the text of its first columns joined by spaces.</summary>
        internal static string[] Wiersze(Form okno, string lista, int kolumny)
        {
            return Pole<Control>(okno, lista).Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                .Select(w => string.Join(" ", w.SubItems.Cast<ListViewItem.ListViewSubItem>().Take(kolumny).Select(k => k.Text))).ToArray();
        }

        internal static string[] Podsumowanie(Form okno)
        {
            return Pole<ListBox>(okno, "lbResult").Items.Cast<string>().ToArray();
        }
    }
}
