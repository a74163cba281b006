// Stand-in for the Plugin.Messaging namespace: no member of it is used; this only lets `using Plugin.Messaging;` (ReservationCreatePageViewModel, DashboardPage.12, SiteFinancialStatusPage.9) resolve.
namespace Plugin.Messaging
{
    internal static class NamespacePlaceholder
    {
    }
}
