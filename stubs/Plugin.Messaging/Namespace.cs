// Stand-in for the Plugin.Messaging namespace: no member of it is used; this only lets `using Plugin.Messaging;` (ReservationCreatePageViewModel, SiteFinancialStatusPage.PlainPaidInvoiceTemplate) resolve.
namespace Plugin.Messaging
{
    internal static class NamespacePlaceholder
    {
    }
}
