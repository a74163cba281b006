using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Interfaces;
using Xamarin.Forms;
namespace Ixrolia.Modules.Dashboard
{
    public partial class DashboardPage : BaseViewPage,ITabbedPageContent
    {
        private DataTemplate CreateFeedItemTemplate()
        {
            // The factory runs once for each cell the list creates, so every cell gets its own
            // views and tap recognizer.
            return new DataTemplate(() =>
            {
                // Four 20-unit rows add up to the 80-unit HeightRequest. Rows 0 and 3 act as top
                // and bottom padding. Columns are icon (70), text (star), tag (auto) and arrow
                // (45).
                var layout = new Grid
                {
                    AutomationId = "DashboardPage_FeedItem_Layout",
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = new GridLength(70) },
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = new GridLength(45) }
                    },
                    ColumnSpacing = 0d,
                    HeightRequest = 80d,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = new GridLength(20) },
                        new RowDefinition { Height = new GridLength(20) },
                        new RowDefinition { Height = new GridLength(20) },
                        new RowDefinition { Height = new GridLength(20) }
                    },
                    RowSpacing = 0d
                };

                var tapGesture = new TapGestureRecognizer();
                // The command is looked up on the page root's BindingContext, not the item's,
                // because each cell's BindingContext is its feed item. The element named
                // "DashboardPageRoot" must already exist when cells are built.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.FeedDetailCommand", source: FindByName("DashboardPageRoot")));
                // The path "." passes the whole bound feed item to FeedDetailCommand.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                layout.GestureRecognizers.Add(tapGesture);

                var iconView = new SvgView
                {
                    Margin = new Thickness(20, 0, 10, 0),
                    AutomationId = "DashboardPage_FeedItem_Icon"
                };
                // Spanning rows 1 and 2 centres the 40-unit icon in the middle 40 units of the
                // cell.
                Grid.SetRow(iconView, 1);
                Grid.SetRowSpan(iconView, 2);
                iconView.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                iconView.SetBinding(SvgView.ImageProperty, "IconName");
                iconView.SetValue(SvgView.IsDefaultColorProperty, true);
                iconView.SetValue(SvgView.SvgHeightProperty, 40);
                iconView.SetValue(SvgView.SvgWidthProperty, 40);
                layout.Children.Add(iconView);

                var subjectLabel = new Label14Bold
                {
                    AutomationId = "DashboardPage_FeedItemSubject_Label",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.Start
                };
                // The subject sits at the top of row 1 and the preview at the bottom of row 2, so
                // both lines sit close around the middle of the cell.
                Grid.SetRow(subjectLabel, 1);
                Grid.SetColumn(subjectLabel, 1);
                subjectLabel.SetBinding(Label.TextProperty, "Subject");
                layout.Children.Add(subjectLabel);

                var typeTag = new TagLabel
                {
                    Margin = new Thickness(5, 0, 0, 0),
                    AutomationId = "DashboardPage_FeedItemBoardText_TagLabel",
                    HorizontalOptions = LayoutOptions.End,
                    VerticalOptions = LayoutOptions.Start
                };
                Grid.SetRow(typeTag, 1);
                Grid.SetColumn(typeTag, 2);
                typeTag.SetBinding(TagLabel.FillColorProperty, "BoardColor");
                typeTag.SetBinding(TagLabel.TextProperty, "TypeName");
                layout.Children.Add(typeTag);

                var contentLabel = new Label14
                {
                    AutomationId = "DashboardPage_FeedItemContent_Label",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1,
                    VerticalOptions = LayoutOptions.End
                };
                Grid.SetRow(contentLabel, 2);
                Grid.SetColumn(contentLabel, 1);
                // The preview spans the text and tag columns, so it can run under the tag and use
                // the full width.
                Grid.SetColumnSpan(contentLabel, 2);
                contentLabel.SetBinding(Label.TextProperty, "Content");
                layout.Children.Add(contentLabel);

                var arrowView = new SvgView
                {
                    Margin = new Thickness(20, 0, 15, 0),
                    AutomationId = "DashboardPage_FeedItemArrow_Icon",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                // Spanning rows 1 and 2 centres the arrow vertically, like the icon.
                Grid.SetRow(arrowView, 1);
                Grid.SetRowSpan(arrowView, 2);
                Grid.SetColumn(arrowView, 3);
                arrowView.SetValue(SvgView.FitTypeProperty, FitType.Horizontal);
                arrowView.SetValue(SvgView.ImageProperty, "ArrowRight.svg");
                arrowView.SetValue(SvgView.IsDefaultColorProperty, true);
                arrowView.SetValue(SvgView.SvgHeightProperty, 10);
                arrowView.SetValue(SvgView.SvgWidthProperty, 10);
                layout.Children.Add(arrowView);

                var separator = new BoxView
                {
                    AutomationId = "DashboardPage_FeedItem_Seperator",
                    HeightRequest = 1d,
                    VerticalOptions = LayoutOptions.End,
                    Color = GetSeparatorColor()
                };
                // The separator sits at the bottom of row 3 across all four columns, so it draws a
                // full-width line under each entry.
                Grid.SetRow(separator, 3);
                Grid.SetColumnSpan(separator, 4);
                layout.Children.Add(separator);

                return layout;
            });
        }

        private Color GetSeparatorColor()
        {
            // The page's own resources take priority. The application-wide "SeparatorColor" is
            // used only when the page does not define it.
            if (Resources != null && Resources.TryGetValue("SeparatorColor", out var value))
                return (Color)value;
            // The cast fails if the application resource is not a Color.
            return (Color)Application.Current.Resources["SeparatorColor"];
        }
    }
}
