/*
 * Builds the financial status page's whole visual tree in code: a summary card with the total
 * amount and currency, a "Bills" heading, a pageable and refreshable list of unpaid invoices, and
 * an empty-state overlay. The constructor runs the XAML initialisation, then swaps in the grid
 * that LoadDataTemplate returns and adds a back toolbar item. Almost every binding uses the page
 * itself as Source with a "BindingContext." path, so the controls follow whatever view model is
 * later assigned to the page.
 */
using System;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Services;
using Ixrolia.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SiteFinancialStatusPage : BaseViewPage
    {
	    #region Constructors

        public SiteFinancialStatusPage()
		{
			InitializeComponent();

            // Assigned after InitializeComponent, so any Content the XAML set is replaced by the
            // code-built grid.
            Content = LoadDataTemplate();

            ToolbarItems.Add(new CustomToolbarItem(formatString: AppResources.Back, imageSource: "LeftButton.svg"));
		}

	    #endregion

        #region Private Methods

	    /// <summary>
	    /// Builds the controls, wires their bindings, then places them in a three-row grid; nothing
	    /// here reads the view model directly, so it can run before a BindingContext exists.
	    /// </summary>
	    private View LoadDataTemplate()
	    {
            var totalAmountSpan = new Span();
            // The converter is read from application resources while the page is being
            // constructed, so "MoneyConverter" must already be registered or the lookup throws.
            totalAmountSpan.SetBinding(Span.TextProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.Invoice.TotalAmount",
                Converter = (IValueConverter) Application.Current.Resources["MoneyConverter"]
            });

            var currencySpan = new Span();
            currencySpan.SetBinding(Span.TextProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.Invoice.Currency"
            });

            // The heading goes in row 1, between the summary card and the list.
            var billsLabel = new Label12Bold
            {
                Margin = new Thickness(20,20,20,10),
                Text = AppResources.Bills
            };
            Grid.SetRow(billsLabel, 1);

            // RecycleElement reuses cell instances while scrolling, so the "InvoicesItemTemplate"
            // cells must take all their content from bindings rather than hold per-item state.
            var invoicesListView = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = (DataTemplate)Application.Current.Resources["InvoicesItemTemplate"],
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsPagingEnabled = true,
                IsPullToRefreshEnabled = true
            };
            Grid.SetRow(invoicesListView, 2);
            // Paging hands off to the view model: reaching the end runs MoreCommand, and
            // IsLoadMoreRunning drives the list's loading indicator.
            invoicesListView.SetBinding(CustomListView.IsLoadingProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.IsLoadMoreRunning"
            });
            // IsRefreshing and RefreshCommand together run pull-to-refresh; the view model must
            // set IsRefreshing back to false, or the spinner stays visible.
            invoicesListView.SetBinding(ListView.IsRefreshingProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.IsRefreshing"
            });
            invoicesListView.SetBinding(ListView.ItemsSourceProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.UnpaidInvoices"
            });
            invoicesListView.SetBinding(CustomListView.LoadMoreCommandProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.MoreCommand"
            });
            invoicesListView.SetBinding(ListView.RefreshCommandProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.RefreshCommand"
            });

            var notFoundTemplate = new NotFoundTemplate
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SvgName = "NotFound.PaidInvoiceNotFound.svg",
                TitleText = AppResources.NoInvoiceToBePaid,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // Spanning all three rows and being added last, the template is drawn over the card,
            // heading and list whenever NotFoundIsVisible is true.
            Grid.SetRowSpan(notFoundTemplate, 3);
            notFoundTemplate.SetBinding(VisualElement.IsVisibleProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.NotFoundIsVisible"
            });
            // This binding has no Source, so "IsDataLoading" resolves against the template's
            // inherited BindingContext and not through the page like the other bindings.
            notFoundTemplate.SetBinding(VisualElement.OpacityProperty, new Binding
            {
                Path = "IsDataLoading",
                Converter = (IValueConverter)Application.Current.Resources["BoolToOpacityConverter"],
                ConverterParameter = "True"
            });

            // Rows 0 and 1 size to their content, and row 2 (the list) takes all remaining height.
            return new Grid
            {
	            RowDefinitions =
	            {
		            new RowDefinition
		            {
			            Height = GridLength.Auto
		            },
                    new RowDefinition
		            {
			            Height = GridLength.Auto
                    },
                    new RowDefinition
		            {
			            Height = GridLength.Star
		            }
	            },
	            Children =
	            {
	                new MaterialFrame
                    {
                        // The frame has no Grid.Row set, so it falls in row 0.
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Content = new StackLayout
                        {
                            Margin = new Thickness(20, 30),
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            Orientation = StackOrientation.Horizontal,
                            Children =
                            {
                                new Label14Bold
                                {
                                    // The caption stays at the start and truncates at the tail,
                                    // while the amount label's EndAndExpand pushes it to the right
                                    // edge without wrapping, so on narrow screens the caption is
                                    // shortened before the amount.
                                    HorizontalOptions = LayoutOptions.Start,
                                    LineBreakMode = LineBreakMode.TailTruncation,
                                    Text = AppResources.TotalAmount,
                                    VerticalOptions = LayoutOptions.Center
                                },
                                new Label16Bold
                                {
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    LineBreakMode = LineBreakMode.NoWrap,
                                    FormattedText = new FormattedString
                                    {
                                        Spans =
                                        {
                                            totalAmountSpan,
                                            new Span
                                            {
                                                Text = " "
                                            },
                                            currencySpan
                                        }
                                    },
                                    VerticalOptions = LayoutOptions.Center
                                }
                            }
                        }
                    },
	                billsLabel,
                    invoicesListView,
                    notFoundTemplate
	            }
            };
	    }

	    #endregion
	}
}
