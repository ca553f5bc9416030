/*
 * Drives the reservation-import window through its jobs, one xUnit fact each: the menu entry, the
 * opening state, CSV import and grouping, choosing the technical contractor, order details,
 * booking, and showing, saving and clearing the summary. Each test gets a window from Okno.Otworz,
 * disposes it at the end, and finds its controls by name strings such as clvOrders. The data
 * behind the window is the static in-memory DataSet, which every test in the process shares, so
 * saved settings and bookings made by one test remain for the tests after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImportRezerwacji.Entity;
using ImportRezerwacji.View;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;
using SelroTro.Zwrotnica;
using Xunit;

namespace ImportRezerwacji.Tests
{
    /// <summary>One test for each job of the module, through its window.</summary>
    public class JobTests
    {
        [Fact]
        public void RegistersItsMenuEntry()
        {
            // Program reads the menu entry from an instance made with this parameterless
            // constructor.
            using (FmImportRezerwacji modul = new FmImportRezerwacji())
            {
                Assert.Equal(new object[] { "Import Rezerwacji", "Zbiorczy import rezerwacji", "1.0", true, "Menu" },
                    new object[] { modul.Nazwa, modul.Opis, modul.Wersja, modul.Instalacja, modul.TypModulu });
                Assert.NotNull(modul.Ikona);
            }
        }

        [Fact]
        public void OpensWithOrderColumnsActiveWarehousesAndTechnicalContractor()
        {
            // The expected name comes from the saved setting at run time, so the check still holds
            // after ChoosesAndSavesTheTechnicalContractor has changed that setting in the shared
            // data.
            string techniczny = CLKontrahent.ZaladujKontrahenta(int.Parse(new ZWInne().OdczytajWartoscUstawienia("techniczny_rezimp_id"))).Nazwa;
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                // The row strings in the later tests follow this column order.
                Assert.Equal(new[] { "Kontrahent(NIP)", "Ilość pozycji", "Uwagi", "Docelowo", "Dane kontrahenta" },
                    Okno.Pole<ContainerListView>(okno, "clvOrders").Columns.Cast<ColumnHeader>().Select(c => c.Text));
                ComboBox magazyny = Okno.Pole<ComboBox>(okno, "ComboboxMagazyn");
                // GetItemText gives the text the combo box shows, so this checks the displayed
                // names and that exactly these two appear, in this order.
                Assert.Equal(new[] { "Magazyn główny", "Magazyn Poznań" }, Enumerable.Range(0, magazyny.Items.Count).Select(i => magazyny.GetItemText(magazyny.Items[i])));
                Assert.Equal(techniczny, Okno.Pole<Label>(okno, "lblContractor").Text);
            }
        }

        [Fact]
        public void ImportsOneOrderPerNipRemarksAndDestinyWithItsContractor()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                // Fields run prefix;index;price;quantity;remarks;destiny;NIP. The details test
                // confirms this: FIL;1001;25;3 lists quantity 3 and price 25.
                Assert.Null(Okno.Importuj(okno, Okno.Naglowek,
                    "FIL;1001;25;1;Pilne;F;5260001111",
                    "FIL;1002;40;1;Pilne;F;5260001111",
                    "FIL;1001;25;1;;F;5260001111",
                    "FIL;1001;25;1;Pilne;G;5260001111",
                    "FIL;1001;25;1;;F;7770002222",
                    "FIL;1001;25;1;;F;6340003333",
                    "FIL;1001;25;1;;F;8990004444",
                    "FIL;1001;25;1;;G;"));
                // Orders group on NIP, remarks and destiny together. The first two lines share all
                // three and make one order of 2 items. The third line has no remarks and the
                // fourth has destiny G, so each starts its own order. An empty remarks cell leaves
                // two spaces between the joined columns, and an empty NIP shows as Techniczny.
                Assert.Equal(new[] { "5260001111 2 Pilne F", "5260001111 1  F", "5260001111 1 Pilne G", "7770002222 1  F", "6340003333 1  F", "8990004444 1  F", "Techniczny 1  G" },
                    Okno.Wiersze(okno, "clvOrders", 4));
                // The cell controls are the container's children other than the inner ListView.
                // Sorting by Top puts them in row order.
                Control[] kontrahenci = Okno.Pole<ContainerListView>(okno, "clvOrders").Controls.Cast<Control>().Where(c => !(c is ListView)).OrderBy(c => c.Top).ToArray();
                // 7770002222 gets a combo box to choose from and 8990004444 a not-found message.
                // The order with no NIP gets the technical contractor.
                Assert.Equal(new[] { "Hurtownia Elektro Sp. z o.o.", "Hurtownia Elektro Sp. z o.o.", "Hurtownia Elektro Sp. z o.o.", "Wybierz kontrahenta", "Firma Transportowa Kowalski", "Nie znaleziono kontrahenta o tym numerze NIP", "Kontrahent Techniczny" },
                    kontrahenci.Select(c => c.Text));
                // Both contractors that share NIP 7770002222 are offered.
                Assert.Equal(new[] { "Auto-Części Nowak(centrala)", "Auto-Części Nowak(oddział Poznań)" }, ((ComboBox)kontrahenci[3]).Items.Cast<string>());
            }
        }

        [Fact]
        public void ChoosesAndSavesTheTechnicalContractor()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                // The callback works on the dialog that the button opens. It must select a row and
                // press the dialog's only button itself.
                Okno.Kliknij(okno, "btnContractor", dialog =>
                {
                    ListBox kontrahenci = dialog.Controls.OfType<ListBox>().Single();
                    // Id 2 is Hurtownia Elektro Sp. z o.o., as the label check below shows.
                    kontrahenci.SelectedItem = kontrahenci.Items.Cast<CLKontrahent>().Single(k => k.Kontr_id == 2);
                    dialog.Controls.OfType<Button>().Single().PerformClick();
                });
                Assert.Equal("Hurtownia Elektro Sp. z o.o.", Okno.Pole<Label>(okno, "lblContractor").Text);
                // The choice is stored at once, as text, in the shared setting.
                Assert.Equal("2", new ZWInne().OdczytajWartoscUstawienia("techniczny_rezimp_id"));
            }
        }

        [Fact]
        public void ShowsTheArticlesOfADoubleClickedOrder()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                Okno.Importuj(okno, Okno.Naglowek, "FIL;1001;25;3;;F;5260001111", "XXX;9999;10;1;;F;5260001111");
                ContainerListView zamowienia = Okno.Pole<ContainerListView>(okno, "clvOrders");
                zamowienia.Controls.OfType<ListView>().Single().Items[0].Selected = true;
                // OnDoubleClick is protected on Control, so reflection raises it from outside.
                // This acts on the row selected on the inner ListView just above.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(zamowienia, new object[] { EventArgs.Empty });
                // Single asserts that exactly one details window is open. Disposing it keeps it
                // out of OpenForms for later tests.
                using (Form szczegoly = Application.OpenForms.OfType<FmSzczegolyZamowienia>().Single())
                {
                    // The columns are prefix, index, name, quantity and price. The unknown article
                    // XXX 9999 has no name, hence the double space.
                    Assert.Equal(new[] { "FIL 1001 Filtr oleju 3 25", "XXX 9999  1 10" }, Okno.Wiersze(szczegoly, "clvDetails", 5));
                }
                // An order with no items must give an empty list.
                using (Form pusty = new FmSzczegolyZamowienia(new ImportOrder()))
                {
                    Assert.Empty(Okno.Wiersze(pusty, "clvDetails", 5));
                }
            }
        }

        [Fact]
        public void BooksTheOrdersInTheChosenWarehouse()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                // There are two orders: four of KLO 2001 for 5260001111, and one with no NIP,
                // which falls to the technical contractor.
                Okno.Importuj(okno, Okno.Naglowek, "KLO;2001;120;4;;F;5260001111", "KLO;2001;120;1;Sklep;G;");
                // The booking is made in the warehouse whose value is 2, not the first one listed.
                Okno.Pole<ComboBox>(okno, "ComboboxMagazyn").SelectedValue = 2;
                Assert.Equal("Koniec importu", Okno.Kliknij(okno, "btnBookOrder"));
                // Only the lines from the reservation header onwards are compared. There is one
                // Rezerwacja OK block per order, so both orders were booked.
                Assert.Equal(new[] { "--==Rezerwacja==--", "", "---== Wynik rezerwacji ==---", "Rezerwacja OK", "", "---== Wynik rezerwacji ==---", "Rezerwacja OK", "" },
                    Okno.Podsumowanie(okno).SkipWhile(l => l != "--==Rezerwacja==--"));
            }
        }

        [Fact]
        public void ShowsAndHidesTheSummary()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                Okno.Importuj(okno, "PREFIKS;INDEKS");
                ListBox podsumowanie = Okno.Pole<ListBox>(okno, "lbResult");
                Assert.True(podsumowanie.Visible);
                // The first click hides the list and relabels the button. The second click shows
                // the list again.
                Okno.Kliknij(okno, "btnResult");
                Assert.False(podsumowanie.Visible);
                Assert.Equal("Pokaż podsumowanie", Okno.Pole<Button>(okno, "btnResult").Text);
                Okno.Kliknij(okno, "btnResult");
                Assert.True(podsumowanie.Visible);
            }
        }

        [Fact]
        public void SavesTheSummaryInTheReportsFolder()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                Okno.Importuj(okno, "PREFIKS;INDEKS");
                // The reports folder lies in the temp directory and keeps files from earlier runs.
                // The files present before saving are therefore noted, so the new file is found as
                // the single one added.
                string[] przed = Directory.GetFiles(CLOgolne.SciezkaRaportow);
                Assert.Equal("Informacja", Okno.Kliknij(okno, "btnSaveResult"));
                string plik = Directory.GetFiles(CLOgolne.SciezkaRaportow, "ImportResult-*.txt").Except(przed).Single();
                Assert.Equal(Okno.Podsumowanie(okno), File.ReadAllLines(plik));
            }
        }

        [Fact]
        public void ClearsForANewImport()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                // 7770002222 puts a combo box in a cell, so clearing has a control to remove.
                Okno.Importuj(okno, Okno.Naglowek, "FIL;1001;25;1;;F;7770002222");
                Okno.Kliknij(okno, "btnNewImport");
                // Only the inner ListView is left, so every cell control was removed, not just
                // hidden.
                Assert.Equal(new[] { "ListView" }, Okno.Pole<ContainerListView>(okno, "clvOrders").Controls.Cast<Control>().Select(c => c.GetType().Name));
                Assert.Empty(Okno.Wiersze(okno, "clvOrders", 5));
                Assert.Equal("", Okno.Pole<TextBox>(okno, "txtPath").Text);
                Assert.Equal("Brak danych", Okno.Kliknij(okno, "btnBookOrder"));
            }
        }
    }
}
