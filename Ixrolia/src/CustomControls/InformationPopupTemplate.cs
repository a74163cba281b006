/*
 * Builds the body of an information popup as one grid column of four stacked rows: an icon, an
 * optional title, the message and a full-width button. The button runs the command the caller
 * supplies. When requested, a small close icon shares the top row with the main icon and fires the
 * dialog manager's shared close-popup command instead.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Ixrolia.CustomControls
{
    public class InformationPopupTemplate : ContentView
    {
        public InformationPopupTemplate(string message, string buttonText, string svgName, ICommand buttonClickCommand, string title = null, bool hasCloseButton = false)
        {
            // Rows are fixed by index: 0 holds the icon (and the close icon), 1 the title, 2 the
            // message and 3 the button. Every row sizes to its content.
            Grid informationGrid = new()
            {
                RowSpacing = 20,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                VerticalOptions = LayoutOptions.Center,
                Padding = new(30, 25)
            };

            // The close icon sits in the same cell as the main icon. Its 15 image plus 15 padding
            // on each side spans 45. The -15 top and -30 bottom margins offset that 45, so the
            // icon pulls into the top-right corner without adding row height.
            if (hasCloseButton)
            {
                informationGrid.Children.Add(new SvgView
                {
                    Margin = new (0, -15, -15, -30),
                    Padding = 15,
                    FitType = FitType.Vertical,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Image = "Close.svg",
                    SvgHeight = 15,
                    SvgWidth = 15,
                    VerticalOptions = LayoutOptions.Start,
                    GestureRecognizers =
                    {
                        new TapGestureRecognizer
                        {
                            Command = Utility.DialogManager.CloseActionPopupCommand
                        }
                    }
                }, 0, 0);
            }

            SvgView svgView = new()
            {
                Image = svgName,
                IsDefaultColor = true,
                SvgHeight = 60,
                SvgWidth = 60,
                HorizontalOptions = LayoutOptions.Center
            };

            informationGrid.Children.Add(svgView, 0, 0);

            // With a null or empty title, row 1 holds nothing and its Auto height measures zero.
            if (!string.IsNullOrEmpty(title))
            {
                Label16Bold titleLabel = new()
                {
                    Text = title,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.WordWrap
                };
                informationGrid.Children.Add(titleLabel, 0, 1);
            }

            Label14 contentLabel = new()
            {
                Text = message,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.WordWrap
            };
            informationGrid.Children.Add(contentLabel, 0, 2);

            // Tapping only runs buttonClickCommand, so the popup is dismissed only if that command
            // does so.
            IconableButton connectionCloseButton = new()
            {
                Text = buttonText,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Color.White,
                Command = buttonClickCommand
            };
            informationGrid.Children.Add(connectionCloseButton, 0, 3);

            Content = informationGrid;
        }
    }
}
