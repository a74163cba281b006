/*
 * Builds, entirely in code, a finance page that lists debts per apartment, split into tabs that a
 * view model drives. The constructor sets only the title, the icon and a LazyContentPageBehavior.
 * The visual tree is created when Init runs, which first calls InitViewModel and then
 * InitializeComponent. InitializeComponent registers three DataTemplates whose factories are the
 * Create… methods: a header cell per tab, a carousel page per tab, and a row per apartment inside
 * each page. Each template binds to its own item, and the rows reach back to the enclosing
 * DebtListViewModel and to the page's BindingContext through relative bindings.
 */
using Ixrolia.Behaviors;
using Ixrolia.Controls;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Converters;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Templates;
using PanCardView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class DebtStatusPage : BaseViewPage, ITabbedPageContent
  {
    /// <summary>
    /// Nothing is laid out here, and Content stays unset until Init runs; the constructor only sets
    /// what a tab host reads (title, icon, shadow flag).
    /// </summary>
    public DebtStatusPage()
    {
      HasNavigationBarShadow = false;

      Title = AppResources.Finance;
      IconImageSource = "hesabim.png";
      this.Behaviors.Add(new LazyContentPageBehavior());
    }

    public void Init()
    {
      // The view model is set up before the tree is built. Every SetBinding below resolves against
      // whatever BindingContext the page has, and re-resolves if it changes later.
      InitViewModel<DebtStatusPageViewModel>();
      InitializeComponent();
    }

        #region Fields
        private DebtStatusPage DebtStatusPageRoot;
        #endregion

        #region Layout
        /// <summary>
        /// Replaces the page's Resources with a new dictionary. The Resources[...] lookups for
        /// templates and the page-level converter depend on the keys registered here. Children are
        /// added in order: carousel, tab strip, then the not-found view. Because a Grid draws later
        /// children on top, the not-found view, which spans both rows, covers the rest while
        /// HasNoApartment is true.
        /// </summary>
        private void InitializeComponent()
        {
            DebtStatusPageRoot = this;
            if (StyleId == null)
                StyleId = "DebtStatusPageRoot";

            Resources = new ResourceDictionary
            {
                { "BoolToSelectedColorConverter", new BoolToSelectedColorConverter() },
                { "StringNullToBoolConverter", new StringNullToBoolConverter() },
                { "MoneyConverter", new MoneyConverter() },
                { "TabItemTemplate", new DataTemplate(CreateTabItemView) },
                { "ApartmentItemTemplate", new DataTemplate(CreateApartmentItemView) },
                { "DebtStatusTabTemplate", new DataTemplate(CreateDebtStatusTabView) }
            };

            Title = AppResources.Finance;
            BackgroundColor = (Color)Application.Current.Resources["LightGray"];

            var rootGrid = new Grid
            {
                RowSpacing = 2,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var tabCarousel = new PanCardView.CarouselView
            {
                IsCyclical = false,
                IsPanInteractionEnabled = false,
                IsUserInteractionEnabled = false,
                IsVerticalSwipeEnabled = false,
                ItemTemplate = (DataTemplate)Resources["DebtStatusTabTemplate"],
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(tabCarousel, 1);
            tabCarousel.SetBinding(CardsView.ItemsSourceProperty, "TabContents");
            tabCarousel.SetBinding(CardsView.SelectedIndexProperty, "SelectedTabIndex", BindingMode.TwoWay);
            rootGrid.Children.Add(tabCarousel);

            var tabFrame = new MaterialFrame
            {
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            tabFrame.SetBinding(VisualElement.IsVisibleProperty, "HasHirer");

            var tabCollection = new CollectionView
            {
                HeightRequest = 40,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
                ItemTemplate = (DataTemplate)Resources["TabItemTemplate"]
            };
            tabCollection.SetBinding(ItemsView.ItemsSourceProperty, "TabItems");
            tabCollection.SetBinding(SelectableItemsView.SelectedItemProperty, "SelectedTabItem", BindingMode.OneWayToSource);
            tabCollection.SelectionMode = SelectionMode.Single;
            tabCollection.VerticalOptions = LayoutOptions.Start;
            tabCollection.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            tabCollection.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
            {
                Span = 2,
                VerticalItemSpacing = 0
            };
            tabFrame.Content = tabCollection;
            rootGrid.Children.Add(tabFrame);

            var notFoundView = new NotFoundTemplate();
            Grid.SetRowSpan(notFoundView, 2);
            notFoundView.SetValue(NotFoundTemplate.DetailTextProperty, AppResources.NotFoundDetail);
            notFoundView.SetBinding(VisualElement.IsVisibleProperty, "HasNoApartment");
            notFoundView.SetBinding(VisualElement.OpacityProperty, new Binding("IsDataLoading",
                converter: (IValueConverter)Application.Current.Resources["BoolToOpacityConverter"],
                converterParameter: "True"));
            notFoundView.SetValue(NotFoundTemplate.SvgNameProperty, "NotFound.MyAccountNotFound.svg");
            notFoundView.SetValue(NotFoundTemplate.TitleTextProperty, AppResources.YourApartmentIsNotFound);
            notFoundView.VerticalOptions = LayoutOptions.FillAndExpand;
            rootGrid.Children.Add(notFoundView);

            Content = rootGrid;
        }
        #endregion

        /// <summary>
        /// Header cell for one entry of TabItems, whose items expose Title and IsSelected.
        /// IsSelected drives both the text colour, through the page's BoolToSelectedColorConverter,
        /// and the visibility of a 2-unit underline.
        /// </summary>
        private View CreateTabItemView()
        {
            var textBinding = new Binding("Title");

            var textBinding1 = new Binding("IsSelected")
            {
                Converter = (IValueConverter)this.Resources["BoolToSelectedColorConverter"]
            };

            var textBinding2 = new Binding("IsSelected");

            var label = new Label14Bold()
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            label.SetBinding(Label.TextProperty, textBinding);
            label.SetBinding(Label.TextColorProperty, textBinding1);

            var boxView = new BoxView()
            {
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                BackgroundColor = (Color)Application.Current
                    .Resources["PrimaryColor"],
            };
            boxView.SetBinding(VisualElement.IsVisibleProperty, textBinding2);

            var grid = new Grid()
            {
                HeightRequest = 40,
            };

            // Both visual states set the background to white, so when the CollectionView marks a
            // cell Selected its background does not change. Selection shows only through the label
            // colour and the underline.
            VisualStateManager.GetVisualStateGroups(grid).Add(
                new VisualStateGroup
                {
                    Name = "CommonStates",
                    States =
                    {
                        new VisualState
                        {
                            Name = "Normal",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = Grid.BackgroundColorProperty,
                                    Value = Color.White
                                },
                            }
                        },
                        new VisualState
                        {
                            Name = "Selected",
                            Setters =
                            {
                                new Setter
                                {
                                    Property = Grid.BackgroundColorProperty,
                                    Value = Color.White
                                },
                            }
                        }
                    }
                });

            // Label and underline share the grid's single cell. EndAndExpand keeps the underline
            // at the bottom, under the centred text.
            grid.Children.Add(label);
            grid.Children.Add(boxView);

            return grid;
        }

        /// <summary>
        /// Returns object because a DataTemplate factory is a Func&lt;object&gt;. Lays out one
        /// apartment row in five columns: name area (Star), overdue icon, execution icon, amount
        /// and arrow. A separator spans all five along the bottom.
        /// </summary>
        private object CreateApartmentItemView()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            // The row's own BindingContext is the apartment item. FindAncestorBindingContext
            // therefore walks up to the nearest element whose BindingContext is a
            // DebtListViewModel, which is the tab view built by CreateDebtStatusTabView, and takes
            // DebtDetailCommand from it.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(path: nameof(DebtListViewModel.DebtDetailCommand), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DebtListViewModel))));
            // Path "." hands the row's item itself to DebtDetailCommand as its parameter.
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

            var apartmentNameLabel = new Label14
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                MaxLines = 1
            };
            // Visibility uses the StringNullToBoolConverter from Application.Current.Resources,
            // not the copy registered in the page's Resources.
            apartmentNameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: nameof(ApartmentDebtDto.ApartmentName), converter: (IValueConverter)Application.Current.Resources["StringNullToBoolConverter"]));
            apartmentNameLabel.SetBinding(Label.TextProperty, new Binding(path: nameof(ApartmentDebtDto.ApartmentName)));

            var profileNameLabel = new Label14
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center
            };
            // Shown only when the enclosing tab's view model has IsHirer true; debtLabel uses the
            // reverse. For example, IsHirer true shows the profile name and hides the amount, and
            // false does the opposite.
            profileNameLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: nameof(DebtListViewModel.IsHirer), source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DebtListViewModel))));
            profileNameLabel.SetBinding(Label.TextProperty, new Binding(path: nameof(ApartmentDebtDto.ProfileName)));

            var profileTypeLabel = new Label9Bold
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.NoWrap,
                MaxLines = 1,
                Margin = new Thickness(8, 0),
                TextColor = (Color)Application.Current.Resources["DarkGray"],
                VerticalOptions = LayoutOptions.Center
            };
            profileTypeLabel.SetBinding(Label.TextProperty, new Binding("ProfileTypeName"));

            var tagFrame = new Frame
            {
                BackgroundColor = Color.White,
                BorderColor = (Color)Application.Current.Resources["DarkGray"],
                CornerRadius = 9,
                HasShadow = false,
                HeightRequest = 18,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(0, 0, 0, 0),
                VerticalOptions = LayoutOptions.Center,
                Content = profileTypeLabel
            };
            // Placed in nameGrid's Auto column, beside the stacked name labels in the Star column.
            Grid.SetColumn(tagFrame, 1);
            tagFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasTag"));

            var nameGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                Margin = new Thickness(20, 20, 0, 20),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new StackLayout
                    {
                        Spacing = 0,
                        VerticalOptions = LayoutOptions.Center,
                        Children =
                        {
                            apartmentNameLabel,
                            profileNameLabel
                        }
                    },
                    tagFrame
                }
            };

            var overdueIcon = new SvgView
            {
                FitType = FitType.Horizontal,
                HorizontalOptions = LayoutOptions.End,
                Image = "WarningIcon.svg",
                ImageColor = (Color)Application.Current.Resources["ErrorColor"],
                SvgHeight = 19,
                SvgWidth = 19,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(overdueIcon, 1);
            // The overdue and execution icons share the same styling, each in its own Auto column.
            // A column whose icon is hidden takes no width.
            overdueIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: nameof(ApartmentDebtDto.HasOverdueInvoice)));

            var executionIcon = new SvgView
            {
                FitType = FitType.Horizontal,
                HorizontalOptions = LayoutOptions.End,
                Image = "ExeceutionIcon.svg",
                ImageColor = (Color)Application.Current.Resources["ErrorColor"],
                SvgHeight = 19,
                SvgWidth = 19,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(executionIcon, 2);
            executionIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: "HasExecutionInvoice"));

            var debtSpan = new Span();
            debtSpan.SetBinding(Span.TextProperty, new Binding(path: nameof(ApartmentDebtDto.Debt), converter: (IValueConverter)Application.Current.Resources["MoneyConverter"]));

            var currencySpan = new Span();
            // FindAncestor walks up to the DebtStatusPage element and reads Currency from its
            // BindingContext. Neither the row item nor the tab view model is consulted for it.
            currencySpan.SetBinding(Span.TextProperty, new Binding(path: "BindingContext.Currency", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(DebtStatusPage))));

            var debtLabel = new Label14
            {
                HorizontalOptions = LayoutOptions.End,
                LineBreakMode = LineBreakMode.NoWrap,
                MaxLines = 1,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        debtSpan,
                        new Span
                        {
                            Text = " "
                        },
                        currencySpan
                    }
                }
            };
            Grid.SetColumn(debtLabel, 3);
            // BoolToReverseConverter inverts IsHirer, so the amount column is empty on a tab whose
            // view model has IsHirer true.
            debtLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding(path: "IsHirer", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(DebtListViewModel)), converter: (IValueConverter)Application.Current.Resources["BoolToReverseConverter"]));

            var arrowIcon = new SvgView
            {
                FitType = FitType.Vertical,
                Image = "ArrowRight.svg",
                HorizontalOptions = LayoutOptions.End,
                ImageColor = (Color)Application.Current.Resources["ArrowColor"],
                Margin = new Thickness(4, 0, 20, 0),
                SvgHeight = 12,
                SvgWidth = 12,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(arrowIcon, 4);

            var separator = new BoxView
            {
                HeightRequest = 1,
                Margin = new Thickness(20, 0, 0, 0),
                BackgroundColor = (Color)Application.Current.Resources["LightGray"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            // Spans every column with End alignment, so it draws as a 1-unit line across the
            // bottom of the row, inset 20 from the left.
            Grid.SetColumnSpan(separator, 5);

            // The tap recognizer sits on the whole row grid, so a tap anywhere in the row, icons
            // and amount included, runs DebtDetailCommand.
            return new Grid
            {
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                GestureRecognizers =
                {
                    tapGestureRecognizer
                },
                Children =
                {
                    nameGrid,
                    overdueIcon,
                    executionIcon,
                    debtLabel,
                    arrowIcon,
                    separator
                }
            };
        }

        /// <summary>
        /// One tab, bound to its DebtListViewModel: the pull-to-refresh list of apartments between
        /// the total and the commands of the user's own debts, which (like a row's amount) the
        /// tenants' tab does not show.
        /// </summary>
        private View CreateDebtStatusTabView()
        {
            // Builds a fresh Binding on each call, so the header and the command bar each get
            // their own instance of the same inverted-IsHirer binding.
            Binding NotOnHirerTab() => new Binding(nameof(DebtListViewModel.IsHirer), converter: (IValueConverter)Application.Current.Resources["BoolToReverseConverter"]);

            var apartments = new StackLayout { Spacing = 0 };
            BindableLayout.SetItemTemplate(apartments, (DataTemplate)Resources["ApartmentItemTemplate"]);
            // BindableLayout creates a row view for every item in Apartments at once, inside a
            // plain StackLayout. It has no virtualization, so all rows exist together in the
            // ScrollView.
            apartments.SetBinding(BindableLayout.ItemsSourceProperty, nameof(DebtListViewModel.Apartments));

            // Row 1 is the Star row, so the list takes whatever height is left between the Auto
            // header and the Auto command bar.
            var refreshView = new RefreshView { Content = new ScrollView { Content = apartments } };
            Grid.SetRow(refreshView, 1);
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(DebtListViewModel.RefreshCommand));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(DebtListViewModel.IsRefresh));

            var balanceSpan = new Span();
            // "{0:N2}" gives two decimals with group separators from the current culture. For
            // example, 1234.5 becomes "1,234.50" under en-US.
            balanceSpan.SetBinding(Span.TextProperty, nameof(DebtListViewModel.TotalBalance), stringFormat: "{0:N2}");
            var currencySpan = new Span();
            // Source is the page itself, so this reads the same Currency as the rows' FindAncestor
            // binding, without walking the tree.
            currencySpan.SetBinding(Span.TextProperty, new Binding("BindingContext.Currency", source: this));
            var balanceLabel = new Label22Bold { FormattedText = new FormattedString { Spans = { balanceSpan, new Span { Text = " " }, currencySpan } } };
            var balanceTap = new TapGestureRecognizer();
            // Tapping the total runs the same InvoicesCommand as invoicesButton below.
            balanceTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DebtListViewModel.InvoicesCommand));
            balanceLabel.GestureRecognizers.Add(balanceTap);

            var balanceHeader = new StackLayout
            {
                Padding = new Thickness(20, 15),
                BackgroundColor = Color.White,
                Children = { new Label14 { Text = AppResources.TotalDebt, TextColor = (Color)Application.Current.Resources["DarkGray"] }, balanceLabel }
            };
            // Hidden when IsHirer is true. Since row 0 is Auto, the row then collapses and the
            // list moves up to the top.
            balanceHeader.SetBinding(VisualElement.IsVisibleProperty, NotOnHirerTab());

            var invoicesButton = new Button { Text = AppResources.AccountTransactions, HorizontalOptions = LayoutOptions.FillAndExpand };
            invoicesButton.SetBinding(Button.CommandProperty, nameof(DebtListViewModel.InvoicesCommand));
            var paymentButton = new Button
            {
                Text = AppResources.Pay,
                BackgroundColor = (Color)Application.Current.Resources["PrimaryColor"],
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Both buttons use FillAndExpand inside the horizontal StackLayout, so they share the
            // bar's width.
            paymentButton.SetBinding(Button.CommandProperty, nameof(DebtListViewModel.PaymentCommand));

            var commandsLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Padding = new Thickness(20, 15),
                BackgroundColor = Color.White,
                Children = { invoicesButton, paymentButton }
            };
            Grid.SetRow(commandsLayout, 2);
            // Uses the same inverted-IsHirer rule as the header. On such a tab, row 2 collapses
            // and the list reaches the bottom.
            commandsLayout.SetBinding(VisualElement.IsVisibleProperty, NotOnHirerTab());

            // balanceHeader sets no row, so it falls in row 0, above the refresh list in row 1 and
            // the commands in row 2.
            return new Grid
            {
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                Children = { balanceHeader, refreshView, commandsLayout }
            };
        }
  }
}
