/*
 * A Xamarin.Forms view that draws a horizontal progress bar by setting the width of a rectangle
 * declared in its XAML. Bindable properties hold the colors, corner radius, side margin and
 * progress. Only Progress has a change callback: ProgressChanged forwards the new value to Draw,
 * which scales the rectangle against the device width minus HorizontalMargin. Changing
 * HorizontalMargin alone does not resize the bar until Progress changes again.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomProgressBar : ContentView
    {
        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create("FillColor", typeof(Color), typeof(CustomProgressBar), IxroliaColors.LightGray, BindingMode.TwoWay,propertyChanged: null);

        public static readonly BindableProperty ProgressColorProperty =
            BindableProperty.Create("ProgressColor", typeof(Color), typeof(CustomProgressBar), IxroliaColors.PrimaryColor, BindingMode.TwoWay);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius", typeof(Thickness), typeof(CustomProgressBar), new Thickness(), BindingMode.TwoWay);

        /// <summary>
        /// Progress is a fraction of the full width, where 1 means full; Draw caps anything above 1
        /// at 1.
        /// </summary>
        public static readonly BindableProperty ProgressProperty =
            BindableProperty.Create("Progress", typeof(double), typeof(CustomProgressBar), 0.0, BindingMode.TwoWay,propertyChanged: ProgressChanged);
        /// <summary>
        /// Subtracted from App.DeviceWidth to get the full bar width, and read only when Draw runs.
        /// </summary>
        public static readonly BindableProperty HorizontalMarginProperty =
            BindableProperty.Create("HorizontalMargin", typeof(int), typeof(CustomProgressBar), 0, BindingMode.TwoWay);

        public Color FillColor
        {
            get => (Color)GetValue(FillColorProperty);
            set => SetValue(FillColorProperty, value);
        }

        public Color ProgressColor
        {
            get => (Color)GetValue(ProgressColorProperty);
            set => SetValue(ProgressColorProperty, value);
        }

        public Thickness CornerRadius
        {
            get => (Thickness)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public double Progress
        {
            get => (double)GetValue(ProgressProperty);
            set => SetValue(ProgressProperty, value);
        }

        public int HorizontalMargin
        {
            get => (int)GetValue(HorizontalMarginProperty);
            set => SetValue(HorizontalMarginProperty, value);
        }

        public CustomProgressBar()
        {
            InitializeComponent();
        }

        private static void ProgressChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is CustomProgressBar progress)
            {
                // The new value is passed in directly, so Draw does not have to read the property
                // back.
                progress.Draw(progress, (double)newValue);

            }
        }

        public void Draw(CustomProgressBar progressBar, double newValue)
        {
            if (newValue > 1)
                newValue = 1;
            // With newValue 0.5, App.DeviceWidth 400 and HorizontalMargin 20, the width becomes
            // 0.5 × (400 − 20) = 190.
            progressBar.progressRectangle.WidthRequest = newValue * (App.DeviceWidth - HorizontalMargin);
        }
    }
}
