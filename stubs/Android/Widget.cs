// Stands in for Android.Widget (Mono.Android): the widgets the renderers make or touch; they keep what is set on them.
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        string text;

        public string Text
        {
            get => text;
            set
            {
                text = value;
                TextChanged?.Invoke(this, new TextChangedEventArgs());
            }
        }

        /// <summary>
        /// No theme applies here, so until SetTextColor is called this is the default Color rather
        /// than a themed colour.
        /// </summary>
        public Color CurrentTextColor { get; private set; }
        public Java.Util.Locale TextLocale { get; set; }
        public GravityFlags Gravity { get; set; }
        public InputTypes InputType { get; set; }
        public IMovementMethod MovementMethod { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public void SetTextColor(Color color) => CurrentTextColor = color;
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }

    public enum LayoutRules
    {
        CenterInParent = 13
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context) : base(context)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int w, int h) : base(w, h)
            {
            }

            /// <summary>
            /// The rule is ignored, since nothing is laid out here.
            /// </summary>
            public void AddRule(LayoutRules verb)
            {
            }
        }
    }

    public class TimePicker : ViewGroup
    {
        public TimePicker(Context context) : base(context)
        {
        }

        public int Minute { get; set; }
        public DescendantFocusability DescendantFocusability { get; set; }
    }

    public class DatePicker : ViewGroup
    {
        public DatePicker(Context context) : base(context)
        {
        }

        public DateTime DateTime { get; set; }
    }

    public class MediaController : FrameLayout
    {
        public MediaController(Context context) : base(context)
        {
        }

        public IMediaPlayerControl Player { get; private set; }

        public void SetMediaPlayer(IMediaPlayerControl player) => Player = player;

        public interface IMediaPlayerControl
        {
        }
    }

    /// <summary>No media plays here: a video set on it is never prepared, so it stays at 0 and not playing.</summary>
    public class VideoView : View, MediaController.IMediaPlayerControl
    {
        public VideoView(Context context) : base(context)
        {
        }

        public event EventHandler Prepared;

        public Android.Net.Uri VideoUri { get; private set; }
        public int Duration => 0;
        public int CurrentPosition => 0;
        public bool IsPlaying => false;

        /// <summary>
        /// The controller is ignored here, so its Player stays unset; Android's VideoView attaches
        /// the controller and sets itself as the controller's media player.
        /// </summary>
        public void SetMediaController(MediaController controller)
        {
        }

        public void SetVideoURI(Android.Net.Uri uri) => VideoUri = uri;

        public void SetVideoPath(string path) => VideoUri = Android.Net.Uri.Parse(path);

        public void SeekTo(int msec)
        {
        }

        public void Start()
        {
        }

        public void Pause()
        {
        }

        public void StopPlayback()
        {
        }
    }
}
