/*
 * Describes one invoice line with optional dates and total; Newtonsoft JSON skips the currency and
 * both computed visibility flags.
 */
using Newtonsoft.Json;
using System;

namespace Ixrolia.Modules.SiteFinancialStatus.Models
{
    public class PaidInvoiceDetail
    {
        public DateTime? InvoiceDate { get; set; }
        public DateTime? InvoiceDocumentDate { get; set; }
        public DateTime? PaymentPlanDate { get; set; }
        public string VoucherNo { get; set; }
        public string CurrentAccountText { get; set; }
        public string Description { get; set; }
        public double? Total { get; set; }
        [JsonIgnore]
        public string Currency { get; set; }
        public int StoppageRate { get; set; }
        /// <summary>
        /// Each computed flag is true only when its matching nullable date holds a value.
        /// </summary>
        [JsonIgnore]
        public bool IsInvoiceDateVisible => InvoiceDate.HasValue;
        [JsonIgnore]
        public bool IsPaymentPlanDateVisible => PaymentPlanDate.HasValue;
    }
}
