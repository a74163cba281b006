namespace Ixrolia.Modules.Register
{
    using Ixrolia.CustomControls;
    using Ixrolia.Globalization;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class RegisterMatchedSite : Ixrolia.Core.View.BaseViewPage
    {
        private sealed partial class PendingSiteItemTemplate
        {
            internal object LoadDataTemplate()
            {
                var siteNameLabel = new Label14Bold
                {
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemSiteName_Label"
                };
                siteNameLabel.SetBinding(Label.TextProperty, new Binding("SiteName"));

                var profileNameLabel = new Label14
                {
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemProfileName_Label"
                };
                Grid.SetRow(profileNameLabel, 1);
                profileNameLabel.SetBinding(Label.TextProperty, new Binding("ProfileName"));

                var deleteIcon = new SvgView
                {
                    Margin = new Thickness(7d, 0d, 0d, 0d),
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Icon"
                };
                deleteIcon.SetValue(SvgView.ImageProperty, "back_arrow.svg");
                deleteIcon.ImageColor = (Color)FindResource("VelledorBlueColor");
                deleteIcon.SetValue(SvgView.SvgHeightProperty, 16);
                deleteIcon.SetValue(SvgView.SvgWidthProperty, 16);
                deleteIcon.VerticalOptions = LayoutOptions.Center;

                var deleteIconTap = new TapGestureRecognizer();
                deleteIconTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.DeletePendingSiteCommand", source: FindRoot()));
                deleteIconTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                deleteIcon.GestureRecognizers.Add(deleteIconTap);

                var deleteLabel = new Label12
                {
                    AutomationId = "RegisterMatchedSitePage_PendingSiteItemDelete_Label",
                    Text = AppResources.ReservationDetailPage_IptalEt
                };
                deleteLabel.TextColor = (Color)FindResource("VelledorBlueColor");
                deleteLabel.VerticalOptions = LayoutOptions.Center;

                var deleteLabelTap = new TapGestureRecognizer();
                deleteLabelTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.DeletePendingSiteCommand", source: FindRoot()));
                deleteLabelTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                deleteLabel.GestureRecognizers.Add(deleteLabelTap);

                var deleteStack = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRowSpan(deleteStack, 2);
                Grid.SetColumn(deleteStack, 1);
                deleteStack.Children.Add(deleteIcon);
                deleteStack.Children.Add(deleteLabel);

                var itemGrid = new Grid
                {
                    Padding = new Thickness(20d),
                    BackgroundColor = Color.White,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                itemGrid.Children.Add(siteNameLabel);
                itemGrid.Children.Add(profileNameLabel);
                itemGrid.Children.Add(deleteStack);

                var separator = new BoxView
                {
                    HeightRequest = 2d
                };
                separator.Color = (Color)FindResource("LightGray");

                var root = new StackLayout
                {
                    Spacing = 0d
                };
                root.Children.Add(itemGrid);
                root.Children.Add(separator);
                return root;
            }

            private object FindRoot()
            {
                if (parentValues == null)
                {
                    return null;
                }

                foreach (var value in parentValues)
                {
                    if (value is BindableObject bindable)
                    {
                        var found = NameScope.GetNameScope(bindable)?.FindByName("RegisterMatchedSiteRoot");
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }

                return null;
            }

            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var value in parentValues)
                    {
                        if (value is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var resource))
                        {
                            return resource;
                        }
                    }
                }

                object applicationResource = null;
                Application.Current?.Resources?.TryGetValue(key, out applicationResource);
                return applicationResource;
            }
        }
    }
}
