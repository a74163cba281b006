/*
 * Declares the shared-code side of a video view: bindable settings, four argument-less events, and
 * Status and Duration values that ordinary callers can only read. Writing Status or Duration goes
 * through the explicit IVideoPlayerController implementation, which forwards to the private
 * setters. Each VideoSource subclass carries one string naming where a video comes from.
 */
using System;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public enum VideoStatus
    {
        /// <summary>
        /// NotReady is the first member and so the default value. A new player's Status holds it
        /// until something writes Status through the controller interface.
        /// </summary>
        NotReady,
        Playing,
        Paused
    }

    /// <summary>
    /// What the platform renderer reports back to the player.
    /// </summary>
    public interface IVideoPlayerController
    {
        VideoStatus Status { get; set; }

        TimeSpan Duration { get; set; }
    }

    /// <summary>
    /// A video view: the platform renderer plays Source, and is asked through the events to play,
    /// pause, stop and report its status.
    /// </summary>
    public class VideoPlayer : View, IVideoPlayerController
    {
        public static readonly BindableProperty AreTransportControlsEnabledProperty = BindableProperty.Create(nameof(AreTransportControlsEnabled), typeof(bool), typeof(VideoPlayer), true);

        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(VideoSource), typeof(VideoPlayer));

        public static readonly BindableProperty AutoPlayProperty = BindableProperty.Create(nameof(AutoPlay), typeof(bool), typeof(VideoPlayer), true);

        public static readonly BindableProperty PositionProperty = BindableProperty.Create(nameof(Position), typeof(TimeSpan), typeof(VideoPlayer), TimeSpan.Zero);

        public event EventHandler UpdateStatus;
        public event EventHandler PlayRequested;
        public event EventHandler PauseRequested;
        public event EventHandler StopRequested;

        public bool AreTransportControlsEnabled { get => (bool)GetValue(AreTransportControlsEnabledProperty); set => SetValue(AreTransportControlsEnabledProperty, value); }

        public VideoSource Source { get => (VideoSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        public bool AutoPlay { get => (bool)GetValue(AutoPlayProperty); set => SetValue(AutoPlayProperty, value); }

        public TimeSpan Position { get => (TimeSpan)GetValue(PositionProperty); set => SetValue(PositionProperty, value); }

        public VideoStatus Status { get; private set; }

        /// <summary>
        /// Starts at TimeSpan.Zero and changes only through IVideoPlayerController.Duration.
        /// </summary>
        public TimeSpan Duration { get; private set; }

        VideoStatus IVideoPlayerController.Status { get => Status; set => Status = value; }

        TimeSpan IVideoPlayerController.Duration { get => Duration; set => Duration = value; }
    }

    /// <summary>
    /// Has no members, so code that receives a VideoSource must test its runtime type to find the
    /// Uri, File or Path string.
    /// </summary>
    public abstract class VideoSource
    {
    }

    public class UriVideoSource : VideoSource
    {
        public string Uri { get; set; }
    }

    public class FileVideoSource : VideoSource
    {
        public string File { get; set; }
    }

    /// <summary>
    /// A video among the app's own resources.
    /// </summary>
    public class ResourceVideoSource : VideoSource
    {
        public string Path { get; set; }
    }
}
