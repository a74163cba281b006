/*
 * An Editor with the app's regular font, size 14 and default text color, which can clamp its own
 * measured height between optional minimum and maximum values while auto-sizing to its text.
 * Changing either bound triggers measurement again, and OnMeasure applies the bounds to the height
 * the base Editor requests.
 */
namespace Ixrolia.CustomControls
{
    using Xamarin.Forms;

    /// <summary>
    /// Clear background editor
    /// </summary>
    public class TransparentEditor : Editor
    {
        /// <summary>
        /// The iOS window soft input mode adjust property.
        /// </summary>
        public static readonly BindableProperty iOSWindowSoftInputModeAdjustProperty =
            BindableProperty.Create(nameof(iOSSetSoftInputModeAdjustPan), typeof(bool), typeof(TransparentEditor), false);

        /// <summary>
        /// iOSs the SetSoftInputModeAdjustPan property
        /// </summary>
        public bool iOSSetSoftInputModeAdjustPan
        {
            get { return (bool)GetValue(iOSWindowSoftInputModeAdjustProperty); }
            set { SetValue(iOSWindowSoftInputModeAdjustProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value to know the <see cref="Editor"/> MinimumHeightRequest
        /// </summary>
        public double AutoSizeMinimumHeight
        {
            get => (double)GetValue(AutoSizeMinimumHeightProperty);
            set => SetValue(AutoSizeMinimumHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets a value to know the <see cref="Editor"/> MaximumHeightRequest
        /// </summary>
        public double AutoSizeMaximumHeight
        {
            get => (double)GetValue(AutoSizeMaximumHeightProperty);
            set => SetValue(AutoSizeMaximumHeightProperty, value);
        }

        public static readonly BindableProperty AutoSizeMinimumHeightProperty =
            BindableProperty.Create(nameof(AutoSizeMinimumHeight), typeof(double),
                typeof(Editor), -1d, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    // Changing a bound invalidates the measure, so layout calls OnMeasure again
                    // and the new clamp takes effect at once. For any other bindable object the
                    // change is ignored.
                    if (bindable is TransparentEditor view)
                    {
                        view.InvalidateMeasure();
                    }
                });

        public static readonly BindableProperty AutoSizeMaximumHeightProperty =
            BindableProperty.Create(nameof(AutoSizeMaximumHeight), typeof(double),
                typeof(Editor), -1d, propertyChanged: (bindable, oldValue, newValue) =>
                {
                    if (bindable is TransparentEditor view)
                    {
                        view.InvalidateMeasure();
                    }
                });

        /// <summary>
        /// Sets our size requests.
        /// </summary>
        /// <param name="widthConstraint">Width constraint.</param>
        /// <param name="heightConstraint">Height constraint.</param>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            SizeRequest result = base.OnMeasure(widthConstraint, heightConstraint);

            // The bounds apply only when AutoSize is TextChanges. In any other mode the base
            // request is returned unchanged.
            if (AutoSize != EditorAutoSizeOption.TextChanges)
                return result;

            double height = result.Request.Height;

            // Each bound is active only when positive, so the -1 default or 0 leaves that side
            // open. The maximum is applied last and wins if the minimum exceeds it. With minimum
            // 40 and maximum 120, a base height of 30 becomes 40 and a base height of 200 becomes
            // 120.
            if (AutoSizeMinimumHeight > 0)
                height = System.Math.Max(height, AutoSizeMinimumHeight);
            if (AutoSizeMaximumHeight > 0)
                height = System.Math.Min(height, AutoSizeMaximumHeight);
            // The width is passed through from the base request, and only the height changes.
            return new SizeRequest(new Size(result.Request.Width, height));
        }

        public TransparentEditor()
        {
            FontFamily = IxroliaFonts.RegularFont;
            FontSize = 14;
            TextColor = IxroliaColors.DefaultTextColor;
        }
    }
}
