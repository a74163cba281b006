namespace Ixrolia.Modules.Dashboard
{
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Modules/Dashboard/DashboardPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DashboardPage : global::Ixrolia.Core.View.BaseViewPage, global::Ixrolia.Interfaces.ITabbedPageContent
    {
        private sealed partial class BoardItemsDataTemplate
        {
            /// <summary>
            /// Builds the dashboard strip: a horizontal scroller of board items and an empty-state
            /// grid, stacked in one root grid. Exactly one of the two is visible at a time, both
            /// driven by the same IsBoardItemNotFoundVisible flag.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var rootGrid = new global::Xamarin.Forms.Grid();
                var scrollView = new global::Ixrolia.CustomControls.CustomScrollView();
                var boardItemsStackLayout = new global::Xamarin.Forms.StackLayout();
                var grid = new global::Xamarin.Forms.Grid();

                scrollView.SetValue(global::Ixrolia.CustomControls.CustomScrollView.EnableBouncesProperty, false);
                scrollView.SetValue(global::Ixrolia.CustomControls.CustomScrollView.EnableContentAdjustProperty, false);
                scrollView.SetValue(global::Xamarin.Forms.ScrollView.HorizontalScrollBarVisibilityProperty, global::Xamarin.Forms.ScrollBarVisibility.Never);
                // Bound to the same flag as the empty-state grid but inverted, so the strip and
                // the hint never show together. Changing one binding without the other makes both
                // appear or both vanish.
                scrollView.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsBoardItemNotFoundVisible", converter: (global::Xamarin.Forms.IValueConverter)FindResource("BoolToReverseConverter")));
                scrollView.SetValue(global::Xamarin.Forms.ScrollView.OrientationProperty, global::Xamarin.Forms.ScrollOrientation.Horizontal);
                scrollView.SetValue(global::Xamarin.Forms.ScrollView.VerticalScrollBarVisibilityProperty, global::Xamarin.Forms.ScrollBarVisibility.Never);

                boardItemsStackLayout.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(20, 0));
                // Items are picked per entry by the selector, so the strip has no single fixed
                // item template.
                boardItemsStackLayout.SetValue(global::Xamarin.Forms.BindableLayout.ItemTemplateSelectorProperty, FindResource("BoardItemTemplateSelector"));
                boardItemsStackLayout.SetBinding(global::Xamarin.Forms.BindableLayout.ItemsSourceProperty, new global::Xamarin.Forms.Binding("BoardItems"));
                // Fixed height keeps the horizontal strip from growing with its items; the items
                // have to fit in 75 units.
                boardItemsStackLayout.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 75d);
                boardItemsStackLayout.SetValue(global::Xamarin.Forms.StackLayout.OrientationProperty, global::Xamarin.Forms.StackOrientation.Horizontal);
                boardItemsStackLayout.SetValue(global::Xamarin.Forms.StackLayout.SpacingProperty, 10d);
                scrollView.Content = boardItemsStackLayout;
                // The scroller and the empty-state grid share the root grid's single cell and
                // overlap, which is why only one may be visible.
                rootGrid.Children.Add(scrollView);

                grid.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(20, 0));
                // The second column is 92 wide to match the illustration's SvgWidth below, leaving
                // the star column for the hint and the button.
                grid.SetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty, new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,92"));
                grid.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
                grid.SetBinding(global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding("IsBoardItemNotFoundVisible"));
                // The Auto row sizes to the wrapped hint text, and the button takes the remaining
                // star row.
                grid.SetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty, new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"));
                grid.SetValue(global::Xamarin.Forms.Grid.RowSpacingProperty, 15d);

                var label12 = new global::Ixrolia.CustomControls.Label12 {Margin=new global::Xamarin.Forms.Thickness(0, 10, 0, 0), HorizontalOptions=global::Xamarin.Forms.LayoutOptions.Start, HorizontalTextAlignment=global::Xamarin.Forms.TextAlignment.Start, LineBreakMode=global::Xamarin.Forms.LineBreakMode.WordWrap, Text=global::Ixrolia.Globalization.AppResources.AssistanceListingsSharesHere};
                grid.Children.Add(label12);

                var iconableButton = new global::Ixrolia.CustomControls.IconableButton();
                // The button sits in row 1 under the hint, in column 0 by default.
                global::Xamarin.Forms.Grid.SetRow(iconableButton, 1);
                iconableButton.BorderColor = (global::Xamarin.Forms.Color)FindResource("SuccessColor");
                iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.BorderRadiusProperty, new global::Xamarin.Forms.Thickness(15.0));
                iconableButton.SetBinding(global::Ixrolia.CustomControls.IconableButton.CommandProperty, new global::Xamarin.Forms.Binding("SiteBoardOptionsCommand"));
                iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.FillColorProperty, global::Xamarin.Forms.Color.White);
                iconableButton.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 30d);
                iconableButton.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.IconSourceProperty, "Add.svg");
                iconableButton.SetValue(global::Ixrolia.CustomControls.IconableButton.TextProperty, global::Ixrolia.Globalization.AppResources.Create);
                iconableButton.TextColor = (global::Xamarin.Forms.Color)FindResource("SuccessColor");
                grid.Children.Add(iconableButton);

                var svgView = new global::Ixrolia.CustomControls.SvgView();
                // The illustration spans both rows in the fixed 92 column, so its 77 height sets a
                // minimum height for the hint and button area.
                global::Xamarin.Forms.Grid.SetRowSpan(svgView, 2);
                global::Xamarin.Forms.Grid.SetColumn(svgView, 1);
                svgView.SetValue(global::Ixrolia.CustomControls.SvgView.FitTypeProperty, global::Ixrolia.CustomControls.FitType.CustomSize);
                svgView.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                svgView.SetValue(global::Ixrolia.CustomControls.SvgView.ImageProperty, "HelpNotFound.svg");
                svgView.SetValue(global::Ixrolia.CustomControls.SvgView.IsDefaultColorProperty, true);
                svgView.SetValue(global::Ixrolia.CustomControls.SvgView.SvgHeightProperty, 77);
                svgView.SetValue(global::Ixrolia.CustomControls.SvgView.SvgWidthProperty, 92);
                svgView.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
                grid.Children.Add(svgView);

                // Added after the scroller, so if both were ever visible the grid would be drawn
                // on top.
                rootGrid.Children.Add(grid);
                return rootGrid;
            }

            private object FindResource(string key)
            {
                // Resources are searched from the nearest element in parentValues outward, so a
                // key defined closer to the template shadows one with the same name further up.
                foreach (var parentValue in parentValues)
                {
                    if (parentValue is global::Xamarin.Forms.VisualElement visualElement && visualElement.Resources.TryGetValue(key, out var value))
                        return value;
                }
                var application = global::Xamarin.Forms.Application.Current;
                if (application != null && application.Resources.TryGetValue(key, out var applicationValue))
                    return applicationValue;
                // A missing key fails here, when the template is built, rather than leaving a
                // property silently unset.
                throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
