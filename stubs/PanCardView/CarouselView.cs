// Stand-in for PanCardView.CarouselView: the CardsView the app uses, plus the IndicatorView link its XAML sets.
using Xamarin.Forms;

namespace PanCardView
{
    public class CarouselView : CardsView
    {
        IndicatorView indicatorView;

        /// <summary>
        /// Set in XAML by x:Name (InAppMessageView.xaml); the indicator follows ItemsSource and SelectedIndex.
        /// </summary>
        [TypeConverter(typeof(ReferenceTypeConverter))]
        public IndicatorView IndicatorView
        {
            get => indicatorView;
            set
            {
                indicatorView = value;
                value?.SetBinding(IndicatorView.ItemsSourceProperty, new Binding(nameof(ItemsSource), source: this));
                value?.SetBinding(IndicatorView.PositionProperty, new Binding(nameof(SelectedIndex), source: this));
            }
        }
    }
}
