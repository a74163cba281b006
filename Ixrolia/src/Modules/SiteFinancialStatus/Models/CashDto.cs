/*
 * Holds cash entries with balances already formatted as text, plus a list of them with a total.
 */
using System.Collections.Generic;

namespace Ixrolia.Modules.SiteFinancialStatus.Models
{
    public class CashDto
    {
        public string Name { get; set; }
        public string Balance { get; set; }
        public string BranchText { get; set; }
        /// <summary>
        /// False for null, empty or whitespace-only BranchText.
        /// </summary>
        public bool IsBranchTextVisible => !string.IsNullOrWhiteSpace(BranchText);
    }

    public class CashesDto
    {
        public List<CashDto> Items { get; set; }
        public string TotalBalance { get; set; }
    }
}
