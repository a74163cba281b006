/*
 * Builds an invoice page entirely in code. It shows a summary strip of debt, paid and balance
 * amounts, then a paging, pull-to-refresh invoice list with an empty-state view, then a bottom
 * button that sends the account statement. Values and commands come from bindings to the page's
 * binding context. InitializeComponent registers the converters and the item template in Resources
 * before building the controls that read them.
 */
using Ixrolia.Converters;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Templates;
using Xamarin.Forms;

namespace Ixrolia.Modules.AccountSummary
{
    public partial class InvoicesPage : BaseViewPage
    {
        public InvoicesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resources is replaced first so that FindResource and the InvoiceItemTemplate lookup
        /// below find these entries. Amounts sit in grid columns 0, 2 and 4, with one-unit
        /// separators in columns 1 and 3.
        /// </summary>
        private void InitializeComponent()
        {
            InvoicesPageRoot = this;

            Resources = new ResourceDictionary();
            var moneyConverter = new MoneyConverter();
            var moneyColorConverter = new MoneyColorConverter();
            Resources.Add("MoneyConverter", moneyConverter);
            Resources.Add("MoneyColorConverter", moneyColorConverter);
            Resources.Add("DateColorConverter", new DateColorConverter());
            Resources.Add("InvoiceItemTemplate", new DataTemplate(LoadInvoiceItemTemplate));

            SetBinding(TitleProperty, "PageTitle");
            BackgroundColor = FindResource<Color>("LightGray");

            var filterItem = new ToolbarItem
            {
                IconImageSource = "filter_fill.png",
                Text = AppResources.ApplyFilter
            };
            filterItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.FilterCommand", source: InvoicesPageRoot));
            ToolbarItems.Add(filterItem);

            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(70) });

            var summaryGrid = new Grid
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White,
                ColumnSpacing = 0,
                VerticalOptions = LayoutOptions.Start
            };
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1) });
            summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var debtLabel = new Label14Bold
            {
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = CreateAmountText("ApartmentDetail.DebtTotal", moneyConverter, null)
            };
            summaryGrid.Children.Add(CreateSummaryColumn(0, AppResources.Debt, debtLabel));
            summaryGrid.Children.Add(CreateSeparator(1));

            var paidLabel = new Label14Bold
            {
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = CreateAmountText("ApartmentDetail.PaidTotal", moneyConverter, null)
            };
            summaryGrid.Children.Add(CreateSummaryColumn(2, AppResources.Paid, paidLabel));
            summaryGrid.Children.Add(CreateSeparator(3));

            var balanceLabel = new Label14Bold
            {
                HorizontalOptions = LayoutOptions.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = CreateAmountText("ApartmentDetail.Balance", moneyConverter, MoneyFormatType.MinusAndPlusReverse)
            };
            balanceLabel.SetBinding(Label.TextColorProperty, new Binding("ApartmentDetail.Balance", converter: moneyColorConverter, converterParameter: MoneyColorType.MinusAndPlusReverse));
            summaryGrid.Children.Add(CreateSummaryColumn(4, AppResources.Balance, balanceLabel));

            rootGrid.Children.Add(summaryGrid);

            var invoiceList = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                Margin = new Thickness(0, 15, 0, 0),
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                IsPagingEnabled = true,
                IsPullToRefreshEnabled = true,
                ItemTemplate = (DataTemplate)Resources["InvoiceItemTemplate"],
                SeparatorVisibility = SeparatorVisibility.None
            };
            Grid.SetRow(invoiceList, 1);
            invoiceList.SetBinding(CustomListView.IsLoadingProperty, "IsLoadMoreRunning");
            invoiceList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            invoiceList.SetBinding(ListView.ItemsSourceProperty, "Invoices");
            invoiceList.SetBinding(CustomListView.LoadMoreCommandProperty, "MoreCommand");
            invoiceList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            invoiceList.SetBinding(CustomListView.TappedCommandProperty, "InvoiceDetailCommand");

            var notFound = new NotFoundTemplate { VerticalOptions = LayoutOptions.FillAndExpand };
            notFound.SetValue(NotFoundTemplate.DetailTextProperty, AppResources.NoPaperworkForYourFlat);
            notFound.SetBinding(OpacityProperty, new Binding("IsDataLoading", converter: FindResource<IValueConverter>("BoolToOpacityConverter"), converterParameter: "True"));
            notFound.SetValue(NotFoundTemplate.SvgNameProperty, "NotFound.AccountActivitieNotFound.svg");
            notFound.SetValue(NotFoundTemplate.TitleTextProperty, AppResources.NotFoundDocumentRegistration);
            invoiceList.SetValue(CustomListView.NotFoundTemplateProperty, notFound);

            rootGrid.Children.Add(invoiceList);

            var bottomFrame = new MaterialFrame
            {
                BackgroundColor = Color.White,
                RotationX = 180
            };
            Grid.SetRow(bottomFrame, 2);
            rootGrid.Children.Add(bottomFrame);

            var bottomStack = new StackLayout
            {
                Padding = new Thickness(20, 15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetRow(bottomStack, 2);

            var sendSummaryButton = new IconableButton
            {
                BorderColor = FindResource<Color>("PrimaryColor"),
                FillColor = FindResource<Color>("PrimaryColor"),
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            sendSummaryButton.SetBinding(IconableButton.CommandProperty, "SendSummaryCommand");
            sendSummaryButton.SetValue(IconableButton.IconSourceProperty, "Message.svg");
            sendSummaryButton.SetValue(IconableButton.TextProperty, AppResources.SendAccountStatement);
            sendSummaryButton.SetValue(IconableButton.TextColorProperty, Color.White);
            bottomStack.Children.Add(sendSummaryButton);

            rootGrid.Children.Add(bottomStack);

            Content = rootGrid;
        }

        private StackLayout CreateSummaryColumn(int column, string title, Label amountLabel)
        {
            var titleLabel = new Label10Bold
            {
                HorizontalOptions = LayoutOptions.Center,
                Text = title,
                TextColor = FindResource<Color>("LightTextColor"),
                VerticalOptions = LayoutOptions.End
            };

            var stack = new StackLayout
            {
                Margin = new Thickness(0, 20),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(stack, column);
            stack.Children.Add(titleLabel);
            stack.Children.Add(amountLabel);
            return stack;
        }

        private BoxView CreateSeparator(int column)
        {
            var separator = new BoxView
            {
                Margin = new Thickness(0, 12),
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 1,
                Color = FindResource<Color>("SeparatorColor")
            };
            Grid.SetColumn(separator, column);
            return separator;
        }

        /// <summary>
        /// Produces "amount currency": the converted value, a space, then ApartmentDetail.Currency.
        /// </summary>
        private static FormattedString CreateAmountText(string amountPath, IValueConverter converter, object converterParameter)
        {
            var amountSpan = new Span();
            amountSpan.SetBinding(Span.TextProperty, new Binding(amountPath, converter: converter, converterParameter: converterParameter));

            var currencySpan = new Span();
            currencySpan.SetBinding(Span.TextProperty, "ApartmentDetail.Currency");

            var text = new FormattedString();
            text.Spans.Add(amountSpan);
            text.Spans.Add(new Span { Text = " " });
            text.Spans.Add(currencySpan);
            return text;
        }

        /// <summary>
        /// Page resources take precedence. A key missing from both dictionaries, or a value of
        /// another type, throws.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }
    }
}
