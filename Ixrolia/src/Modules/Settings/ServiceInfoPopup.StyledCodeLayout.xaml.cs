/*
 * Builds the service info popup in code: a scroll view holding labels, copyable token rows, a
 * logging switch and buttons, all bound by property path to the binding context.
 */
using Ixrolia.CustomControls;
using Ixrolia.Modules.Settings.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Modules/Settings/ServiceInfoPopup.xaml")]
    public partial class ServiceInfoPopup : ContentView
    {
        /// <summary>
        /// Registers this view as the named root before building, because the configuration item
        /// template loader receives it as its root.
        /// </summary>
        private void InitializeComponent()
        {
            Color ResourceColor(string key) => (Color)Application.Current.Resources[key];

            Label10 CreateCaption(string text)
            {
                return new Label10
                {
                    Margin = new Thickness(0, 5, 0, 0),
                    Text = text,
                    TextColor = ResourceColor("DarkGray")
                };
            }

            SvgView CreateIcon(string image, int size, LayoutOptions verticalOptions)
            {
                var icon = new SvgView
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = verticalOptions,
                    ImageColor = ResourceColor("DarkGray")
                };
                icon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
                icon.SetValue(SvgView.ImageProperty, image);
                icon.SetValue(SvgView.SvgHeightProperty, size);
                icon.SetValue(SvgView.SvgWidthProperty, size);
                return icon;
            }

            Grid CreateTokenRow(string caption, string valuePath, string copyParameter)
            {
                var captionLabel = CreateCaption(caption);
                captionLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");

                var valueLabel = new Label12Bold
                {
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center
                };
                valueLabel.SetBinding(Label.TextProperty, valuePath);

                var copyTap = new TapGestureRecognizer { CommandParameter = copyParameter };
                copyTap.SetBinding(TapGestureRecognizer.CommandProperty, "CopyToClipboardCommand");

                var copyIcon = CreateIcon("CopyIcon.svg", 20, LayoutOptions.End);
                Grid.SetColumn(copyIcon, 1);
                copyIcon.GestureRecognizers.Add(copyTap);

                var row = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                row.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
                row.Children.Add(new StackLayout
                {
                    VerticalOptions = LayoutOptions.Center,
                    Children = { captionLabel, valueLabel }
                });
                row.Children.Add(copyIcon);
                return row;
            }

            Button CreateActionButton(string text, string commandPath, string visibilityPath)
            {
                var button = new Button
                {
                    BackgroundColor = ResourceColor("PrimaryColor"),
                    BorderColor = ResourceColor("PrimaryColor"),
                    CornerRadius = 20,
                    HeightRequest = 40,
                    Text = text,
                    TextColor = Color.White
                };
                button.SetBinding(Button.CommandProperty, commandPath);
                button.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
                return button;
            }

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("ServiceInfoPopupRoot", this);
            if (StyleId == null)
                StyleId = "ServiceInfoPopupRoot";
            ServiceInfoPopupRoot = this;

            var scrollView = new ScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            var content = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 10
            };

            var closeIcon = CreateIcon("Close.svg", 15, LayoutOptions.Start);
            closeIcon.Margin = new Thickness(0, -15, -15, 0);
            closeIcon.SetValue(Layout.PaddingProperty, new Thickness(15));
            closeIcon.GestureRecognizers.Add(new TapGestureRecognizer { Command = DialogManager.CloseActionPopupCommand });

            content.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new Label18Bold { HorizontalOptions = LayoutOptions.Start, Text = "Servis Bilgileri" },
                    closeIcon
                }
            });

            var configurationGroup = new CustomRadioGroup
            {
                Margin = new Thickness(0, 5, 0, 0),
                HorizontalOptions = LayoutOptions.Center
            };
            configurationGroup.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
            configurationGroup.SetValue(CustomRadioGroup.ItemOrientationProperty, StackOrientation.Horizontal);
            configurationGroup.SetBinding(CustomRadioGroup.ItemSelectedCommandProperty, "UrlChangedCommand");
            configurationGroup.SetBinding(CustomRadioGroup.ItemsSourceProperty, "Configurations");
            configurationGroup.SetValue(CustomRadioGroup.SelectionModeProperty, RepeaterSelectionMode.Single);
            configurationGroup.SetValue(CustomRadioGroup.ShowBorderProperty, true);
            var itemTemplateLoader = new ConfigurationItemTemplate { root = this };
            var itemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);
            itemTemplateLoader.parentValues = new object[] { itemTemplate, configurationGroup, content, scrollView, this };
            configurationGroup.SetValue(CustomRadioGroup.ItemTemplateProperty, itemTemplate);
            content.Children.Add(configurationGroup);

            var baseUrlCaption = CreateCaption("BaseURL");
            baseUrlCaption.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
            var baseUrlValue = new Label12Bold();
            baseUrlValue.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
            baseUrlValue.SetBinding(Label.TextProperty, "BaseUrl");

            var versionCaption = CreateCaption("ApplicationVersion");
            versionCaption.HorizontalOptions = LayoutOptions.EndAndExpand;
            var versionValue = new Label12Bold { HorizontalOptions = LayoutOptions.EndAndExpand };
            versionValue.SetBinding(Label.TextProperty, "ApplicationVersion");

            content.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new StackLayout { Children = { baseUrlCaption, baseUrlValue } },
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Children = { versionCaption, versionValue }
                    }
                }
            });

            var siteCaption = CreateCaption("SiteId");
            var siteValue = new Label12Bold();
            Grid.SetRow(siteValue, 7);
            siteValue.SetBinding(Label.TextProperty, "SiteId");

            var profileCaption = CreateCaption("ProfileId");
            profileCaption.HorizontalOptions = LayoutOptions.EndAndExpand;
            var profileValue = new Label12Bold { HorizontalOptions = LayoutOptions.EndAndExpand };
            profileValue.SetBinding(Label.TextProperty, "ProfileId");

            content.Children.Add(new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new StackLayout { Children = { siteCaption, siteValue } },
                    new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.EndAndExpand,
                        Children = { profileCaption, profileValue }
                    }
                }
            });

            content.Children.Add(CreateTokenRow("Access Token", "Token", "AccessToken"));
            content.Children.Add(CreateTokenRow("Refresh Token", "RefreshToken", "RefreshToken"));
            content.Children.Add(CreateTokenRow("Push Notification Token", "PushNotificationToken", "PushNotificationToken"));

            var loggingSwitch = new Switch
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(loggingSwitch, 1);
            loggingSwitch.SetBinding(Switch.IsToggledProperty, "IsRequestLoggingEnabled");

            var loggingRow = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(65) }
                },
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            loggingRow.SetBinding(VisualElement.IsVisibleProperty, "IsLocalNetwork");
            loggingRow.Children.Add(new Label12
            {
                HorizontalOptions = LayoutOptions.Start,
                Text = "Request Logging",
                VerticalOptions = LayoutOptions.Center
            });
            loggingRow.Children.Add(loggingSwitch);
            content.Children.Add(loggingRow);

            var impersonatingUserEntry = new Entry { Keyboard = Keyboard.Email };
            impersonatingUserEntry.SetBinding(VisualElement.IsVisibleProperty, "IsEligibleImpersonate");
            impersonatingUserEntry.SetBinding(Entry.TextProperty, "ImpersonatingUser");
            content.Children.Add(impersonatingUserEntry);

            content.Children.Add(CreateActionButton("Impersonate", "ImpersonateCommand", "IsEligibleImpersonate"));
            content.Children.Add(CreateActionButton("Expire Token", "ExpireTokenCommand", "IsLocalNetwork"));
            content.Children.Add(CreateActionButton("Restart App", "RestartAppCommand", "IsLocalNetwork"));

            scrollView.Content = content;
            Content = scrollView;
        }
    }
}
