using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Core.Helpers;
using Ixrolia.Converters;
using Ixrolia.Globalization;
using Ixrolia.Templates;
using PanCardView;
using System;

namespace Ixrolia.Modules.AccountSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DebtStatusPage : BaseViewPage, Ixrolia.Interfaces.ITabbedPageContent
    {
        #region Fields
        /// <summary>
        /// Set to this page in InitializeComponent.
        /// </summary>
        private DebtStatusPage DebtStatusPageRoot;
        #endregion

        #region Constructor
        public DebtStatusPage()
        {
            InitializeComponent();
        }
        #endregion

        #region Layout
        /// <summary>
        /// Builds the page in code: tabs in row 0, a non-swipeable carousel in row 1 whose index
        /// follows SelectedTabIndex, and a not-found view spanning both rows.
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
    }
}
