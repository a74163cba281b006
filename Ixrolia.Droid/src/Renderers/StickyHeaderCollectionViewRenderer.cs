/*
 * Makes StickyHeaderCollectionView raise a stick or unstick command as the list scrolls past a
 * threshold. The renderer attaches a StickyHeaderScrollListener whenever its element is a
 * StickyHeaderCollectionView. The listener keeps one flag holding the last state it reported, so
 * each command fires once per transition rather than on every scroll event.
 */
using Android.Content;
using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AndroidX.RecyclerView.Widget;

[assembly: ExportRenderer(typeof(StickyHeaderCollectionView), typeof(StickyHeaderCollectionViewRenderer))]
namespace Ixrolia.Droid.Renderers
{
    public class StickyHeaderCollectionViewRenderer : CollectionViewRenderer
    {
        public StickyHeaderCollectionViewRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// The JNI handle is ignored and the renderer is built on the application context.
        /// </summary>
        public StickyHeaderCollectionViewRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.ItemsView> elementChangedEvent)
        {
            base.OnElementChanged(elementChangedEvent);

            if (Element is StickyHeaderCollectionView element)
            {
                // A new listener is created on each element change, so its sticky flag starts
                // false again.
                SetOnScrollListener(new StickyHeaderScrollListener(element));
            }
        }
    }

    public class StickyHeaderScrollListener : RecyclerView.OnScrollListener
    {
        private readonly StickyHeaderCollectionView _collectionView;
        /// <summary>
        /// This flag records the last command sent, and it prevents repeated stick or unstick
        /// commands.
        /// </summary>
        private bool stickyShown;
        public StickyHeaderScrollListener(StickyHeaderCollectionView collection)
        {
            _collectionView = collection;
        }
        /// <summary>
        /// The check runs only when the scroll state changes, such as when dragging starts, settles
        /// or goes idle, not on every pixel of movement.
        /// </summary>
        public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
        {
            var viewAtIndex = recyclerView.GetChildAt(0);

            var threshold = _collectionView.TreshholdOffset;
            var density = Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;
            // The threshold is in device-independent units and is converted to pixels. For
            // example, 50 at density 2.5 gives 125, so the first item sticks once its top reaches
            // -125 px or above that.
            var pixels = threshold * density;

            // Sticks once the first item has moved up past the threshold, or once a later item is
            // first. Because RecyclerView reuses views, the adapter position is compared, not the
            // view identity.
            var isFirstItem = viewAtIndex != null && recyclerView.GetChildAdapterPosition(viewAtIndex) == 0;
            // An empty list has no child at index 0, so it falls to the unstick branch.
            if ((viewAtIndex?.Top <= -pixels && isFirstItem) || (viewAtIndex != null && !isFirstItem))
            {
                if (!stickyShown)
                {
                    stickyShown = true;
                    // A null command is skipped, but the flag still changes.
                    _collectionView.StickHeaderCommand?.Execute(null);
                }
            }
            else
            {
                if (stickyShown)
                {
                    stickyShown = false;
                    _collectionView.UnstickHeaderCommand?.Execute(null);
                }
            }
        }
    }
}
