/*
 * Supplies an onboarding page's bindable state: the constructor picks an SVG from the current
 * language, sets the button text from resources, and builds the navigation command. Init is empty,
 * so the setup rests on the constructor.
 */
using Ixrolia.Core.ViewModel;
using System.Windows.Input;
using Xamarin.Forms;
using System;
using Ixrolia.Helper;
using Ixrolia.Utility;
using Ixrolia.Globalization;
namespace Ixrolia.Modules.Onboarding
{
    public class SiteBoardOnboardingPageViewModel : BaseViewModel
    {
        public string SvgName { get; set; }
        public string ButtonText { get; set; }
        public ICommand AdPageNavigateCommand { get; set; }
        public SiteBoardOnboardingPageViewModel()
        {
            // Only an exact "tr-TR" match picks the Turkish SVG; "tr" or "en-US" gets the En file.
            SvgName = LanguageProvider.GetCurrentLanguage().CultureCode == "tr-TR" ? "OnboardingSiteBoard.svg" : "OnboardingSiteBoardEn.svg";
            ButtonText = AppResources.OnboardingOptionPage_Ileri;
            InitCommands();
        }

        public override void Init()
        {
        }
        protected override void InitCommands()
        {
            // Each execution builds a fresh AdvertOnboardingPage before navigating.
            AdPageNavigateCommand = new CustomCommand(async () =>
            {
                await NavigationManager.NavigateTo(new AdvertOnboardingPage(),false);
         
            });
            
        }
    }
}
