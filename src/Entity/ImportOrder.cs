/*
 * Data holder for one imported order with its contractors, remarks, destination, NIP and article
 * lines, plus an enum that classifies how the order's contractor was resolved.
 */
using System.Collections.Generic;
using SelroTro.ObiektyDanych;

namespace ImportRezerwacji.Entity
{
    public class ImportOrder
    {
        public List<CLKontrahent> Contractors { get; set; }
        public string Remarks { get; set; }
        public string Destiny { get; set; }
        public string Nip { get; set; }
        public ContractorType ContractorType { get; set; }
        public List<ArticleImport> Articles { get; set; }
    }

    public enum ContractorType { New, Exists, Technical, NotSaved, CantFind }
}
