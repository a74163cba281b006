// Stand-in for Xamarin.Forms.Skeleton.Skeleton: while IsBusy, the view's background is the skeleton colour; the view's own background comes back after. No animation.
namespace Xamarin.Forms.Skeleton
{
    public static class Skeleton
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.CreateAttached("IsBusy", typeof(bool), typeof(Skeleton), false, propertyChanged: OnIsBusyChanged);

        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.CreateAttached("BackgroundColor", typeof(Color), typeof(Skeleton), Color.Default);

        static readonly BindableProperty OriginalBackgroundColorProperty = BindableProperty.CreateAttached("OriginalBackgroundColor", typeof(Color), typeof(Skeleton), Color.Default);

        public static bool GetIsBusy(BindableObject b) => (bool)b.GetValue(IsBusyProperty);

        public static void SetIsBusy(BindableObject b, bool value) => b.SetValue(IsBusyProperty, value);

        public static Color GetBackgroundColor(BindableObject b) => (Color)b.GetValue(BackgroundColorProperty);

        public static void SetBackgroundColor(BindableObject b, Color value) => b.SetValue(BackgroundColorProperty, value);

        static void OnIsBusyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is VisualElement view))
                return;
            if ((bool)newValue)
            {
                view.SetValue(OriginalBackgroundColorProperty, view.BackgroundColor);
                view.BackgroundColor = GetBackgroundColor(view);
            }
            else
            {
                view.BackgroundColor = (Color)view.GetValue(OriginalBackgroundColorProperty);
            }
        }
    }
}
