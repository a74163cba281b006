using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.SiteBoard.Models;
using Sentry;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        /// <summary>
        /// Builds a fresh view tree for each item the template creates.
        /// </summary>
        private DataTemplate CreateSiteBoardItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // WidthRequest 100 plus right padding 10 leaves room for the 20-wide icon inside
                // the 120-wide frame.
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
                titleLabel.SetBinding(Label.TextProperty, nameof(SiteBoardDto.Title));

                object borderColor;
                // Page resources win; falls back to application resources. If neither defines
                // HelpBorderColor, the indexer throws, and the cast below fails if the value is
                // not a Color.
                if (!Resources.TryGetValue("HelpBorderColor", out borderColor))
                    borderColor = Application.Current.Resources["HelpBorderColor"];

                var frame = new Frame
                {
                    Margin = new Thickness(3),
                    Padding = new Thickness(0),
                    BorderColor = (Color)borderColor,
                    CornerRadius = 3,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120,
                    Content = titleLabel
                };

                var tapGesture = new TapGestureRecognizer();
                // Binds against the page itself, not the tile's context: inside the template the
                // BindingContext is the SiteBoardDto, so the command must be reached through the
                // page's BindingContext.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SiteBoardDetailCommand", source: this));
                // "." passes the whole tile item, the SiteBoardDto, as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tapGesture);

                var helpIcon = new SvgView();
                helpIcon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                helpIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
                helpIcon.SetValue(SvgView.ImageProperty, "HelpIcon.svg");
                helpIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                helpIcon.SetValue(SvgView.SvgHeightProperty, 20);
                helpIcon.SetValue(SvgView.SvgWidthProperty, 20);
                helpIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);

                // Both children share the single grid cell, so the icon overlays the frame's
                // top-right corner instead of taking its own row.
                var grid = new Grid();
                grid.Children.Add(frame);
                grid.Children.Add(helpIcon);
                return grid;
            });
        }
    }
}
