namespace Ixrolia.Modules.SiteFinancialStatus
{
    using Ixrolia.Converters;
    using Ixrolia.Core.View;
    using Ixrolia.CustomControls;
    using Ixrolia.Modules.SiteFinancialStatus.Models;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
        /// <summary>
        /// Builds the card for one cash account. The factory runs once per created cell, so each
        /// row gets its own set of views.
        /// </summary>
        private DataTemplate CreateCashItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var nameLabel = new Label14
                {
                    VerticalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, nameof(CashDto.Name));

                var branchLabel = new Label12
                {
                    TextColor = (Color)FindResource("DarkGray"),
                    VerticalOptions = LayoutOptions.Center
                };
                // When the flag is false, the branch line is hidden and the name is left alone in
                // the stack.
                branchLabel.SetBinding(VisualElement.IsVisibleProperty, nameof(CashDto.IsBranchTextVisible));
                branchLabel.SetBinding(Label.TextProperty, nameof(CashDto.BranchText));

                var textStack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Spacing = 5d,
                    VerticalOptions = LayoutOptions.Center
                };
                textStack.Children.Add(nameLabel);
                textStack.Children.Add(branchLabel);

                var balanceLabel = new Label14Bold
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                // Column 1 is Auto-sized, so the balance keeps its full width. The text stack
                // stays in column 0 (Star) and takes whatever width is left.
                Grid.SetColumn(balanceLabel, 1);
                balanceLabel.SetBinding(Label.TextProperty, nameof(CashDto.Balance));
                // The colour is bound to the same Balance value as the text, so it updates
                // whenever the balance changes. OnlyMinus is passed to the converter as its
                // parameter.
                balanceLabel.SetBinding(
                    Label.TextColorProperty,
                    new Binding(
                        nameof(CashDto.Balance),
                        converter: (IValueConverter)FindResource("MoneyColorConverter"),
                        converterParameter: MoneyColorType.OnlyMinus));

                var grid = new Grid
                {
                    ColumnSpacing = 0d,
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };
                grid.Children.Add(textStack);
                grid.Children.Add(balanceLabel);

                // The fixed height of 50 minus 15 top and 15 bottom padding leaves 20 for the
                // grid.
                var frame = new MaterialFrame
                {
                    Margin = new Thickness(0d, 0d, 0d, 7d),
                    Padding = new Thickness(20d, 15d),
                    HeightRequest = 50d,
                    Content = grid
                };

                return new ViewCell
                {
                    View = frame
                };
            });
        }

        /// <summary>
        /// Looks in the page's own resources first, then falls back to the application dictionary,
        /// whose indexer throws if the key is absent there too.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
