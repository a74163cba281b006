/*
 * Groups one category's transaction invoices with its balance and a flag marking execution
 * categories.
 */
using System.Collections.Generic;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class TransactionCategoryDto
    {
        public string ExternalId { get; set; }

        public string Name { get; set; }

        public decimal Balance { get; set; }

        public bool IsExecution { get; set; }

        public List<TransactionInvoiceDto> Invoices { get; set; }
    }
}
