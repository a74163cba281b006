/*
 * Describes one category's balance, overdue flag, last due date and invoice list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class CategoryDto
    {
        /// <summary>
        /// The JSON key is CategoryExternalId, so a payload that only has an ExternalId key leaves
        /// this null.
        /// </summary>
        [JsonProperty("CategoryExternalId")]
        public string ExternalId { get; set; }

        public string Name { get; set; }

        public decimal Balance { get; set; }

        public bool HasOverdueInvoice { get; set; }

        public DateTime? LastDueDate { get; set; }

        public List<InvoiceDto> Invoices { get; set; }

        [JsonIgnore]
        public bool HasInvoice => Invoices != null && Invoices.Any();
    }
}
