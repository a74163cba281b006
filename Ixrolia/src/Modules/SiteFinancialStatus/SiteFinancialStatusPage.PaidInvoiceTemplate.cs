/*
 * Builds the list-row template for paid invoices: a frame around a three-column, two-row grid with
 * an icon on the left spanning both rows, the title and date in the middle, and a fixed caption
 * above the amount on the right. Text elements bind to the row's item, while the tap command and
 * the currency bind through the page to its own BindingContext. Colours and converters come from
 * FindTemplateResource, which checks the page's resources before the application's.
 */
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    public partial class SiteFinancialStatusPage : Ixrolia.Core.View.BaseViewPage
    {
        /// <summary>
        /// Returns a ViewCell whose children bind to whatever item the list assigns as the cell's
        /// BindingContext.
        /// </summary>
        private object CreateInvoicesItemTemplate()
        {
            var invoiceGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 2d
            };

            var detailTap = new TapGestureRecognizer();
            // The source is the page, so this path reads the command from the page's view model
            // rather than from the row item.
            detailTap.SetBinding(TapGestureRecognizer.CommandProperty,
                new Binding("BindingContext.PaidInvoiceDetailCommand", source: this));
            // Binding "." passes the whole row item as the command parameter.
            detailTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            invoiceGrid.GestureRecognizers.Add(detailTap);

            var invoiceIcon = new SvgView();
            // Spanning both rows keeps the icon beside the title and the date, and the right
            // padding of 5 separates it from the text.
            Grid.SetRowSpan(invoiceIcon, 2);
            Grid.SetColumn(invoiceIcon, 0);
            invoiceIcon.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0d, 0d, 5d, 0d));
            invoiceIcon.SetValue(SvgView.ImageProperty, "SiteFinancialStatusInvoiceIcon.svg");
            // The cast assumes the resource under this key is a Color.
            invoiceIcon.ImageColor = (Color)FindTemplateResource("VelledorBlueColor");
            invoiceIcon.SetValue(SvgView.SvgHeightProperty, 42);
            invoiceIcon.SetValue(SvgView.SvgWidthProperty, 34);
            invoiceIcon.VerticalOptions = LayoutOptions.Center;
            invoiceGrid.Children.Add(invoiceIcon);

            // The middle column is Star-sized, so tail truncation cuts a long title instead of
            // letting it crowd the amount column.
            var titleLabel = new Label14Bold
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 1);
            titleLabel.SetBinding(Label.TextProperty, nameof(PaidInvoiceItem.Title));
            invoiceGrid.Children.Add(titleLabel);

            var dateLabel = new Label12
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(dateLabel, 1);
            Grid.SetColumn(dateLabel, 1);
            // The date passes through the shared DateConverter with DateFormatType.DateNumber as
            // the converter parameter.
            dateLabel.SetBinding(Label.TextProperty,
                new Binding(nameof(PaidInvoiceItem.InvoiceDate),
                            converter: (IValueConverter)FindTemplateResource("DateConverter"),
                            converterParameter: DateFormatType.DateNumber));
            invoiceGrid.Children.Add(dateLabel);

            // The caption is fixed localized text, not bound to the item.
            var amountCaptionLabel = new Label10Bold
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Text = AppResources.AmountToBePaid,
                TextColor = Color.FromRgb(169, 169, 176),
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(amountCaptionLabel, 0);
            Grid.SetColumn(amountCaptionLabel, 2);
            invoiceGrid.Children.Add(amountCaptionLabel);

            var amountSpan = new Span();
            amountSpan.SetBinding(Span.TextProperty,
                new Binding(nameof(PaidInvoiceItem.Amount),
                            converter: (IValueConverter)FindTemplateResource("MoneyConverter")));

            var currencySpan = new Span();
            // Currency is read from the page's view model Invoice, not from the row item, so every
            // row shows the same currency.
            currencySpan.SetBinding(Span.TextProperty,
                new Binding("BindingContext.Invoice.Currency", source: this));

            // The spans join as amount, a single space, then currency; for example an amount text
            // A and a currency C display as "A C".
            var amountText = new FormattedString();
            amountText.Spans.Add(amountSpan);
            amountText.Spans.Add(new Span { Text = " " });
            amountText.Spans.Add(currencySpan);

            var amountLabel = new Label14Bold
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = amountText
            };
            Grid.SetRow(amountLabel, 1);
            Grid.SetColumn(amountLabel, 2);
            invoiceGrid.Children.Add(amountLabel);

            // The 1-unit bottom margin leaves a thin gap between consecutive rows.
            var invoiceFrame = new MaterialFrame
            {
                Margin = new Thickness(0d, 0d, 0d, 1d),
                Padding = new Thickness(20d, 20d),
                Content = invoiceGrid
            };

            return new ViewCell { View = invoiceFrame };
        }

        private object FindTemplateResource(string key)
        {
            // Resources defined on the page take priority over the application's resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            // The application's dictionary is indexed directly, with no TryGetValue check.
            return Application.Current.Resources[key];
        }
    }
}
