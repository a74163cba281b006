// Stand-in for PanCardView.Controls.IndicatorsControl: a row of one Frame per item of its parent CardsView, styled selected or unselected.
using Xamarin.Forms;

namespace PanCardView.Controls
{
    public class IndicatorsControl : StackLayout
    {
        public static readonly BindableProperty HidesForSingleIndicatorProperty = BindableProperty.Create(nameof(HidesForSingleIndicator), typeof(bool), typeof(IndicatorsControl), true, propertyChanged: Restyle);

        public static readonly BindableProperty SelectedIndicatorStyleProperty = BindableProperty.Create(nameof(SelectedIndicatorStyle), typeof(Style), typeof(IndicatorsControl), propertyChanged: Restyle);

        public static readonly BindableProperty UnselectedIndicatorStyleProperty = BindableProperty.Create(nameof(UnselectedIndicatorStyle), typeof(Style), typeof(IndicatorsControl), propertyChanged: Restyle);

        int selectedIndex = -1;

        public IndicatorsControl()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public bool HidesForSingleIndicator
        {
            get => (bool)GetValue(HidesForSingleIndicatorProperty);
            set => SetValue(HidesForSingleIndicatorProperty, value);
        }

        public Style SelectedIndicatorStyle
        {
            get => (Style)GetValue(SelectedIndicatorStyleProperty);
            set => SetValue(SelectedIndicatorStyleProperty, value);
        }

        public Style UnselectedIndicatorStyle
        {
            get => (Style)GetValue(UnselectedIndicatorStyleProperty);
            set => SetValue(UnselectedIndicatorStyleProperty, value);
        }

        /// <summary>
        /// Called by the parent CardsView whenever its items or selection change.
        /// </summary>
        internal void Update(int count, int selected)
        {
            selectedIndex = selected;
            // Each dot is a fixed 8x8 rounded Frame, added or removed at the end to match count,
            // whereas PanCardView builds its dots from an ItemTemplate.
            while (Children.Count < count)
                Children.Add(new Frame { Padding = 0, HasShadow = false, WidthRequest = 8, HeightRequest = 8, CornerRadius = 4 });
            while (Children.Count > count)
                Children.RemoveAt(Children.Count - 1);
            for (var i = 0; i < count; i++)
                Children[i].Style = i == selected ? SelectedIndicatorStyle : UnselectedIndicatorStyle;
            IsVisible = !HidesForSingleIndicator || count > 1;
        }

        /// <summary>
        /// A style change restyles the dots using the last count and selection, so a style set
        /// after Update still takes effect.
        /// </summary>
        static void Restyle(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (IndicatorsControl)bindable;
            control.Update(control.Children.Count, control.selectedIndex);
        }
    }
}
