/*
 * Strips the native editor's background, margins and padding, and lets it scroll its text inside
 * scrolling parents. DroidTouchListener asks the parent to stop intercepting touches while a
 * gesture is in progress, so the editor's own scrolling gets them. The element's TextColor is kept
 * when the editor is disabled, both on attachment and when IsEnabled changes.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Content.Res;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using TransparentEditor = Ixrolia.CustomControls.TransparentEditor;
using Android.Widget;

namespace Ixrolia.Droid.Renderers
{
    public class TransparentEditorRenderer : EditorRenderer
    {
        public TransparentEditorRenderer(Context context)
            : base(context)
        {
        }

        public TransparentEditorRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer)
            : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            // Setup runs only on first attachment; the disabled color check below runs on every
            // element change.
            if (e.OldElement == null && Control != null)
            {
                Control.Background = null;
                var lp = new MarginLayoutParams(Control.LayoutParameters);
                lp.SetMargins(0, 0, 0, 0);
                LayoutParameters = lp;
                Control.LayoutParameters = lp;
                Control.SetPadding(0, 0, 0, 0);

                // Padding is cleared on the renderer view as well as on the native control.
                SetPadding(0, 0, 0, 0);

                var control = Control;

                if (control != null)
                {
                    control.OverScrollMode = OverScrollMode.Always;
                    control.ScrollBarStyle = ScrollbarStyles.InsideInset;
                    // Attaches the listener that keeps parent scroll containers from taking this
                    // editor's touch gestures.
                    control.SetOnTouchListener(new DroidTouchListener());
                }

                Control.VerticalScrollBarEnabled = true;
                Control.LongClickable = false;
                // LinkMovementMethod extends ScrollingMovementMethod, so it makes links clickable
                // and also scrolls the text.
                Control.MovementMethod = LinkMovementMethod.Instance;
                Control.ScrollBarStyle = ScrollbarStyles.InsideInset;

                if (Control?.Context?.Theme != null)
                {
                    // InitializeScrollbars needs a TypedArray; the one built from an empty
                    // attribute list is recycled after use and disposed by the using block.
                    using (TypedArray Scrollabar = Control.Context.Theme.ObtainStyledAttributes(new int[] { }))
                    {
                        InitializeScrollbars(Scrollabar);
                        Scrollabar.Recycle();
                    }
                }
            }

            // A disabled editor has its text set to the element's TextColor.
            if (Control != null && Element is not null && !Element.IsEnabled)
            {
                Control.SetTextColor(Element.TextColor.ToAndroid());
            }

        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (Element != null)
            {
                // Only a change to disabled recolors the text.
                if (e.PropertyName.Equals("IsEnabled"))
                {
                    if (!Element.IsEnabled)
                    {
                        ((TextView)Control)?.SetTextColor(Element.TextColor.ToAndroid());
                    }
                }
            }
        }
    }

    /// <summary>
    /// Touch listener that keeps a scrollable child's gesture away from its parent.
    /// </summary>
    public class DroidTouchListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        public bool OnTouch(Android.Views.View v, MotionEvent e)
        {
            if (v.Parent != null)
            {
                // Up is bit value 1: Down (0) and Move (2) give 0 and so disallow interception; Up
                // (1) and Cancel (3) give 1, returning control to the parent. The check passes if
                // either the raw or the masked action lacks that bit.
                var disallowIntercept = (e.Action & MotionEventActions.Up) == 0 || (e.ActionMasked & MotionEventActions.Up) == 0;
                v.Parent.RequestDisallowInterceptTouchEvent(disallowIntercept);
            }

            // Returning false lets the view handle the event normally after the parent has been
            // told.
            return false;
        }
    }
}
