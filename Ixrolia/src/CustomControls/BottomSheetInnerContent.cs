/*
 * Shows a bottom sheet inside a page in response to messages. Once ParentPage is set to a Page or
 * NavigationPage, the control subscribes to show and close messages keyed by that page's Id. A
 * show message wraps the given view in a white layout with rounded top corners, sets it as
 * Content, and animates it in while fading the parent view in. Tapping the parent, or a close
 * message, runs the hide animation. IsDialogShowed guards both animations, so a second show is not
 * animated again, and a close while hidden only runs its callback.
 */
using System;
using System.Threading.Tasks;
using Ixrolia.DependencyServices;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class BottomSheetInnerContent : ContentView
    {
        #region Constructor
        public BottomSheetInnerContent()
        {
        }
        #endregion

        #region Properties
        public static readonly BindableProperty ParentPageProperty =
            BindableProperty.Create(nameof(ParentPage), typeof(object), typeof(BottomSheetInnerContent),
            default(object),
            propertyChanged: ParentChanged);
        public object ParentPage
        {
            get { return GetValue(ParentPageProperty); }
            set { SetValue(ParentPageProperty, value); }
        }
        /// <summary>
        /// Read from App when the control is created; the height cap and the slide distances all
        /// derive from it.
        /// </summary>
        private double DeviceHeight { get; } = App.DeviceHeight;
        private BottomSheetContentDto BottomSheetContent { set; get; }
        private RoundedStackLayout ModalLayout { get; set; }
        private View ParentModalLayout { get; set; }
        /// <summary>
        /// Set to true at the start of ShowAnimation and back to false at the start of
        /// HideAnimation.
        /// </summary>
        private bool IsDialogShowed { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Turns the new ParentPage into the page Id used in message names. For a NavigationPage,
        /// the Id of its current page is used, so a navigation page showing page X listens on
        /// ShowBottomSheet_ followed by X's Id. A null value or any other type subscribes nothing.
        /// </summary>
        private static void ParentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is BottomSheetInnerContent view) || newValue == null) return;
            var templateId = newValue switch
            {
                NavigationPage { CurrentPage: { } currentPage } => currentPage.Id.ToString(),
                Page page => page.Id.ToString(),
                _ => string.Empty
            };

            if (!string.IsNullOrEmpty(templateId))
                view.InitTemplate(templateId);
        }

        /// <summary>
        /// Caps the sheet at 85% of the device height. A full-page sheet always gets that height;
        /// any other sheet gets it only once its measured height exceeds the cap. For example, on
        /// an 800-unit-high device, a 700-unit sheet is pinned to 680.
        /// </summary>
        private void ModalLayout_SizeChanged(object sender, EventArgs e)
        {
            if ((BottomSheetContent.IsFullPage || (sender is RoundedStackLayout stackLayout && stackLayout.Height > DeviceHeight * 0.85)))
                Device.BeginInvokeOnMainThread(() => ModalLayout.HeightRequest = (DeviceHeight * 0.85));
        }

        /// <summary>
        /// Message names include the page Id, so each page can host its own sheet. Both handlers
        /// queue their work on the main thread before touching any view.
        /// </summary>
        protected void InitTemplate(string pageId)
        {
            Utility.Event.Subscribe<BottomSheetContentDto>($"ShowBottomSheet_{pageId}",
                (content) => Device.BeginInvokeOnMainThread(() => ShowBottomSheet(content)));
            Utility.Event.Subscribe<Action>($"CloseBottomSheet_{pageId}",
                (callback) => Device.BeginInvokeOnMainThread(() => HideAnimation(callback)));
        }

        private void ShowBottomSheet(BottomSheetContentDto bottomSheetContent)
        {
            // The DTO is stored before the null check, so a null show message clears the OnClosed
            // callback that HideAnimation would later run.
            BottomSheetContent = bottomSheetContent;
            if (bottomSheetContent == null) return;
            // Nothing is shown unless this control sits inside a View. That parent becomes the
            // backdrop that fades with the sheet and closes it when tapped.
            if (Parent is View parentControl)
            {
                ParentModalLayout = parentControl;
                // Starts fully transparent so ShowAnimation can fade it in; EndAndExpand keeps it
                // at the bottom of the parent.
                ModalLayout = new RoundedStackLayout()
                {
                    Padding = 0,
                    Spacing = 0,
                    Opacity = 0,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    BackgroundColor = Color.White,
                    CornerRadius = new Thickness(10, 10, 0, 0)
                };
                ModalLayout.SizeChanged += ModalLayout_SizeChanged;
                bottomSheetContent.Content.GestureRecognizers.Add(new TapGestureRecognizer
                {
                    Command = new CustomCommand((e) =>
                    {
                    })
                });
                ModalLayout.Children.Add(bottomSheetContent.Content);
                Content = ModalLayout;
                ShowAnimation();
            }
        }

        private async void ShowAnimation()
        {
            // If a sheet is already shown, Content has still been replaced by ShowBottomSheet, but
            // no new animation or tap handler is added.
            if (IsDialogShowed)
                return;

            IsDialogShowed = true;

            await Task.Delay(20);

            // Builds one 250 ms animation from three parts. The control slides from its current
            // TranslationY to 0 over the first 70% (about 175 ms). The sheet fades in from 40% to
            // the end (100 to 250 ms). The parent fades in over the whole run.
            var parentAnimation = new Animation();
            ParentModalLayout.TranslationY = 0;

            var currentDialogTranslate = TranslationY;
            var animationDialogTranslate = new Animation(c => TranslationY = c, currentDialogTranslate, 0, Easing.CubicIn);
            var animationDialogFadeIn = new Animation(c => ModalLayout.Opacity = c, 0.0, 1.0);
            var animationBackgroundFadeIn = new Animation(c => ParentModalLayout.Opacity = c, 0.0, 1.0);

            parentAnimation.Add(0, 0.7, animationDialogTranslate);
            parentAnimation.Add(0.4, 1, animationDialogFadeIn);
            parentAnimation.Add(0, 1, animationBackgroundFadeIn);

            // When the platform service reports animations as disabled, invoking the callback with
            // 1 sets every part to its end value at once. A missing service counts as enabled.
            if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true)
            {
                parentAnimation.Commit(this, "ShowDialogAnimation", length: 250, rate: 16);
            }
            else
            {
                parentAnimation.GetCallback().Invoke(1);
            }

            // Any tap on the parent then hides the sheet without a completion callback.
            ParentModalLayout.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new CustomCommand(() => HideAnimation(null))
            });
        }

        private async void HideAnimation(Action completedCallback)
        {
            // When nothing is shown, the callback still runs, so a caller waiting on a close
            // continues.
            if (!IsDialogShowed)
            {
                completedCallback?.Invoke();
                return;
            }

            IsDialogShowed = false;

            await Task.Delay(20);

            // OnClosed runs before the hide animation starts, not after it ends.
            BottomSheetContent?.OnClosed?.Invoke();
            var parentAnimationHide = new Animation();

            var currentDialogTranslateHide = TranslationY;
            // Reverses the show: the control slides down by half the device height while both
            // layers fade out. The parent's fade finishes at 70% of the run instead of at the end.
            var animationDialogTranslateHide = new Animation(c => TranslationY = c, currentDialogTranslateHide, DeviceHeight / 2, Easing.CubicOut);
            var animationDialogFadeInHide = new Animation(c => ModalLayout.Opacity = c, 1.0, 0.0);
            var animationBackgroundFadeInHide = new Animation(c => ParentModalLayout.Opacity = c, 1.0, 0.0);

            parentAnimationHide.Add(0, 0.7, animationDialogTranslateHide);
            parentAnimationHide.Add(0.4, 1, animationDialogFadeInHide);
            parentAnimationHide.Add(0, 0.7, animationBackgroundFadeInHide);

            if (DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true)
            {
                parentAnimationHide.Commit(this, "HideDialogAnimation", length: 250, rate: 16, finished: (v, c) =>
                {
                    // The flag is true when the animation was cancelled. Only a run that finishes
                    // moves the parent down by the device height and drops Content; the callback
                    // runs in both cases.
                    if (!c)
                    {
                        ParentModalLayout.TranslationY = DeviceHeight;
                        Content = null;
                    }
                    completedCallback?.Invoke();
                });
            }
            else
            {
                // Without animations, the end state is applied directly and the cleanup runs at
                // once.
                parentAnimationHide.GetCallback().Invoke(1);
                ParentModalLayout.TranslationY = DeviceHeight;
                Content = null;
                completedCallback?.Invoke();
            }
        }
        #endregion
    }
}
