using Ixrolia.CustomControls;
using Ixrolia.CustomControls.Popup.InformationPopupTemplates;
using Ixrolia.Globalization;
using Ixrolia.Popups;
using Ixrolia.Styles.Utility;
using System;
using System.Collections;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Ixrolia.Utility
{
    public static class DialogManager
    {
        public static ICommand CloseActionPopupCommand
        {
            get
            {
                // Each read returns a new command instance.
                return new CustomCommand(
                        execute: async () => await CloseActionPopup());
            }
        }

        public static DataTemplate GetDialogItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Margin = new Thickness(1, 1, 1, 0),
                    Padding = new Thickness(20, 18),
                    BackgroundColor = Color.White,
                    Orientation = StackOrientation.Horizontal
                };

                var itemTextLabel = new Label14
                {
                    StyleId = "defaultLabel",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    MaxLines = 1
                };

                // This binds to Text1 whatever displayBindingPath is, so items shown with this
                // template must expose a Text1 property.
                itemTextLabel.SetBinding(
                    targetProperty: Label.TextProperty,
                    binding: new Binding(path: nameof(DialogSource.Text1)));

                layout.Children.Add(itemTextLabel);

                return layout;
            });
        }

        /// <summary>
        /// This is the variant for the selected row: a LightGray background and a checkmark at the
        /// end. It binds to the same Text1 property as the default item template.
        /// </summary>
        public static DataTemplate GetDialogSelectedItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout
                {
                    Margin = new Thickness(1, 1, 1, 0),
                    Padding = new Thickness(20, 18),
                    BackgroundColor = IxroliaColors.LightGray,
                    Orientation = StackOrientation.Horizontal,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };

                var itemTextLabel = new Label14
                {
                    StyleId = "defaultLabel",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    HorizontalTextAlignment = TextAlignment.Start,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    MaxLines = 1
                };

                var checkMarkSvgView = new SvgView
                {
                    FitType = FitType.Vertical,
                    HorizontalOptions = LayoutOptions.End,
                    Image = "Checkmark.svg",
                    IsDefaultColor = true,
                    SvgHeight = 15,
                    SvgWidth = 15,
                    VerticalOptions = LayoutOptions.Center
                };

                layout.Children.Add(itemTextLabel);
                layout.Children.Add(checkMarkSvgView);

                itemTextLabel.SetBinding(
                    targetProperty: Label.TextProperty,
                    binding: new Binding(path: nameof(DialogSource.Text1)));

                return layout;
            });
        }

        /// <summary>
        /// Shows an information popup with a message.
        /// </summary>
        /// <param name="type">The same value from "DialogType" enum.</param>
        /// <param name="message">Message property in the popup.</param>
        /// <param name="title">Title property in the popup.</param>
        /// <param name="buttonText">Button text in the popup.</param>
        /// <param name="buttonCommand">The command that will be executed when the button in the popup is selected.</param>
        /// <param name="iconName">The icon name like "CloseWithCircle.svg".</param>
        /// <param name="closeWhenBackgroundClick">Popup closes when the background area clicked.</param>
        public static async Task ShowInformationPopup(DialogType type, string message, string title = null, string buttonText = null, ICommand buttonCommand = null, string iconName = null, bool closeWhenBackgroundClick = true, bool hasCloseButton = false)
        {
            // A null or empty buttonText falls back to the localized Ok text.
            if (string.IsNullOrEmpty(buttonText))
                buttonText = AppResources.Ok;

            // Success, Warning and Error replace any iconName the caller passed. Only Custom and
            // other values keep the caller's icon.
            switch (type)
            {
                case DialogType.Success:
                    iconName = "AlertSuccess.svg";
                    break;
                case DialogType.Warning:
                    iconName = "AlertWarning.svg";
                    break;
                case DialogType.Error:
                    iconName = "AlertError.svg";
                    break;
                case DialogType.Custom:
                default:
                    break;
            }

            // 2 tane açık olmaması lazım önceki kapatılsın.
            await CloseActionPopup();

            // Açık olan popupın kapanması için biraz beklemek gerekiyor. 
            // CloseActionPopup mesajı response kısmında dön yapabiliyoruz Task return etmesine rağmen. Fakat o method popupın kapanmasını bekletmiyor.
            // Bu yüzden ara bi delay bosayarak popupın kapanmasını burda bekletebiliriz.
            await Task.Delay(20);

            // With no buttonCommand, the button falls back to closing the popup.
            DataTemplate defaultTemplate = new DataTemplate(() => new InformationPopupTemplate(message, buttonText, iconName, buttonCommand ?? CloseActionPopupCommand, title, hasCloseButton));
            // Event names carry the current page id, so only a listener registered for that page
            // receives the popup.
            Event.Send("ShowActionPopup_" + NavigationManager.GetCurrentPageId(), new PopupInnerContentDto()
            {
                ItemTemplate = defaultTemplate,
                CloseWhenBackgroundClick = closeWhenBackgroundClick
            });
        }

        /// <summary>
        /// Shows the bottom-sheet style list.
        /// </summary>
        /// <param name="itemsSource">The items that will be listed in the bottom sheet.</param>
        /// <param name="title">The main header title of the BottomSheet.</param>
        /// <param name="displayBindingPath">The name of the property that will be used on the DialogItem header Label.</param>
        /// <param name="selectedItem">The item that listed in the <paramref name="itemsSource"/>, that defaultly selected. (Can be null)</param>
        /// <param name="onItemSelected">The event handler that will be invoked when the item selected.</param>
        /// <param name="onDialogClosed">The event handler that will be invoked when the popup closed. (Optional)</param>
        /// <param name="itemTemplate">The dialog item template if you want to change it.</param>
        /// <param name="selectedItemTemplate">The dialog item that selected template if you want to change it.</param>
        public static void ShowBottomSheet(
            IEnumerable itemsSource,
            string title, 
            string displayBindingPath, 
            object selectedItem, 
            Action<object> onItemSelected, 
            Action onDialogClosed = null, 
            DataTemplate itemTemplate = null,
            DataTemplate selectedItemTemplate = null)
        {
            var dialogTriggerName = "ShowDialog_" + NavigationManager.GetCurrentPageId();

            var dialogContentDto = new DialogContentDto
            {
                DialogTitle = title,
                Items = itemsSource,
                SelectedItem = selectedItem,
                DisplayBindingPath = displayBindingPath,
                ItemTemplate = itemTemplate ?? GetDialogItemTemplate(),
                SelectedItemTemplate = selectedItemTemplate ?? GetDialogSelectedItemTemplate(),
                OnSelectedChanged = onItemSelected,
                OnDialogClosed = onDialogClosed ?? DefaultOnDialogClosed,
            };

            Event.Send(dialogTriggerName, dialogContentDto);
        }

        /// <summary>
        /// Shows the bottom-sheet style list.
        /// </summary>
        /// <param name="content">The bottom sheet body as custom ContentView</param>
        /// <param name="onDialogClosed">Called when the popup is closed.</param>
        /// <param name="isFullPage">Makes the popup full screen height. (please decide on the margins by yourself).</param>
        public static void ShowBottomSheet(View content, Action onDialogClosed = null, bool isFullPage = false)
        {
            var showBottomSheetId = "ShowBottomSheet_" + NavigationManager.GetCurrentPageId();
            var contentDto = new BottomSheetContentDto()
            {
                Content = content,
                OnClosed = onDialogClosed ?? DefaultOnDialogClosed,
                IsFullPage = isFullPage
            };

            Event.Send(showBottomSheetId, contentDto);
        }

        /// <summary>
        /// Trigger the toast to show.
        /// </summary>
        /// <param name="message">Message property of the toast.</param>
        /// <param name="delay">How long toast will be live.</param>
        /// <param name="toastType">The <see cref="ToastType"/> of the toast.</param>
        public static void ShowToast(string message, TimeSpan delay, ToastType toastType = ToastType.Information)
        {
            // The event, including the current page id, is built on the main thread when the
            // queued action runs, not when ShowToast is called.
            Device.BeginInvokeOnMainThread(() => {
                Event.Send(
                    eventType: "ShowToast_" + NavigationManager.GetCurrentPageId(),
                    args: new ToastInnerContentDto
                    {
                        ToastDelay = delay,
                        Message = message,
                        ToastType = toastType
                    });
            });
        }

        public static async Task ShowCustomInformationPopup(ContentView content, Color? roundedLayoutBackgroundColor = null, bool popupBounds = false, bool closeWhenBackgroundClick = true, bool shouldClosePreviousPopup = true, bool isAppearOnTop = false)
        {
            // When this is false, the open popup is kept. The flag is also passed on in the DTO,
            // and the 50 ms pause still runs.
            if (shouldClosePreviousPopup)
                await CloseActionPopup();

            // Açık olan popupın kapanması için biraz beklemek gerekiyor. 
            // CloseActionPopup mesajı response kısmında dön yabiliyoruz Task return etmesine rağmen. Fakat o method popupın kapanmasını bekletmiyor.
            // Bu yüzden ara bi delay bosayarak popupın kapanmasını burda bekletebiliriz.
            await Task.Delay(50);

            // The template returns the same content instance every time it is invoked.
            DataTemplate template = new DataTemplate(() => content);
            Event.Send("ShowActionPopup_" + NavigationManager.GetCurrentPageId(), new PopupInnerContentDto()
            {
                InnerIsClippedToBounds = popupBounds,
                ItemTemplate = template,
                CloseWhenBackgroundClick = closeWhenBackgroundClick,
                RoundedLayoutBackgroundColor = roundedLayoutBackgroundColor ?? Color.White,
                ShouldClosePreviousPopup = shouldClosePreviousPopup,
                IsAppearOnTop = isAppearOnTop
            });
        }

        public static async Task ShowWarningInformationActionPopup(string message, ICommand leftButtonClickCommand = null, ICommand rightButtonClickCommand = null, string leftButtonText = null, string rightButtonText = null, string title = null, string iconName = "AlertWarning.svg", bool isReverseButtonColor = false, bool closeWhenBackgroundClick = true)
        {
            // A null or empty button text falls back to the localized No and Yes texts.
            if (string.IsNullOrEmpty(leftButtonText))
                leftButtonText = AppResources.No;

            if (string.IsNullOrEmpty(rightButtonText))
                rightButtonText = AppResources.Yes;

            await CloseActionPopup();
            // Gives the previous popup time to finish closing, for the same reason as in
            // ShowInformationPopup.
            await Task.Delay(20);

            // Only the left button falls back to closing the popup. The right command is passed on
            // as given, including null.
            DataTemplate defaultTemplate = new DataTemplate(() => new InformationActionPopupTemplate(message, leftButtonText, rightButtonText, iconName, leftButtonClickCommand ?? CloseActionPopupCommand, rightButtonClickCommand, title, isReverseButtonColor));
            Event.Send("ShowActionPopup_" + NavigationManager.GetCurrentPageId(), new PopupInnerContentDto()
            {
                ItemTemplate = defaultTemplate,
                CloseWhenBackgroundClick = closeWhenBackgroundClick
            });
        }

        public static async Task CloseActionPopup(bool closeBottomSheet = true)
        {
            bool dialogClosed = false;
            bool popupClosed = false;
            bool bottomSheetClosed = false;

            // Each event carries a callback that sets a local flag. The loop below polls these
            // flags every 50 ms.
            Event.Send("CloseActionPopup_" + NavigationManager.GetCurrentPageId(), new Action(() => {
                popupClosed = true;
            }));

            Event.Send("CloseDialog_" + NavigationManager.GetCurrentPageId(), new Action(() => {
                dialogClosed = true;
            }));

            if (closeBottomSheet)
            {
                Event.Send("CloseBottomSheet_" + NavigationManager.GetCurrentPageId(), new Action(() => {
                    bottomSheetClosed = true;
                }));
            }
            else
            {
                // Marked as already closed so the loop does not wait for a bottom sheet that was
                // never asked to close.
                bottomSheetClosed = true;
            }

            // The wait ends only after every listener has invoked its callback. There is no
            // timeout, so each page that can call this must handle all three close events and call
            // the Action it receives.
            while (!dialogClosed || !popupClosed || !bottomSheetClosed)
                await Task.Delay(50);
        }

        /// <summary>
        /// This is the no-op used when a caller passes no close callback.
        /// </summary>
        public static void DefaultOnDialogClosed() { }

        public static async Task ShowAppReviewPopup()
        {
            var isRatedBefore = Preferences.Get(Helper.CacheKeys.IsRatedBefore, false);

            if (!isRatedBefore)
            {
                // The preference is read once, before the 5-second wait, and is not checked again
                // afterwards. This method never sets it. The page id is taken only when the popup
                // is sent, so the popup opens on whatever page is current after the wait.
                await Task.Delay(TimeSpan.FromSeconds(5));

                // Clips the review content to the popup bounds and closes any popup already open,
                // because shouldClosePreviousPopup defaults to true.
                await ShowCustomInformationPopup(new AppReviewPopup(), popupBounds: true);
            }
        }
    }
}
