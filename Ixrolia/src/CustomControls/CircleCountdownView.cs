/*
 * Draws a countdown ring with SkiaSharp and overlays a centred label showing the whole seconds
 * left. Setting Duration above zero starts a 100 ms timer that sets Progress to remaining/total
 * and updates the label; setting it to zero or below stops it. Each later change to Progress only
 * moves a target, and a 16 ms easing timer pulls internalProgress toward that target. Every
 * repaint reads internalProgress, never Progress, to size the arc. The arc colour comes from a
 * sweep gradient whose stop positions follow the arc's current end.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    #region StackOver Answer

    public class CircleCountdownView : Grid
    {
        #region Properties

        /// <summary>
        /// A change repaints the canvas only; the arc rectangle and paint read StrokeWidth on every
        /// paint.
        /// </summary>
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create("StrokeWidth", typeof(float), typeof(CircleCountdownView), 4.0f, BindingMode.OneWay, propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Changes go through OnProgressChanged, which animates rather than repainting at once; the
        /// setter is private, so the countdown timer is the only writer.
        /// </summary>
        public static readonly BindableProperty ProgressProperty = BindableProperty.Create("Progress", typeof(float), typeof(CircleCountdownView), 0f, BindingMode.OneWay, propertyChanged: OnProgressChanged);

        public static readonly BindableProperty ProgressStartColorProperty = BindableProperty.Create("ProgressStartColor", typeof(Color), typeof(CircleCountdownView), IxroliaColors.WarningColor, BindingMode.OneWay, propertyChanged: OnPropertyChanged);

        public static readonly BindableProperty ProgressEndColorProperty = BindableProperty.Create("ProgressEndColor", typeof(Color), typeof(CircleCountdownView), IxroliaColors.WarningColor, BindingMode.OneWay, propertyChanged: OnPropertyChanged);

        /// <summary>
        /// Any change restarts or stops the countdown, so rebinding the same positive value after
        /// it ends is not a change and does not restart it.
        /// </summary>
        public static readonly BindableProperty DurationProperty = BindableProperty.Create("Duration", typeof(double), typeof(CircleCountdownView), 0d, BindingMode.OneWay, propertyChanged: OnDurationChanged);
        /// <summary>
        /// Executed with a null parameter once the countdown reaches zero.
        /// </summary>
        public static readonly BindableProperty CompletedCommandProperty = BindableProperty.Create("CompletedCommand", typeof(System.Windows.Input.ICommand), typeof(CircleCountdownView), default, BindingMode.OneWay);
        public float StrokeWidth
        {
            get => (float)GetValue(StrokeWidthProperty);
            set => SetValue(StrokeWidthProperty, value);
        }
        public float Progress
        {
            get => (float)GetValue(ProgressProperty);
            private set => SetValue(ProgressProperty, value);
        }
        public Color ProgressStartColor
        {
            get => (Color)GetValue(ProgressStartColorProperty);
            set => SetValue(ProgressStartColorProperty, value);
        }
        public Color ProgressEndColor
        {
            get => (Color)GetValue(ProgressEndColorProperty);
            set => SetValue(ProgressEndColorProperty, value);
        }
        public double Duration
        {
            get => (double)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }
        public System.Windows.Input.ICommand CompletedCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(CompletedCommandProperty);
            set => SetValue(CompletedCommandProperty, value);
        }
        #endregion

        #region Fields
        /// <summary>
        /// Skia measures angles clockwise from the positive x-axis, so -90 places the arc's start
        /// at the top.
        /// </summary>
        const float StartAngle = -90;

        const float SweepAngle = 360;

        /// <summary>
        /// The value actually drawn; it eases toward targetProgress instead of jumping to Progress.
        /// </summary>
        private float internalProgress = 0;
        private float targetProgress = 0;
        /// <summary>
        /// Prevents a second easing timer while one is running.
        /// </summary>
        private bool isAnimating = false;
        /// <summary>
        /// False until the first Progress change, which is applied without easing.
        /// </summary>
        private bool isInitialized = false;
        private DateTime startTime;
        /// <summary>
        /// Read by the countdown timer on each tick; clearing it makes the next tick return false
        /// and end that timer.
        /// </summary>
        private bool isCountdownActive = false;
        readonly SKCanvasView canvasView;
        readonly Label labelCounter;
        #endregion

        #region Constructor
        public CircleCountdownView()
        {
            canvasView = new SKCanvasView();
            canvasView.PaintSurface += OnPaintSurface;

            labelCounter = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                MinimumWidthRequest = 24,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
            };
            // The canvas is added first so the label is drawn on top of the ring.
            Children.Add(canvasView);
            Children.Add(labelCounter);
        }
        #endregion

        #region Draw
        protected void OnPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKImageInfo info = args.Info;
            SKSurface surface = args.Surface;
            SKCanvas canvas = surface.Canvas;

            var minDimension = Math.Min(info.Width, info.Height);
            // Shifts the square drawing area by half the spare width or height, centring it in a
            // wide or tall canvas.
            canvas.Translate((info.Width - minDimension) / 2, (info.Height - minDimension) / 2);

            canvas.Clear();
            canvas.Save();

            DrawProgressCircle(info, canvas);

            canvas.Restore();
        }
        #endregion

        #region PropertyChanged

        static void OnPropertyChanged(BindableObject bindable, object oldVal, object newVal)
        {
            CircleCountdownView cpv = bindable as CircleCountdownView;
            if (cpv != null)
            {
                cpv.canvasView.InvalidateSurface();
            }
        }

        /// <summary>
        /// Example: on the first tick after StartCountdown sets 1.0, the ring is already full; a
        /// later tick setting 0.95 only sets targetProgress and starts easing.
        /// </summary>
        static void OnProgressChanged(BindableObject bindable, object oldVal, object newVal)
        {
            if (bindable is CircleCountdownView cpv && newVal is float newProgress)
            {
                if (!cpv.isInitialized)
                {
                    // First time setting the progress, set directly without animation
                    cpv.internalProgress = newProgress;
                    cpv.targetProgress = newProgress;
                    cpv.canvasView.InvalidateSurface();
                    cpv.isInitialized = true;
                }
                else
                {
                    // Subsequent changes, animate to the new value
                    cpv.targetProgress = newProgress;
                    cpv.StartSmoothAnimation();
                }
            }
        }

        static void OnDurationChanged(BindableObject bindable, object oldVal, object newVal)
        {
            if (bindable is CircleCountdownView cpv && newVal is double newDuration)
            {
                // Zero and negative durations both stop the countdown and reset the ring and label
                // to 0.
                if (newDuration > 0)
                {
                    cpv.StartCountdown();
                }
                else
                {
                    cpv.StopCountdown();
                }
            }
        }

        #endregion

        #region Countdown Logic

        void StartCountdown()
        {
            if (Duration <= 0) return;
            startTime = DateTime.UtcNow;
            isCountdownActive = true;
            Progress = 1.0f;
            labelCounter.Text = Duration.ToString("0");

            // The callback runs on the UI thread, and returning false ends this timer.
            Device.StartTimer(TimeSpan.FromMilliseconds(100), () =>
            {
                if (!isCountdownActive) return false;
                // Holds elapsed seconds since start, not time remaining.
                var timeRemain = (DateTime.UtcNow - startTime).TotalSeconds;
                var newDuration = Duration - timeRemain;

                // Completion resets the label and ring, clears the active flag, and queues the
                // command on the main thread.
                if (newDuration <= 0)
                {
                    labelCounter.Text = "0";
                    Progress = 0.0f;
                    isCountdownActive = false;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        CompletedCommand?.Execute(null);
                    });
                    return false;
                }

                // Ceiling shows 7 at 6.8 seconds left, so the label reads 1 until the last moment.
                // Example: Duration 10 after 3.2 s gives newDuration 6.8, label "7", Progress
                // 0.68.
                labelCounter.Text = ((int)Math.Ceiling(newDuration)).ToString();
                Progress = (float)(newDuration / Duration);
                return true;
            });
        }

        void StopCountdown()
        {
            isCountdownActive = false;
            Progress = 0.0f;
            labelCounter.Text = "0";
        }

        #endregion

        #region Smooth Animation

        private void StartSmoothAnimation()
        {
            if (isAnimating)
                return;

            isAnimating = true;

            // Roughly 60 ticks per second.
            Device.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                // Within 0.001 the value snaps to the target, so the timer ends instead of
                // approaching it forever.
                if (Math.Abs(internalProgress - targetProgress) < 0.001f)
                {
                    internalProgress = targetProgress;
                    canvasView.InvalidateSurface();
                    isAnimating = false;
                    return false;
                }

                // Each tick closes 20% of the remaining gap. Example: easing from 1.0 to 0.9 takes
                // 0.1 × 0.8ⁿ < 0.001, about 21 ticks or roughly 336 ms.
                internalProgress += (targetProgress - internalProgress) * 0.2f;
                canvasView.InvalidateSurface();
                return true;
            });
        }


        #endregion

        #region Drawing Methods

        private void DrawProgressCircle(SKImageInfo info, SKCanvas canvas)
        {
            // Example: internalProgress 0.5 gives a 180-degree arc.
            var sweepAngle = SweepAngle * internalProgress;
            var minDimension = Math.Min(info.Width, info.Height);
            // The first stop, -0.25, equals StartAngle/SweepAngle. The next two sit one and two
            // degrees past the arc's end, converted to the gradient's 0–1 range. Example: a
            // 180-degree sweep gives 91/360 and 92/360. The end colour is reached just past the
            // arc's tip and switches back to the start colour within one more degree.
            var paint = new SKPaint
            {
                Shader = SKShader.CreateSweepGradient(new SKPoint(minDimension / 2, minDimension / 2), new[]
                {
                                                        ProgressStartColor.ToSKColor(),
                                                        ProgressEndColor.ToSKColor(),
                                                        ProgressStartColor.ToSKColor()
                                                    }, new[] { -.25f, (StartAngle + sweepAngle + 1) / SweepAngle, (StartAngle + sweepAngle + 2) / SweepAngle }),
                StrokeWidth = StrokeWidth,
                IsStroke = true,
                IsAntialias = true,
                StrokeCap = SKStrokeCap.Round
            };

            DrawCircle(info, canvas, paint, sweepAngle);
        }

        private void DrawCircle(SKImageInfo info, SKCanvas canvas, SKPaint paint, float angle)
        {
            var minDimension = Math.Min(info.Width, info.Height);
            // The path is disposed when the method returns. The paint built in DrawProgressCircle
            // is not disposed.
            using var path = new SKPath();

            // Insets the square by StrokeWidth on every side so the centred stroke and round caps
            // stay inside it. Example: a 100-pixel square with width 4 gives a rectangle from 4 to
            // 96.
            var rect = new SKRect(
                StrokeWidth,
                StrokeWidth,
                minDimension - StrokeWidth,
                minDimension - StrokeWidth
            );

            path.AddArc(rect, StartAngle, angle);
            canvas.DrawPath(path, paint);
        }
        #endregion
    }
    #endregion
}
