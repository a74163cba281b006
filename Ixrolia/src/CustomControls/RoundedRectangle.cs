/*
 * Wraps one child view in a box whose background colour follows the two fill properties. Its other
 * look settings sit in bindable properties for the platform renderer. InnerContent is the XAML
 * content property, and each set copies the view into ContentView.Content. The constructor adds
 * the single tap recognizer that forwards taps to ButtonCommand, and the shared Fill callback
 * recomputes BackgroundColor whenever FillColor or FillRectangle changes.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public enum RectangleType
    {
        Default,
        Custom
    }

    /// <summary>
    /// A rounded, bordered box around InnerContent, filled with FillColor when FillRectangle is
    /// set; a tap runs ButtonCommand with CommandParameter while the box is enabled. The corners
    /// and border are drawn by the platform renderer.
    /// </summary>
    [ContentProperty(nameof(InnerContent))]
    public class RoundedRectangle : ContentView
    {
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RoundedRectangle), Color.Transparent);
        public static readonly BindableProperty BorderRadiusProperty = BindableProperty.Create(nameof(BorderRadius), typeof(Thickness), typeof(RoundedRectangle), default(Thickness));
        public static readonly BindableProperty ButtonCommandProperty = BindableProperty.Create(nameof(ButtonCommand), typeof(ICommand), typeof(RoundedRectangle));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(RoundedRectangle));
        public static readonly BindableProperty ChangeBackgroundColorWhenClickedProperty = BindableProperty.Create(nameof(ChangeBackgroundColorWhenClicked), typeof(bool), typeof(RoundedRectangle), false);
        /// <summary>
        /// FillColor and FillRectangle share the Fill callback, so changing either one reapplies
        /// the same rule. For example, setting FillColor to red while FillRectangle is false leaves
        /// the box transparent; setting FillRectangle to true later turns it red without touching
        /// FillColor again.
        /// </summary>
        public static readonly BindableProperty FillColorProperty = BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(RoundedRectangle), Color.Transparent, propertyChanged: Fill);
        public static readonly BindableProperty FillRectangleProperty = BindableProperty.Create(nameof(FillRectangle), typeof(bool), typeof(RoundedRectangle), false, propertyChanged: Fill);
        public static readonly BindableProperty RectangleTypeProperty = BindableProperty.Create(nameof(RectangleType), typeof(RectangleType), typeof(RoundedRectangle), RectangleType.Default);
        public static readonly BindableProperty CardViewStrokeWidthProperty = BindableProperty.Create(nameof(CardViewStrokeWidth), typeof(double), typeof(RoundedRectangle), 0d);
        /// <summary>
        /// Setting InnerContent to null clears Content, because casting null to View succeeds. The
        /// link runs one way only: assigning Content directly leaves InnerContent holding the old
        /// view.
        /// </summary>
        public static readonly BindableProperty InnerContentProperty = BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(RoundedRectangle),
            propertyChanged: (bindable, oldValue, newValue) => ((RoundedRectangle)bindable).Content = (View)newValue);

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public Thickness BorderRadius { get => (Thickness)GetValue(BorderRadiusProperty); set => SetValue(BorderRadiusProperty, value); }
        public ICommand ButtonCommand { get => (ICommand)GetValue(ButtonCommandProperty); set => SetValue(ButtonCommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public bool ChangeBackgroundColorWhenClicked { get => (bool)GetValue(ChangeBackgroundColorWhenClickedProperty); set => SetValue(ChangeBackgroundColorWhenClickedProperty, value); }
        public Color FillColor { get => (Color)GetValue(FillColorProperty); set => SetValue(FillColorProperty, value); }
        public bool FillRectangle { get => (bool)GetValue(FillRectangleProperty); set => SetValue(FillRectangleProperty, value); }
        public RectangleType RectangleType { get => (RectangleType)GetValue(RectangleTypeProperty); set => SetValue(RectangleTypeProperty, value); }
        public double CardViewStrokeWidth { get => (double)GetValue(CardViewStrokeWidthProperty); set => SetValue(CardViewStrokeWidthProperty, value); }
        public View InnerContent { get => (View)GetValue(InnerContentProperty); set => SetValue(InnerContentProperty, value); }

        public RoundedRectangle()
        {
            GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new CustomCommand(() =>
                {
                    // A null ButtonCommand makes the null-conditional call yield null, and null ==
                    // true is false, so the tap does nothing. IsEnabled and CanExecute are checked
                    // at tap time, not when the recognizer is built.
                    if (IsEnabled && ButtonCommand?.CanExecute(CommandParameter) == true)
                        ButtonCommand.Execute(CommandParameter);
                })
            });
        }

        private static void Fill(BindableObject bindable, object oldValue, object newValue)
        {
            var rectangle = (RoundedRectangle)bindable;
            // Reads both current property values instead of newValue, which is why one callback
            // serves both properties. Any BackgroundColor set elsewhere is overwritten the next
            // time either fill property changes.
            rectangle.BackgroundColor = rectangle.FillRectangle ? rectangle.FillColor : Color.Transparent;
        }
    }
}
