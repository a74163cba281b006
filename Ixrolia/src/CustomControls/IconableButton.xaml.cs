/*
 * A Xamarin.Forms content view that holds a button's look and behaviour in bindable properties:
 * icon, text and colours, border radius, command and parameter, a loading flag and a disabled
 * flag. The constructor builds the visual tree from the XAML half of this partial class and
 * subscribes to BindingContextChanged. When that event fires with a non-empty IconSource, the
 * leftIcon element is shown. Changes to IsDisabled go through a static callback that sets
 * IsEnabled and switches the visual state. Every property defaults to two-way binding, so a
 * binding that names no mode also writes control-side changes back to its source.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IconableButton : ContentView
    {
        /// <summary>
        /// Defaults to false; nothing in this class reads the value.
        /// </summary>
        public static readonly BindableProperty IsButtonLoadingProperty =
        BindableProperty.Create(nameof(IsButtonLoading),
            typeof(bool), typeof(IconableButton), false, BindingMode.TwoWay);

        public bool IsButtonLoading
        {
            set { SetValue(IsButtonLoadingProperty, value); }
            get { return (bool)GetValue(IsButtonLoadingProperty); }
        }

        /// <summary>
        /// Defaults to true, unlike the other flags.
        /// </summary>
        public static readonly BindableProperty ChangeBackgroundColorWhenClickedProperty =
           BindableProperty.Create(nameof(ChangeBackgroundColorWhenClicked),
               typeof(bool), typeof(IconableButton), true, BindingMode.TwoWay);

        public bool ChangeBackgroundColorWhenClicked
        {
            set { SetValue(ChangeBackgroundColorWhenClickedProperty, value); }
            get { return (bool)GetValue(ChangeBackgroundColorWhenClickedProperty); }
        }

        /// <summary>
        /// The command and its parameter default to null.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command),
                typeof(ICommand), typeof(IconableButton), null, BindingMode.TwoWay);

        public ICommand Command
        {
            set
            {
                SetValue(CommandProperty, value);
            }
            get
            {
                return (ICommand)GetValue(CommandProperty);
            }
        }

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter),
                typeof(object), typeof(IconableButton), null, BindingMode.TwoWay);

        public object CommandParameter
        {
            set
            {
                SetValue(CommandParameterProperty, value);
            }
            get
            {
                return GetValue(CommandParameterProperty);
            }
        }

        /// <summary>
        /// A Thickness rather than a single number, so each side can differ; the default new
        /// Thickness(20) gives 20 on all four sides.
        /// </summary>
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius),
                typeof(Thickness), typeof(IconableButton), new Thickness(20), BindingMode.TwoWay);

        public Thickness BorderRadius
        {
            set { SetValue(BorderRadiusProperty, value); }
            get { return (Thickness)GetValue(BorderRadiusProperty); }
        }

        /// <summary>
        /// The default empty string is what keeps leftIcon hidden, because the binding-context
        /// handler only reveals the icon for a non-empty value.
        /// </summary>
        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource),
                typeof(string), typeof(IconableButton), string.Empty, BindingMode.TwoWay);

        public string IconSource
        {
            set { SetValue(IconSourceProperty, value); }
            get { return (string)GetValue(IconSourceProperty); }
        }

        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor),
                typeof(Color), typeof(IconableButton), Color.Default, BindingMode.TwoWay);

        public Color BorderColor
        {
            set { SetValue(BorderColorProperty, value); }
            get { return (Color)GetValue(BorderColorProperty); }
        }

        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create(nameof(FillColor),
                typeof(Color), typeof(IconableButton), Color.Default, BindingMode.TwoWay);

        public Color FillColor
        {
            set { SetValue(FillColorProperty, value); }
            get { return (Color)GetValue(FillColorProperty); }
        }

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text),
                typeof(string), typeof(IconableButton), string.Empty, BindingMode.TwoWay);

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string)GetValue(TextProperty); }
        }

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor),
                typeof(Color), typeof(IconableButton), Color.Default, BindingMode.TwoWay);

        public Color TextColor
        {
            set { SetValue(TextColorProperty, value); }
            get { return (Color)GetValue(TextColorProperty); }
        }

        /// <summary>
        /// DisableChanged is passed as the propertyChanged callback; validateValue is null.
        /// Xamarin.Forms calls it only when the value really changes, so a button that stays at the
        /// default false never runs it and keeps whatever state the XAML set.
        /// </summary>
        public static readonly BindableProperty IsDisabledProperty =
            BindableProperty.Create(nameof(IsDisabled),
                typeof(bool), typeof(IconableButton), false, BindingMode.TwoWay, null, DisableChanged);

        public bool IsDisabled
        {
            set { SetValue(IsDisabledProperty, value); }
            get { return (bool)GetValue(IsDisabledProperty); }
        }

        public IconableButton()
        {
            // This must run before the handler is attached, because the handler touches leftIcon,
            // which InitializeComponent creates.
            InitializeComponent();

            BindingContextChanged += IconableButton_BindingContextChanged;
        }

        ~IconableButton()
        {
            BindingContextChanged -= IconableButton_BindingContextChanged;
        }

        /// <summary>
        /// The handler only sets leftIcon.IsVisible to true and never back to false. If IconSource
        /// is set after the last binding-context change, it does not change the icon's visibility.
        /// </summary>
        private void IconableButton_BindingContextChanged(object sender, EventArgs e)
        {
            if (sender is IconableButton iconableButton && !String.IsNullOrEmpty(iconableButton.IconSource))
            {
                leftIcon.IsVisible = true;
            }
        }

        /// <summary>
        /// A true value disables the view and enters the "Disable" visual state. A false or null
        /// value re-enables it and enters "Normal". For example, going from true to false sets
        /// IsEnabled back to true and calls GoToState with "Normal".
        /// </summary>
        private static void DisableChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is IconableButton iconableButton)
            {

                if (newValue != null && (bool)newValue)
                {
                    iconableButton.IsEnabled = false;
                    VisualStateManager.GoToState(iconableButton, "Disable");
                }

                else
                {
                    iconableButton.IsEnabled = true;
                    VisualStateManager.GoToState(iconableButton, "Normal");
                }
            }
        }
    }
}
