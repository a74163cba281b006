using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Onboarding
{
    /// <summary>
    /// The board's last onboarding page: its button marks the onboarding as shown, goes back to
    /// the dashboard and opens the board.
    /// </summary>
    public class BoardMessageOnboardingPageViewModel : BaseViewModel
    {
        public string SvgName { get; set; }
        public string ButtonText { get; set; }
        public ICommand DashboardPageNavigateCommand { get; set; }

        public BoardMessageOnboardingPageViewModel()
        {
            // As on the other onboarding pages, only "tr-TR" gets the Turkish illustration.
            SvgName = LanguageProvider.GetCurrentLanguage().CultureCode == "tr-TR" ? "OnboardingBoardMessage.svg" : "OnboardingBoardMessageEn.svg";
            ButtonText = AppResources.OnboardingOptionPage_Ileri;
            InitCommands();
        }

        protected override void InitCommands()
        {
            DashboardPageNavigateCommand = new CustomCommand(async () =>
            {
                await CacheHelper.SetAsync(CacheKeys.IsOnboardingShowed, true);
                NavigationManager.PopModal();
                await NavigationManager.NavigateToMyBoard();
            });
        }
    }
}
