using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.AccountSummary.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountTransactionsPage : BaseViewPage
    {
        /// <summary>
        /// Each call to the factory builds a fresh tile, so no view or gesture is shared between
        /// items.
        /// </summary>
        private DataTemplate CreateApartmentItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // The template's BindingContext is the item, so the command is found through the
                // page's BindingContext, with the page as binding source.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ApartmentSelectCommand", source: this));
                // "." passes the tapped item itself, so the command receives the tile's unit.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                var displayNameLabel = new Label10
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 2,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                displayNameLabel.SetBinding(Label.TextProperty, nameof(TransactionApartmentDto.DisplayName));

                var balanceLabel = new Label12Bold
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand
                };
                // MinusAndPlus asks the converter to show a sign either way, and the text colour
                // is bound separately to the unit's TextColor.
                balanceLabel.SetBinding(Label.TextProperty, new Binding(
                    nameof(TransactionApartmentDto.Balance),
                    converter: (IValueConverter)FindStaticResource("MoneyConverter"),
                    converterParameter: MoneyFormatType.MinusAndPlus));
                balanceLabel.SetBinding(Label.TextColorProperty, nameof(TransactionApartmentDto.TextColor));

                var textStack = new StackLayout
                {
                    Margin = new Thickness(6, 8),
                    Spacing = 0
                };
                textStack.Children.Add(displayNameLabel);
                textStack.Children.Add(balanceLabel);

                var innerFrame = new Frame
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(1),
                    BackgroundColor = Color.White,
                    CornerRadius = 4,
                    HasShadow = false,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Content = textStack
                };

                var arrow = new SvgView
                {
                    Margin = new Thickness(0, 3),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                arrow.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
                arrow.SetValue(SvgView.ImageProperty, "ArrowDownFill.svg");
                arrow.SetValue(SvgView.ImageColorProperty, Color.White);
                // Without clearing the default colour flag, the white ImageColor would not be
                // applied to the arrow.
                arrow.SetValue(SvgView.IsDefaultColorProperty, false);
                arrow.SetValue(SvgView.SvgHeightProperty, 3);
                arrow.SetValue(SvgView.SvgWidthProperty, 7);
                // Row 1 is the Auto row, so the arrow takes only its own height under the
                // star-sized inner frame.
                Grid.SetRow(arrow, 1);

                var grid = new Grid
                {
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    RowSpacing = 0
                };
                grid.Children.Add(innerFrame);
                grid.Children.Add(arrow);

                // The outer frame's background is the unit colour; with padding 1 on three sides
                // and 0 at the bottom it shows as a one-unit border around the white inner frame,
                // with the arrow row below it.
                var outerFrame = new Frame
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(1, 1, 1, 0),
                    CornerRadius = 4,
                    HasShadow = false,
                    HeightRequest = 72,
                    WidthRequest = 115,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    Content = grid
                };
                outerFrame.SetBinding(VisualElement.BackgroundColorProperty, nameof(TransactionApartmentDto.FillColor));
                outerFrame.GestureRecognizers.Add(tapGesture);

                return outerFrame;
            });
        }

        /// <summary>
        /// Page resources are checked before application resources, so a page-level key of the same
        /// name takes precedence; returns null when neither holds the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            return null;
        }
    }
}
