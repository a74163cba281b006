using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Shows an svg picture of the app's resources, named by its dotted path (e.g.
    /// "Logo.VelledorLogo.svg"), sized by SvgWidth and SvgHeight. The pictures are not part of
    /// this source, so the view keeps its place and size and draws nothing.
    /// </summary>
    public class SvgView : ContentView
    {
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(nameof(Image), typeof(string), typeof(SvgView));
        public static readonly BindableProperty ImageColorProperty = BindableProperty.Create(nameof(ImageColor), typeof(Color), typeof(SvgView), Color.Default);
        public static readonly BindableProperty DisableColorProperty = BindableProperty.Create(nameof(DisableColor), typeof(Color), typeof(SvgView), Color.Default);
        public static readonly BindableProperty IsDefaultColorProperty = BindableProperty.Create(nameof(IsDefaultColor), typeof(bool), typeof(SvgView), false);
        public static readonly BindableProperty SvgHeightProperty = BindableProperty.Create(nameof(SvgHeight), typeof(int), typeof(SvgView), 0, propertyChanged: SizeChanged);
        public static readonly BindableProperty SvgWidthProperty = BindableProperty.Create(nameof(SvgWidth), typeof(int), typeof(SvgView), 0, propertyChanged: SizeChanged);
        public static readonly BindableProperty FitTypeProperty = BindableProperty.Create(nameof(FitType), typeof(FitType), typeof(SvgView), FitType.CustomSize, propertyChanged: SizeChanged);
        public static readonly BindableProperty HorizontalMarginProperty = BindableProperty.Create(nameof(HorizontalMargin), typeof(double), typeof(SvgView), 0d);

        public string Image { get => (string)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
        public Color ImageColor { get => (Color)GetValue(ImageColorProperty); set => SetValue(ImageColorProperty, value); }
        public Color DisableColor { get => (Color)GetValue(DisableColorProperty); set => SetValue(DisableColorProperty, value); }
        public bool IsDefaultColor { get => (bool)GetValue(IsDefaultColorProperty); set => SetValue(IsDefaultColorProperty, value); }
        public int SvgHeight { get => (int)GetValue(SvgHeightProperty); set => SetValue(SvgHeightProperty, value); }
        public int SvgWidth { get => (int)GetValue(SvgWidthProperty); set => SetValue(SvgWidthProperty, value); }
        public FitType FitType { get => (FitType)GetValue(FitTypeProperty); set => SetValue(FitTypeProperty, value); }
        public double HorizontalMargin { get => (double)GetValue(HorizontalMarginProperty); set => SetValue(HorizontalMarginProperty, value); }

        /// <summary>
        /// Horizontal fits take the width and the rest follows the picture; vertical fits take the
        /// height; a custom size takes both.
        /// </summary>
        private static void SizeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (SvgView)bindable;
            var fitsHeight = view.FitType != FitType.Horizontal && view.FitType != FitType.HorizontalFill;
            var fitsWidth = view.FitType != FitType.Vertical;

            view.HeightRequest = fitsHeight && view.SvgHeight > 0 ? view.SvgHeight : -1;
            view.WidthRequest = fitsWidth && view.FitType != FitType.HorizontalFill && view.SvgWidth > 0 ? view.SvgWidth : -1;
        }
    }
}
