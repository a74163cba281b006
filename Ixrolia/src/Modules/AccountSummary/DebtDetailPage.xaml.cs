using System;
using System.Collections.Generic;
using Autofac;
using Ixrolia.Converters;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.AccountSummary.Models;
using Ixrolia.Utility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtDetailPage : BaseViewPage
    {
        public DebtDetailPage(string apartmentExternalId, string profileExternalId)
        {
            InitViewModel<DebtDetailPageViewModel>(
                new NamedParameter(nameof(apartmentExternalId), apartmentExternalId),
                new NamedParameter(nameof(profileExternalId), profileExternalId));
            InitializeComponent();
        }

        /// <summary>
        /// Builds the page in code: the apartment's debt categories, then those in execution under
        /// their heading; a category opens to its unpaid invoices.
        /// </summary>
        private void InitializeComponent()
        {
            Resources.Add("ErrorColorConverter", new ErrorColorConverter());
            Resources.Add("InvoiceItemTemplate", new DataTemplate(CreateInvoiceItemView));
            Resources.Add("CategoryItemTemplate", new DataTemplate(LoadDataTemplate));

            this.SetBinding(TitleProperty, "Detail.DisplayName");
            BackgroundColor = FindResource<Color>("LightGray");

            var categories = new StackLayout { Spacing = 0 };
            BindableLayout.SetItemTemplate(categories, FindResource<DataTemplate>("CategoryItemTemplate"));
            categories.SetBinding(BindableLayout.ItemsSourceProperty, "Detail.DebtCategories");

            var executionHeader = new StackLayout
            {
                Margin = new Thickness(20, 15, 20, 10),
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                Children =
                {
                    new SvgView { FitType = FitType.Horizontal, Image = "ExeceutionIcon.svg", ImageColor = FindResource<Color>("ErrorColor"), SvgHeight = 19, SvgWidth = 19, VerticalOptions = LayoutOptions.Center },
                    new Label14Bold { Text = AppResources.InExecution, TextColor = FindResource<Color>("ErrorColor"), VerticalOptions = LayoutOptions.Center }
                }
            };
            executionHeader.SetBinding(VisualElement.IsVisibleProperty, nameof(DebtDetailPageViewModel.HasExecution));

            var executionCategories = new StackLayout { Spacing = 0 };
            BindableLayout.SetItemTemplate(executionCategories, FindResource<DataTemplate>("CategoryItemTemplate"));
            executionCategories.SetBinding(BindableLayout.ItemsSourceProperty, "Detail.ExecutionCategories");

            Content = new ScrollView { Content = new StackLayout { Spacing = 0, Children = { categories, executionHeader, executionCategories } } };
        }

        /// <summary>
        /// One unpaid invoice of a category: icon, description,
        /// due date (red once past), amount; a tap opens its detail.
        /// </summary>
        private object CreateInvoiceItemView()
        {
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.InvoiceDetailCommand", source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

            var icon = new SvgView
            {
                Margin = new Thickness(30, 0, 13, 0),
                FitType = FitType.Vertical,
                HorizontalOptions = LayoutOptions.Center,
                Image = "InvoiceIcon.svg",
                ImageColor = FindResource<Color>("PrimaryColor"),
                SvgHeight = 19,
                SvgWidth = 19,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRowSpan(icon, 2);

            var description = new Label14 { HorizontalOptions = LayoutOptions.Start, LineBreakMode = LineBreakMode.TailTruncation, VerticalOptions = LayoutOptions.End };
            Grid.SetColumn(description, 1);
            description.SetBinding(Label.TextProperty, new Binding(nameof(InvoiceDto.Description), converter: FindResource<IValueConverter>("StringEmptyToDashConverter")));

            var dueDateSpan = new Span();
            dueDateSpan.SetBinding(Span.TextProperty, new Binding(nameof(InvoiceDto.DueDate), converter: FindResource<IValueConverter>("DateConverter"), converterParameter: DateFormatType.LongMonth));
            var dueDate = new Label12
            {
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Start,
                FormattedText = new FormattedString { Spans = { new Span { Text = AppResources.LastPayment }, new Span { Text = " " }, dueDateSpan } }
            };
            Grid.SetRow(dueDate, 1);
            Grid.SetColumn(dueDate, 1);
            dueDate.SetBinding(Label.TextColorProperty, new Binding(nameof(InvoiceDto.IsDueDateExpired), converter: FindResource<IValueConverter>("ErrorColorConverter")));

            var amountSpan = new Span();
            amountSpan.SetBinding(Span.TextProperty, new Binding(nameof(InvoiceDto.Amount), converter: FindResource<IValueConverter>("MoneyConverter")));
            var currencySpan = new Span();
            currencySpan.SetBinding(Span.TextProperty, new Binding("BindingContext.Currency", source: this));
            var amount = new Label14
            {
                Margin = new Thickness(0, 0, 35, 0),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = new FormattedString { Spans = { amountSpan, new Span { Text = " " }, currencySpan } }
            };
            Grid.SetRowSpan(amount, 2);
            Grid.SetColumn(amount, 2);

            var separator = new BoxView { Margin = new Thickness(20, 0, 0, 0), BackgroundColor = FindResource<Color>("LineColor"), HeightRequest = 1, VerticalOptions = LayoutOptions.End };
            Grid.SetRow(separator, 1);
            Grid.SetColumnSpan(separator, 3);

            return new Grid
            {
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 62 },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                HeightRequest = 55,
                RowDefinitions =
                {
                    new RowDefinition { Height = 25 },
                    new RowDefinition { Height = 25 }
                },
                RowSpacing = 5,
                GestureRecognizers = { tap },
                Children = { icon, description, dueDate, amount, separator }
            };
        }

        /// <summary>
        /// Opens a category to its invoices (55 per row under its 55 header) or closes it again;
        /// a category without invoices stays as it is.
        /// </summary>
        private void CategoryTapped(object sender, EventArgs e)
        {
            if (!(sender is Grid headerLayout) || !(e is TappedEventArgs tappedEvent) ||
                !(tappedEvent.Parameter is List<InvoiceDto> invoices) || invoices.Count == 0 ||
                !(headerLayout.FindByStyleId("sl_content") is View contentLayout))
                return;

            BindableLayout.SetItemsSource(contentLayout, invoices);
            var isCollapsing = headerLayout.HeightRequest != 55;
            headerLayout.HeightRequest = isCollapsing ? 55 : 55 + invoices.Count * 55;
            contentLayout.Opacity = isCollapsing ? 0 : 1;
            if (headerLayout.FindByStyleId("svgArrow") is View arrowIcon)
                arrowIcon.Rotation = isCollapsing ? 0 : 180;
        }

        /// <summary>
        /// Builds the visual tree for one category row. Row 0 is the fixed 55-unit header; row 1
        /// holds the invoice list, which the grid's 55 HeightRequest keeps out of view.
        /// </summary>
        private object LoadDataTemplate()
        {
            var categoryTap = new TapGestureRecognizer();
            // The tap passes the row's Invoices collection as the parameter, so the handler
            // receives the invoices rather than the category.
            categoryTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("Invoices"));
            categoryTap.Tapped += CategoryTapped;

            var nameLabel = new Label14
            {
                LineBreakMode = LineBreakMode.TailTruncation
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

            var warningIcon = new SvgView
            {
                FitType = FitType.Horizontal,
                HorizontalOptions = LayoutOptions.End,
                Image = "WarningIcon.svg",
                ImageColor = FindResource<Color>("ErrorColor"),
                SvgHeight = 15,
                SvgWidth = 15,
                VerticalOptions = LayoutOptions.Center
            };
            warningIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasOverdueInvoice"));

            var latePaymentLabel = new Label12
            {
                Text = AppResources.LatePayment,
                TextColor = FindResource<Color>("ErrorColor")
            };
            latePaymentLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasOverdueInvoice"));

            var overdueLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 4,
                Children =
                {
                    warningIcon,
                    latePaymentLabel
                }
            };
            // The outer layout hides on HasInvoice while its children hide on HasOverdueInvoice,
            // so the warning shows only when both are true.
            overdueLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasInvoice"));

            var balanceSpan = new Span();
            // Balance text and colour use the same OnlyPlusReverse mode, so the sign shown and the
            // colour stay consistent.
            balanceSpan.SetBinding(Span.TextProperty, new Binding("Balance",
                converter: FindResource<IValueConverter>("MoneyConverter"),
                converterParameter: MoneyFormatType.OnlyPlusReverse));

            var currencySpan = new Span();
            // The source is the page itself, so Currency comes from the page's BindingContext
            // rather than the row's category; every row shows the same currency.
            currencySpan.SetBinding(Span.TextProperty, new Binding("BindingContext.Currency", source: this));

            var balanceLabel = new Label14
            {
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                FormattedText = new FormattedString
                {
                    Spans =
                    {
                        balanceSpan,
                        new Span { Text = " " },
                        currencySpan
                    }
                }
            };
            // Column 1 is Auto width, so the balance keeps its full width and the name in the star
            // column truncates instead.
            Grid.SetColumn(balanceLabel, 1);
            balanceLabel.SetBinding(Label.TextColorProperty, new Binding("Balance",
                converter: FindResource<IValueConverter>("MoneyColorConverter"),
                converterParameter: MoneyColorType.OnlyPlusReverse));

            var arrowIcon = new SvgView
            {
                Margin = new Thickness(0, 0, 4, 0),
                HorizontalOptions = LayoutOptions.Center,
                Image = "ArrowDown.svg",
                ImageColor = FindResource<Color>("ArrowColor"),
                StyleId = "svgArrow",
                SvgHeight = 22,
                SvgWidth = 22,
                VerticalOptions = LayoutOptions.Center
            };
            // Column 2 is fixed at 40, leaving room for the 22-wide arrow plus its 4 right margin.
            Grid.SetColumn(arrowIcon, 2);
            // The arrow appears only when the category has invoices.
            arrowIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasInvoice"));

            var separator = new BoxView
            {
                BackgroundColor = FindResource<Color>("LineColor"),
                HeightRequest = 1,
                StyleId = "bv_separator",
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            // The separator spans all three columns, and EndAndExpand pins it to the bottom of row
            // 0.
            Grid.SetColumnSpan(separator, 3);

            var invoiceList = new StackLayout
            {
                BackgroundColor = Color.White,
                Spacing = 0,
                StyleId = "sl_content"
            };
            // The item source is not set here, so the list stays empty until something else
            // supplies one.
            BindableLayout.SetItemTemplate(invoiceList, FindResource<DataTemplate>("InvoiceItemTemplate"));

            var content = new Grid
            {
                StyleId = "gr_content",
                Children =
                {
                    invoiceList,
                    new MaterialFrame
                    {
                        Margin = new Thickness(0, -2, 0, 0),
                        BackgroundColor = Color.White,
                        HeightRequest = 2,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        VerticalOptions = LayoutOptions.Start
                    },
                    new MaterialFrame
                    {
                        Margin = new Thickness(0, 0, 0, -1),
                        BackgroundColor = Color.White,
                        HeightRequest = 2,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        RotationX = 180,
                        VerticalOptions = LayoutOptions.End
                    }
                }
            };
            // The expandable content sits in row 1 and spans all three columns; the two white
            // 2-high frames overlap its top and bottom edges, with the lower one flipped by
            // RotationX.
            Grid.SetRow(content, 1);
            Grid.SetColumnSpan(content, 3);

            var categoryGrid = new Grid
            {
                BackgroundColor = Color.White,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = 40 }
                },
                ColumnSpacing = 0,
                HeightRequest = 55,
                RowDefinitions =
                {
                    new RowDefinition { Height = 55 },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0,
                GestureRecognizers =
                {
                    categoryTap
                },
                Children =
                {
                    new StackLayout
                    {
                        // The 20 left inset aligns the name and warning with the row's text start.
                        Margin = new Thickness(20, 0, 10, 0),
                        Spacing = 5,
                        VerticalOptions = LayoutOptions.Center,
                        Children =
                        {
                            nameLabel,
                            overdueLayout
                        }
                    },
                    balanceLabel,
                    arrowIcon,
                    separator,
                    content
                }
            };

            return categoryGrid;
        }

        /// <summary>
        /// Looks in the page's own resources first and falls back to the application-wide
        /// dictionary. A key found in neither throws from the Application indexer, and a value of
        /// the wrong type throws on the cast.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return (T)value;
            return (T)Application.Current.Resources[key];
        }
    }
}
