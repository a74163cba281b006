/*
 * Groups PaidInvoiceItem entries under one decimal total and currency string; the list stays null
 * until assigned.
 */
namespace Ixrolia.Modules.SiteFinancialStatus.Models
{
    using System.Collections.Generic;

    public class PaidInvoice
    {
        public decimal TotalAmount { get; set; }

        public string Currency { get; set; }

        public List<PaidInvoiceItem> UnpaidInvoices { get; set; }
    }
}
