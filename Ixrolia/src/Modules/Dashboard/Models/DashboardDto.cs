namespace Ixrolia.Modules.Dashboard.Models
{
    /// <summary>
    /// The home tab's balance card: what the user owes on the current site.
    /// </summary>
    public class DashboardDto
    {
        public bool HasBalance { get; set; }
        public decimal Balance { get; set; }
        public string Currency { get; set; }
        public bool UserHasStoredCard { get; set; }
    }
}
