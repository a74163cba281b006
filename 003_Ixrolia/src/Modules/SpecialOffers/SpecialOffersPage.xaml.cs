using Autofac;
using FFImageLoading.Transformations;
using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Ixrolia.Localization;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Styles;
using PanCardView.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlFilePath("Modules/SpecialOffers/SpecialOffersPage.xaml")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecialOffersPage : BaseViewPage, ITabbedPageContent
    {
    }
}
