// Stand-in for the PanCardView.Processors and PanCardView.Extensions namespaces: nothing in them is used; these only let the xmlns in RideSharingDetailPage.xaml and the using in SiteFinancialStatusPage.4.xaml.cs resolve.
namespace PanCardView.Processors
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace PanCardView.Extensions
{
    internal static class NamespacePlaceholder
    {
    }
}
