/*
 * Lists one transaction invoice's creation and due dates, description, amount and remaining
 * balance.
 */
using System;
using Newtonsoft.Json;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class TransactionInvoiceDto
    {
        public string ExternalId { get; set; }

        public DateTime CreateDate { get; set; }

        public DateTime? DueDate { get; set; }

        public bool IsDueDateExpired { get; set; }

        public string Description { get; set; }

        public decimal Amount { get; set; }

        public decimal Balance { get; set; }

        [JsonIgnore]
        public bool HasDueDate => DueDate != null;
    }
}
