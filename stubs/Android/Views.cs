// Stands in for Android.Views and Android.Views.InputMethods (Mono.Android): views hold what is set on them; nothing is laid out or drawn.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public enum OverScrollMode
    {
        Always = 0,
        IfContentScrolls = 1,
        Never = 2
    }

    public enum ScrollbarStyles
    {
        InsideOverlay = 0,
        InsideInset = 0x1000000
    }

    public enum DescendantFocusability
    {
        FocusBlockDescendants = 0x60000
    }

    [Flags]
    public enum GravityFlags
    {
        CenterHorizontal = 1,
        CenterVertical = 16,
        End = 0x800005
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0,
        LightStatusBar = 0x2000
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3
    }

    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; set; }

        public MotionEventActions ActionMasked => (MotionEventActions)((int)Action & 0xff);
    }

    public interface IViewParent
    {
        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }

    public class ViewTreeObserver : Java.Lang.Object
    {
        public event EventHandler GlobalLayout;
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public Resources Resources => Context?.Resources;
        public IViewParent Parent { get; internal set; }
        /// <summary>
        /// This goes up one parent only, so in a deeper tree it gives the parent, not the top view
        /// as Android does.
        /// </summary>
        public View RootView => Parent as View ?? this;
        public Drawable Background { get; set; }
        /// <summary>
        /// Android's View has no layout parameters until it is added to a parent; here every view
        /// starts with match-parent width and wrap-content height.
        /// </summary>
        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.MarginLayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        public float Elevation { get; set; }
        public float TranslationY { get; set; }
        public int Top { get; set; }
        public int Height { get; set; }
        public ViewStates Visibility { get; set; }
        public OverScrollMode OverScrollMode { get; set; }
        public ScrollbarStyles ScrollBarStyle { get; set; }
        public bool VerticalScrollBarEnabled { get; set; }
        public bool LongClickable { get; set; }
        public StatusBarVisibility SystemUiVisibility { get; set; }
        /// <summary>
        /// WindowToken is always null here; Android gives a token once the view is attached to a
        /// window.
        /// </summary>
        public IBinder WindowToken => null;
        public ViewTreeObserver ViewTreeObserver { get; } = new ViewTreeObserver();

        public void SetBackground(Drawable background) => Background = background;

        /// <summary>
        /// Padding, shadow colours, the touch listener and layout requests are dropped here;
        /// Android's View keeps or acts on them.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public void SetOutlineAmbientShadowColor(Color color)
        {
        }

        public void SetOutlineSpotShadowColor(Color color)
        {
        }

        public void SetOnTouchListener(IOnTouchListener listener)
        {
        }

        public void RequestLayout()
        {
        }

        /// <summary>
        /// outRect is left unchanged; Android fills it with the window's visible frame.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
        }

        protected void InitializeScrollbars(TypedArray a)
        {
        }

        /// <summary>Nothing is laid out: no view is found by id.</summary>
        public T FindViewById<T>(int id) where T : View => null;

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    public class ViewGroup : View, IViewParent
    {
        readonly System.Collections.Generic.List<View> children = new System.Collections.Generic.List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public View GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

        /// <summary>
        /// Android throws if the child already has a parent; this stub adds it anyway and repoints
        /// its Parent.
        /// </summary>
        public void AddView(View child)
        {
            children.Add(child);
            child.Parent = this;
        }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public MarginLayoutParams(LayoutParams source) : base(source.Width, source.Height)
            {
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
            }
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        /// <summary>0 to 1; negative (as it starts) follows the system setting.</summary>
        public float ScreenBrightness { get; set; } = -1;

        /// <summary>
        /// Only ScreenBrightness is copied; Android's CopyFrom copies every field that differs.
        /// </summary>
        public void CopyFrom(WindowManagerLayoutParams o) => ScreenBrightness = o.ScreenBrightness;
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; } = new View(null);

        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    public class InputMethodManager : Java.Lang.Object
    {
        public static InputMethodManager FromContext(Context context) => new InputMethodManager();

        /// <summary>No soft keyboard is shown here: there is none to hide.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}
