/*
 * Draws a RoundedStackLayout's background as a GradientDrawable with per-corner radii, fill color
 * and border stroke, replacing the native background. The drawable is created when a
 * RoundedStackLayout attaches and is rebuilt by SetShape when the border color, border width or
 * background color changes. All sizes are scaled to pixels by App.DeviceDensity.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Ixrolia.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Ixrolia.Droid.Renderers
{
    public class RoundedStackLayoutAndroidRenderer : VisualElementRenderer<StackLayout>
    {
        /// <summary>
        /// Null until a RoundedStackLayout attaches; SetShape does nothing while this or
        /// RoundedElement is null.
        /// </summary>
        GradientDrawable Shape { get; set; }
        RoundedStackLayout RoundedElement { get; set; }

        public RoundedStackLayoutAndroidRenderer(Context context)
            : base(context)
        {
        }

        public RoundedStackLayoutAndroidRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);

            // A plain StackLayout leaves Shape null, so later property changes draw nothing.
            if (Element is RoundedStackLayout roundedElement)
            {
                RoundedElement = roundedElement;

                Shape = new GradientDrawable();

                SetShape();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only these three properties trigger a redraw; the corner radii are read again
            // whenever one of them does.
            if (e.PropertyName == RoundedStackLayout.BorderColorProperty.PropertyName ||
                e.PropertyName == VisualElement.BackgroundColorProperty.PropertyName ||
                e.PropertyName == RoundedStackLayout.BorderWidthProperty.PropertyName)
            {
                SetShape();
            }
        }

        void SetShape()
        {
            if (Shape != null &&
                RoundedElement != null)
            {
                // CornerRadius deconstructs into four values, clockwise from top-left.
                var (topLeft, topRight, bottomRight, bottomLeft) = RoundedElement.CornerRadius;

                Shape.SetShape(ShapeType.Rectangle);
                // Android takes eight values, an x and a y radius per corner in the order
                // top-left, top-right, bottom-right, bottom-left. Each corner repeats its value
                // for a circular arc; a radius of 10 at density 2.5 becomes 25 pixels.
                Shape.SetCornerRadii(new float[] { (float)(topLeft * App.DeviceDensity), (float)(topLeft * App.DeviceDensity), (float)(topRight * App.DeviceDensity), (float)(topRight * App.DeviceDensity), (float)(bottomRight * App.DeviceDensity), (float)(bottomRight * App.DeviceDensity), (float)(bottomLeft * App.DeviceDensity), (float)(bottomLeft * App.DeviceDensity) });
                Shape.SetColor(RoundedElement.BackgroundColor.ToAndroid());
                // Stroke width is cast to whole pixels, so width 1 at density 2.75 gives 2.
                Shape.SetStroke((int)(RoundedElement.BorderWidth * App.DeviceDensity), RoundedElement.BorderColor.ToAndroid());

                SetBackground(Shape);
            }
        }
    }
}
