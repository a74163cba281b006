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

        /// <summary>Nothing is recycled here: a child's adapter position is its index (-1: not a child).</summary>
        public int GetChildAdapterPosition(View child)
        {
            for (var i = 0; GetChildAt(i) != null; i++)
            {
                if (GetChildAt(i) == child)
                {
                    return i;
                }
            }
            return -1;
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }
}
