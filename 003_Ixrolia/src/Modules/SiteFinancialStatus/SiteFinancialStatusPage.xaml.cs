using MvvmHelpers;
using Ixrolia.Converters;
using Ixrolia.Core;
using Ixrolia.Core.View;
using Ixrolia.Core.ViewModel;
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Ixrolia.Modules.SiteFinancialStatus.Models;
using Ixrolia.Service.SiteSelection;
using Ixrolia.Shared.Enums;
using Ixrolia.Shared.Models;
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
        public SiteFinancialStatusPage()
        {
            InitializeComponent();

            // The view model is not stored here; it receives the page, navigation, root and tab
            // list so it can wire itself up, including the page's binding context.
            _ = new SiteFinancialStatusPageViewModel(this, Navigation, SiteFinancialStatusPageRoot, cv_tabs);
        }

        /// <summary>
        /// Builds the layout in code: resources must exist before the template selector reads them,
        /// and the tab frame is added after the carousel so it draws on top.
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
            resources.Add("CashItemTemplate", new DataTemplate(CreateCashItemTemplate));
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
    }
}
