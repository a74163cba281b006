using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignDetailPage : BaseViewPage
    {
        public CampaignDetailPage(string campaignExternalId)
        {
            InitViewModel<CampaignDetailPageViewModel>(new TypedParameter(typeof(string), campaignExternalId));
            InitializeComponent();
        }

        /// <summary>
        /// Loads on every appearance, so the campaign shows as applied on the way back from its form.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            ((CampaignDetailPageViewModel)BindingContext).Init();
        }
    }
}
