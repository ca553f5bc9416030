/*
 * Checks the import's rules through ImportService, ImportValidation and the window that the Okno
 * helpers drive. A refused file makes GetImportData return null, and its reasons are then read
 * from GetImportResults. The window tests first import a CSV and then click btnBookOrder, reading
 * the outcome from the dialog title and from the summary list. The last test clears a stored
 * setting through ZWInne and puts it back in a finally block. It also reads booking rows from a
 * private static DataSet through reflection.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ImportRezerwacji.Helpers;
using ImportRezerwacji.Logic;
using ImportRezerwacji.View;
using SelroTro.Zwrotnica;
using Xunit;

namespace ImportRezerwacji.Tests
{
    /// <summary>The rules that the jobs rest on: the file checks and the booking's lines and
    /// blocks.</summary>
    public class RuleTests
    {
        private const string H = Okno.Naglowek + "\n";

        [Theory]
        [InlineData(null, "Plik nie istnieje.")]
        [InlineData("", "Plik jest pusty lub posiada zły format.")]
        [InlineData(H + "FIL;10\"01;25;1;;F;", "Linia nr 2 : Niedozwolony znak cudzysłowu w polu.")]
        [InlineData("PREFIKS;INDEKS;CENA;UWAGI;DOCELOWO;NIP\nFIL;1001;25;;F;", "Brak obowiązkowej kolumny: ILOSC")]
        [InlineData(Okno.Naglowek + ";KOLOR\nFIL;1001;25;1;;F;;", "Nierozpoznana nazwa kolumny: KOLOR")]
        [InlineData("INDEKS;PREFIKS;CENA;ILOSC;UWAGI;DOCELOWO;NIP\n1001;FIL;25;1;;F;", "Pierwsze dwie kolumny powinny zawierać: prefiks;indeks")]
        [InlineData(H + "FIL;1001;25;1;;F;;", "Linia nr 1 : Zbyt Duża liczba pól w rekordzie.")]
        [InlineData(H + "FIL;1001;25;1;;F", "Linia nr 1 : Zbyt Mała liczba pól w rekordzie.")]
        [InlineData(H + ";1001;25;1;;F;", "Pole PREFIKS nie może być puste")]
        [InlineData(H + "FIL;1001;abc;1;;F;", "Pole CENA posiada błędną wartość")]
        [InlineData(H + "FIL;1001;25;1;;F;12345", "Pole NIP posiada błędną wartość")]
        [InlineData(H + "FIL;1001;25;1;;X;", "Pole DOCELOWO może zawierać tylko litery (\"F\"-> Faktura lub \"G\"-> Paragon)")]
        public void RefusesABadFileWithItsReason(string tresc, string powod)
        {
            // A null content deletes the temp file, so the path names no file, while an empty
            // string leaves an empty file.
            string plik = Path.GetTempFileName();
            if (tresc == null)
                File.Delete(plik);
            else
                File.WriteAllText(plik, tresc);
            ImportService import = new ImportService();
            // A null result is how the import reports a refused file.
            Assert.Null(import.GetImportData(plik));
            Assert.Contains(powod, import.GetImportResults());
        }

        [Fact]
        public void OneValidationChecksFilesInTurn()
        {
            ImportValidation walidacja = new ImportValidation();
            // The same instance checks both files. The first lacks the UWAGI column, and the
            // second, a header with one row, is expected to fail as well.
            Assert.False(walidacja.ValidateData(Okno.Plik("PREFIKS;INDEKS;CENA;ILOSC;DOCELOWO;NIP", "FIL;1001;25;1;F;")).Key);
            Assert.False(walidacja.ValidateData(Okno.Plik(Okno.Naglowek, "FIL;1001;25;1;;F;")).Key);
        }

        [Fact]
        public void ChecksEachLineAtItsOwnPosition()
        {
            ImportService import = new ImportService();
            // The second "FIL;1001" has too few fields, and the repeated header line is read as
            // data, so its CENA field, the text "CENA", is not a number.
            Assert.Null(import.GetImportData(Okno.Plik(Okno.Naglowek, "FIL;1001", "FIL;1001", Okno.Naglowek)));
            Assert.Contains("Linia nr 2 : Zbyt Mała liczba pól w rekordzie.", import.GetImportResults());
            Assert.Contains("Pole CENA posiada błędną wartość", import.GetImportResults());
        }

        [Fact]
        public void ReadsTheRowsUnderAQuotedHeader()
        {
            // Only the header is quoted, yet the row is still read by column name, and CENA and
            // ILOSC come back as decimals (25 and 2).
            var wiersz = new ImportService().GetImportData(Okno.Plik("\"" + Okno.Naglowek.Replace(";", "\";\"") + "\"", "FIL;1001;25;2;Pilne;F;5260001111")).Single();
            Assert.Equal(new object[] { "FIL", "1001", 25m, 2m, "Pilne", "F", "5260001111" },
                new object[] { wiersz.Prefiks, wiersz.Indeks, wiersz.Cena, wiersz.Ilosc, wiersz.Uwagi, wiersz.Docelowo, wiersz.Nip });
        }

        [Fact]
        public void BookingReportsWhatIsNotBookedInFull()
        {
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                // The first row is booked in full and the zero-quantity row brings no message. The
                // remaining rows are expected in the summary, grouped by NIP.
                Okno.Importuj(okno, Okno.Naglowek, "FIL;1001;25;1;;F;5260001111", "KLO;2001;120;100000;;F;5260001111", "ZAR;3001;15;1;;F;5260001111",
                    "XXX;9999;10;1;;F;5260001111", "FIL;1001;25;0;;F;5260001111", "FIL;1001;25;1;;F;8990004444");
                Okno.Kliknij(okno, "btnBookOrder");
                // Each NIP gets its own block, opened by the result heading and closed by an empty
                // line. A NIP with no matching contractor reports the whole block as not booked.
                Assert.Equal(new[]
                {
                    "---== Wynik rezerwacji ==---",
                    "KLO;2001;120;100000;;F;5260001111;Brak wystarczającej ilości artykułu",
                    "ZAR;3001;15;1;;F;5260001111;Brak wystarczającej ilości artykułu",
                    "XXX;9999;10;1;;F;5260001111; Nie znaleziono kartoteki artykułu",
                    "",
                    "---== Wynik rezerwacji ==---",
                    "FIL;1001;25;1;;F;8990004444;Nie znaleziono kontrahenta o podanym numerze NIP. REZERWACJA NIE ZOSTANIE WYKONANA !!!",
                    ""
                }, Okno.Podsumowanie(okno).SkipWhile(l => l != "--==Rezerwacja==--").Skip(2));
            }
        }

        [Fact]
        public void BookingWaitsForTheTechnicalContractorAndEachContractorChoice()
        {
            ZWInne ustawienia = new ZWInne();
            string techniczny = ustawienia.OdczytajWartoscUstawienia("techniczny_rezimp_id");
            // An empty technical contractor id makes the booking stop with the "Brak kontrahenta"
            // dialog.
            ustawienia.ZapiszWartoscUstawienia("techniczny_rezimp_id", "");
            try
            {
                using (FmImportRezerwacji okno = Okno.Otworz())
                {
                    Okno.Importuj(okno, Okno.Naglowek, "FIL;1001;25;1;;G;");
                    Assert.Equal("Brak kontrahenta", Okno.Kliknij(okno, "btnBookOrder"));
                }
            }
            finally
            {
                // Restores the stored setting even when the assertion fails, because the later
                // bookings depend on it.
                ustawienia.ZapiszWartoscUstawienia("techniczny_rezimp_id", techniczny);
            }
            using (FmImportRezerwacji okno = Okno.Otworz())
            {
                Okno.Importuj(okno, Okno.Naglowek, "FIL;1001;25;1;;G;7770002222", "FIL;1001;25;1;;F;7770002222");
                // These rows carry a NIP that matches no contractor, so the first click only shows
                // "Brak danych" and adds a contractor choice for each row.
                Assert.Equal("Brak danych", Okno.Kliknij(okno, "btnBookOrder"));
                // Sorted by Top, so the first choice belongs to the upper row.
                ContractorCombo[] wybory = Okno.Pole<Control>(okno, "clvOrders").Controls.OfType<ContractorCombo>().OrderBy(c => c.Top).ToArray();
                wybory[0].SelectedIndex = 0;
                wybory[1].SelectedIndex = 1;
                DataTable rezerwacje = ((DataSet)typeof(ZWInne).Assembly.GetType("SelroTro.Baza").GetField("Dane", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Tables["Rezerwacje"];
                // Counting the rows first means only the rows this booking adds are compared.
                int przed = rezerwacje.Rows.Count;
                Assert.Equal("Koniec importu", Okno.Kliknij(okno, "btnBookOrder"));
                Assert.Contains("Rezerwacja OK", Okno.Podsumowanie(okno));
                // Choices 0 and 1 give contractor ids 3 and 4, one booking row each.
                Assert.Equal(new[] { "3", "4" }, rezerwacje.Rows.Cast<DataRow>().Skip(przed).Select(r => r["Kontr_id"]));
            }
        }
    }
}
