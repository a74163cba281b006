using System;

namespace Ixrolia.Modules.AccountSummary.Models
{
    /// <summary>
    /// An unpaid invoice of a debt category; Amount is what is still owed on it.
    /// </summary>
    public class InvoiceDto
    {
        public string ExternalId { get; set; }

        public string Description { get; set; }

        public DateTime? DueDate { get; set; }

        public bool IsDueDateExpired { get; set; }

        public decimal Amount { get; set; }
    }
}
