/*
 * Shows a VideoPlayer element as a native VideoView centered inside a RelativeLayout. Element
 * properties for source, transport controls and position are pushed to the view. The element's
 * play, pause, stop and status-update events are handled against it. SetSource clears isPrepared,
 * and the view's Prepared event sets it again and reports the duration. Until that happens,
 * OnUpdateStatus reports NotReady. OnUpdateStatus also copies the current playback position back
 * into the element, and the position handler ignores small differences so this copy does not cause
 * a seek.
 */
using System;
using System.ComponentModel;
using System.IO;
using Android.Content;
using Android.Net;
using Android.Views;
using Android.Widget;
using Ixrolia.CustomControls;
using Ixrolia.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using RelativeLayout = Android.Widget.RelativeLayout;

[assembly: ExportRenderer(typeof(VideoPlayer), typeof(VideoPlayerRenderer))]
namespace Ixrolia.Droid.Renderers
{
    public class VideoPlayerRenderer : ViewRenderer<VideoPlayer, RelativeLayout>
    {
        VideoView videoView;
        MediaController mediaController;
        bool isPrepared;

        public VideoPlayerRenderer(Context context)
            : base(context)
        { }

        public VideoPlayerRenderer(IntPtr handle, Android.Runtime.JniHandleOwnership transfer) : base(Xamarin.Essentials.Platform.AppContext)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<VideoPlayer> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {

                // The native views are built only once. A later element reuses the same VideoView.
                if (Control == null)
                {
                    // Create the VideoView
                    videoView = new VideoView(Context);
                    // Create a RelativeLayout so the VideoView will be centered
                    RelativeLayout relativeLayout = new RelativeLayout(Context);
                    relativeLayout.AddView(videoView);

                    RelativeLayout.LayoutParams videoLayoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    videoLayoutParams.AddRule(LayoutRules.CenterInParent);
                    videoView.LayoutParameters = videoLayoutParams;

                    // Set up event handler
                    videoView.Prepared += OnVideoViewPrepared;

                    // The layout, not the VideoView, is the native control. So Control is the
                    // RelativeLayout, and playback calls go through the videoView field.
                    SetNativeControl(relativeLayout);
                }

                // Transport controls and source are applied each time a new element arrives, and a
                // new source can start playback right away.
                SetAreTransportControlsEnabled();
                SetSource();

                e.NewElement.UpdateStatus += OnUpdateStatus;
                e.NewElement.PlayRequested += OnPlayRequested;
                e.NewElement.PauseRequested += OnPauseRequested;
                e.NewElement.StopRequested += OnStopRequested;
            }

            // Handlers on the old element are removed so it stops driving this renderer.
            if (e.OldElement != null)
            {
                e.OldElement.UpdateStatus -= OnUpdateStatus;
                e.OldElement.PlayRequested -= OnPlayRequested;
                e.OldElement.PauseRequested -= OnPauseRequested;
                e.OldElement.StopRequested -= OnStopRequested;
            }
        }

        /// <summary>
        /// Only Prepared and UpdateStatus are unhooked here. The play, pause and stop handlers are
        /// removed when the element changes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (Control != null && videoView != null)
            {
                videoView.Prepared -= OnVideoViewPrepared;
            }
            if (Element != null)
            {
                Element.UpdateStatus -= OnUpdateStatus;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Duration is reported in milliseconds from the view.
        /// </summary>
        void OnVideoViewPrepared(object sender, EventArgs args)
        {
            isPrepared = true;
            ((IVideoPlayerController)Element).Duration = TimeSpan.FromMilliseconds(videoView.Duration);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == VideoPlayer.AreTransportControlsEnabledProperty.PropertyName)
            {
                SetAreTransportControlsEnabled();
            }
            else if (e.PropertyName == VideoPlayer.SourceProperty.PropertyName)
            {
                SetSource();
            }
            else if (e.PropertyName == VideoPlayer.PositionProperty.PropertyName)
            {
                // A seek happens only when the element's position differs from the player's by
                // more than 1000 ms. For example, with the player at 10,200 ms, a position of
                // 10,900 does nothing, while 12,000 seeks.
                if (Math.Abs(videoView.CurrentPosition - Element.Position.TotalMilliseconds) > 1000)
                {
                    videoView.SeekTo((int)Element.Position.TotalMilliseconds);
                }
            }
        }

        void SetAreTransportControlsEnabled()
        {
            if (Element.AreTransportControlsEnabled)
            {
                // A new MediaController is created each time controls are enabled.
                mediaController = new MediaController(Context);
                mediaController.SetMediaPlayer(videoView);
                videoView.SetMediaController(mediaController);
            }
            else
            {
                // To disable controls, the controller is detached from both sides and the
                // reference dropped.
                videoView.SetMediaController(null);

                if (mediaController != null)
                {
                    mediaController.SetMediaPlayer(null);
                    mediaController = null;
                }

            }
        }

        void SetSource()
        {
            // A new source is not ready until Prepared fires for it.
            isPrepared = false;

            bool hasSetSource = false;

            if (Element.Source is UriVideoSource)
            {
                string? uri = (Element.Source as UriVideoSource).Uri;

                if (!string.IsNullOrWhiteSpace(uri))
                {
                    // URI sources are set through a post to the main thread, while file and
                    // resource sources are set directly.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        videoView.SetVideoURI(Android.Net.Uri.Parse(uri));
                    });

                    hasSetSource = true;
                }
            }
            else if (Element.Source is FileVideoSource)
            {
                string? file = (Element.Source as FileVideoSource).File;

                if (!string.IsNullOrWhiteSpace(file))
                {
                    videoView.SetVideoPath(file);

                    hasSetSource = true;
                }
            }
            else if (Element.Source is ResourceVideoSource)
            {
                string packageName = Context.PackageName;
                string? path = (Element.Source as ResourceVideoSource).Path;

                if (!string.IsNullOrWhiteSpace(path))
                {
                    string filename = Path.GetFileNameWithoutExtension(path).ToLowerInvariant();
                    string uri = "android.resource://" + packageName + "/raw/" + filename;

                    videoView.SetVideoURI(Android.Net.Uri.Parse(uri));

                    hasSetSource = true;
                }
            }
            // AutoPlay starts playback only when one of the branches above set a non-blank source.
            if (hasSetSource && Element.AutoPlay)
            {
                videoView.Start();
            }
        }

        void OnUpdateStatus(object sender, EventArgs args)
        {
            VideoStatus status = VideoStatus.NotReady;

            if (isPrepared)
            {
                // Once prepared, the status is Playing or Paused depending on the view. Stopped is
                // never reported.
                status = videoView.IsPlaying ? VideoStatus.Playing : VideoStatus.Paused;
            }

            ((IVideoPlayerController)Element).Status = status;

            // SetValueFromRenderer writes the position back as a change from the renderer.
            TimeSpan timeSpan = TimeSpan.FromMilliseconds(videoView.CurrentPosition);
            ((IElementController)Element).SetValueFromRenderer(VideoPlayer.PositionProperty, timeSpan);
        }

        void OnPlayRequested(object sender, EventArgs args)
        {
            videoView.Start();
        }

        void OnPauseRequested(object sender, EventArgs args)
        {
            videoView.Pause();
        }

        void OnStopRequested(object sender, EventArgs args)
        {
            videoView.StopPlayback();
        }
    }
}
