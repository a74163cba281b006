using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyResultPage : BaseViewPage
    {
        private sealed partial class Templates
        {
            internal sealed partial class ChoiceResultTemplate
            {
                /// <summary>
                /// Builds one result row as a two-column, two-row grid: choice text and result on
                /// top, a progress bar across both columns below. Any bindings without an explicit
                /// source resolve against the row's own item.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    // The same converter is shared by both result labels, so they show only when
                    // the page's SurveyResult.IsHidden is false. A missing resource key throws
                    // here when the template loads.
                    var hiddenConverter = (IValueConverter)Application.Current.Resources["BoolToReverseConverter"];
                    // Visibility depends on page state, not on the row's item, so those bindings
                    // search up the visual tree for the enclosing SurveyResultPage and read its
                    // BindingContext.
                    var pageSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(SurveyResultPage));

                    var grid = new Grid
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = GridLength.Star },
                            new ColumnDefinition { Width = GridLength.Auto }
                        },
                        RowDefinitions =
                        {
                            new RowDefinition { Height = GridLength.Auto },
                            new RowDefinition { Height = GridLength.Auto }
                        },
                        RowSpacing = 5
                    };

                    // Tail truncation keeps long choice text on one line in the star column, so it
                    // never pushes the auto-sized result column off the row.
                    var textLabel = new Label14
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        LineBreakMode = LineBreakMode.TailTruncation,
                        VerticalOptions = LayoutOptions.Center
                    };
                    textLabel.SetBinding(Label.TextProperty, "Text");
                    grid.Children.Add(textLabel);

                    var resultLayout = new StackLayout
                    {
                        HorizontalOptions = LayoutOptions.End,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        VerticalOptions = LayoutOptions.Center
                    };
                    Grid.SetColumn(resultLayout, 1);

                    var checkView = new SvgView
                    {
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center
                    };
                    checkView.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
                    // The check mark only appears when the row's IsSelected is true; otherwise the
                    // result text still shows without it.
                    checkView.SetValue(SvgView.ImageProperty, "SurveyCheck.svg");
                    checkView.SetDynamicResource(SvgView.ImageColorProperty, "PrimaryColor");
                    checkView.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                    // The fixed 16 by 16 size keeps the icon the same whatever the source image's
                    // size.
                    checkView.SetValue(SvgView.SvgHeightProperty, 16);
                    checkView.SetValue(SvgView.SvgWidthProperty, 16);
                    resultLayout.Children.Add(checkView);

                    var resultLabel = new Label14Bold
                    {
                        Margin = new Thickness(5, 0, 0, 0)
                    };
                    resultLabel.SetBinding(VisualElement.IsVisibleProperty,
                        new Binding("BindingContext.SurveyResult.IsHidden", converter: hiddenConverter, source: pageSource));
                    // The percent sign is a separate label, so ResultText is expected to hold only
                    // the number.
                    resultLabel.SetBinding(Label.TextProperty, "ResultText");
                    resultLabel.SetDynamicResource(Label.TextColorProperty, "DarkGray");
                    resultLayout.Children.Add(resultLabel);

                    var percentLabel = new Label14Bold
                    {
                        Text = "%"
                    };
                    percentLabel.SetBinding(VisualElement.IsVisibleProperty,
                        new Binding("BindingContext.SurveyResult.IsHidden", converter: hiddenConverter, source: pageSource));
                    percentLabel.SetDynamicResource(Label.TextColorProperty, "DarkGray");
                    resultLayout.Children.Add(percentLabel);

                    grid.Children.Add(resultLayout);

                    var progressBar = new CustomProgressBar
                    {
                        HeightRequest = 6,
                        VerticalOptions = LayoutOptions.End
                    };
                    // The bar goes in the second row and spans both columns, so it sits under both
                    // the text and the result.
                    Grid.SetRow(progressBar, 1);
                    Grid.SetColumnSpan(progressBar, 2);
                    progressBar.SetValue(CustomProgressBar.CornerRadiusProperty, new Thickness(3));
                    progressBar.SetValue(CustomProgressBar.HorizontalMarginProperty, 40);
                    // ProgressValue and ProgressColor come from the row's item, so each choice
                    // carries its own share and colour.
                    progressBar.SetBinding(CustomProgressBar.ProgressProperty, "ProgressValue");
                    progressBar.SetBinding(CustomProgressBar.ProgressColorProperty, "ProgressColor");
                    grid.Children.Add(progressBar);

                    return grid;
                }
            }
        }
    }
}
