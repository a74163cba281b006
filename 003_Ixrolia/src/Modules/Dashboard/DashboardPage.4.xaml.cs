using Ixrolia.Core.Extensions;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Interfaces;
using Ixrolia.Modules.SiteBoard.Models;
using Ixrolia.Shared.Mediator;
using Ixrolia.Styles.XStyles;
using Ixrolia.Theme;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Dashboard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardPage : BaseViewPage, ITabbedPageContent
    {
        private DataTemplate CreateSiteBoardItemTemplate()
        {
            // The factory runs once per realized item, so each card gets its own controls and tap
            // recognizer.
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                object borderColor;
                // The page's own resources take precedence; the application-wide SuccessColor is
                // used only when the page lacks one. The cast below expects a Color either way.
                if (!Resources.TryGetValue("SuccessColor", out borderColor))
                    borderColor = Application.Current.Resources["SuccessColor"];

                var frame = new Frame
                {
                    Margin = new Thickness(3),
                    Padding = new Thickness(0),
                    BorderColor = (Color)borderColor,
                    CornerRadius = 3f,
                    HasShadow = false,
                    HeightRequest = 75,
                    WidthRequest = 120
                };

                var tap = new TapGestureRecognizer();
                // The item's BindingContext is the entry itself, so the command is looked up on
                // the page root's view model rather than on the item.
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SiteBoardDetailCommand", source: DashboardPageRoot));
                // Binding to "." passes the whole bound entry as the command parameter.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frame.GestureRecognizers.Add(tap);

                var title = new Label12
                {
                    Margin = new Thickness(10),
                    Padding = new Thickness(0, 0, 10, 0),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    LineHeight = 1.1,
                    MaxLines = 5,
                    VerticalOptions = LayoutOptions.Start,
                    WidthRequest = 100
                };
                title.SetBinding(Label.TextProperty, nameof(SiteBoardDto.Title));

                frame.Content = title;
                // Frame and icon share the grid's single cell, so the icon overlays the frame's
                // upper right corner instead of taking its own row.
                grid.Children.Add(frame);

                var icon = new SvgView();
                icon.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                icon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.EndAndExpand);
                icon.SetValue(SvgView.ImageProperty, "RideSharingIcon.svg");
                icon.SetValue(SvgView.IsDefaultColorProperty, true);
                icon.SetValue(SvgView.SvgHeightProperty, 20);
                icon.SetValue(SvgView.SvgWidthProperty, 20);
                icon.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);
                grid.Children.Add(icon);

                return grid;
            });
        }
    }
}
