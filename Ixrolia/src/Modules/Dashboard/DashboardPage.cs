/*
 * Code-behind for the dashboard tab page, which adjusts the XAML-defined layout in code for
 * platform, device size and safe-area insets. The constructor connects the view model's second-tab
 * command to navigation and sets sizes and fonts that do not depend on insets. When safe-area
 * padding is delivered, the page stores it, applies Android-only spacing, and chooses tablet or
 * phone alignment. It then pads edge elements by the left, right and top insets and picks one of
 * three bottom paddings for the scroll view. Localize composes the change-period label from
 * resources and a view-model value.
 */
namespace Ixrolia.Modules.Dashboard
{
    using Ixrolia.Core;
    using Ixrolia.Core.View;
    using Ixrolia.Helpers.Styles;
    using Ixrolia.Interfaces;
    using Ixrolia.Models;
    using Ixrolia.Modals.Blanket;
    using Ixrolia.Modules.Dashboard.ViewModels;
    using Ixrolia.Modules.PromoCodes;
    using Ixrolia.Resx;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using static Ixrolia.Core.Parameter;

    /// <summary>
    /// Dashboard Page
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        /// <summary>
        /// Types of content tag needed
        /// </summary>
        public TypeHugTags TypeContentNeeded => TypeHugTags.DepositScreen;

        /// <summary>
        /// Default Contructor
        /// </summary>
        public DashboardPage()
        {
            InitializeComponent();
            // The command is only wired when the view model has this type; otherwise
            // SecondTabCommand is left unset.
            if (ViewModel is DashboardPageViewModel viewModel)
            {
                viewModel.SecondTabCommand = new Command(NavigateToCreditCards);
            }
            TopUpButton.MinimumHeightRequest = DeviceHelper.GetScaledValue(60);
            // Android looks up a bundled font as "file#family", while other platforms use the
            // family name alone.
            TransferAmountLabel.FontFamily = DeviceHelper.Android ? "Averta-Bold.ttf#Averta-Bold" : "Averta-Bold";
        }

        /// <inheritdoc/>
        public override void OnPageFirstAppeared()
        {
            base.OnPageFirstAppeared();
        }

        /// <inheritdoc/>
        public override void OnPageAppeared()
        {
            // The shadow view is registered before the base call runs its appearance logic.
            SetForwardGestureShadowView(HomeGestureShadowView);
            base.OnPageAppeared();
        }

        private void NavigateToCreditCards()
        {
            // The target page type comes from the style settings. The selected flag is set only
            // after the push has been requested.
            Detail.PushAsync(SettingsStyle.Style.DashboardPage.SecondTab.SecondPageType);
            SettingsStyle.Style.DashboardPage.SecondTabSelected = true;
        }

