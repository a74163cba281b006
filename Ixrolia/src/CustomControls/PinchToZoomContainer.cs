using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    /// <summary>
    /// Lets its content be zoomed with two fingers, between its own size and four times that.
    /// </summary>
    public class PinchToZoomContainer : ContentView
    {
        private double _startScale = 1;

        public PinchToZoomContainer()
        {
            var pinch = new PinchGestureRecognizer();
            pinch.PinchUpdated += (sender, e) =>
            {
                if (Content == null)
                    return;

                if (e.Status == GestureStatus.Started)
                    _startScale = Content.Scale;
                else if (e.Status == GestureStatus.Running)
                    Content.Scale = System.Math.Min(4, System.Math.Max(1, _startScale * e.Scale));
            };
            GestureRecognizers.Add(pinch);
        }
    }
}
