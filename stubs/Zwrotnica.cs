// Stand-in for the ERP host's data calls (contractors, articles, settings, sales and exchange
// rates), working on the stand-in's in-memory database (Baza).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.Zwrotnica
{
    public class ZWKontrahent
    {
        /// <summary>Ids of every contractor with this NIP; the stand-in holds no inactive
        /// contractors, so the flag filters nothing.</summary>
        public int[] GetContractorsIdByNip(string nip, bool tylkoAktywni)
        {
            return Baza.Wiersze("Kontrahenci").Where(k => k["Nipx"].ToString() == nip).Select(k => Baza.Int(k, "Kontr_id")).ToArray();
        }
    }

    public class ZWArtykul
    {
        public string GetArticleName(string prefix, string index)
        {
            DataRow artykul = Baza.Artykul(prefix, index);
            return (artykul == null) ? "" : artykul["Nazwa"].ToString();
        }
    }

    public class ZWInne
    {
        public string OdczytajWartoscUstawienia(string nazwa)
        {
            return Ustawienie(nazwa)?["Wartosc"].ToString();
        }

        public void ZapiszWartoscUstawienia(string nazwa, string wartosc)
        {
            DataRow ustawienie = Ustawienie(nazwa);
            if (ustawienie == null)
            {
                Baza.Dane.Tables["Ustawienia"].Rows.Add(nazwa, wartosc);
            }
            else
            {
                ustawienie["Wartosc"] = wartosc;
            }
        }

        private static DataRow Ustawienie(string nazwa)
        {
            return Baza.Wiersze("Ustawienia").FirstOrDefault(u => u["Nazwa"].ToString() == nazwa);
        }
    }

    public class ZWSprzedaz
    {
        /// <summary>
        /// Books as much of the article as warehouse magazyn holds, up to ilosc, into reservation
        /// numer (a new one when it is 0). Returns "R" for an unknown article, else
        /// "flag|booked quantity|reservation number", the flag "0" when nothing was booked.
        /// The stand-in books no waiting orders or lost sales for what is missing.
        /// </summary>
        public string[] ImportujArtykulDoKoszyka(string prefiks, string indeks, decimal ilosc, string nazwa, decimal cena_jedn, decimal rabat, string docelowo, int uzyt_id, int kontr_id, int odbiorca_id, decimal kurs, int kraj_id, int magazyn, int kursy_id, bool oczekujace, bool utracona, bool blokada, ref int numer, bool reklamacja, string uwagi)
        {
            if (Baza.Artykul(prefiks, indeks) == null)
            {
                return new[] { "R" };
            }
            DataRow stan = Baza.Wiersze("Stany").FirstOrDefault(s => Baza.TenSam(s, prefiks, indeks) && Baza.Int(s, "NrMagazynu") == magazyn);
            decimal naStanie = (stan == null) ? 0m : Baza.Dec(stan, "Ilosc");
            decimal zarezerwowano = Math.Min(ilosc, naStanie);
            if (zarezerwowano <= 0m)
            {
                return new[] { "0|0|" + numer };
            }
            if (numer == 0)
            {
                numer = Baza.Wiersze("Rezerwacje").Select(r => Baza.Int(r, "Numer")).DefaultIfEmpty(0).Max() + 1;
            }
            stan["Ilosc"] = Baza.Tekst(naStanie - zarezerwowano);
            Baza.Dane.Tables["Rezerwacje"].Rows.Add(numer, kontr_id, prefiks, indeks, Baza.Tekst(zarezerwowano), Baza.Tekst(cena_jedn), magazyn);
            return new[] { "1|" + Baza.Tekst(zarezerwowano) + "|" + numer };
        }
    }

    public static class KursExportowy
    {
        public static int TabelaId => Baza.Int(Baza.Wiersze("Kursy").First(), "TabelaId");

        public static Dictionary<int, decimal> ZwrocKursyExportowe()
        {
            return Baza.Wiersze("Kursy").ToDictionary(k => Baza.Int(k, "Nr_waluty"), k => Baza.Dec(k, "Kurs"));
        }
    }
}