        /// <inheritdoc/>
        protected override void OnSafeAreaPaddingSet(XamarinSafeAreaPadding xamarinSafeAreaPadding)
        {
            // This is stored first because every inset-based value below reads the
            // XamarinSafeAreaPadding property, not the parameter.
            XamarinSafeAreaPadding = xamarinSafeAreaPadding;

            if (DeviceHelper.Android)
            {
                ContentGrid.RowSpacing = 14;

                DetailPatternLayout.Margin = new Thickness(10);
                BalanceLabel.Margin = new Thickness(0,0,0,11);


                ContentGrid.ColumnSpacing = 14;

                // On Android phones, the non-tablet branch below overwrites this padding with
                // safe-area values.
                HeaderButtonGridParent.Padding = new Thickness(21, 10, 21, 0);

                HeaderButtonGrid.HorizontalOptions = LayoutOptions.Center;

                // On Android, the invitation button moves to the second row and spans two columns
                // instead of sharing a row.
                Grid.SetRow(InvitationButton, 1);
                Grid.SetColumnSpan(InvitationButton, 2);
                Grid.SetColumnSpan(HomeIconLabel, 2);

                InvitationButton.MinimumHeightRequest = DeviceHelper.GetScaledValue(45);
                TransferLimitImage.Aspect = Aspect.AspectFill;
                HomeIconLabel.Margin = new Thickness(0, 60);
                HomeIconLabel.WidthRequest = DeviceHelper.GetScaledValue(102);
                HomeIconLabel.HeightRequest = DeviceHelper.GetScaledValue(95);
                BtcChangeLabel.FontFamily = null;
                BalanceValuesLabel.FontFamily = null;
                BalanceValuesLabel.Margin = new Thickness(0, 0, 0, 13);
                LocalCurrencyBalanceValuesLabel.Margin = new Thickness(0, 0, 0, 13);
                CryptoBalanceLabel.MinimumHeightRequest = DeviceHelper.GetScaledValue(100);

                // The shared assignment further down replaces this for every platform, keeping 7
                // top and 20 bottom but using the insets for left and right.
                TransferLimitLabel.Padding = new Thickness(0, 7, 0, 20);
                ShareButton.Padding = new Thickness(25,0);
            }

            StretchyWrapper.MinimumHeightRequest = DeviceHelper.GetScaledValue(280);

            // A single HasBalance flag shows or hides all balance and transfer widgets together,
            // so they cannot get out of step.
            BalanceLabel.IsVisible = VirtualBalanceLabel.IsVisible = BalanceButton.IsVisible = EditOptionsStackLayout.IsVisible =
                   TransferAmountCircle.IsVisible = TransferAmountTitleLabel.IsVisible = TransferAmountLabel.IsVisible = ((DashboardPageViewModel)ViewModel).DashboardDetail.HasBalance;

            if (DeviceHelper.IsTablet)
            {
                DetailPatternLayout.VerticalOptions = TransferAmountCircle.HorizontalOptions =
                TransferAmountCircle.VerticalOptions = TransferAmountTitleLabel.HorizontalOptions =
                TransferAmountLabel.HorizontalOptions = CoinsPatternImage.VerticalOptions =
                CoinsPatternImage.HorizontalOptions = LayoutOptions.Center;

                BalanceButton.HorizontalOptions = BalanceLabel.HorizontalOptions =
                    BalanceLabel.VerticalOptions = VirtualBalanceLabel.HorizontalOptions = VirtualBalanceLabel.VerticalOptions =
                        EditOptionsStackLayout.VerticalOptions = EditOptionsStackLayout.HorizontalOptions = LayoutOptions.Start;

                HomeIconLabel.VerticalOptions = LayoutOptions.End;

                DashboardIcon.Margin = new Thickness(0, 20);

                DetailPatternLayout.Padding = new Thickness(10, 20);

                // The usable width is the panel width minus the left and right insets. For
                // example, 414 - (0 + 0) = 414 gives 125, while 420 - (20 + 20) = 380 gives 75.
                TransferLimitImage.WidthRequest = ContentDefinitions.ViewModelLocator.MainPanelService.ActualWidth - (XamarinSafeAreaPadding.Left + XamarinSafeAreaPadding.Right) < 400
                    ? 75
                    : 125;

                TransferLimitImage.Aspect = Aspect.AspectFit;
                // The margin assignment after this branch overwrites this one on every device.
                TransferLimitImage.Margin = new Thickness(0, 20);
            }
            else
            {
                HeaderButtonGridParent.Padding = new Thickness(XamarinSafeAreaPadding.Left, 20, XamarinSafeAreaPadding.Right, 0);
            }

            ContentGrid.Margin = new Thickness(XamarinSafeAreaPadding.Left, XamarinSafeAreaPadding.Top, XamarinSafeAreaPadding.Right, 0);

            TransferLimitLabel.Padding = new Thickness(XamarinSafeAreaPadding.Left, 7, XamarinSafeAreaPadding.Right, 20);

            BalancesTitleLabel.Padding = new Thickness(XamarinSafeAreaPadding.Left, 0, 0,0);
            TransferLimitImage.Margin = new Thickness(XamarinSafeAreaPadding.Left, 20, XamarinSafeAreaPadding.Right, 0);

            // The conditions short-circuit, so Path is cast only for an iOS portrait layout whose
            // bottom inset rounds to 0. For example, an inset of 0.4 rounds to 0 and qualifies,
            // while 0.6 rounds to 1 and does not.
            bool monolithDevice = DeviceHelper.Ios && InOrientation == TargetOrientation.Portrait && (int)Math.Round(XamarinSafeAreaPadding.Bottom) == 0
                && (this.Path as MainTabPath).Style.Animation == MainTabPath.TabButtonRevealAnimation.Slide;
            // Exactly one bottom padding is chosen: a scaled 20 with a visible filler frame, the
            // tab menu's bottom padding, or the raw bottom inset.
            if (monolithDevice)
            {
                MonolithFrame.IsVisible = true;
                MonolithFrame.HeightRequest = DeviceHelper.GetScaledValue(30);
                MonolithFrame.VerticalOptions = LayoutOptions.EndAndExpand;

                ScrollView.Padding = new Thickness(0, 0, 0, DeviceHelper.GetScaledValue(20));
            }
            else if (BaseAppStyle.SafeAreConsumedByTabButton)
            {
                ScrollView.Padding = new Thickness(0, 0, 0, TabMenuPadding.Bottom);
            }
            else
            {
                ScrollView.Padding = new Thickness(0, 0, 0, XamarinSafeAreaPadding.Bottom);
            }
        }

        /// <inheritdoc/>
        protected override Task InitializedAsync()
        {
            // The page's own style is copied to the stack layout before base initialization
            // continues.
            HugsterStackLayout.Style = Style;

            return base.InitializedAsync();
        }

        #region Localize
        protected override void Localize()
        {
            // The text reads as start phrase, then the view-model day count, then end phrase, with
            // AppSettings.XDays passed as the fallback value.
            BtcChangeLabel.Text = $"{AppResources.LastXDays} {(Bindingvalue(() => ((DashboardPageViewModel)ViewModel). DashboardDetail.XDayChange, fallbackValue: AppSettings.XDays))} {AppResources.LastXDaysDone}";
            TransferLimitLabel.Text = AppResources.TransferHere;
        }

        #endregion
    }
}
