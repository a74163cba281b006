using Xamarin.Forms;

namespace Ixrolia.Core.Gestures
{
    /// <summary>
    /// Tells whether the view it is on is being pressed, so the view can show it (the platform
    /// renderer hands it the touches).
    /// </summary>
    public class PressedGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty IsPressedProperty = BindableProperty.Create(nameof(IsPressed), typeof(bool), typeof(PressedGestureRecognizer), false);

        public bool IsPressed { get => (bool)GetValue(IsPressedProperty); set => SetValue(IsPressedProperty, value); }

        public void OnDown() => IsPressed = true;

        /// <summary>
        /// A finger moving on the view keeps it pressed.
        /// </summary>
        public void OnMove()
        {
        }

        public void OnUp() => IsPressed = false;

        public void OnCancel() => IsPressed = false;
    }
}
