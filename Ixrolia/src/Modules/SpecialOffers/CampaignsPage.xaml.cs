/*
 * Shows a Xamarin.Forms page of campaigns, passing the campaign type and an applied-only flag to
 * its view model through Autofac, and shows a navigation bar shadow for every type except
 * Campaign.
 */
using System;
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.Modules.SpecialOffers.Models;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignsPage : BaseViewPage
    {
        /// <summary>
        /// Always throws, so the page can only be built with a campaign type.
        /// </summary>
        public CampaignsPage() => throw new Exception("This constructor method does not support this page. Please use the other constructor method which have parameter.");
        
        public CampaignsPage(CampaignType type, bool onlyApplied = false)
        {
            // Autofac TypedParameter matches by parameter type, so the view model's constructor
            // receives these by their CampaignType and bool types.
            InitViewModel<CampaignsPageViewModel>(new TypedParameter(typeof(CampaignType), type), new TypedParameter(typeof(bool), onlyApplied));
            
            HasNavigationBarShadow = type != CampaignType.Campaign;

            InitializeComponent();
        }
    }
}
