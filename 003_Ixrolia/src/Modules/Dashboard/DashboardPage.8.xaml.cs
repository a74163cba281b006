namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage : Ixrolia.Core.View.BaseViewPage, Ixrolia.Interfaces.ITabbedPageContent
    {
        private sealed partial class aqd
        {
            internal object LoadDataTemplate()
            {
                var grid = new global::Xamarin.Forms.Grid
                {
                    Margin = new global::Xamarin.Forms.Thickness(20),
                    AutomationId = "DashboardPage_BalanceLoading_Layout",
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center
                };

                var stackLayout = new global::Xamarin.Forms.StackLayout
                {
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Start,
                    Spacing = 10d,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center
                };

                stackLayout.Children.Add(new global::Xamarin.Forms.BoxView
                {
                    // The cast throws if the resource exists but is not a Color.
                    BackgroundColor = (global::Xamarin.Forms.Color)FindResource("LightGray"),
                    CornerRadius = 4,
                    HeightRequest = 8d,
                    WidthRequest = 68d
                });

                stackLayout.Children.Add(new global::Xamarin.Forms.BoxView
                {
                    BackgroundColor = (global::Xamarin.Forms.Color)FindResource("LightGray"),
                    CornerRadius = 4,
                    HeightRequest = 8d,
                    WidthRequest = 99d
                });

                grid.Children.Add(stackLayout);

                // This shares the grid's single cell with the text bars. Start versus End
                // alignment keeps them apart unless the width is under about 110 + 99.
                grid.Children.Add(new global::Xamarin.Forms.BoxView
                {
                    BackgroundColor = (global::Xamarin.Forms.Color)FindResource("LightGray"),
                    CornerRadius = 12,
                    HeightRequest = 24d,
                    HorizontalOptions = global::Xamarin.Forms.LayoutOptions.End,
                    VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center,
                    WidthRequest = 110d
                });

                return grid;
            }

            /// <summary>
            /// Looks the key up in each parent's own Resources in array order, so the first parent
            /// that defines it wins. Only if none does is the application dictionary used.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is global::Xamarin.Forms.VisualElement element
                            && element.Resources != null
                            && element.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }

                // The ResourceDictionary indexer throws KeyNotFoundException when the key is
                // absent. A missing "LightGray" therefore fails template creation rather than
                // yielding a default colour.
                return global::Xamarin.Forms.Application.Current.Resources[key];
            }
        }

        private sealed partial class aqe
        {
            internal object[] parentValues;
            internal DashboardPage root;

            public aqe()
            {
            }
        }
    }
}
