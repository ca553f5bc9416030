/*
 * Two plain data holders: ArticleImport holds one article line with price, quantity, name and
 * discount, and ImportOrderView holds per-order NIP, quantity, remark, destination, new-contractor
 * flag and contractor text.
 */
using System;

namespace ImportRezerwacji.Entity
{
    public class ArticleImport
    {
        public string Prefix { get; set; }
        public string Index { get; set; }
        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public string Name { get; set; }
        public decimal Discount { get; set; }

    }

    public class ImportOrderView
    {
        public string Nip { get; set; }
        public int Quantity { get; set; }
        public string Remark { get; set; }
        public string Destiny { get; set; }
        public bool IsNew { get; set; }
        public string ContractorData { get; set; }
    }
}
