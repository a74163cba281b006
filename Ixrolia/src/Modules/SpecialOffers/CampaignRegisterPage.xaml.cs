/*
 * Code-behind for a campaign registration page that creates its view model with the given campaign
 * identifier, then loads its XAML layout.
 */
using Autofac;
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignRegisterPage : BaseViewPage
    {
        public CampaignRegisterPage(string campaignExternalId)
        {
            // Autofac's TypedParameter hands the campaign identifier to whichever view model
            // constructor parameter has type string.
            InitViewModel<CampaignRegisterPageViewModel>(new TypedParameter(typeof(string), campaignExternalId));
            InitializeComponent();
        }
    }
}
