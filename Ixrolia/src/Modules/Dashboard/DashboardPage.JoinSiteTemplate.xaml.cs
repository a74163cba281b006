/*
 * Builds a Xamarin.Forms DataTemplate for a single tappable row on the dashboard page. The row
 * shows the ChangeProperty text on the left and, pushed to the right, a plus icon beside the
 * JoinNewSite text, both tinted with the SuccessColor resource. A tap anywhere on the row runs the
 * JoinSiteCommand exposed by the page's own BindingContext. The factory lambda runs each time the
 * template is instantiated, so every instance gets its own view tree, gesture recognizer and
 * freshly read colour.
 */
using Autofac;
using MvvmHelpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Ixrolia.Converters;
using Ixrolia.Core.Application;
using Ixrolia.Core.Auth;
using Ixrolia.Core.Auth.Models;
using Ixrolia.Core.Auth.Services;
using Ixrolia.Core.Code.CE;
using Ixrolia.Core.Code.CE.BA;
using Ixrolia.Core.Code.CE.IN;
using Ixrolia.Core.Code.CE.OP;
using Ixrolia.Core.Code.CE.PR;
using Ixrolia.Core.Code.CE.SA;
using Ixrolia.Core.Code.Dorvevel.BA;
using Ixrolia.Core.Code.Dorvevel.IN;
using Ixrolia.Core.Code.Dorvevel.OP;
using Ixrolia.Core.Code.Dorvevel.PR;
using Ixrolia.Core.Code.Dorvevel.SA;
using Ixrolia.Core.Code.FRESHNESS.BA;
using Ixrolia.Core.Code.FRESHNESS.IN;
using Ixrolia.Core.Code.FRESHNESS.OP;
using Ixrolia.Core.Code.FRESHNESS.PR;
using Ixrolia.Core.Code.FRESHNESS.SA;
using Ixrolia.Core.Code.HR;
using Ixrolia.Core.Code.HR.BA;
using Ixrolia.Core.Code.HR.IN;
using Ixrolia.Core.Code.HR.OP;
using Ixrolia.Core.Code.HR.PR;
using Ixrolia.Core.Code.Welvetra.BA;
using Ixrolia.Core.Code.Welvetra.IN;
using Ixrolia.Core.Code.Welvetra.OP;
using Ixrolia.Core.Code.Welvetra.PR;
using Ixrolia.Core.Code.Welvetra.SA;
using Ixrolia.Core.Code.Inspire.BA;
using Ixrolia.Core.Code.Inspire.IN;
using Ixrolia.Core.Code.Inspire.OP;
using Ixrolia.Core.Code.Inspire.PR;
using Ixrolia.Core.Code.Inspire.SA;
using Ixrolia.Core.Code.Kona.BA;
using Ixrolia.Core.Code.Kona.IN;
using Ixrolia.Core.Code.Kona.OP;
using Ixrolia.Core.Code.Kona.PR;
using Ixrolia.Core.Code.Kona.SA;
using Ixrolia.Core.Code.LX.BA;
using Ixrolia.Core.Code.LX.IN;
using Ixrolia.Core.Code.LX.OP;
using Ixrolia.Core.Code.LX.PR;
using Ixrolia.Core.Code.LX.SA;
using Ixrolia.Core.Code.MarketingActivity.BA;
using Ixrolia.Core.Code.MarketingActivity.IN;
using Ixrolia.Core.Code.MarketingActivity.OP;
using Ixrolia.Core.Code.MarketingActivity.PR;
using Ixrolia.Core.Code.MarketingActivity.SA;
using Ixrolia.Core.Code.Other;
using Ixrolia.Core.Code.QA.BA;
using Ixrolia.Core.Code.QA.IN;
using Ixrolia.Core.Code.QA.OP;
using Ixrolia.Core.Code.QA.PR;
using Ixrolia.Core.Code.QA.SA;
using Ixrolia.Core.Code.SBI.BA;
using Ixrolia.Core.Code.SBI.IN;
using Ixrolia.Core.Code.SBI.OP;
using Ixrolia.Core.Code.SBI.PR;
using Ixrolia.Core.Code.SBI.SA;
using Ixrolia.Core.Code.SC.BA;
using Ixrolia.Core.Code.SC.IN;
using Ixrolia.Core.Code.SC.OP;
using Ixrolia.Core.Code.SC.PR;
using Ixrolia.Core.Code.SC.SA;
using Ixrolia.Core.Code.TSM.BA;
using Ixrolia.Core.Code.TSM.IN;
using Ixrolia.Core.Code.TSM.OP;
using Ixrolia.Core.Code.TSM.PR;
using Ixrolia.Core.Code.TSM.SA;
using Ixrolia.Core.Code.Ultrasonic.BA;
using Ixrolia.Core.Code.Ultrasonic.IN;
using Ixrolia.Core.Code.Ultrasonic.OP;
using Ixrolia.Core.Code.Ultrasonic.PR;
using Ixrolia.Core.Code.Ultrasonic.SA;
using Ixrolia.Core.Code.VTTM.BA;
using Ixrolia.Core.Code.VTTM.IN;
using Ixrolia.Core.Code.VTTM.OP;
using Ixrolia.Core.Code.VTTM.PR;
using Ixrolia.Core.Code.VTTM.SA;
using Ixrolia.Core.Code.WR;
using Ixrolia.Core.Code.WR.BA;
using Ixrolia.Core.Code.WR.IN;
using Ixrolia.Core.Code.WR.OP;
using Ixrolia.Core.Code.WR.PR;
using Ixrolia.Core.Connection;
using Ixrolia.Core.Connection.Models;
using Ixrolia.Core.CustomAttributes;
using Ixrolia.Core.Language;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.MenuModule;
using Ixrolia.Modules.MenuModule.ViewModel;
using Ixrolia.Modules.NewsFeed.Models;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Modules.SpecialOffers;
using Ixrolia.Modules.SpecialOffers.Models;
using Ixrolia.Modules.SpecialOffers.Services;
using Ixrolia.Modules.SpecialOffers.ViewModel;
using Ixrolia.Services;
using Ixrolia.Services.V2;
using Polly;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private int unixCountdown;

        /// <summary>
        /// Returns a template rather than a view so the same layout can be instantiated as many
        /// times as the consumer needs, for example as a header or cell in a templated list.
        /// </summary>
        private DataTemplate CreateJoinSiteTemplate()
        {
            return new DataTemplate(() =>
            {
                var joinSiteTap = new TapGestureRecognizer();
                // The binding source is the page itself rather than the item's BindingContext, so
                // the path reaches the page view model's command even when this view sits inside a
                // list whose cells carry item data. If that view model has no JoinSiteCommand, the
                // binding resolves to nothing and tapping has no effect.
                joinSiteTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinSiteCommand", source: this));

                var container = new StackLayout
                {
                    Margin = new Thickness(20),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Orientation = StackOrientation.Horizontal
                };
                // The recognizer is attached to the outer container, so taps on the left label,
                // the icon or the right text all fire the same command.
                container.GestureRecognizers.Add(joinSiteTap);

                // Left-hand caption, vertically centred so it lines up with the icon group, which
                // is shorter or taller depending on font size.
                container.Children.Add(new Label16Bold
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Text = AppResources.ChangeProperty,
                    VerticalOptions = LayoutOptions.Center
                });

                // EndAndExpand makes this inner group absorb the leftover horizontal space and sit
                // at the right edge of the container, leaving the caption at the start.
                var joinSiteLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 10,
                    VerticalOptions = LayoutOptions.Center
                };

                // Looked up on every instantiation; the indexer throws if the SuccessColor key is
                // absent, and the cast throws if the entry is not a Color.
                var successColor = (Color)Xamarin.Forms.Application.Current.Resources["SuccessColor"];

                // The icon and the label below share successColor so the icon and the text always
                // match in colour.
                var plusIcon = new SvgView();
                plusIcon.SetValue(SvgView.ImageProperty, "PlusIcon.svg");
                plusIcon.ImageColor = successColor;
                // Height and width are both 16, keeping the icon square next to the 14-size label.
                plusIcon.SetValue(SvgView.SvgHeightProperty, 16);
                plusIcon.SetValue(SvgView.SvgWidthProperty, 16);
                plusIcon.VerticalOptions = LayoutOptions.Center;
                joinSiteLayout.Children.Add(plusIcon);

                // This label also uses EndAndExpand, but inside joinSiteLayout it only shifts
                // within the group, which itself is already right-aligned.
                joinSiteLayout.Children.Add(new Label14
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Text = AppResources.JoinNewSite,
                    TextColor = successColor,
                    VerticalOptions = LayoutOptions.Center
                });

                container.Children.Add(joinSiteLayout);
                // The outer StackLayout becomes the root view of each instantiated template.
                return container;
            });
        }
    }
}
