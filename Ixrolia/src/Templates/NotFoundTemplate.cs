/*
 * Mirrors five bindable properties into four inner views. Every property change goes through
 * Update to Refresh, which copies all the values again, so the views stay in step whatever order
 * the properties are set in. The button's visibility is derived from its text, not set directly.
 */
using System.Windows.Input;
using Ixrolia.CustomControls;
using Xamarin.Forms;

namespace Ixrolia.Templates
{
    /// <summary>
    /// The "nothing here" state of a page or list: a picture, a title, a detail text and, when it
    /// has a text, a button that runs NotFoundCommand.
    /// </summary>
    public class NotFoundTemplate : ContentView
    {
        /// <summary>
        /// None of these properties has a default, so each starts as null. Any change to any of
        /// them runs Update.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create(nameof(TitleText), typeof(string), typeof(NotFoundTemplate), propertyChanged: Update);
        public static readonly BindableProperty DetailTextProperty = BindableProperty.Create(nameof(DetailText), typeof(string), typeof(NotFoundTemplate), propertyChanged: Update);
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(NotFoundTemplate), propertyChanged: Update);
        public static readonly BindableProperty SvgNameProperty = BindableProperty.Create(nameof(SvgName), typeof(string), typeof(NotFoundTemplate), propertyChanged: Update);
        public static readonly BindableProperty NotFoundCommandProperty = BindableProperty.Create(nameof(NotFoundCommand), typeof(ICommand), typeof(NotFoundTemplate), propertyChanged: Update);

        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        public string DetailText { get => (string)GetValue(DetailTextProperty); set => SetValue(DetailTextProperty, value); }
        public string ButtonText { get => (string)GetValue(ButtonTextProperty); set => SetValue(ButtonTextProperty, value); }
        public string SvgName { get => (string)GetValue(SvgNameProperty); set => SetValue(SvgNameProperty, value); }
        public ICommand NotFoundCommand { get => (ICommand)GetValue(NotFoundCommandProperty); set => SetValue(NotFoundCommandProperty, value); }

        /// <summary>
        /// The picture is drawn at a fixed 120 by 120 size, whatever size the SVG has.
        /// </summary>
        private readonly SvgView _svg = new SvgView { FitType = FitType.CustomSize, SvgHeight = 120, SvgWidth = 120, IsDefaultColor = true, HorizontalOptions = LayoutOptions.Center };
        private readonly Label18Bold _title = new Label18Bold { HorizontalTextAlignment = TextAlignment.Center };
        private readonly Label14 _detail = new Label14 { HorizontalTextAlignment = TextAlignment.Center };
        private readonly Button _button = new Button();

        public NotFoundTemplate()
        {
            Content = new StackLayout
            {
                Padding = new Thickness(30, 0),
                Spacing = 15,
                VerticalOptions = LayoutOptions.Center,
                Children = { _svg, _title, _detail, _button }
            };
            // Runs once at construction, so the button starts hidden, because ButtonText is still
            // null.
            Refresh();
        }

        /// <summary>
        /// The callback gets the bindable object and casts it back to this type. It ignores the old
        /// and new values, because Refresh reads every property again.
        /// </summary>
        private static void Update(BindableObject bindable, object oldValue, object newValue) => ((NotFoundTemplate)bindable).Refresh();

        private void Refresh()
        {
            _svg.Image = SvgName;
            _title.Text = TitleText;
            _detail.Text = DetailText;
            _button.Text = ButtonText;
            _button.Command = NotFoundCommand;
            // A null or empty ButtonText hides the button even when NotFoundCommand is set, so a
            // command without a text can never be run from here.
            _button.IsVisible = !string.IsNullOrEmpty(ButtonText);
        }
    }
}
