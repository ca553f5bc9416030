// Stand-in for the ERP host's module base window: it holds the menu entry that the host reads.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.ModulBazowy
{
    public class FmModulBazowy : Form
    {
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Wersja { get; set; }
        public string TypModulu { get; set; }
        public bool Instalacja { get; set; }
        public Image Ikona { get; set; }

        /// <summary>The host's menu icons; their art is missing, so each is a blank placeholder.</summary>
        public Dictionary<string, Image> ListaIkon { get; } = new Dictionary<string, Image> { { "Zamowienia", new Bitmap(16, 16) } };
    }
}
