/*
 * Builds a scrollable settings popup in code, binding every control's visibility, text and command
 * by property name to the inherited BindingContext, which is expected to expose ServiceInfoDto
 * members. Since the outer stack follows IsLocalNetwork, the impersonation controls appear only
 * when IsEligibleImpersonate is also true.
 */
using Ixrolia.Modules.Settings.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceInfoPopup : ContentView
    {
        private ContentView ServiceInfoPopupRoot;

        public ServiceInfoPopup()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            ServiceInfoPopupRoot = this;

            var configurations = new CollectionView { SelectionMode = SelectionMode.Single };
            configurations.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));
            configurations.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(ServiceInfoDto.UrlChangedCommand));
            configurations.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty,
                new Binding(nameof(SelectableItemsView.SelectedItem), source: configurations));
            configurations.SetBinding(ItemsView.ItemsSourceProperty, nameof(ServiceInfoDto.Configurations));

            var serviceDetails = new StackLayout();
            serviceDetails.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));
            serviceDetails.Children.Add(CreateBoundLabel(nameof(ServiceInfoDto.BaseUrl)));
            serviceDetails.Children.Add(CreateBoundLabel(nameof(ServiceInfoDto.ApplicationVersion)));
            serviceDetails.Children.Add(CreateBoundLabel(nameof(ServiceInfoDto.SiteId)));
            serviceDetails.Children.Add(CreateBoundLabel(nameof(ServiceInfoDto.ProfileId)));

            var requestLogging = new Switch();
            requestLogging.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));
            requestLogging.SetBinding(Switch.IsToggledProperty, nameof(ServiceInfoDto.IsRequestLoggingEnabled));

            var impersonation = new StackLayout();
            impersonation.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsEligibleImpersonate));
            var impersonatingUser = new Entry();
            impersonatingUser.SetBinding(Entry.TextProperty, nameof(ServiceInfoDto.ImpersonatingUser));
            var impersonateButton = new Button { Text = "Impersonate" };
            impersonateButton.SetBinding(Button.CommandProperty, nameof(ServiceInfoDto.ImpersonateCommand));
            impersonation.Children.Add(impersonatingUser);
            impersonation.Children.Add(impersonateButton);

            var expireTokenButton = new Button { Text = "Expire token" };
            expireTokenButton.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsEligibleImpersonate));
            expireTokenButton.SetBinding(Button.CommandProperty, nameof(ServiceInfoDto.ExpireTokenCommand));

            var restartAppButton = new Button { Text = "Restart app" };
            restartAppButton.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));
            restartAppButton.SetBinding(Button.CommandProperty, nameof(ServiceInfoDto.RestartAppCommand));

            var layout = new StackLayout();
            layout.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));
            layout.Children.Add(configurations);
            layout.Children.Add(serviceDetails);
            layout.Children.Add(CreateCopyableRow(nameof(ServiceInfoDto.Token)));
            layout.Children.Add(CreateCopyableRow(nameof(ServiceInfoDto.RefreshToken)));
            layout.Children.Add(CreateCopyableRow(nameof(ServiceInfoDto.PushNotificationToken)));
            layout.Children.Add(requestLogging);
            layout.Children.Add(impersonation);
            layout.Children.Add(expireTokenButton);
            layout.Children.Add(restartAppButton);

            Content = new ScrollView { Content = layout };
        }

        private static Label CreateBoundLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        private static View CreateCopyableRow(string path)
        {
            var row = new StackLayout();
            row.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));

            var value = new Label();
            value.SetBinding(IsVisibleProperty, nameof(ServiceInfoDto.IsLocalNetwork));
            value.SetBinding(Label.TextProperty, path);

            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(ServiceInfoDto.CopyToClipboardCommand));
            // The parameter binds to the label's Text, so a tap copies exactly the value shown.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding(nameof(Label.Text), source: value));
            value.GestureRecognizers.Add(tap);

            row.Children.Add(value);
            return row;
        }
    }
}
