// Stand-in for the ERP host's CSV import tools: the column rule, the required-column mark, the
// CSV well-formedness check, and the import window whose assembly carries OrderDefinition.xml.
using System.IO;
using System.Windows.Forms;

namespace SelroTro.ImportEksport
{
    public class CSVTypDanych
    {
        public string etykieta;
        public string typ;
        public int obow;
        public int znaki;

        /// <summary>The stand-in keeps only the parts of a rule that the module reads.</summary>
        public CSVTypDanych(string etykieta, string typ, string opis, string format, int obow, int znaki, int miejsca, int pozycja, string domyslna)
        {
            this.etykieta = etykieta;
            this.typ = typ;
            this.obow = obow;
            this.znaki = znaki;
        }
    }

    public static class CSVWymagalnosc
    {
        public const int WYMAGANY = 1;
    }

    public static class CSVValid
    {
        /// <summary>
        /// "OK" when the file is well-formed CSV with ';' between fields: a quoted field is closed
        /// just before a separator or the end of the line, a quote inside it is doubled, and an
        /// unquoted field holds no quote. With naglowek the first line must not be blank.
        /// </summary>
        public static string SprawdzCSV(string sciezka, bool naglowek)
        {
            string[] linie = File.ReadAllLines(sciezka);
            if (naglowek && (linie.Length == 0 || linie[0].Trim() == ""))
            {
                return "Plik nie zawiera nagłówka.";
            }
            for (int nr = 0; nr < linie.Length; nr++)
            {
                string linia = linie[nr];
                bool wCudzyslowie = false;
                bool poczatekPola = true;
                for (int i = 0; i < linia.Length; i++)
                {
                    char znak = linia[i];
                    if (znak == ';' && !wCudzyslowie)
                    {
                        poczatekPola = true;
                        continue;
                    }
                    if (znak == '"')
                    {
                        bool koniecPola = i + 1 == linia.Length || linia[i + 1] == ';';
                        if (poczatekPola)
                            wCudzyslowie = true;
                        else if (wCudzyslowie && !koniecPola && linia[i + 1] == '"')
                            i++;
                        else if (wCudzyslowie && koniecPola)
                            wCudzyslowie = false;
                        else
                            return string.Format("Linia nr {0} : Niedozwolony znak cudzysłowu w polu.", nr + 1);
                    }
                    poczatekPola = false;
                }
                if (wCudzyslowie)
                {
                    return string.Format("Linia nr {0} : Niezamknięty cudzysłów.", nr + 1);
                }
            }
            return "OK";
        }
    }

    /// <summary>The host's import window; the module only needs the assembly that holds it.</summary>
    public class FmImportEksport : Form
    {
    }
}
