/*
 * Groups apartment and hirer debt rows with their separate totals, currency and cache token.
 * PaymentUrl, IsHirer and AddCardAvailability are never read from or written to JSON, so they keep
 * their defaults unless they are set after deserializing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class DebtInfoDto
    {
        public List<ApartmentDebtDto> Apartments { get; set; }

        public List<ApartmentDebtDto> Hirers { get; set; }

        public decimal ApartmentsDebtTotal { get; set; }

        public decimal HirersDebtTotal { get; set; }

        public string Currency { get; set; }

        public Guid CacheToken { get; set; }

        [JsonIgnore]
        public string PaymentUrl { get; set; }

        [JsonIgnore]
        public bool IsHirer { get; set; }

        [JsonIgnore]
        public bool AddCardAvailability { get; set; }
    }
}
