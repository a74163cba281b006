/*
 * Builds the data template that shows each special-offer campaign as a rounded, clipped image
 * whose tap runs the page's campaign detail command with that campaign as the parameter.
 */
using Ixrolia.Core.View;
using Ixrolia.Globalization;
using Ixrolia.Interfaces;
using Ixrolia.Modules.SpecialOffers.Models;
using Syncfusion.Core.XForms;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    public partial class SpecialOffersPage : BaseViewPage, ITabbedPageContent
    {
        private DataTemplate CreateCampaignImageTemplate()
        {
            // The factory runs once per displayed item, so each item gets its own gesture
            // recognizer and image.
            return new DataTemplate(() =>
            {
                var tapGesture = new TapGestureRecognizer();
                // The binding source is the page itself, so the command is found through the
                // page's BindingContext, not the item's.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.CampaignDetailCommand", source: this));
                // The path "." passes the whole bound item as the command parameter.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");

                var campaignImage = new CachedImage();
                campaignImage.SetBinding(VisualElement.HeightRequestProperty, "Image.Height");
                campaignImage.SetBinding(CachedImage.SourceProperty, "Image.Url");
                campaignImage.SetBinding(VisualElement.WidthRequestProperty, "Image.Width");

                // Clipping makes the corner radius cut the image's corners, and the image's bound
                // height can exceed the frame's fixed 120.
                var frame = new Frame
                {
                    Padding = new Thickness(0),
                    CornerRadius = 5,
                    HasShadow = false,
                    HeightRequest = 120,
                    IsClippedToBounds = true
                };
                frame.GestureRecognizers.Add(tapGesture);
                frame.Content = campaignImage;
                return frame;
            });
        }
    }
}
