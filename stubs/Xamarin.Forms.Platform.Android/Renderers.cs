// Stands in for Xamarin.Forms.Platform.Android's renderers, effects and colour conversion: the bases Ixrolia.Droid's renderers derive from.
// No renderer is made on the stand-in (nothing is drawn), so these only carry the members Ixrolia.Droid overrides and calls.
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Widget;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
            => new global::Android.Graphics.Color((int)(self.A * 255) << 24 | (int)(self.R * 255) << 16 | (int)(self.G * 255) << 8 | (int)(self.B * 255));
    }

    public abstract class PlatformEffect : PlatformEffect<AViewGroup, AView>
    {
    }

    public class VisualElementRenderer<TElement> : AViewGroup where TElement : VisualElement
    {
        public VisualElementRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Stays null here because nothing sets it or calls OnElementChanged, unlike Xamarin.Forms,
        /// where SetElement stores the element and raises OnElementChanged.
        /// </summary>
        public TElement Element { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        public ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => null;

        protected void SetNativeControl(TNativeView control) => Control = control;
    }

    public class FormsEditText : EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }

        protected override FormsEditText CreateNativeControl() => new FormsEditText(Context);
    }

    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context)
        {
        }
    }

    public class DatePickerRenderer : ViewRenderer<DatePicker, EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        /// <summary>Java months: 0 to 11.</summary>
        protected virtual DatePickerDialog CreateDatePickerDialog(int year, int month, int day) => new DatePickerDialog(Context, null, year, month, day);
    }

    public class TimePickerRenderer : ViewRenderer<TimePicker, EditText>
    {
        public TimePickerRenderer(Context context) : base(context)
        {
        }

        protected virtual TimePickerDialog CreateTimePickerDialog(int hours, int minutes) => new TimePickerDialog(Context, null, hours, minutes, false);
    }

    public class WebViewRenderer : ViewRenderer<WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>
    /// Derives from a plain ViewGroup here, unlike Xamarin.Forms, whose ScrollViewRenderer derives
    /// from NestedScrollView.
    /// </summary>
    public class ScrollViewRenderer : AViewGroup
    {
        public ScrollViewRenderer(Context context) : base(context)
        {
        }

        public VisualElement Element { get; private set; }
    }

    public class CollectionViewRenderer : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public CollectionViewRenderer(Context context) : base(context)
        {
        }

        public ItemsView Element { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<ItemsView> elementChangedEvent)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    /// <summary>
    /// Derives from a plain ViewGroup here, unlike Xamarin.Forms, whose AppCompat FrameRenderer
    /// derives from CardView.
    /// </summary>
    public class FrameRenderer : AViewGroup
    {
        public FrameRenderer(Context context) : base(context)
        {
        }

        public Frame Element { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
        }
    }
}
