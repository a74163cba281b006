/*
 * Builds the row template for the matched-site list. Each row shows a site name and a profile name
 * from its SiteItem, plus a button. The button and a tap anywhere on the row both run the page's
 * join command with that item, so either action leads to the same join.
 */
using Newtonsoft.Json;
using Ixrolia.Core.Api;
using Ixrolia.Core.Infra;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Ixrolia.EventsTracking;
using Ixrolia.Files;
using Ixrolia.Msal;
using Ixrolia.Resources.Constants;
using Ixrolia.Rest;
using Ixrolia.Styles;
using Ixrolia.ViewModel;
using Ixrolia.Ui.ButtonGroup;
using Ixrolia.Ui.Cell;
using Ixrolia.Ui.Chat;
using Ixrolia.Ui.Entry;
using Ixrolia.Ui.List;
using Ixrolia.Ui.ViewModel.ConfigurationUi;
using Ixrolia.Ui.ViewModel.ConfigurationUi.Common;
using Ixrolia.Ui.ViewModel.ConfigurationUi.Constant;
using Ixrolia.Ui.ViewModel.MyPageUi;
using Ixrolia.Ui.ViewModel.MyPageUi.Common;
using Ixrolia.Ui.ViewModel.Register;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Register
{
	using Ixrolia.Core.Api;
	using Ixrolia.Core.ViewModel;
	using Ixrolia.Core.View;
	using Ixrolia.EventsTracking;
	using Ixrolia.Files;
	using Ixrolia.Msal;
	using Ixrolia.Resources.Constants;
	using Ixrolia.Rest;
	using Ixrolia.Styles;
	using Ixrolia.ViewModel;
	using Ixrolia.Core.Infra;
	using Ixrolia.Ui.ButtonGroup;
	using Ixrolia.Ui.Cell;
	using Ixrolia.Ui.Chat;
	using Ixrolia.Ui.Entry;
	using Ixrolia.Ui.List;
	using Ixrolia.Ui.ViewModel.ConfigurationUi;
	using Ixrolia.Ui.ViewModel.ConfigurationUi.Constant;
	using Ixrolia.Ui.ViewModel.ConfigurationUi.Common;
	using Plugin.Media;
	using Plugin.Media.Abstractions;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
    using Ixrolia.Entities;
    using Xamarin.Essentials;
    using Ixrolia.Ui.ViewModel.MyPageUi;
    using Ixrolia.Ui.ViewModel.MyPageUi.Common;
    using Ixrolia.Ui.ViewModel.Register;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Modules/Register/RegisterMatchedSitePage.xaml")]
    public partial class RegisterMatchedSitePage : BaseViewPage
    {
        /// <summary>
        /// Each call builds a fresh DataTemplate. The template holds no state shared between rows.
        /// </summary>
        private static DataTemplate CreateSiteItemTemplate()
        {
            // The list runs this factory once for every row it creates, so each row gets its own
            // labels, button and gesture recognizer.
            return new DataTemplate(() =>
            {
                var siteNameLabel = new Label();
                // The binding has no source, so it resolves against the row's BindingContext,
                // which is the SiteItem for that row. Using nameof keeps the path in step with the
                // property name.
                siteNameLabel.SetBinding(Label.TextProperty, new Binding(nameof(SiteItem.SiteName)));

                var profileNameLabel = new Label();
                profileNameLabel.SetBinding(Label.TextProperty, new Binding(nameof(SiteItem.ProfileName)));

                var selectButton = new Button();
                // The row's context is the site, so the join command is read through the page's
                // BindingContext, found as the row's ancestor.
                selectButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(RegisterMatchedSitePage))));
                // The "." path passes the whole SiteItem as the parameter, not one of its
                // properties.
                selectButton.SetBinding(Button.CommandParameterProperty, new Binding("."));

                var tapGesture = new TapGestureRecognizer();
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.JoinToTappedSiteCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(RegisterMatchedSitePage))));
                // Same command and whole-item parameter as the button, so tapping anywhere on the
                // row and pressing the button hand on the same SiteItem.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

                var layout = new StackLayout
                {
                    Children = { siteNameLabel, profileNameLabel, selectButton }
                };
                // The recognizer sits on the whole stack, so taps on either label also reach the
                // join command.
                layout.GestureRecognizers.Add(tapGesture);

                // The layout is wrapped in a ViewCell because the list's item template must
                // produce a Cell, not a bare View.
                return new ViewCell { View = layout };
            });
        }
    }
}
