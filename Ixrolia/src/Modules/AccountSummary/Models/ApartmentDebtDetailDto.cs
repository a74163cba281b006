/*
 * Carries one apartment or profile's debt breakdown, split into debt, receivable and execution
 * category lists, each with its own total, plus currency and a cache token. ProfileTypeName and
 * HasTag are computed from ProfileType on every read, and the serializer skips both.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class ApartmentDebtDetailDto
    {
        public string ExternalId { get; set; }

        public string ProfileExternalId { get; set; }

        public string DisplayName { get; set; }

        public ProfileType ProfileType { get; set; }

        public List<CategoryDto> DebtCategories { get; set; }

        public List<CategoryDto> ReceivableCategories { get; set; }

        public List<CategoryDto> ExecutionCategories { get; set; }

        public decimal DebtTotal { get; set; }

        public decimal ReceivableTotal { get; set; }

        public decimal ExecutionTotal { get; set; }

        public string Currency { get; set; }

        public Guid CacheToken { get; set; }

        public bool IsCategoryEnabled { get; set; }

        [JsonIgnore]
        public string ProfileTypeName => AccountSummaryHelper.ToProfileTypeName(ProfileType);

        [JsonIgnore]
        public bool HasTag => ProfileType != ProfileType.None && ProfileType != ProfileType.MyTenant;
    }
}
