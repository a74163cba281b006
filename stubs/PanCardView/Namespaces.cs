// Stand-in for the PanCardView.Processors namespace: nothing in it is used; it only lets the xmlns in RideSharingDetailPage.xaml resolve.
namespace PanCardView.Processors
{
    internal static class NamespacePlaceholder
    {
    }
}
