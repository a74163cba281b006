/*
 * Lays out a small grey title over a bold value in a star-width column, with an icon in an
 * auto-width column beside them. Every displayed part and the icon's tap are bound to this
 * control's own properties, so setting them later updates the view. Only the icon is tappable; the
 * text is not.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// A titled value with an icon beside it; tapping the icon runs Command with CommandParameter
    /// (e.g. copy a token, edit an API's host).
    /// </summary>
    public class InfoTemplate : ContentView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(InfoTemplate));
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(InfoTemplate));
        /// <summary>
        /// Run by a tap on the icon, with CommandParameter as its argument; a null Command makes
        /// the tap do nothing.
        /// </summary>
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(InfoTemplate));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(InfoTemplate));
        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(nameof(IconSource), typeof(string), typeof(InfoTemplate));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string Value { get => (string)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public string IconSource { get => (string)GetValue(IconSourceProperty); set => SetValue(IconSourceProperty, value); }

        public InfoTemplate()
        {
            // The "DarkGray" key must exist in Application.Current.Resources when the control is
            // built.
            var title = new Label10 { TextColor = (Color)Application.Current.Resources["DarkGray"] };
            title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
            var value = new Label12Bold();
            value.SetBinding(Label.TextProperty, new Binding(nameof(Value), source: this));

            var tap = new TapGestureRecognizer();
            // Bound rather than copied, so a Command or CommandParameter set after construction
            // still reaches the tap.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(Command), source: this));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(CommandParameter), source: this));
            // Fixed at 16 by 16, so the icon column takes only that width and the text column gets
            // the rest.
            var icon = new SvgView { FitType = FitType.Vertical, SvgHeight = 16, SvgWidth = 16, VerticalOptions = LayoutOptions.Center, GestureRecognizers = { tap } };
            icon.SetBinding(SvgView.ImageProperty, new Binding(nameof(IconSource), source: this));
            Grid.SetColumn(icon, 1);

            // Column 0 (Star) takes all width the icon's Auto column leaves over; the StackLayout
            // keeps title and value 2 apart.
            Content = new Grid
            {
                ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star }, new ColumnDefinition { Width = GridLength.Auto } },
                Children = { new StackLayout { Spacing = 2, Children = { title, value } }, icon }
            };
        }
    }
}
