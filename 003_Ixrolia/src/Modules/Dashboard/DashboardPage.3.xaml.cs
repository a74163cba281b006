using Ixrolia.Core;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Helpers;
using Ixrolia.Interfaces;
using Ixrolia.Modules.OperationsSpace;
using Ixrolia.Modules.OperationsSpace.Models;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Services;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private DataTemplate CreateSiteBoardItemTemplate()
        {
            // The factory runs for each realized item, so every card gets its own controls and
            // gesture.
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                var frame = new Frame
                {
                    Margin = new Thickness(3),
                    Padding = new Thickness(0),
                    CornerRadius = 3f,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120
                };

                object borderColor;
                // Page resources win over application resources; if neither defines the key, the
                // frame keeps its default border color.
                if ((Resources != null && Resources.TryGetValue("AdBorderColor", out borderColor))
                    || (Application.Current != null && Application.Current.Resources.TryGetValue("AdBorderColor", out borderColor)))
                {
                    // Throws if the resource is not a Color.
                    frame.BorderColor = (Color)borderColor;
                }

                var tapGesture = new TapGestureRecognizer();
                // Source is the page, so the command is looked up on the page's view model, not on
                // the item bound to the card; without it the path would resolve against the item.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SiteBoardDetailCommand", source: this));
                // "." passes the whole item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tapGesture);

                var titleLabel = new Label12
                {
                    Margin = new Thickness(10),
                    Padding = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    LineHeight = 1.1,
                    MaxLines = 3,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 100
                };
                titleLabel.SetBinding(Label.TextProperty, new Binding("Title"));

                frame.Content = titleLabel;
                // With no rows or columns defined, the frame and icon share one grid cell, so the
                // icon is drawn over the card.
                grid.Children.Add(frame);

                var adIcon = new SvgView
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                adIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                adIcon.SetValue(SvgView.ImageProperty, "AdIcon.svg");
                adIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                adIcon.SetValue(SvgView.SvgHeightProperty, 20);
                adIcon.SetValue(SvgView.SvgWidthProperty, 20);
                grid.Children.Add(adIcon);

                return grid;
            });
        }
    }
}
