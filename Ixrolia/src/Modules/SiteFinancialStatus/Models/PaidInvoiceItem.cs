/*
 * One invoice summary entry: title, non-nullable date, decimal amount and an identifier kept as a
 * string.
 */
using System;

namespace Ixrolia.Modules.SiteFinancialStatus.Models
{
    public class PaidInvoiceItem
    {
        public string Title { get; set; }
        public DateTime InvoiceDate { get; set; }
        public decimal Amount { get; set; }
        public string Guid { get; set; }
    }
}
