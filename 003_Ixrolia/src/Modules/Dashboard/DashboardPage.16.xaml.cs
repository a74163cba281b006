using FFImageLoading;
using Ixrolia.CustomControls;
using Ixrolia.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;
using Grid = Xamarin.Forms.Grid;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : Core.View.BaseViewPage, ITabbedPageContent
    {
        #region Methods
        /// <summary>
        /// Builds the news-feed loading placeholder: a padded column of six skeleton images shown
        /// until the feed arrives. It returns object, not View, so the result can be handed to code
        /// that expects a template's content.
        /// </summary>
        private object LoadDataTemplate()
        {
            // The items alternate between FeedLoading1 and FeedLoading2 (odd items use 1, even use
            // 2), so neighbouring skeletons differ. With Spacing 10, the six items add 5 × 10 = 50
            // units of gaps, plus 20 padding on each side.
            View view = new StackLayout
            {
                Padding = 20,
                Spacing = 10,
                Children =
                {
                    new SvgView()
                    {
                        // Each placeholder carries its own AutomationId, numbered 1 to 6 in
                        // display order, so UI tests can find a single item; keep them unique and
                        // sequential when adding or removing items.
                        AutomationId = "DashboardPage_NewsFeedLoading_Item1",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading1.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item2",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading2.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item3",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading1.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item4",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading2.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item5",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading1.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,

                    },
                    new SvgView()
                    {
                        AutomationId = "DashboardPage_NewsFeedLoading_Item6",
                        FitType = FitType.HorizontalFill,
                        Image = "Loading.FeedLoading2.svg",
                        IsDefaultColor = true,
                        SvgHeight = 120,
                        SvgWidth = 120,
                    },
                }
            };
            return view;

        }
        #endregion
    }
}
