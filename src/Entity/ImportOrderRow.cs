/*
 * Turns the semicolon-separated lines of a CSV import into ImportOrderRow objects. GetImportOrders
 * treats the first line as the header. For each later line, GetImportOrder matches every header
 * name to a field and copies the value from the same column position. Fields whose names are
 * missing from the header keep their defaults: empty strings and zero amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ImportRezerwacji.Entity
{
    public class ImportOrderRow
    {
        public string Prefiks { get; set; }
        public string Indeks { get; set; }
        public decimal Cena { get; set; }
        public decimal Ilosc { get; set; }
        public string Uwagi { get; set; }
        public string Docelowo { get; set; }
        public string Nip { get; set; }

        public ImportOrderRow() { }
        public ImportOrderRow(string prefiks, string indeks, decimal cena, decimal ilosc, string uwagi, string docelowo, string nip = "")
        {
            this.Prefiks = prefiks;
            this.Indeks = indeks;
            this.Cena = cena;
            this.Ilosc = ilosc;
            this.Uwagi = uwagi;
            this.Docelowo = docelowo;
            this.Nip = nip;
        }
        private ImportOrderRow GetImportOrder(string[] order, string[] typeNames)
        {
            string prefiks = "";
            string indeks = "";
            decimal cena = default(decimal);
            decimal ilosc = default(decimal);
            string uwagi = "";
            string docelowo = "";
            string nip = "";
            foreach (var type in typeNames)
            {
                // IndexOf returns the first match, so if a header name repeats, every occurrence
                // reads the first such column.
                var index = Array.IndexOf(typeNames, type);

                // Matching is case-insensitive, and header names not listed here are skipped. If a
                // line has fewer fields than the header, order[index] throws
                // IndexOutOfRangeException.
                switch (type.ToUpper())
                {
                    case "PREFIKS":
                        prefiks = order[index];
                        break;
                    case "INDEKS":
                        indeks = order[index];
                        break;
                    case "CENA":
                        // decimal.Parse uses the current culture and throws FormatException on an
                        // empty or malformed value, which aborts the whole GetImportOrders call.
                        cena = decimal.Parse(order[index]);
                        break;
                    case "ILOSC":
                        ilosc = decimal.Parse(order[index]);
                        break;
                    case "UWAGI":
                        uwagi = order[index];
                        break;
                    case "DOCELOWO":
                        docelowo = order[index];
                        break;
                    case "NIP":
                        nip = (string.IsNullOrEmpty(order[index])) ? "" : order[index];
                        break;
                }
            }
            return new ImportOrderRow(prefiks, indeks, cena, ilosc, uwagi, docelowo, nip);
        }

        /// <summary>
        /// An empty list throws when orders[0] is read, and a list holding only the header yields
        /// an empty result.
        /// </summary>
        internal List<ImportOrderRow> GetImportOrders(List<string> orders)
        {
            // Quotes are removed from the header's names, as ImportValidation.CheckFileHeader does.
            string[] typeNames = orders[0].Replace("\"", "").Split(';');
            List<ImportOrderRow> importOrders = new List<ImportOrderRow>();
            orders.Skip(1).ToList().ForEach(order =>
            {
                var ord = order.Split(';');
                importOrders.Add(GetImportOrder(ord, typeNames));
            });

            return importOrders;
        }
    }
}
