// Stands in for AndroidX.RecyclerView.Widget.RecyclerView (Xamarin.AndroidX.RecyclerView): a view group that keeps its scroll listener; nothing scrolls here.
using Android.Content;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        OnScrollListener listener;

        public RecyclerView(Context context) : base(context)
        {
        }

        public void SetOnScrollListener(OnScrollListener listener) => this.listener = listener;

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }
}
