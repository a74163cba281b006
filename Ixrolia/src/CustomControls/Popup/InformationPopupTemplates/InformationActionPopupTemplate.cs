/*
 * Builds a centered popup body that stacks, top to bottom, an optional 60x60 SVG icon, an optional
 * bold title, the message text and a row of two buttons. Everything is assembled once in the
 * constructor and assigned to Content. The caller supplies the command that runs when each button
 * is tapped, and isReverseButtonColor swaps which button is filled and which is outlined.
 */
namespace Ixrolia.CustomControls.Popup.InformationPopupTemplates
{
    using System.Windows.Input;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public class InformationActionPopupTemplate : ContentView
    {
        public InformationActionPopupTemplate(string message, string leftButtonText, string rightButtonText, string svgName, ICommand leftButtonClickCommand, ICommand rightButtonClickCommand, string title = null, bool isReverseButtonColor = false)
        {
            var parentStack = new StackLayout
            {
                Spacing = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(30, 25),
            };

            // Screen width in device-independent units is the pixel width divided by density. A
            // 1080-pixel display at density 3 gives 360, so each non-iOS column below gets 360 / 3
            // = 120.
            double width = DeviceDisplay.MainDisplayInfo.Width / DeviceDisplay.MainDisplayInfo.Density;
            double viewWidth = width / 3;

            // On iOS the two star columns split the row equally across the full width. Elsewhere
            // the row is centered and each column is fixed at a third of the screen width.
            var buttonStack = new Grid
            {
                HorizontalOptions = Device.RuntimePlatform == Device.iOS ? LayoutOptions.FillAndExpand : LayoutOptions.Center,
                ColumnSpacing = 10,
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = Device.RuntimePlatform == Device.iOS ? GridLength.Star : viewWidth },
                    new ColumnDefinition { Width = Device.RuntimePlatform == Device.iOS ? GridLength.Star : viewWidth }
                }
            };
            // Holds the right-hand text and command and goes into column 1. By default it is white
            // with primary-colored text, and the reverse flag swaps both colors.
            var firstButton = new IconableButton
            {
                Text = rightButtonText,
                FillColor = isReverseButtonColor ? IxroliaColors.PrimaryColor : Color.White,
                TextColor = isReverseButtonColor ? Color.White : IxroliaColors.PrimaryColor,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 40,
                Command = rightButtonClickCommand
            };
            var secondButton = new IconableButton
            {
                Text = leftButtonText,
                FillColor = isReverseButtonColor ? Color.White : IxroliaColors.PrimaryColor,
                TextColor = isReverseButtonColor ? IxroliaColors.PrimaryColor : Color.White,
                HorizontalOptions = LayoutOptions.Fill,
                HeightRequest = 40,
                Command = leftButtonClickCommand
            };

            // Only the white-filled button gets a primary-colored border, in either color mode.
            if (isReverseButtonColor)
            {
                secondButton.BorderColor = IxroliaColors.PrimaryColor;
            }
            else
            {
                firstButton.BorderColor = IxroliaColors.PrimaryColor;
            }

            firstButton.BindingContext = this;
            secondButton.BindingContext = this;

            // Added without a position, the left-hand button lands in column 0, row 0. The
            // right-hand button is placed in column 1 explicitly.
            buttonStack.Children.Add(secondButton);
            buttonStack.Children.Add(firstButton, 1, 0);

            // A null or empty svgName or title skips that element, so the order of the Add calls
            // alone sets the vertical layout.
            if (!string.IsNullOrEmpty(svgName))
            {
                var svgView = new SvgView()
                {
                    Image = svgName,
                    IsDefaultColor = true,
                    SvgHeight = 60,
                    SvgWidth = 60,
                    HorizontalOptions = LayoutOptions.Center,
                };
                parentStack.Children.Add(svgView);
            }

            if (!string.IsNullOrEmpty(title))
            {
                parentStack.Children.Add(new Label16Bold
                {
                    Text = title,
                    HorizontalTextAlignment = TextAlignment.Center,
                });
            }

            var bottomLabel = new Label14
            {
                Text = message,
                HorizontalTextAlignment = TextAlignment.Center
            };

            parentStack.Children.Add(bottomLabel);
            parentStack.Children.Add(buttonStack);
            Content = parentStack;
        }
    }
}
