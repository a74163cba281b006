/*
 * Gives a MaterialFrame a shadow by raising its elevation and shifting it down, on top of the
 * standard AppCompat frame rendering. On Android P and later it also sets the shadow colors and
 * uses a higher elevation; older versions get only a lower elevation.
 */
using Android.OS;
using Android.Widget;
using Ixrolia.CustomControls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms.Platform.Android.AppCompat;
using Color = Xamarin.Forms.Color;

namespace Ixrolia.Droid.Renderers
{
    public class MaterialFrameRenderer : Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        public MaterialFrameRenderer(Android.Content.Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Runtime-activation constructor: it ignores the handle and builds the renderer on the
        /// application context.
        /// </summary>
        public MaterialFrameRenderer(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            // Only MaterialFrame elements are changed; any other Frame keeps the base renderer's
            // look.
            if (e.NewElement is MaterialFrame)
            {
                // Outline shadow colors can only be set from API 28, so older devices skip them.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    SetOutlineAmbientShadowColor(Color.FromHex("#48000000").ToAndroid());
                    SetOutlineSpotShadowColor(Color.FromHex("#48000000").ToAndroid());

                    Elevation = 7;
                }
                else
                {
                    Elevation = 3;
                }

                // Applied after either branch, so every MaterialFrame is shifted 2 units down
                // whatever its elevation.
                TranslationY = 2;
            }
        }
    }
}
