// Stand-in for the ERP host's database: the tables of Dane.xml, read into a DataSet and kept in
// memory for as long as the program runs.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace SelroTro
{
    internal static class Baza
    {
        internal static readonly DataSet Dane = Wczytaj();

        private static DataSet Wczytaj()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(typeof(Baza).Assembly.GetManifestResourceStream("Dane.xml"));
            DataTable rezerwacje = ds.Tables.Add("Rezerwacje");
            foreach (string kolumna in new[] { "Numer", "Kontr_id", "Prefiks", "Indeks", "Ilosc", "Cena", "NrMagazynu" })
            {
                rezerwacje.Columns.Add(kolumna);
            }
            return ds;
        }

        internal static IEnumerable<DataRow> Wiersze(string tabela)
        {
            return Dane.Tables[tabela].Rows.Cast<DataRow>();
        }

        internal static int Int(DataRow wiersz, string kolumna)
        {
            return int.Parse((string)wiersz[kolumna], CultureInfo.InvariantCulture);
        }

        internal static decimal Dec(DataRow wiersz, string kolumna)
        {
            return decimal.Parse((string)wiersz[kolumna], CultureInfo.InvariantCulture);
        }

        internal static string Tekst(decimal liczba)
        {
            return liczba.ToString(CultureInfo.InvariantCulture);
        }

        internal static DataRow Artykul(string prefiks, string indeks)
        {
            return Wiersze("Artykuly").FirstOrDefault(a => TenSam(a, prefiks, indeks));
        }

        internal static bool TenSam(DataRow wiersz, string prefiks, string indeks)
        {
            return string.Equals((string)wiersz["Prefiks"], prefiks, StringComparison.OrdinalIgnoreCase)
                && string.Equals((string)wiersz["Indeks"], indeks, StringComparison.OrdinalIgnoreCase);
        }
    }
}
