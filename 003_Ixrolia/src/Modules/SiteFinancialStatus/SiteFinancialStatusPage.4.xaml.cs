using Ixrolia.Converters;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using PanCardView.Extensions;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SiteFinancialStatus
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SiteFinancialStatusPage : BaseViewPage
    {
        public SiteFinancialStatusPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds three stacked rows: the total-balance card and the safes title size to their
        /// content, and the list takes all remaining height.
        /// </summary>
        private View LoadCashesTemplate()
        {
            var grid = new Grid();
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var totalBalanceValue = new Label16Bold
            {
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            // Binds through the page itself with BindingContext in the path, so the label follows
            // whatever view model is assigned to the page later, not the grid's context.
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

            var cashesList = new CustomListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsPullToRefreshEnabled = true
            };
            Grid.SetRow(cashesList, 2);
            // Pull-to-refresh runs RefreshCommand, and the spinner only stops when the view model
            // sets IsRefreshing back to false.
            cashesList.SetBinding(ListView.IsRefreshingProperty, new Binding("BindingContext.IsRefreshing", source: this));
            // If the key is found in neither dictionary this yields null and the list falls back
            // to its default cell rendering.
            cashesList.ItemTemplate = FindResource("CashItemTemplate") as DataTemplate;
            cashesList.SetBinding(ListView.ItemsSourceProperty, new Binding("BindingContext.Cashes.Items", source: this));
            cashesList.SetBinding(ListView.RefreshCommandProperty, new Binding("BindingContext.RefreshCommand", source: this));
            // Selection is turned off so tapping a safe does not leave a highlighted row.
            cashesList.SelectionMode = ListViewSelectionMode.None;
            cashesList.SeparatorVisibility = SeparatorVisibility.None;
            cashesList.VerticalOptions = LayoutOptions.FillAndExpand;
            grid.Children.Add(cashesList);

            return grid;
        }

        /// <summary>
        /// Checks the page's own resources before the application's, so a page-level entry with the
        /// same key takes precedence; returns null when neither holds it.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
