/*
 * Builds the developer options page in code. It shows the app version, site and profile ids, the
 * list of API hosts, copyable tokens, a request-logging switch, impersonation, and footer buttons,
 * all bound by path to a DeveloperOptionsViewModel binding context. Most rows are visible only
 * while IsLocalNetwork is true, and a hint shows in its place otherwise. Each API row's edit icon
 * passes that row's EnvironmentDto to ShowChangeEnvironmentPopupCommand. Leaving the page clears
 * the view model's IsDeveloperOptionsOpen flag.
 */
using System;
using FFImageLoading.Svg.Forms;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.DeveloperOptions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeveloperOptionsPage : BaseViewPage
    {
        /// <summary>
        /// The page itself, named so the rows of the API list reach its view model's commands.
        /// </summary>
        private DeveloperOptionsPage DeveloperOptionsPageRoot;

        public DeveloperOptionsPage()
        {
            // View model is set up before InitializeComponent so XAML bindings can resolve against
            // it.
            InitViewModel<DeveloperOptionsViewModel>();

            InitializeComponent();
        }

        /// <summary>
        /// Builds the layout in code; the three root rows hold the header, the scrolling content
        /// and a fixed 120-unit footer of buttons.
        /// </summary>
        private void InitializeComponent()
        {
            T Resource<T>(string key) => (T)Application.Current.Resources[key];

            BoxView CreateSeparator(bool visibleOnLocalNetworkOnly)
            {
                var separator = new BoxView
                {
                    Margin = new Thickness(0, 3),
                    BackgroundColor = Resource<Color>("SeparatorColor"),
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                if (visibleOnLocalNetworkOnly)
                {
                    separator.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
                }
                return separator;
            }

            StackLayout CreateInfoColumn(int column, string title, string valuePath, LayoutOptions columnOptions, LayoutOptions titleOptions, LayoutOptions valueOptions)
            {
                var infoColumn = new StackLayout { HorizontalOptions = columnOptions };
                Grid.SetColumn(infoColumn, column);
                infoColumn.Children.Add(new Label10
                {
                    HorizontalOptions = titleOptions,
                    Text = title,
                    TextColor = Resource<Color>("DarkGray")
                });
                var valueLabel = new Label12Bold { HorizontalOptions = valueOptions };
                valueLabel.SetBinding(Label.TextProperty, valuePath);
                infoColumn.Children.Add(valueLabel);
                return infoColumn;
            }

            InfoTemplate CreateTokenInfo(string title, string tokenName)
            {
                var tokenInfo = new InfoTemplate();
                tokenInfo.SetValue(InfoTemplate.TitleProperty, title);
                tokenInfo.SetBinding(InfoTemplate.CommandProperty, "CopyToClipboardCommand");
                tokenInfo.SetValue(InfoTemplate.CommandParameterProperty, tokenName);
                tokenInfo.SetValue(InfoTemplate.IconSourceProperty, "CopyIcon.svg");
                tokenInfo.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
                tokenInfo.SetBinding(InfoTemplate.ValueProperty, tokenName);
                return tokenInfo;
            }

            var apiInfoItemTemplate = new DataTemplate(CreateApiInfoItem);

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("DeveloperOptionsPageRoot", this);
            if (StyleId == null)
            {
                StyleId = "DeveloperOptionsPageRoot";
            }
            DeveloperOptionsPageRoot = this;

            Resources = new ResourceDictionary
            {
                { "ApiInfoItemTemplate", apiInfoItemTemplate }
            };
            BackgroundColor = Color.White;

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = new GridLength(120) }
                },
                RowSpacing = 0
            };

            // Header
            var header = new Grid
            {
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, 48, 0, 0) : new Thickness(0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            header.Children.Add(new Label18Bold
            {
                Margin = new Thickness(0, 0, 0, 15),
                HorizontalOptions = LayoutOptions.Center,
                Text = AppResources.DeveloperOptions,
                VerticalOptions = LayoutOptions.Center
            });

            var closeIcon = new SvgView
            {
                Padding = new Thickness(24, 0, 24, 15),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            closeIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
            closeIcon.SetValue(SvgView.ImageProperty, "Close.svg");
            closeIcon.SetValue(SvgView.ImageColorProperty, Color.Black);
            closeIcon.SetValue(SvgView.SvgHeightProperty, 16);
            closeIcon.SetValue(SvgView.SvgWidthProperty, 16);
            var closeTap = new TapGestureRecognizer();
            closeTap.SetBinding(TapGestureRecognizer.CommandProperty, "CloseCommand");
            closeIcon.GestureRecognizers.Add(closeTap);
            header.Children.Add(closeIcon);

            header.Children.Add(new BoxView
            {
                BackgroundColor = Resource<Color>("SeparatorColor"),
                HeightRequest = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand
            });
            rootGrid.Children.Add(header);

            // Content
            var scrollView = new ScrollView
            {
                Margin = new Thickness(20, 0),
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            Grid.SetRow(scrollView, 1);

            var content = new StackLayout { Spacing = 7 };

            var infoGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            infoGrid.Children.Add(CreateInfoColumn(0, AppResources.ApplicationVersion, "ApplicationVersion",
                LayoutOptions.Start, LayoutOptions.EndAndExpand, LayoutOptions.Start));
            infoGrid.Children.Add(CreateInfoColumn(1, AppResources.SiteId, "SiteId",
                LayoutOptions.CenterAndExpand, LayoutOptions.Center, LayoutOptions.Center));
            infoGrid.Children.Add(CreateInfoColumn(2, AppResources.ProfileId, "ProfileId",
                LayoutOptions.EndAndExpand, LayoutOptions.EndAndExpand, LayoutOptions.EndAndExpand));
            content.Children.Add(infoGrid);

            content.Children.Add(CreateSeparator(false));

            var apiTypes = new StackLayout { Spacing = 7 };
            BindableLayout.SetItemTemplate(apiTypes, apiInfoItemTemplate);
            apiTypes.SetBinding(BindableLayout.ItemsSourceProperty, "ApiTypes");
            apiTypes.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
            content.Children.Add(apiTypes);

            content.Children.Add(CreateTokenInfo(AppResources.AccessToken, "AccessToken"));
            content.Children.Add(CreateSeparator(true));
            content.Children.Add(CreateTokenInfo(AppResources.RefreshToken, "RefreshToken"));
            content.Children.Add(CreateSeparator(true));
            content.Children.Add(CreateTokenInfo(AppResources.PushNotificationToken, "PushNotificationToken"));
            content.Children.Add(CreateSeparator(true));

            // Request logging
            var requestLoggingGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(65) }
                },
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            requestLoggingGrid.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
            requestLoggingGrid.Children.Add(new Label12
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = AppResources.RequestLogging,
                VerticalOptions = LayoutOptions.Center
            });
            var requestLoggingSwitch = new Switch
            {
                HorizontalOptions = LayoutOptions.End,
                OnColor = Resource<Color>("VelledorBlueColor"),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(requestLoggingSwitch, 1);
            requestLoggingSwitch.SetBinding(Switch.IsToggledProperty, "IsRequestLoggingEnabled");
            requestLoggingGrid.Children.Add(requestLoggingSwitch);
            content.Children.Add(requestLoggingGrid);

            content.Children.Add(CreateSeparator(true));

            // Impersonation
            var impersonateGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                ColumnSpacing = 10,
                VerticalOptions = LayoutOptions.Center
            };
            impersonateGrid.SetBinding(VisualElement.IsVisibleProperty, "CanImpersonate");

            var impersonateEntry = new Entry
            {
                Keyboard = Keyboard.Email,
                Placeholder = AppResources.ImpersonateEmailOrPhone,
                VerticalOptions = LayoutOptions.Center
            };
            impersonateEntry.SetBinding(Entry.TextProperty, "ImpersonatingUser");
            impersonateGrid.Children.Add(impersonateEntry);

            var impersonateButton = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                BorderColor = Resource<Color>("VelledorBlueColor"),
                CornerRadius = 18,
                HasShadow = false,
                HeightRequest = 36,
                HorizontalOptions = LayoutOptions.End,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 36
            };
            Grid.SetColumn(impersonateButton, 1);
            var impersonateTap = new TapGestureRecognizer();
            impersonateTap.SetBinding(TapGestureRecognizer.CommandProperty, "ImpersonateCommand");
            impersonateButton.GestureRecognizers.Add(impersonateTap);

            var arrowIcon = new SvgView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            arrowIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
            arrowIcon.SetValue(SvgView.ImageProperty, "ArrowRight.svg");
            arrowIcon.ImageColor = Resource<Color>("VelledorBlueColor");
            arrowIcon.SetValue(SvgView.SvgHeightProperty, 7);
            arrowIcon.SetValue(SvgView.SvgWidthProperty, 7);
            impersonateButton.Content = arrowIcon;
            impersonateGrid.Children.Add(impersonateButton);
            content.Children.Add(impersonateGrid);

            var networkHint = new Label12
            {
                FontAttributes = FontAttributes.Italic,
                Text = AppResources.ConnectToVelledorNetwork,
                TextColor = Resource<Color>("LightTextColor")
            };
            networkHint.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsLocalNetwork", converter: Resource<IValueConverter>("BoolToReverseConverter")));
            content.Children.Add(networkHint);

            scrollView.Content = content;
            rootGrid.Children.Add(scrollView);

            // Footer
            var footerFrame = new MaterialFrame
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RotationX = 180,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(footerFrame, 2);
            rootGrid.Children.Add(footerFrame);

            var buttons = new StackLayout
            {
                Margin = new Thickness(20, 15, 20, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 10,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(buttons, 2);

            var expireTokenButton = new IconableButton
            {
                BorderColor = Resource<Color>("PrimaryColor"),
                FillColor = Color.White,
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Resource<Color>("PrimaryColor")
            };
            expireTokenButton.SetBinding(IconableButton.CommandProperty, "ExpireTokenCommand");
            expireTokenButton.SetValue(IconableButton.TextProperty, AppResources.ExpireToken);
            buttons.Children.Add(expireTokenButton);

            var restartButton = new IconableButton
            {
                BorderColor = Resource<Color>("PrimaryColor"),
                FillColor = Resource<Color>("PrimaryColor"),
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White
            };
            restartButton.SetBinding(IconableButton.CommandProperty, "RestartAppCommand");
            restartButton.SetValue(IconableButton.TextProperty, AppResources.RestartAppAndClearCache);
            buttons.Children.Add(restartButton);

            rootGrid.Children.Add(buttons);

            Content = rootGrid;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // The pattern check skips the reset when the binding context is null or is not a
            // DeveloperOptionsViewModel, so the flag is only cleared on that view model.
            if (BindingContext is DeveloperOptionsViewModel viewModel)
            {
                viewModel.IsDeveloperOptionsOpen = false;
            }
        }

        private void CopyToClipboardClicked(object sender, EventArgs e)
        {
            Console.WriteLine(sender);
        }

        /// <summary>
        /// One row of the API list: its name and host, with an edit icon that opens the
        /// environment popup for it, then a separator.
        /// </summary>
        private object CreateApiInfoItem()
        {
            var info = new InfoTemplate();
            info.SetBinding(InfoTemplate.TitleProperty, nameof(EnvironmentDto.DisplayApiTypeName));
            info.SetBinding(InfoTemplate.ValueProperty, nameof(EnvironmentDto.BaseUrl));
            info.SetValue(InfoTemplate.IconSourceProperty, "EditLineIcon.svg");
            // A row's binding context is its own EnvironmentDto, so the command is taken from the
            // page's BindingContext, with the page as the binding source. DeveloperOptionsPageRoot
            // is assigned in InitializeComponent, before the layout that creates rows.
            info.SetBinding(InfoTemplate.CommandProperty, new Binding("BindingContext.ShowChangeEnvironmentPopupCommand", source: DeveloperOptionsPageRoot));
            // The "." path passes the row's EnvironmentDto itself as the command parameter.
            info.SetBinding(InfoTemplate.CommandParameterProperty, ".");

            // Every row ends with its own separator line, including the last one.
            return new StackLayout
            {
                Spacing = 7,
                Children =
                {
                    info,
                    new BoxView { Margin = new Thickness(0, 3), BackgroundColor = (Color)Application.Current.Resources["SeparatorColor"], HeightRequest = 1, HorizontalOptions = LayoutOptions.FillAndExpand }
                }
            };
        }
    }
}
