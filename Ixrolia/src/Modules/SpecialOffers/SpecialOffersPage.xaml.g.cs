#pragma warning disable 1591

namespace Ixrolia.Modules.SpecialOffers {
    using Ixrolia.Core.View;
    using Ixrolia.CustomControls;
    using Ixrolia.Globalization;
    using Xamarin.Forms;


    public partial class SpecialOffersPage : BaseViewPage, Ixrolia.Interfaces.ITabbedPageContent {
        private void InitializeComponent() {
            var resources = new ResourceDictionary();
            SpecialOffersPageRoot = this;
            Resources = resources;

            var activeIndicator = new Style(typeof(Frame));
            activeIndicator.Setters.Add(new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = Application.Current.Resources["PrimaryColor"]
            });
            resources.Add("ActiveIndicator", activeIndicator);

            var inactiveIndicator = new Style(typeof(Frame));
            inactiveIndicator.Setters.Add(new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = Application.Current.Resources["SeparatorColor"]
            });
            resources.Add("InactiveIndicator", inactiveIndicator);

            var campaignBannerItemTemplate = new DataTemplate();
            var campaignBannerItemContent = new CampaignBannerItemTemplateContent();
            campaignBannerItemContent.parentValues = new object[] { campaignBannerItemTemplate, resources, this };
            campaignBannerItemContent.root = this;
            ((Xamarin.Forms.Internals.IDataTemplate)campaignBannerItemTemplate).LoadTemplate = campaignBannerItemContent.LoadDataTemplate;
            resources.Add("CampaignBannerItemTemplate", campaignBannerItemTemplate);

            var campaignItemTemplate = new DataTemplate();
            var campaignItemContent = new CampaignItemTemplateContent();
            campaignItemContent.parentValues = new object[] { campaignItemTemplate, resources, this };
            campaignItemContent.root = this;
            ((Xamarin.Forms.Internals.IDataTemplate)campaignItemTemplate).LoadTemplate = campaignItemContent.LoadDataTemplate;
            resources.Add("CampaignItemTemplate", campaignItemTemplate);

            var insuranceItemTemplate = new DataTemplate();
            var insuranceItemContent = new InsuranceItemTemplateContent();
            insuranceItemContent.parentValues = new object[] { insuranceItemTemplate, resources, this };
            insuranceItemContent.root = this;
            ((Xamarin.Forms.Internals.IDataTemplate)insuranceItemTemplate).LoadTemplate = insuranceItemContent.LoadDataTemplate;
            resources.Add("InsuranceItemTemplate", insuranceItemTemplate);

            Title = AppResources.SpecialForYou;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            AutomationId = "SpecialOffers_Page";
            BackgroundColor = (Color)Application.Current.Resources["LightGray"];
            SetValue(BaseViewPage.IsLightStatusBarIconProperty, false);

