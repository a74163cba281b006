/*
 * Implements a two-choice toggle. Setting SelectedIndex runs the internal RightCommand for 1 and
 * LeftCommand for any other value. Each of those recolors the two buttons, then forwards to the
 * consumer's bindable command for that side. LeftIsActive and RightIsActive are shared state that
 * make re-selecting the already active side a no-op, so consumer commands run only on a real
 * switch. Colors are read from DarkColor and LightColor at the moment of switching.
 */
using System.Windows.Input;

using Ixrolia.Styles.BaseStyle;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SegmentedControl : ContentView
    {
        /// <summary>
        /// Starts false while LeftIsActive starts true, and both commands set the two flags
        /// oppositely, so exactly one side is marked active.
        /// </summary>
        bool RightIsActive { get; set; }

        public string RightButtonText
        {
            get => (string)GetValue(RightButtonTextProperty);
            set => SetValue(RightButtonTextProperty, value);
        }

        public string LeftButtonText
        {
            get => (string)GetValue(LeftButtonTextProperty);
            set => SetValue(LeftButtonTextProperty, value);
        }

        /// <summary>
        /// Default ICommand property for right button execution
        /// </summary>
        public ICommand RightButtonCommand
        {
            get => (ICommand)GetValue(RightButtonCommandProperty);
            set => SetValue(RightButtonCommandProperty, value);
        }

        /// <summary>
        /// Default ICommand property for left button execution
        /// </summary>
        public ICommand LeftButtonCommand
        {
            get => (ICommand)GetValue(LeftButtonCommandProperty);
            set => SetValue(LeftButtonCommandProperty, value);
        }

        /// <summary>
        /// Fires only when the value actually changes, so the default 0 at startup does nothing.
        /// For example, 0→1 runs RightCommand, and 1→5 runs LeftCommand because only 1 means right.
        /// </summary>
        static void SelectedIndexChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var segmentedControl = bindable as SegmentedControl;

            if (segmentedControl is null) return;
            if (newValue is int intValue && intValue == 1)
                segmentedControl.RightCommand.Execute(null);
            else
                segmentedControl.LeftCommand.Execute(null);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        /// <summary>
        /// Each read builds a new CustomCommand, so nothing is cached; the selection state lives in
        /// the active flags, not in the command.
        /// </summary>
        public ICommand LeftCommand => new CustomCommand((e) =>
        {
            // Re-selecting the left side exits here, so neither the recoloring nor
            // LeftButtonCommand runs again.
            if (LeftIsActive) return;
            LeftIsActive = true;
            RightIsActive = false;
            ActivateButton(LeftButton);
            PassiveButton(RightButton);

            // The parameter is passed through unchanged and is null when coming from
            // SelectedIndexChanged. A null or non-executable consumer command is skipped after the
            // visual switch.
            if (LeftButtonCommand != null && LeftButtonCommand.CanExecute(e))
                LeftButtonCommand.Execute(e);
        });

        public ICommand RightCommand =>
            new CustomCommand((e) =>
            {
                if (RightIsActive) return;
                RightIsActive = true;
                LeftIsActive = false;
                ActivateButton(RightButton);
                PassiveButton(LeftButton);

                if (RightButtonCommand != null && RightButtonCommand.CanExecute(e))
                    RightButtonCommand.Execute(e);
            });

        public static readonly BindableProperty RightButtonTextProperty =
            BindableProperty.Create(nameof(RightButtonText), typeof(string), typeof(SegmentedControl), string.Empty,
                BindingMode.TwoWay);

        public static readonly BindableProperty LeftButtonTextProperty = BindableProperty.Create(nameof(LeftButtonText),
            typeof(string), typeof(SegmentedControl), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty RightButtonCommandProperty =
            BindableProperty.Create(nameof(RightButtonCommand), typeof(ICommand), typeof(SegmentedControl), null,
                BindingMode.OneWay);

        public static readonly BindableProperty LeftButtonCommandProperty =
            BindableProperty.Create(nameof(LeftButtonCommand), typeof(ICommand), typeof(SegmentedControl), null,
                BindingMode.OneWay);

        /// <summary>
        /// OneWay, so the control never writes a selection back to the binding source.
        /// </summary>
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex),
            typeof(int), typeof(SegmentedControl), 0, BindingMode.OneWay, propertyChanged: SelectedIndexChanged);
        /// <summary>
        /// Plain properties rather than bindable ones; changing them leaves the current colors
        /// until the next switch.
        /// </summary>
        public Color DarkColor { get; set; } = IxroliaColors.PrimaryColor; 
        public Color LightColor { get; set; } = Color.White; 

        /// <summary>
        /// True initially to match the default SelectedIndex of 0, so a first LeftCommand execution
        /// returns early.
        /// </summary>
        bool LeftIsActive { get; set; } = true;

        public SegmentedControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Dark fill with light text marks the active side; PassiveButton applies the inverse pair.
        /// </summary>
        void ActivateButton(IconableButton button)
        {
            button.FillColor = DarkColor;
            button.TextColor = LightColor;
        }

        void PassiveButton(IconableButton button)
        {
            button.FillColor = LightColor;
            button.TextColor = DarkColor;
        }
    }
}
