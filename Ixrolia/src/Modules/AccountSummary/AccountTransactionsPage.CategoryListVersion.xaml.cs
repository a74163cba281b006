/*
 * Builds the account transactions page in code and XAML. The constructor inflates the XAML, adds a
 * customer name header to Rel_headers, binds the page to a new AccountTransactionsViewModel and
 * starts loading the balance without waiting for it. CreateCategoryView builds one category row,
 * and CreateCategoryTemplate wraps it in a DataTemplate. Tapping a row pushes an
 * AccountCategoryFilterPage for that category's name. The system back button and backButtonClick
 * both leave the page through Navigation.PopAsync, and failures are reported to SentryHandler.
 */
using Autofac;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Modules.AccountSummary.Interfaces;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Modules.AccountSummary.ViewModels;
using Ixrolia.Utilities;
using Ixrolia.Xaml;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountTransactionsPage : BaseViewPage
    {
        private readonly AccountTransactionsViewModel _viewModel;
        private readonly IAccountSummaryApi _accountSummaryApi;

        public AccountTransactionsPage()
        {
            InitializeComponent();

            _accountSummaryApi = Bootstrapper.Get<IAccountSummaryApi>();

            var customerNameLbl = new Xamarin.Forms.Label
            {
                Text = "Alex Sample",
                TextColor = Color.White,
                FontSize = 18,
                FontFamily = Device.RuntimePlatform == Device.iOS ? "Poppins-SemiBold" : "Poppins-SemiBold.ttf#Poppins-SemiBold",
            };

            var customerGrid = new Grid { HeightRequest = 35, StyleId = "gr_content" };
            customerGrid.ColumnDefinitions = new ColumnDefinitionCollection
            {
                new ColumnDefinition(),
                new ColumnDefinition(),
            };
            
            customerGrid.RowDefinitions = new RowDefinitionCollection
            {
                new RowDefinition { Height= new GridLength(35) },
                new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
            };
            // The label has no Grid.SetRow or SetColumn call, so it sits in row 0, column 0. End
            // alignment puts the text at the bottom of that 35-unit row.
            customerNameLbl.VerticalOptions = LayoutOptions.End;
            customerNameLbl.HorizontalOptions = LayoutOptions.Start;
            customerNameLbl.Margin = new Thickness(10, 0, 0, 0);

            customerGrid.Children.Add(customerNameLbl);

            Rel_headers.Children.Add(customerGrid);
            // The view model is created after InitializeComponent, so the XAML elements already
            // exist when it receives the page.
            _viewModel = new AccountTransactionsViewModel(this);
            BindingContext = _viewModel;

            // LoadBalance runs on the thread pool and the constructor returns at once.
            // BindingContext is set just above this, so whatever the view model updates reaches
            // the bound view.
            Task.Run(async () =>
            {
                await _viewModel.LoadBalance();
            });
        }

        /// <summary>
        /// Returning true marks the press as handled. This stops Xamarin.Forms from running its own
        /// pop as well as the PopAsync in backButtonClick.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            backButtonClick(null, new EventArgs());
            return true;
        }

        /// <summary>
        /// This is async void so it can serve as an event handler. No caller can await it or catch
        /// its errors, so exceptions are caught and reported here.
        /// </summary>
        async void backButtonClick(object sender, EventArgs e)
        {
            try
            {
                await Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                SentryHandler.ReportToSentry(ex, new { Method = nameof(backButtonClick) });
            }
        }

        private async void CategoryTapped(object sender, EventArgs e)
        {
            try
            {
                // The sender of Tapped is the view carrying the recognizer, here the row grid, and
                // its BindingContext is the row's item. If it is not a TransactionCategoryDto, a
                // null name is passed to the filter page.
                var categoryName = ((sender as View)?.BindingContext as TransactionCategoryDto)?.Name;

                await Navigation.PushAsync(new AccountCategoryFilterPage(categoryName));
            }
            catch (Exception ex)
            {
                // The name is read again because categoryName is scoped to the try block.
                SentryHandler.ReportToSentry(ex, new { categoryName = ((sender as View)?.BindingContext as TransactionCategoryDto)?.Name });
            }
        }

        private DataTemplate CreateCategoryTemplate()
        {
            // The template calls CreateCategoryView once for each item, so every row gets its own
            // views and its own tap recognizer.
            return new DataTemplate(CreateCategoryView);
        }

        private object CreateCategoryView()
        {
            // Row 0 (55 units) holds the header, with columns for the name (Star), balance (Auto)
            // and arrow (40). Row 1 holds the expandable content. HeightRequest 55 equals row 0,
            // so row 1 gets no space unless that request is changed.
            var categoryGrid = new Grid
            {
                BackgroundColor = Color.White,
                ColumnSpacing = 0,
                HeightRequest = 55,
                RowSpacing = 0,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = new GridLength(40) },
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(55) },
                    new RowDefinition { Height = GridLength.Star },
                },
            };

            var categoryTap = new TapGestureRecognizer();
            // CommandParameter is bound to Invoices, but CategoryTapped reads the BindingContext's
            // Name, not this parameter.
            categoryTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, nameof(TransactionCategoryDto.Invoices));
            categoryTap.Tapped += CategoryTapped;
            categoryGrid.GestureRecognizers.Add(categoryTap);

            var nameLbl = new Label14
            {
                Margin = new Thickness(12, 0, 10, 0),
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
            };
            nameLbl.SetBinding(Xamarin.Forms.Label.TextProperty, nameof(TransactionCategoryDto.Name));
            categoryGrid.Children.Add(nameLbl);

            var balanceLbl = new Label14Bold
            {
                HorizontalOptions = LayoutOptions.End,
                TextColor = (Color)GetResource("DefaultTextColor"),
                VerticalOptions = LayoutOptions.Center,
            };
            // Column 1 is Auto, so it grows to fit the formatted balance, and the name column
            // takes what is left, truncating at the tail.
            Grid.SetColumn(balanceLbl, 1);
            balanceLbl.SetBinding(Xamarin.Forms.Label.TextProperty, new Binding(nameof(TransactionCategoryDto.Balance),
                converter: (IValueConverter)GetResource("MoneyConverter"),
                converterParameter: MoneyFormatType.MinusAndPlus));
            categoryGrid.Children.Add(balanceLbl);

            var svgArrow = new SvgView
            {
                Margin = new Thickness(0, 0, 4, 0),
                HorizontalOptions = LayoutOptions.Center,
                ImageColor = (Color)GetResource("DefaultTextColor"),
                StyleId = "svgArrow",
                VerticalOptions = LayoutOptions.Center,
            };
            Grid.SetColumn(svgArrow, 2);
            svgArrow.SetValue(SvgView.ImageProperty, "ArrowDown.svg");
            svgArrow.SetValue(SvgView.SvgHeightProperty, 22);
            svgArrow.SetValue(SvgView.SvgWidthProperty, 22);
            categoryGrid.Children.Add(svgArrow);

            var separator = new BoxView
            {
                BackgroundColor = (Color)GetResource("LineColor"),
                HeightRequest = 1,
                StyleId = "bv_separator",
                VerticalOptions = LayoutOptions.EndAndExpand,
            };
            // The separator spans all three columns in row 0. EndAndExpand pins it to the bottom
            // of the 55-unit header.
            Grid.SetColumnSpan(separator, 3);
            categoryGrid.Children.Add(separator);

            var contentGrid = new Grid { StyleId = "gr_content" };
            // The content sits in row 1 across all three columns, below the header.
            Grid.SetRow(contentGrid, 1);
            Grid.SetColumnSpan(contentGrid, 3);

            var contentStack = new StackLayout
            {
                BackgroundColor = Color.White,
                Spacing = 0,
                StyleId = "sl_content",
            };
            // Only the item template is set here. Each invoice row comes from the
            // "InvoiceItemTemplate" resource once an items source is supplied.
            BindableLayout.SetItemTemplate(contentStack, (DataTemplate)GetResource("InvoiceItemTemplate"));
            contentGrid.Children.Add(contentStack);

            // This 2-unit white strip is shifted up by 2 with a negative margin, so it overlaps
            // the top edge of the content.
            contentGrid.Children.Add(new MaterialFrame
            {
                Margin = new Thickness(0, -2, 0, 0),
                BackgroundColor = Color.White,
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
            });

            // This strip is flipped with RotationX 180 and pushed 1 unit past the bottom, so it
            // overlaps the lower edge.
            contentGrid.Children.Add(new MaterialFrame
            {
                Margin = new Thickness(0, 0, 0, -1),
                BackgroundColor = Color.FromHex("#F8F8F8"),
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RotationX = 180,
                VerticalOptions = LayoutOptions.End,
            });

            categoryGrid.Children.Add(contentGrid);

            return categoryGrid;
        }

        /// <summary>
        /// Lookup order is the page's own Resources first, then the application's. A key found in
        /// both resolves to the page's value.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;

            // Callers that cast the result to Color need the key to exist in one of the two
            // dictionaries.
            return null;
        }
    }
}
