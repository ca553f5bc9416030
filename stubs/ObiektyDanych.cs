// Stand-in for the ERP host's data objects: contractors, the logged-in user and the current
// branch's warehouses, read from the stand-in's database (Baza).
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelroTro.ObiektyDanych
{
    public class CLKontrahent
    {
        public int Kontr_id { get; set; }
        public string Nazwa { get; set; }
        public string Nipx { get; set; }
        public string FiliaGlowna { get; set; }
        public int Nr_waluty { get; set; }
        public bool OdblokowanyGotowka { get; set; }

        /// <summary>The contractor, or null when no contractor has that id.</summary>
        public static CLKontrahent ZaladujKontrahenta(int kontr_id)
        {
            DataRow k = Baza.Wiersze("Kontrahenci").FirstOrDefault(r => Baza.Int(r, "Kontr_id") == kontr_id);
            if (k == null)
            {
                return null;
            }
            return new CLKontrahent
            {
                Kontr_id = kontr_id,
                Nazwa = k["Nazwa"].ToString(),
                Nipx = k["Nipx"].ToString(),
                FiliaGlowna = k["FiliaGlowna"].ToString(),
                Nr_waluty = Baza.Int(k, "Nr_waluty"),
                OdblokowanyGotowka = bool.Parse(k["OdblokowanyGotowka"].ToString())
            };
        }

        /// <summary>The stand-in has one branch and reads every contractor afresh, so the branch and
        /// refresh arguments change nothing.</summary>
        public static CLKontrahent ZaladujKontrahenta(int kontr_id, int filia, bool odswiez)
        {
            return ZaladujKontrahenta(kontr_id);
        }
    }

    public class CLUzytkownik
    {
        public int Uzyt_id { get; set; }

        public static CLUzytkownik Uzytkownik => new CLUzytkownik { Uzyt_id = Baza.Int(Baza.Wiersze("Uzytkownik").First(), "Uzyt_id") };
    }

    public class CLMagazyn
    {
        public int NrMagazynu { get; set; }
        public string Nazwa { get; set; }
        public bool Aktywny { get; set; }
    }

    public class CLFilia
    {
        public List<CLMagazyn> ListaMagazynow { get; set; }
    }

    public class CLListaFilii
    {
        public static CLFilia AkutalnaFilia => new CLFilia
        {
            ListaMagazynow = Baza.Wiersze("Magazyny").Select(m => new CLMagazyn
            {
                NrMagazynu = Baza.Int(m, "NrMagazynu"),
                Nazwa = m["Nazwa"].ToString(),
                Aktywny = bool.Parse(m["Aktywny"].ToString())
            }).ToList()
        };
    }
}
