/*
 * Builds a data template for this page whose instances are grids holding an underlined,
 * word-wrapped label that runs the bound privacy-policy popup command when tapped.
 */
using Ixrolia.Core.View;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Styles;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.SpecialOffers
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CampaignRegisterPage : BaseViewPage
    {
        private DataTemplate CreatePrivacyPolicyLinkTemplate()
        {
            // The factory runs once per instance, so each gets its own grid, gesture and label.
            return new DataTemplate(() =>
            {
                var grid = new Grid();

                var tapGesture = new TapGestureRecognizer();
                // Binding by name resolves against the grid's inherited binding context.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(CampaignRegisterPageViewModel.ShowPrivacyPolicyPopupCommand));
                grid.GestureRecognizers.Add(tapGesture);

                var label = new Label14
                {
                    LineBreakMode = LineBreakMode.WordWrap,
                    Text = AppResources.ReadMyPrivilegesClarificationText,
                    TextDecorations = TextDecorations.Underline,
                    VerticalOptions = LayoutOptions.Center
                };
                // Prefers the page's own resource over the application's; the fallback indexer
                // throws if neither defines the key.
                label.TextColor = (Color)(Resources.TryGetValue("VelledorBlueColor", out var color)
                    ? color
                    : Application.Current.Resources["VelledorBlueColor"]);

                grid.Children.Add(label);
                return grid;
            });
        }
    }
}