            var pageScrollView = new CustomScrollView {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            pageScrollView.SetValue(CustomScrollView.EnableBouncesProperty, false);
            pageScrollView.SetValue(CustomScrollView.EnableContentAdjustProperty, false);

            var contentLayout = new StackLayout {
                Padding = new Thickness(0, 0, 0, 7),
                Spacing = 7
            };
            if (Device.RuntimePlatform == Device.Android) {
                contentLayout.Margin = new Thickness(0, 20, 0, 0);
            }

            // Membership banner
            var bannerFrame = new Frame {
                Margin = new Thickness(20),
                Padding = new Thickness(0),
                CornerRadius = 8,
                HasShadow = false,
                IsClippedToBounds = true
            };
            var bannerGrid = new Grid {
                HeightRequest = 202,
                WidthRequest = 335,
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var bannerImage = new SvgView {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRowSpan(bannerImage, 2);
            bannerImage.SetValue(SvgView.FitTypeProperty, FitType.HorizontalFill);
            bannerImage.SetValue(SvgView.ImageProperty, "VelledorLifeBanner.svg");
            bannerImage.SetValue(SvgView.IsDefaultColorProperty, true);
            bannerImage.SetValue(SvgView.SvgHeightProperty, 300);
            bannerImage.SetValue(SvgView.SvgWidthProperty, 300);
            bannerGrid.Children.Add(bannerImage);

            var bannerTextLayout = new StackLayout {
                Margin = new Thickness(20, 0, 20, 0),
                Spacing = 15,
                VerticalOptions = LayoutOptions.End
            };

            var bannerLogo = new SvgView {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            bannerLogo.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
            bannerLogo.SetValue(SvgView.ImageProperty, "VelledorLifeLogo.svg");
            bannerLogo.SetValue(SvgView.ImageColorProperty, Color.White);
            bannerLogo.SetValue(SvgView.SvgHeightProperty, 28);
            bannerLogo.SetValue(SvgView.SvgWidthProperty, 28);
            bannerTextLayout.Children.Add(bannerLogo);

            var bannerLabel = new Label14 {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap,
                LineHeight = 1.4,
                TextColor = Color.White
            };
            bannerLabel.SetBinding(Label.TextProperty, "VelledorLifeStatus.VelledorLifeText");
            bannerTextLayout.Children.Add(bannerLabel);
            bannerGrid.Children.Add(bannerTextLayout);

            var discoverButton = new IconableButton {
                Margin = new Thickness(20, 15, 20, 20),
                HeightRequest = 40,
                WidthRequest = 40,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(discoverButton, 1);
            discoverButton.SetValue(IconableButton.BorderColorProperty, Color.FromRgb(255, 217, 136));
            discoverButton.SetBinding(IconableButton.CommandProperty, "VelledorLifeCommand");
            discoverButton.SetValue(IconableButton.FillColorProperty, Color.FromRgb(255, 217, 136));
            discoverButton.SetValue(IconableButton.TextProperty, AppResources.DiscoverNow);
            discoverButton.SetValue(IconableButton.TextColorProperty, Color.FromRgb(37, 37, 37));
            bannerGrid.Children.Add(discoverButton);

            bannerFrame.Content = bannerGrid;
            contentLayout.Children.Add(bannerFrame);

            // Campaigns of the month
            var monthFrame = new MaterialFrame {
                Padding = new Thickness(20, 20, 0, 0)
            };
            var monthGrid = new Grid {
                RowSpacing = 15,
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var monthTitle = new Label16Bold {
                HorizontalOptions = LayoutOptions.Start,
                Text = AppResources.SpecialOffersOfMonth
            };
            monthGrid.Children.Add(monthTitle);

            var monthCarousel = new PanCardView.CarouselView();
            Grid.SetRow(monthCarousel, 1);
            monthCarousel.SetValue(PanCardView.CardsView.IsCyclicalProperty, false);
            monthCarousel.SetValue(PanCardView.CardsView.IsVerticalSwipeEnabledProperty, false);
            monthCarousel.ItemTemplate = campaignBannerItemTemplate;
            monthCarousel.SetBinding(PanCardView.CardsView.ItemsSourceProperty, "CampaignsOfTheMonth");

            var monthIndicators = new PanCardView.Controls.IndicatorsControl();
            monthIndicators.SetValue(PanCardView.Controls.IndicatorsControl.HidesForSingleIndicatorProperty, true);
            monthIndicators.SelectedIndicatorStyle = activeIndicator;
            monthIndicators.UnselectedIndicatorStyle = inactiveIndicator;
            monthCarousel.Children.Add(monthIndicators);
            monthGrid.Children.Add(monthCarousel);

            monthFrame.Content = monthGrid;
            contentLayout.Children.Add(monthFrame);

            // Privileges
            var privilegesFrame = new MaterialFrame();
            var privilegesGrid = new Grid {
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var privilegesTitle = new Label16Bold {
                Margin = new Thickness(20, 20, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = AppResources.MyPrivileges,
                VerticalOptions = LayoutOptions.Start
            };
            privilegesGrid.Children.Add(privilegesTitle);

            var privilegesShowAll = new Label12Bold {
                Padding = new Thickness(0, 22, 20, 0),
                HorizontalOptions = LayoutOptions.End,
                Text = AppResources.ShowAll,
                TextColor = (Color)Application.Current.Resources["DarkGray"],
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(privilegesShowAll, 1);
            var privilegesTap = new TapGestureRecognizer();
            privilegesTap.SetBinding(TapGestureRecognizer.CommandProperty, "CampaignsCommand");
            privilegesShowAll.GestureRecognizers.Add(privilegesTap);
            privilegesGrid.Children.Add(privilegesShowAll);

            var privilegesScrollView = new CustomScrollView {
                Margin = new Thickness(0, 15, 0, 20),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(privilegesScrollView, 1);
            Grid.SetColumnSpan(privilegesScrollView, 2);
            privilegesScrollView.SetValue(CustomScrollView.EnableBouncesProperty, false);
            privilegesScrollView.SetValue(CustomScrollView.EnableContentAdjustProperty, false);

            var privilegesLayout = new StackLayout {
                Padding = new Thickness(20, 0),
                HeightRequest = 225,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            BindableLayout.SetItemTemplate(privilegesLayout, campaignItemTemplate);
            privilegesLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Campaigns");
            privilegesScrollView.Content = privilegesLayout;
            privilegesGrid.Children.Add(privilegesScrollView);

            privilegesFrame.Content = privilegesGrid;
            contentLayout.Children.Add(privilegesFrame);

            // External insurance service
            var externalServiceGrid = new Grid {
                Padding = new Thickness(20),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 15,
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            externalServiceGrid.SetBinding(VisualElement.IsVisibleProperty, "HasExternalService");

            var externalServiceTitle = new Label16Bold {
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = AppResources.Dortadex
            };
            externalServiceGrid.Children.Add(externalServiceTitle);

            var externalServiceFrame = new Frame {
                Padding = new Thickness(0),
                BackgroundColor = Color.Yellow,
                CornerRadius = 6,
                HasShadow = false,
                IsClippedToBounds = true
            };
            Grid.SetRow(externalServiceFrame, 1);
            var externalServiceTap = new TapGestureRecognizer();
            externalServiceTap.SetBinding(TapGestureRecognizer.CommandProperty, "ExternalServiceCommand");
            externalServiceFrame.GestureRecognizers.Add(externalServiceTap);

            var externalServiceBanner = new SvgView {
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            externalServiceBanner.SetValue(SvgView.FitTypeProperty, FitType.HorizontalFill);
            externalServiceBanner.SetValue(SvgView.ImageProperty, "DortaDexBanner.svg");
            externalServiceBanner.SetValue(SvgView.IsDefaultColorProperty, true);
            externalServiceBanner.SetValue(SvgView.SvgHeightProperty, 500);
            externalServiceBanner.SetValue(SvgView.SvgWidthProperty, 500);
            externalServiceFrame.Content = externalServiceBanner;
            externalServiceGrid.Children.Add(externalServiceFrame);
            contentLayout.Children.Add(externalServiceGrid);

            // Insurances
            var insuranceFrame = new MaterialFrame();
            insuranceFrame.SetBinding(VisualElement.IsVisibleProperty, "VelledorLifeStatus.HasInsurancePermission");
            var insuranceGrid = new Grid {
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var insuranceTitle = new Label16Bold {
                Margin = new Thickness(20, 20, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = AppResources.Insurance,
                VerticalOptions = LayoutOptions.Start
            };
            insuranceGrid.Children.Add(insuranceTitle);

            var insuranceShowAll = new Label12Bold {
                Padding = new Thickness(20, 22, 20, 0),
                HorizontalOptions = LayoutOptions.End,
                Text = AppResources.ShowAll,
                TextColor = (Color)Application.Current.Resources["DarkGray"],
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(insuranceShowAll, 1);
            var insuranceTap = new TapGestureRecognizer();
            insuranceTap.SetBinding(TapGestureRecognizer.CommandProperty, "InsurancesCommand");
            insuranceShowAll.GestureRecognizers.Add(insuranceTap);
            insuranceGrid.Children.Add(insuranceShowAll);

            var insuranceScrollView = new CustomScrollView {
                Margin = new Thickness(0, 15, 0, 20),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(insuranceScrollView, 1);
            Grid.SetColumnSpan(insuranceScrollView, 2);
            insuranceScrollView.SetValue(CustomScrollView.EnableBouncesProperty, false);
            insuranceScrollView.SetValue(CustomScrollView.EnableContentAdjustProperty, false);

            var insuranceLayout = new StackLayout {
                Padding = new Thickness(20, 0),
                AutomationId = "DashboardPage_Campaigns_Layout",
                HeightRequest = 120,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            BindableLayout.SetItemTemplate(insuranceLayout, insuranceItemTemplate);
            insuranceLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Insurances");
            insuranceScrollView.Content = insuranceLayout;
            insuranceGrid.Children.Add(insuranceScrollView);

            insuranceFrame.Content = insuranceGrid;
            contentLayout.Children.Add(insuranceFrame);

            // Concierge services
            var conciergeFrame = new MaterialFrame();
            conciergeFrame.SetBinding(VisualElement.IsVisibleProperty, "VelledorLifeStatus.HasConciergePermission");
            var conciergeGrid = new Grid {
                ColumnSpacing = 0,
                RowSpacing = 0,
                ColumnDefinitions = {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var conciergeTitle = new Label16Bold {
                Margin = new Thickness(20, 20, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Text = AppResources.Concierge,
                VerticalOptions = LayoutOptions.Start
            };
            conciergeGrid.Children.Add(conciergeTitle);

            var conciergeShowAll = new Label12Bold {
                Padding = new Thickness(20, 22, 20, 0),
                HorizontalOptions = LayoutOptions.End,
                Text = AppResources.ShowAll,
                TextColor = (Color)Application.Current.Resources["DarkGray"],
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(conciergeShowAll, 1);
            var conciergeTap = new TapGestureRecognizer();
            conciergeTap.SetBinding(TapGestureRecognizer.CommandProperty, "ConciergesCommand");
            conciergeShowAll.GestureRecognizers.Add(conciergeTap);
            conciergeGrid.Children.Add(conciergeShowAll);

            var conciergeScrollView = new CustomScrollView {
                Margin = new Thickness(0, 15, 0, 20),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                Orientation = ScrollOrientation.Horizontal,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(conciergeScrollView, 1);
            Grid.SetColumnSpan(conciergeScrollView, 2);
            conciergeScrollView.SetValue(CustomScrollView.EnableBouncesProperty, false);
            conciergeScrollView.SetValue(CustomScrollView.EnableContentAdjustProperty, false);

            var conciergeLayout = new StackLayout {
                Padding = new Thickness(20, 0),
                AutomationId = "DashboardPage_Campaigns_Layout",
                HeightRequest = 120,
                Orientation = StackOrientation.Horizontal,
                Spacing = 10
            };
            BindableLayout.SetItemTemplate(conciergeLayout, insuranceItemTemplate);
            conciergeLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Concierges");
            conciergeScrollView.Content = conciergeLayout;
            conciergeGrid.Children.Add(conciergeScrollView);

            conciergeFrame.Content = conciergeGrid;
            contentLayout.Children.Add(conciergeFrame);

            pageScrollView.Content = contentLayout;
            Content = pageScrollView;
        }
    }
}
#pragma warning restore 1591
