/*
 * Summarizes one apartment's debt for a list row: apartment and profile names, profile type, the
 * debt amount and flags for overdue or execution invoices. The two JsonIgnore properties derive
 * display text and tag visibility from ProfileType, using the same rule as the detail model.
 */
using Newtonsoft.Json;

namespace Ixrolia.Modules.AccountSummary.Models
{
    public class ApartmentDebtDto
    {
        public string ExternalId { get; set; }

        public string ProfileExternalId { get; set; }

        public string ApartmentName { get; set; }

        public string ProfileName { get; set; }

        public ProfileType ProfileType { get; set; }

        public decimal Debt { get; set; }

        public bool HasOverdueInvoice { get; set; }

        public bool HasExecutionInvoice { get; set; }

        [JsonIgnore]
        public string ProfileTypeName => AccountSummaryHelper.ToProfileTypeName(ProfileType);

        [JsonIgnore]
        public bool HasTag => ProfileType != ProfileType.None && ProfileType != ProfileType.MyTenant;
    }
}
