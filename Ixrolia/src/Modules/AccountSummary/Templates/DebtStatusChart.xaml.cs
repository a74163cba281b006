/*
 * A Xamarin.Forms view that shows a horizontal row with one item per month, where each item is a
 * check icon shown only when that month has no remaining debt. Assigning a non-null ChartSource
 * copies its debt, paid and balance totals into the view's own bindable properties. It also
 * selects the first chart filter and hands the month summaries to the row as its items source.
 * Each generated item looks up its converter through the element tree and then the application
 * resources, at the moment the item is created.
 */
using System.Collections.Generic;
using System.Linq;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.AccountSummary.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.AccountSummary.Templates
{
    public partial class DebtStatusChart : ContentView
    {
        /// <summary>
        /// Only non-null ChartDto values reach the change handler's work, so setting null leaves
        /// the previous totals, filter and months in place.
        /// </summary>
        public static readonly BindableProperty ChartSourceProperty = BindableProperty.Create(
              propertyName: "ChartSource",
              returnType: typeof(ChartDto),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default,
              defaultBindingMode: BindingMode.TwoWay,
              propertyChanged: ChartSourceChanged
              );

        public static readonly BindableProperty CurrencyProperty = BindableProperty.Create(
              propertyName: "Currency",
              returnType: typeof(string),
              declaringType: typeof(DebtStatusChart),
              defaultValue: "TL",
              defaultBindingMode: BindingMode.TwoWay
              );

        /// <summary>
        /// Set from the first entry of ChartFilters, so it is null when that list is empty or
        /// missing.
        /// </summary>
        public static readonly BindableProperty SelectedFilterProperty = BindableProperty.Create(
              propertyName: "SelectedFilter",
              returnType: typeof(KeyValueDto),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default(KeyValueDto),
              defaultBindingMode: BindingMode.TwoWay
              );

        public static readonly BindableProperty BalanceProperty = BindableProperty.Create(
              propertyName: "Balance",
              returnType: typeof(decimal),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default,
              defaultBindingMode: BindingMode.TwoWay
              );

        public static readonly BindableProperty DebtProperty = BindableProperty.Create(
              propertyName: "Debt",
              returnType: typeof(decimal),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default,
              defaultBindingMode: BindingMode.TwoWay
              );

        public static readonly BindableProperty PaidProperty = BindableProperty.Create(
              propertyName: "Paid",
              returnType: typeof(decimal),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default,
              defaultBindingMode: BindingMode.TwoWay
              );

        public static readonly BindableProperty ArrangeTextProperty = BindableProperty.Create(
              propertyName: "ArrangeText",
              returnType: typeof(string),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default,
              defaultBindingMode: BindingMode.TwoWay
              );

        /// <summary>
        /// True only when ChartFilters exists and has at least one entry.
        /// </summary>
        public static readonly BindableProperty HasMonthFilterProperty = BindableProperty.Create(
              propertyName: "HasMonthFilter",
              returnType: typeof(bool),
              declaringType: typeof(DebtStatusChart),
              defaultValue: default,
              defaultBindingMode: BindingMode.TwoWay
              );

        public DebtStatusChart()
        {
            // This row is the Content that ChartSourceChanged later gives its items, so replacing
            // Content would send the months elsewhere.
            var months = new StackLayout { Orientation = StackOrientation.Horizontal };
            BindableLayout.SetItemTemplate(months, CreateRemainingDebtTemplate());
            Content = months;
        }

        public ChartDto ChartSource { get => (ChartDto)GetValue(ChartSourceProperty); set => SetValue(ChartSourceProperty, value); }
        public string Currency { get => (string)GetValue(CurrencyProperty); set => SetValue(CurrencyProperty, value); }
        public KeyValueDto SelectedFilter { get => (KeyValueDto)GetValue(SelectedFilterProperty); set => SetValue(SelectedFilterProperty, value); }
        public decimal Balance { get => (decimal)GetValue(BalanceProperty); set => SetValue(BalanceProperty, value); }
        public decimal Debt { get => (decimal)GetValue(DebtProperty); set => SetValue(DebtProperty, value); }
        public decimal Paid { get => (decimal)GetValue(PaidProperty); set => SetValue(PaidProperty, value); }
        public string ArrangeText { get => (string)GetValue(ArrangeTextProperty); set => SetValue(ArrangeTextProperty, value); }
        public bool HasMonthFilter { get => (bool)GetValue(HasMonthFilterProperty); set => SetValue(HasMonthFilterProperty, value); }

        /// <summary>
        /// Takes the chart's totals, its first month filter and its months (a check mark on each
        /// month without remaining debt).
        /// </summary>
        private static void ChartSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A null or non-ChartDto value returns here before any property is touched.
            if (!(bindable is DebtStatusChart chart) || !(newValue is ChartDto source))
                return;

            chart.Debt = source.DebtTotal;
            chart.Paid = source.PaidTotal;
            chart.Balance = source.Balance;
            // The null-conditional yields null for a missing list, and null == true is false, so a
            // missing list gives false rather than an exception.
            chart.HasMonthFilter = source.ChartFilters?.Any() == true;
            chart.SelectedFilter = source.ChartFilters?.FirstOrDefault();
            // Falling back to an empty list gives an empty row instead of passing a null source.
            BindableLayout.SetItemsSource(chart.Content, source.MonthSummaries ?? new List<CategoryAmountDto>());
        }

        private DataTemplate CreateRemainingDebtTemplate()
        {
            // BindableLayout runs this factory once per month item and sets that item as the
            // binding context, so every month gets its own layout and icon bound to its own
            // HasRemainingDebt.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                var checkIcon = new SvgView();
                checkIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
                checkIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                checkIcon.SetValue(SvgView.ImageProperty, "Check.svg");
                checkIcon.SetValue(SvgView.IsDefaultColorProperty, true);
                // The converter is resolved each time an item is built, so the result depends on
                // where the view sits in the tree at that moment. Through the reverse converter,
                // HasRemainingDebt true hides the check and false shows it. If no converter is
                // found, the binding applies the raw value unconverted.
                checkIcon.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("HasRemainingDebt", converter: FindConverter("BoolToReverseConverter")));
                checkIcon.SetValue(SvgView.SvgHeightProperty, 20);
                checkIcon.SetValue(SvgView.SvgWidthProperty, 20);
                checkIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);

                layout.Children.Add(checkIcon);
                return layout;
            });
        }

        private IValueConverter FindConverter(string key)
        {
            // Walks from this view up through its parents, so the nearest resource dictionary
            // holding the key wins over those of its ancestors.
            for (Element element = this; element != null; element = element.Parent)
            {
                // A found value that is not an IValueConverter returns null here and ends the
                // search without checking ancestors or application resources.
                if (element is VisualElement visual && visual.Resources != null
                    && visual.Resources.TryGetValue(key, out var value))
                    return value as IValueConverter;
            }

            // Application-level resources are the last place searched, and a missing
            // Application.Current skips them.
            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out var appValue))
                return appValue as IValueConverter;

            return null;
        }
    }
}
