using System.Web;
using Ixrolia.Core.Helpers;
using Ixrolia.Modules.Models;
using Ixrolia.Modules.RideSharing.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Ixrolia.Models;
using Ixrolia.Modules;
using Ixrolia.Core.Bootstrap;
using Syncfusion.SfAutocomplete.XForms;
using Ixrolia.Resources;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using static Ixrolia.Modules.RideSharing.RideSharingItemPage;
using Button = Ixrolia.CustomControls.Button;
using Label = Ixrolia.CustomControls.Label14;
using Ixrolia.CustomControls;
using Ixrolia.Services;

using Ixrolia.Globalization;
using ZXing.Mobile;
using Newtonsoft.Json;
using Ixrolia.Core.View;
using Ixrolia.Core;
using ZXing;

namespace Ixrolia.Modules.RideSharing
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideSharingCreatePage : BaseViewPage

    {
        private DataTemplate CreateContactInformationTemplate()
        {
            return new DataTemplate(() =>
            {
                var layout = new StackLayout();
                layout.Children.Add(new Label14
                {
                    Margin = new Thickness(0, 2, 0, 0),
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = Ixrolia.Globalization.AppResources.ShowContactInformation,
                    VerticalOptions = LayoutOptions.Center
                });
                return layout;
            });
        }

        /// <summary>
        /// Nameof ties the command path to the view-model property, so a rename cannot leave a
        /// stale string.
        /// </summary>
        private DataTemplate CreatePrivacyPolicyTemplate()
        {
            return CreateLinkTemplate(
                Ixrolia.Globalization.AppResources.ReadPinBoardIlluminationText,
                nameof(RideSharingCreatePageViewModel.ShowPrivacyPolicyPopupCommand));
        }

        private DataTemplate CreateTermsOfUseTemplate()
        {
            return CreateLinkTemplate(
                Ixrolia.Globalization.AppResources.PinBoardTermsOfUseAccept,
                nameof(RideSharingCreatePageViewModel.ShowAgreementPopupCommand));
        }

        private DataTemplate CreateLinkTemplate(string text, string commandPath)
        {
            // The factory runs once per realized item, so each instance gets its own recognizer
            // and label instead of sharing views.
            return new DataTemplate(() =>
            {
                // The tap recognizer sits on the grid rather than the label, so a tap anywhere in
                // the wrapped text area runs the command.
                var grid = new Grid();

                var tapGesture = new TapGestureRecognizer();
                // The binding path is resolved against the BindingContext the template's content
                // inherits, so the command must exist on that object under this name; a wrong name
                // fails silently and the tap does nothing.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
                grid.GestureRecognizers.Add(tapGesture);

                grid.Children.Add(new Label14
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = text,
                    TextColor = GetPrimaryColor(),
                    TextDecorations = TextDecorations.Underline,
                    VerticalOptions = LayoutOptions.Center
                });
                return grid;
            });
        }

        /// <summary>
        /// Looks up the page's own resource dictionary before the application-wide one, so a
        /// page-level PrimaryColor overrides the app theme. Either lookup throws if the value is
        /// missing or is not a Color.
        /// </summary>
        private Color GetPrimaryColor()
        {
            if (Resources != null && Resources.TryGetValue("PrimaryColor", out var value))
                return (Color)value;

            return (Color)Application.Current.Resources["PrimaryColor"];
        }
    }
}
