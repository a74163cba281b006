/*
 * Sets the dashboard page's layout direction from the language service and builds, in code, a
 * loading placeholder of rounded gray shapes. LoadDataTemplate shares no state with the page and
 * returns a new view tree on every call.
 */
using Ixrolia.Core.View;
using Ixrolia.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        public DashboardPage()
        {
            InitializeComponent();
            // FlowDirection is copied once here rather than bound, so a later language change does
            // not reach an existing page.
            FlowDirection = DependencyService.Resolve<ILanguageService>().FlowDirection;
        }

        public View LoadDataTemplate()
        {
            // Neither child sets a row or column, so both share the grid's single cell. The
            // start-aligned stack and end-aligned box sit on opposite sides, and Start and End
            // swap under right-to-left flow.
            return new Grid
            {
                Margin = new Thickness(20),
                AutomationId = "DashboardPage_BalanceLoading_Layout",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new StackLayout
                    {
                        // Two bars, 68 and 99 wide, stacked 10 apart.
                        HorizontalOptions = LayoutOptions.Start,
                        Spacing = 10,
                        VerticalOptions = LayoutOptions.Center,
                        Children =
                        {
                            new BoxView
                            {
                                // The cast needs a Color under the "LightGray" key in application
                                // resources. Radius 4 on an 8-high bar gives fully rounded ends,
                                // as 12 on 24 does below.
                                BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                                CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("4"),
                                HeightRequest = 8,
                                WidthRequest = 68
                            },
                            new BoxView
                            {
                                BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                                CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("4"),
                                HeightRequest = 8,
                                WidthRequest = 99
                            }
                        }
                    },
                    new BoxView {
                        BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                        CornerRadius = (CornerRadius)new CornerRadiusTypeConverter().ConvertFromInvariantString("12"),
                        HeightRequest = 24,
                        HorizontalOptions = LayoutOptions.End,
                        VerticalOptions = LayoutOptions.Center,
                        WidthRequest = 110
                    }
                }
            };
        }
    }
}
