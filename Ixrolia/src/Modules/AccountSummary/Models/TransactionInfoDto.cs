/*
 * Wraps debt, paid and balance totals in one currency with the per-apartment rows and a cache
 * token.
 */
using System;
using System.Collections.Generic;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class TransactionInfoDto
    {
        public decimal DebtTotal { get; set; }

        public decimal PaidTotal { get; set; }

        public decimal Balance { get; set; }

        public string Currency { get; set; }

        public Guid CacheToken { get; set; }

        public List<TransactionApartmentDto> Apartments { get; set; }
    }
}
