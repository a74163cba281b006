/*
 * Gives the advert onboarding page a culture-dependent image name, the forward button text and a
 * command that goes on to the message onboarding page. The constructor fills all three, and Init
 * does nothing.
 */
using System;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Core.View;
using Ixrolia.Utility;
using Ixrolia.Globalization;
using Ixrolia.Helper;

namespace Ixrolia.Modules.Onboarding
{
	public class     AdvertOnboardingPageViewModel : BaseViewModel
	{
		#region Fields

		#endregion

		#region Properties
        public string SvgName { get; set; }
        public string ButtonText { get; set; }
        #endregion

        #region Command Properties
        public ICommand MessagingPageNavigateCommand { get; set; }
        #endregion

        #region Constructor
        public    AdvertOnboardingPageViewModel()
		{
            // Only the exact code "tr-TR" picks the Turkish image, so "tr" or "en-US" both get
            // "OnboardingAdvertEn.svg".
            SvgName = LanguageProvider.GetCurrentLanguage().CultureCode == "tr-TR" ? "OnboardingAdvert.svg" : "OnboardingAdvertEn.svg";
            // The text is read once, at construction, and this class never refreshes it.
            ButtonText = AppResources.OnboardingOptionPage_Ileri;
            InitCommands();
		}
		#endregion

		#region Initialization
		public override void Init()
		{
		}

		protected override void InitCommands()
		{
            // Each run of the command builds a new BoardMessageOnboardingPage.
            MessagingPageNavigateCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new BoardMessageOnboardingPage(), false));
        }

        #endregion



    }
}
