/*
 * Holds one apartment's debt, paid and balance totals with their currency and invoice list;
 * Balance is stored as set and is never computed from the other totals here.
 */
using System;
using System.Collections.Generic;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class ApartmentDetailDto
    {
        public string ExternalId { get; set; }
        public string DisplayName { get; set; }
        public decimal DebtTotal { get; set; }
        public decimal PaidTotal { get; set; }
        public decimal Balance { get; set; }
        public string Currency { get; set; }
        public List<InvoiceListDto> Invoices { get; set; }
        public Guid CacheToken { get; set; }
    }
}
