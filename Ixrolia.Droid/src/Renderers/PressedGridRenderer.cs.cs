/*
 * Routes raw Android touch events on a Grid to a PressedGestureRecognizer, mapping cancel, down,
 * move and up to its callbacks. The recognizer is captured when the renderer is first attached and
 * kept in Gesture; touch handling only changes once it is set.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Ixrolia.Core.Gestures;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Ixrolia.Droid.Renderers
{
    public class PressedGridRenderer : VisualElementRenderer<Grid>
    {
        public PressedGestureRecognizer Gesture { get; set; }

        public PressedGridRenderer(Context context)
            : base(context)
        {
        }

        public PressedGridRenderer(IntPtr javaReference, JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Grid> e)
        {
            base.OnElementChanged(e);

            // Runs only on first attachment, so a later new element keeps the Gesture captured
            // before. Only the first recognizer in the list is checked; if it is another type,
            // Gesture stays null even if a PressedGestureRecognizer follows.
            if (e.OldElement is null && e.NewElement.GestureRecognizers != null)
            {
                var pressed = e.NewElement.GestureRecognizers.FirstOrDefault() as PressedGestureRecognizer;
                if (pressed != null)
                {
                    this.Gesture = pressed;
                }
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Without a recognizer the grid falls back to default touch handling.
            if (this.Gesture == null)
            {
                return base.OnTouchEvent(e);
            }

            if (e.Action == MotionEventActions.Cancel)
            {
                this.Gesture.OnCancel();
            }
            else if (e.Action == MotionEventActions.Down)
            {
                this.Gesture.OnDown();
            }
            else if (e.Action == MotionEventActions.Move)
            {
                this.Gesture.OnMove();
            }
            else if (e.Action == MotionEventActions.Up)
            {
                this.Gesture.OnUp();
            }

            // Returning true claims the whole touch sequence, so move and up events keep arriving
            // after down. Other actions, such as a second pointer going down, are consumed without
            // any callback.
            return true;
        }
    }
}
