/*
 * Renders an Entry with no background, margins or padding through a CustomFormsEditText native
 * control, and maps HorizontalTextAlignment to Android gravity. It also sets the element's
 * TextColor when the entry is disabled, both on attachment and when IsEnabled changes.
 */
using Android.Content;
using Android.Runtime;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using TransparentEntry = Ixrolia.CustomControls.TransparentEntry;
using Android.Widget;
using System;
using Android.Text;

namespace Ixrolia.Droid.Renderers
{
    public class TransparentEntryRenderer : EntryRenderer
    {
        public TransparentEntryRenderer(Context context)
            : base(context)
        {
        }

        public TransparentEntryRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        /// <summary>
        /// The base renderer calls this to create its native control, so the custom EditText
        /// subclass is the one used.
        /// </summary>
        protected override FormsEditText CreateNativeControl()
        {
            return new CustomFormsEditText(Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            // Layout setup and gravity run only when there was no previous element.
            if (e.OldElement == null)
            {
                Control.Background = null;
                var lp = new MarginLayoutParams(Control.LayoutParameters);
                lp.SetMargins(0, 0, 0, 0);
                LayoutParameters = lp;
                Control.LayoutParameters = lp;
                Control.SetPadding(0, 0, 0, 0);

                SetPadding(0, 0, 0, 0);

                // Center maps to horizontal centering only, End to vertical centering plus end
                // alignment, and anything else to vertical centering alone.
                Control.Gravity = (Element.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.Center) ? GravityFlags.CenterHorizontal :
                    (Element.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.End) ? GravityFlags.CenterVertical | GravityFlags.End :
                    GravityFlags.CenterVertical;
            }

            if (Control != null && Element is not null && !Element.IsEnabled)
            {
                Control.SetTextColor(Element.TextColor.ToAndroid());
            }
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only End is handled on an alignment change; moving to Center or Start leaves the
            // gravity as it was.
            if (e.PropertyName == Entry.HorizontalTextAlignmentProperty.PropertyName)
            {
                if (Element is not null && Element.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.End)
                {
                    if (Control != null)
                    {
                        Control.Gravity = GravityFlags.CenterVertical | GravityFlags.End;
                        // Returns early because an alignment change cannot also be the IsEnabled
                        // change below.
                        return;
                    }
                }
            }

            if (e.PropertyName.Equals("IsEnabled"))
            {
                if (Element is not null && !Element.IsEnabled)
                {
                    ((TextView)Control)?.SetTextColor(Element.TextColor.ToAndroid());
                }
            }
        }
    }

    /// <summary>
    /// FormsEditText subclass with constructors only; its IntPtr constructor ignores the handle and
    /// builds on the application context.
    /// </summary>
    public class CustomFormsEditText : FormsEditText
    {
        public CustomFormsEditText(Context context) : base(context)
        {
        }

        public CustomFormsEditText(IntPtr i, JniHandleOwnership j):base(Xamarin.Essentials.Platform.AppContext)
        {
        }
    }
}
