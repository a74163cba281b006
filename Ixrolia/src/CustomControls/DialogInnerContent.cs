/*
 * Hosts a bottom-sheet style dialog for one page. Setting ParentPage subscribes to show and close
 * messages keyed by that page's Id. A show message builds a card from a DialogContentDto: a
 * header, a separator and a scrolling list of item views. It then slides this control up while
 * fading in both the card and the parent view. Tapping an item or the parent view hides the card
 * again. IsDialogShowed makes show and hide alternate, and ShowDialog sets the Dialog, ModalLayout
 * and ParentModalLayout fields that the animations read later.
 */
using Ixrolia.DependencyServices;
using Ixrolia.Utility;
using Newtonsoft.Json;
using MvvmHelpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class DialogInnerContent : ContentView
    {
        /// <summary>
        /// Registered as two-way with a null default; ParentChanged runs on every change and does
        /// nothing when the new value is null.
        /// </summary>
        public static readonly BindableProperty ParentPageProperty = BindableProperty.Create("ParentPage", typeof(object), typeof(DialogInnerContent), null, BindingMode.TwoWay, null, ParentChanged);

        public object ParentPage
        {
            get => GetValue(ParentPageProperty);
            set => SetValue(ParentPageProperty, value);
        }
        private static void ParentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if(bindable is DialogInnerContent popupContainer && newValue != null)
            {
                // A NavigationPage with a current page yields that page's Id, and any other Page
                // yields its own Id. Anything else yields an empty string, which skips
                // subscribing.
                var pageId = newValue is NavigationPage navigationPage && navigationPage.CurrentPage != null ? navigationPage.CurrentPage.Id.ToString()
                           : newValue is Page page ? page.Id.ToString() : string.Empty;

                if (!string.IsNullOrEmpty(pageId))
                    popupContainer.InitTemplate(pageId);
            }
        }

        private DialogContentDto Dialog { get; set; }
        private RoundedStackLayout ModalLayout { get; set; }
        public ScrollView InnerLayoutScroll { get; set; }
        private View ParentModalLayout { get; set; }
        private bool IsDialogShowed { get; set; }
        /// <summary>
        /// Captured once when the control is constructed.
        /// </summary>
        private double DeviceHeight { get; } = App.DeviceHeight;

        public DialogInnerContent()
        {
        }

        /// <summary>
        /// Caps the card at half the device height. For example, with DeviceHeight 800, a measured
        /// height of 520 exceeds 400, so HeightRequest becomes 400.
        /// </summary>
        private void ModalLayout_SizeChanged(object sender, EventArgs e)
        {
            if (sender is RoundedStackLayout modalLayout && modalLayout.Height > DeviceHeight / 2f)
            {
                Device.BeginInvokeOnMainThread(() => ModalLayout.HeightRequest = DeviceHeight / 2f);
            }
        }

        protected void InitTemplate(string pageId)
        {
            // Message names embed the page Id, so only the control attached to that page reacts.
            Event.Subscribe<DialogContentDto>($"ShowDialog_{pageId}", async (dialog) =>
            {
                // Awaits the close of any current action popup before the new dialog is built on
                // the main thread.
                if (dialog.ShouldClosePreviousPopup)
                    await DialogManager.CloseActionPopup(true);

                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => ShowDialog(dialog));
            });

            // The Action in the message runs after the hide finishes, or at once if no dialog is
            // showing.
            Event.Subscribe<Action>($"CloseDialog_{pageId}", (callback) =>
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => HideAnimation(callback));
            });
        }

        private void ShowDialog(DialogContentDto dialog)
        {
            // Assigned before the null check, so a null message also clears the stored dialog.
            Dialog = dialog;

            if (dialog is null)
                return;

            // Nothing is built or shown unless this control's Parent is a View; that view is the
            // one faded and made tappable.
            if (Parent is View view)
            {
                ParentModalLayout = view;
                // Starts fully transparent so the show animation can fade it in, with only the top
                // corners rounded.
                ModalLayout = new RoundedStackLayout() { Padding = 0, Spacing = 0, Opacity = 0, VerticalOptions = LayoutOptions.EndAndExpand, BackgroundColor = Color.White, CornerRadius = new Thickness(10, 10, 0, 0) };
                ModalLayout.SizeChanged += ModalLayout_SizeChanged;

                InnerLayoutScroll = new ScrollView { BackgroundColor = IxroliaColors.LightGray };
                var surfaceStackLayout = new StackLayout { Padding = 0, Spacing = 0 };

                surfaceStackLayout.GestureRecognizers.Add(new TapGestureRecognizer()
                {
                    Command = new CustomCommand(e => { })
                });

                if (dialog.Items != null)
                {
                    foreach (var viewModel in dialog.Items)
                    {
                        object item = null;

                        // The selected item is matched by comparing JSON serializations.
                        // Equal-valued objects therefore match even when they are different
                        // instances.
                        if (dialog.SelectedItem != null && dialog.SelectedItemTemplate != null && JsonConvert.SerializeObject(dialog.SelectedItem).Equals(JsonConvert.SerializeObject(viewModel)))
                        {
                            item = dialog.SelectedItemTemplate.CreateContent();
                        }
                        else if (dialog.ItemTemplate is DataTemplateSelector templateSelector)
                        {
                            // The selector gets the view model and a null container.
                            item = templateSelector.SelectTemplate(viewModel, null).CreateContent();
                        }
                        else
                        {
                            item = dialog.ItemTemplate.CreateContent();
                        }

                        // Template content may be either a View or a ViewCell, whose View is used.
                        var itemView = item as View ?? ((ViewCell)item).View;

                        if (itemView != null)
                        {
                            // An element with StyleId "defaultLabel" gets its Text bound to the
                            // DTO's DisplayBindingPath. The binding resolves once the
                            // BindingContext is set below.
                            if (!string.IsNullOrEmpty(dialog.DisplayBindingPath) && itemView.FindByStyleId("defaultLabel") is View defaultLabel)
                            {
                                defaultLabel.SetBinding(Label.TextProperty, dialog.DisplayBindingPath);
                            }

                            itemView.GestureRecognizers.Add(new TapGestureRecognizer()
                            {
                                Command = new CustomCommand(() =>
                                {
                                    // The selection callback runs before the hide starts, and the
                                    // hide itself is passed no completion callback.
                                    dialog.OnSelectedChanged.Invoke(viewModel);
                                    HideAnimation(null);
                                })
                            });

                            itemView.BindingContext = viewModel;
                            surfaceStackLayout.Children.Add(itemView);
                        }
                    }
                }

                InnerLayoutScroll.Content = surfaceStackLayout;

                // Without a HeaderTemplate, the header is a centered bold label showing
                // DialogTitle.
                var headerView = dialog.HeaderTemplate == null ?
                    new Label16Bold
                    {
                        Text = dialog.DialogTitle,
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        Margin = new Thickness(20)
                    } : dialog.HeaderTemplate.CreateContent() as View;

                ModalLayout.Children.Add(headerView);
                ModalLayout.Children.Add(new BoxView() { Margin = new Thickness(0.5, 0), HeightRequest = 1, Color = IxroliaColors.DarkGray, Opacity = 0.5 });
                ModalLayout.Children.Add(InnerLayoutScroll);

                Content = ModalLayout;
                ShowAnimation();
            }
        }

        /// <summary>
        /// Returns at once if already shown. Otherwise it flags the card as shown before the 20 ms
        /// delay, so a second call during the delay is ignored.
        /// </summary>
        private async void ShowAnimation()
        {
            if (IsDialogShowed) return;

            IsDialogShowed = true;

            await Task.Delay(20);

            var parentAnimation = new Xamarin.Forms.Animation();

            ParentModalLayout.TranslationY = 0;
            // Slides from wherever TranslationY currently is back to 0.
            var currentDialogTranslate = TranslationY;

            var animationDialogTranslate = new Xamarin.Forms.Animation((c) => TranslationY = c, currentDialogTranslate, 0, Easing.CubicIn);
            var animationDialogFadeIn = new Xamarin.Forms.Animation((c) => ModalLayout.Opacity = c, 0.0, 1);
            var animationBackgroundFadeIn = new Xamarin.Forms.Animation((c) => ParentModalLayout.Opacity = c, 0.0, 1);

            // Fractions of the 250 ms run: the slide covers 0 to 175 ms, the card fade 100 to 250
            // ms, and the background fade the whole run.
            parentAnimation.Add(0.0, 0.7, animationDialogTranslate);
            parentAnimation.Add(0.4, 1.0, animationDialogFadeIn);
            parentAnimation.Add(0.0, 1.0, animationBackgroundFadeIn);

            // With no IAnimationsChecker registered, animations are treated as enabled. When they
            // are disabled, invoking the callback at 1.0 jumps straight to the final values.
            var animationsEnabled = DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true;
            if (animationsEnabled)
            {
                parentAnimation.Commit(this, "ShowDialogAnimation", 16, 250);
            }
            else
            {
                parentAnimation.GetCallback().Invoke(1.0);
            }

            // Adds a recognizer on each show, so a tap on the parent view dismisses the dialog.
            ParentModalLayout.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new CustomCommand(() =>
                {
                    HideAnimation(null);
                })
            });
        }

        /// <summary>
        /// When nothing is showing, only the completion callback runs.
        /// </summary>
        private async void HideAnimation(Action completedCallback)
        {
            if (!IsDialogShowed)
            {
                completedCallback?.Invoke();
                return;
            }

            IsDialogShowed = false;
            await Task.Delay(20);
            // OnDialogClosed fires after the 20 ms delay but before any hide animation starts.
            Dialog.OnDialogClosed?.Invoke();

            var parentAnimationHide = new Xamarin.Forms.Animation();

            var currentDialogTranslateHide = TranslationY;
            // Slides down by half the device height while the card fades out from 40 % of the run.
            var animationDialogTranslateHide = new Xamarin.Forms.Animation((c) => TranslationY = c, currentDialogTranslateHide, DeviceHeight / 2, Easing.CubicOut);
            var animationDialogFadeInHide = new Xamarin.Forms.Animation((c) => ModalLayout.Opacity = c, 1, 0);
            var animationBackgroundFadeInHide = new Xamarin.Forms.Animation((c) => ParentModalLayout.Opacity = c, 1, 0);

            parentAnimationHide.Add(0.0, 0.7, animationDialogTranslateHide);
            parentAnimationHide.Add(0.4, 1.0, animationDialogFadeInHide);
            // The background fades out over the first 70 % of the run, faster than it faded in.
            parentAnimationHide.Add(0, 0.7, animationBackgroundFadeInHide);

            var animationsEnabled = DependencyService.Get<IAnimationsChecker>()?.AreAnimationsEnabled ?? true;

            if (animationsEnabled)
            {
                // The second argument is the cancelled flag. Only an uncancelled run moves the
                // parent view off-screen and clears Content, but the callback runs either way.
                parentAnimationHide.Commit(this, "HideDialogAnimation", 16, 250, null, (v, c) =>
                {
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
                // Applies the final frame directly, then does the same cleanup as the animated
                // path.
                parentAnimationHide.GetCallback().Invoke(1.0);
                ParentModalLayout.TranslationY = DeviceHeight;
                Content = null;

                completedCallback?.Invoke();
            }
        }
    }
}
