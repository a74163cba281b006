/*
 * Builds the site financial status screen in code. It shows a horizontal tab bar above a carousel,
 * and a template selector picks the carousel's views from four templates: cash, finance charts,
 * distribution charts and invoices. The constructor first builds the view tree and resources, then
 * passes the page, its navigation, the root and the tab bar to a new view model that the page does
 * not keep. The tab views bind with the page as source and paths starting with BindingContext, so
 * they read the page's binding context rather than the carousel item they are shown for. Resources
 * are looked up in the page first, then in the application.
 */
using MvvmHelpers;
using Ixrolia.Converters;
using Ixrolia.Core;
using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Ixrolia.Templates;
using PanCardView;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
        /// <summary>
        /// Set in InitializeComponent.
        /// </summary>
        private BaseViewPage SiteFinancialStatusPageRoot;
        /// <summary>
        /// Tab bar created in InitializeComponent. Its reference is handed to the view model, so it
        /// must be assigned before the constructor creates that view model.
        /// </summary>
        private CollectionView cv_tabs;

        public SiteFinancialStatusPage()
        {
            // Must run first: it assigns SiteFinancialStatusPageRoot and cv_tabs, which would
            // otherwise still be null when passed on the next line.
            InitializeComponent();

            // The page stores no reference to the view model; any link between them comes from
            // what its constructor does with these arguments.
            _ = new SiteFinancialStatusPageViewModel(this, Navigation, SiteFinancialStatusPageRoot, cv_tabs);
        }

        /// <summary>
        /// Registration order matters. CashItemTemplate is built at once, while the other templates
        /// wrap factory methods that run only when a template is instantiated, by which time every
        /// key is in place. The root grid has an Auto row for the 40-high tab frame (row 0 by
        /// default) and a star row for the carousel. Swiping, panning and user interaction are off
        /// on the carousel, so it changes page only through the two-way SelectedTabIndex binding.
        /// The tab bar binds SelectedTabItem separately, and the page does not link the two itself.
        /// </summary>
        private void InitializeComponent()
        {
            SiteFinancialStatusPageRoot = this;

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("BoolToSelectedColorConverter", new BoolToSelectedColorConverter());
            resources.Add("MoneyColorConverter", new MoneyColorConverter());
            resources.Add("MoneyConverter", new MoneyConverter());
            resources.Add("TabItemTemplate", new DataTemplate(CreateTabItemTemplate));
            resources.Add("CashItemTemplate", CreateCashItemTemplate());
            resources.Add("CashViewTemplate", new DataTemplate(CreateCashViewTemplate));
            resources.Add("FinanceChartViewTemplate", new DataTemplate(CreateFinanceChartViewTemplate));
            resources.Add("ExpenseDistributionChartViewTemplate", new DataTemplate(CreateExpenseDistributionChartViewTemplate));
            resources.Add("InvoicesItemTemplate", new DataTemplate(CreateInvoicesItemTemplate));
            resources.Add("PaidInvoicesViewTemplate", new DataTemplate(CreatePaidInvoicesViewTemplate));

            var tabTemplateSelector = new SiteFinanceTabTemplateSelector
            {
                CashViewTemplate = (DataTemplate)resources["CashViewTemplate"],
                ExpenseDistributionChartViewTemplate = (DataTemplate)resources["ExpenseDistributionChartViewTemplate"],
                FinanceChartViewTemplate = (DataTemplate)resources["FinanceChartViewTemplate"],
                PaidInvoicesViewTemplate = (DataTemplate)resources["PaidInvoicesViewTemplate"]
            };
            resources.Add("SiteFinanceTabTemplateSelector", tabTemplateSelector);

            Title = AppResources.FinancialStatusOfSite;
            BackgroundColor = (Color)Application.Current.Resources["LightGray"];
            SetValue(BaseViewPage.HasNavigationBarShadowProperty, false);

            var rootGrid = new Grid
            {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"),
                RowSpacing = 0
            };

            var tabContentCarousel = new PanCardView.CarouselView();
            Grid.SetRow(tabContentCarousel, 1);
            tabContentCarousel.SetValue(CardsView.IsCyclicalProperty, false);
            tabContentCarousel.SetValue(CardsView.IsPanInteractionEnabledProperty, false);
            tabContentCarousel.SetValue(CardsView.IsUserInteractionEnabledProperty, false);
            tabContentCarousel.SetValue(CardsView.IsVerticalSwipeEnabledProperty, false);
            tabContentCarousel.SetValue(CardsView.ItemTemplateProperty, tabTemplateSelector);
            tabContentCarousel.SetBinding(CardsView.ItemsSourceProperty, "TabContents");
            tabContentCarousel.SetBinding(CardsView.SelectedIndexProperty, "SelectedTabIndex", BindingMode.TwoWay);
            tabContentCarousel.VerticalOptions = LayoutOptions.FillAndExpand;
            rootGrid.Children.Add(tabContentCarousel);

            var tabsFrame = new MaterialFrame
            {
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            cv_tabs = new CollectionView
            {
                HeightRequest = 40,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemTemplate = (DataTemplate)resources["TabItemTemplate"],
                ItemsLayout = LinearItemsLayout.Horizontal,
                SelectionMode = SelectionMode.Single,
                VerticalOptions = LayoutOptions.Start,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never
            };
            cv_tabs.SetBinding(ItemsView.ItemsSourceProperty, "TabItems");
            cv_tabs.SetBinding(SelectableItemsView.SelectedItemProperty, "SelectedTabItem");

            tabsFrame.Content = cv_tabs;
            rootGrid.Children.Add(tabsFrame);

            Content = rootGrid;
        }

        /// <summary>
        /// One tab of the tab bar: its title, coloured when selected, over the selected tab's underline.
        /// </summary>
        private object CreateTabItemTemplate()
        {
            // No row or column definitions, so the label and the underline share one cell.
            // EndAndExpand puts the underline at the bottom, and the height of 40 matches the tab
            // bar's.
            var grid = new Grid
            {
                HeightRequest = 40
            };

            // Both states set white, so selecting a tab does not change its background and the
            // default selection highlight does not show. Selection is shown only by the title
            // colour and the underline.
            VisualStateManager.GetVisualStateGroups(grid).Add(
                new VisualStateGroup
                {
                    Name =  "CommonStates" ,
                    States =
                    {
                        new VisualState
                        {
                           Name =  "Normal" ,
                           Setters =
                           {
                               new Setter
                               {
                                   Property = VisualElement.BackgroundColorProperty,
                                   Value = Color.White
                               }
                           }
                        },
                        new VisualState
                        {
                           Name =  "Selected" ,
                           Setters =
                           {
                               new Setter
                               {
                                   Property = VisualElement.BackgroundColorProperty,
                                   Value = Color.White
                               }
                           }
                        }
                    }
                });

            var label = new Label14Bold {Margin = new Thickness(20,0),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center};
            label.SetBinding(Label.TextProperty, new Binding("Title"));
            // Title colour follows the tab item's IsSelected flag through the converter.
            label.SetBinding(Label.TextColorProperty, new Binding("IsSelected", converter: (IValueConverter)Application.Current.Resources["BoolToSelectedColorConverter"]));

            var underline = new BoxView { BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"], HeightRequest = 2, HorizontalOptions = LayoutOptions.FillAndExpand,
                                VerticalOptions = LayoutOptions.EndAndExpand };
            // The underline is visible only on the selected tab.
            underline.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelected"));

            grid.Children.Add(label);
            grid.Children.Add(underline);

            return grid;
        }

        /// <summary>
        /// Returns a DataTemplate whose lambda runs once per created cell, so the FindResource
        /// calls inside it resolve when cells are made, not when the resource is registered.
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
                // The branch line shows only when IsBranchTextVisible is true; otherwise the name
                // stands alone in the text stack.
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
                Grid.SetColumn(balanceLabel, 1);
                // Text shows Balance without a converter, while its colour comes from
                // MoneyColorConverter with the OnlyMinus parameter.
                balanceLabel.SetBinding(Label.TextProperty, nameof(CashDto.Balance));
                balanceLabel.SetBinding(
                    Label.TextColorProperty,
                    new Binding(
                        nameof(CashDto.Balance),
                        converter: (IValueConverter)FindResource("MoneyColorConverter"),
                        converterParameter: MoneyColorType.OnlyMinus));

                // The star column holds the text stack (column 0 by default). The Auto column
                // sizes to the balance, so the balance keeps its width and the text gets what is
                // left.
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

                // The bottom margin of 7 spaces the cards apart, since the list hides its
                // separators.
                var frame = new MaterialFrame
                {
                    Margin = new Thickness(0d, 0d, 0d, 7d),
                    Padding = new Thickness(20d, 15d),
                    HeightRequest = 50d,
                    Content = grid
                };

                // Wrapped in a ViewCell because the template is used by a ListView.
                return new ViewCell
                {
                    View = frame
                };
            });
        }

        /// <summary>
        /// Checks the page's own dictionary first and falls back to Application.Current.Resources.
        /// That indexer throws KeyNotFoundException when the key is in neither dictionary.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Three rows: the total balance card, the Safes heading, and the cash list taking the
        /// remaining height.
        /// </summary>
        private View CreateCashViewTemplate()
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var totalBalanceValue = new Label16Bold
            {
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // Shows Cashes.TotalBalance as plain text. If Cashes is null, the binding yields no
            // value and the label stays empty.
            totalBalanceValue.SetBinding(Label.TextProperty, new Binding("BindingContext.Cashes.TotalBalance", source: this));

            var totalBalanceRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            totalBalanceRow.Children.Add(new Label14Bold { Text = AppResources.TotalBalance });
            totalBalanceRow.Children.Add(totalBalanceValue);

            var totalBalanceFrame = new MaterialFrame
            {
                Padding = new Thickness(20, 30),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Content = totalBalanceRow
            };
            grid.Children.Add(totalBalanceFrame);

            var safesTitle = new Label12Bold
            {
                Margin = new Thickness(20, 20, 20, 10),
                Text = AppResources.Safes
            };
            Grid.SetRow(safesTitle, 1);
            grid.Children.Add(safesTitle);

            // RecycleElement reuses cells as rows scroll, so the row template must take all its
            // data from bindings, as CashItemTemplate does.
            var cashesList = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsPullToRefreshEnabled = true
            };
            Grid.SetRow(cashesList, 2);
            // Pull-to-refresh runs RefreshCommand, and IsRefreshing is bound so the spinner
            // follows the view model's flag.
            cashesList.SetBinding(ListView.IsRefreshingProperty, new Binding("BindingContext.IsRefreshing", source: this));
            // Resolved when this view is built, after InitializeComponent has registered
            // CashItemTemplate; the as cast gives null if the key held anything other than a
            // DataTemplate.
            cashesList.ItemTemplate = FindResource("CashItemTemplate") as DataTemplate;
            cashesList.SetBinding(ListView.ItemsSourceProperty, new Binding("BindingContext.Cashes.Items", source: this));
            cashesList.SetBinding(ListView.RefreshCommandProperty, new Binding("BindingContext.RefreshCommand", source: this));
            cashesList.SelectionMode = ListViewSelectionMode.None;
            cashesList.SeparatorVisibility = SeparatorVisibility.None;
            cashesList.VerticalOptions = LayoutOptions.FillAndExpand;
            grid.Children.Add(cashesList);

            return grid;
        }

        /// <summary>
        /// Stacks two charts in fixed 450-high rows, 900 in all, inside a scroll view with hidden
        /// bars, so the pair scrolls vertically.
        /// </summary>
        private object CreateFinanceChartViewTemplate()
        {
            var financeChart = new global::Ixrolia.Templates.StackedAreaChartTemplate();
            financeChart.SetBinding(StackedAreaChartTemplate.ChartSourceProperty, new Binding("BindingContext.FinanceChartSource", source: this));
            financeChart.SetBinding(StackedAreaChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
            financeChart.SetBinding(StackedAreaChartTemplate.HeaderTextProperty, new Binding("BindingContext.FinanceChartSource.ChartTitle", source: this));
            financeChart.SetValue(StackedAreaChartTemplate.IsPartialProperty, true);
            // Both charts take the same filter list and bind SelectedFilter to the same
            // ValidatableFilter property.
            financeChart.SetBinding(StackedAreaChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

            var contributionChart = new global::Ixrolia.Templates.StackedColumnChartTemplate();
            Grid.SetRow(contributionChart, 1);
            // Colours are given as red, green, blue and alpha fractions between 0 and 1.
            contributionChart.SetValue(StackedColumnChartTemplate.ChartFirstColorProperty, new Color(0.9921568632125854, 0.7450980544090271, 0.10588235408067703, 1));
            contributionChart.SetValue(StackedColumnChartTemplate.ChartSecondColorProperty, new Color(0.3137255012989044, 0.27843138575553894, 0.21960784494876862, 1));
            contributionChart.SetBinding(StackedColumnChartTemplate.ChartSourceProperty, new Binding("BindingContext.ContributionChartSource", source: this));
            contributionChart.SetBinding(StackedColumnChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
            contributionChart.SetBinding(StackedColumnChartTemplate.HeaderTextProperty, new Binding("BindingContext.ContributionChartSource.ChartTitle", source: this));
            // The lower chart hides its own filter control; only the upper chart shows one, and
            // both share ValidatableFilter.
            contributionChart.SetValue(StackedColumnChartTemplate.IsFilterVisibleProperty, false);
            contributionChart.SetValue(StackedColumnChartTemplate.IsPartialProperty, true);
            contributionChart.SetBinding(StackedColumnChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

            var grid = new global::Xamarin.Forms.Grid
            {
                // Rows are set explicitly. financeChart sits in row 0 by default, and
                // contributionChart was put in row 1 above.
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(450) },
                    new RowDefinition { Height = new GridLength(450) },
                },
                Children =
                {
                    financeChart,
                    contributionChart,
                }
            };

            var scrollView = new ScrollView
            {
                Content = grid,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            };
            return scrollView;
        }

        /// <summary>
        /// Same layout as the finance view: the expense pie on top and the income pie below, each
        /// 450 high, sharing one filter list and ValidatableFilter.
        /// </summary>
        private View CreateExpenseDistributionChartViewTemplate()
        {
            var expenseChart = new PieChartTemplate();
            expenseChart.SetBinding(PieChartTemplate.ChartSourceProperty, new Binding("BindingContext.ExpenseDistributionChartSource", source: this));
            expenseChart.SetBinding(PieChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
            expenseChart.SetBinding(PieChartTemplate.HeaderTextProperty, new Binding("BindingContext.ExpenseDistributionChartSource.ChartTitle", source: this));
            expenseChart.IsPartial = true;
            expenseChart.SetBinding(PieChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

            var incomeChart = new PieChartTemplate();
            Grid.SetRow(incomeChart, 1);
            incomeChart.SetBinding(PieChartTemplate.ChartSourceProperty, new Binding("BindingContext.IncomeDistiributionChartSource", source: this));
            incomeChart.SetBinding(PieChartTemplate.FilterItemsSourceProperty, new Binding("BindingContext.FilterItems", source: this));
            incomeChart.SetBinding(PieChartTemplate.HeaderTextProperty, new Binding("BindingContext.IncomeDistiributionChartSource.ChartTitle", source: this));
            // Only the expense chart shows a filter control.
            incomeChart.IsFilterVisible = false;
            incomeChart.IsPartial = true;
            incomeChart.SetBinding(PieChartTemplate.SelectedFilterProperty, new Binding("BindingContext.ValidatableFilter", source: this));

            // Assigning 450 to Height converts the number to an absolute GridLength.
            var chartsGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = 450 },
                    new RowDefinition { Height = 450 }
                }
            };
            chartsGrid.Children.Add(expenseChart);
            chartsGrid.Children.Add(incomeChart);

            return new ScrollView
            {
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                Content = chartsGrid
            };
        }

        /// <summary>
        /// Builds a total-amount card, a Bills heading and a paged invoice list, with a not-found
        /// view laid over all three rows.
        /// </summary>
        private View CreatePaidInvoicesViewTemplate()
        {
            var totalAmountSpan = new Span();
            // MoneyConverter formats the amount. The currency follows in its own span after a
            // single-space span, so the two read as one text on one line.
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

            var billsLabel = new Label12Bold
            {
                Margin = new Thickness(20,20,20,10),
                Text = AppResources.Bills
            };
            Grid.SetRow(billsLabel, 1);

            var invoicesListView = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ItemTemplate = (DataTemplate)FindResource("InvoicesItemTemplate"),
                SelectionMode = ListViewSelectionMode.None,
                SeparatorVisibility = SeparatorVisibility.None,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsPagingEnabled = true,
                IsPullToRefreshEnabled = true
            };
            Grid.SetRow(invoicesListView, 2);
            // IsLoading follows IsLoadMoreRunning and LoadMoreCommand is bound to MoreCommand.
            // Refresh uses the same IsRefreshing and RefreshCommand pair as the cash view.
            invoicesListView.SetBinding(CustomListView.IsLoadingProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.IsLoadMoreRunning"
            });
            invoicesListView.SetBinding(ListView.IsRefreshingProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.IsRefreshing"
            });
            // Items come from UnpaidInvoices.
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

            // Spans all three rows and is added last, so when visible it draws over the card, the
            // heading and the list.
            var notFoundTemplate = new NotFoundTemplate
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                SvgName = "NotFound.PaidInvoiceNotFound.svg",
                TitleText = AppResources.NoInvoiceToBePaid,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRowSpan(notFoundTemplate, 3);
            notFoundTemplate.SetBinding(VisualElement.IsVisibleProperty, new Binding
            {
                Source = this,
                Path = "BindingContext.NotFoundIsVisible"
            });
            // This binding has no Source, so IsDataLoading is read from the binding context this
            // view inherits, not from the page's binding context used by the other bindings here.
            notFoundTemplate.SetBinding(VisualElement.OpacityProperty, new Binding
            {
                Path = "IsDataLoading",
                Converter = (IValueConverter)Application.Current.Resources["BoolToOpacityConverter"],
                ConverterParameter = "True"
            });

            // Rows are Auto for the total card, Auto for the heading and star for the list. The
            // card has no row set, so it sits in row 0.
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
    }
}
