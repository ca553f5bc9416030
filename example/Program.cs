// The host's part, and no more: it reads the module's menu entry and opens the module's window.
using System;
using System.Windows.Forms;
using ImportRezerwacji.View;

static class Program
{
    [STAThread]
    static void Main()
    {
        FmImportRezerwacji modul = new FmImportRezerwacji();
        Console.WriteLine("Menu: " + modul.Nazwa + " - " + modul.Opis + " (wersja " + modul.Wersja + ")");
        Application.Run(new FmImportRezerwacji(null));
    }
}
