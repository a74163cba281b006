/*
 * Builds in code the environment popup's form: an environment picker, a channel picker, an "all
 * APIs" checkbox, and Cancel and Apply buttons. Each control is bound by property name to a
 * ChangeEnvironmentPopupModel, which is expected as the binding context. The view keeps no state
 * of its own. Picker selections and the checkbox flow to the model through their default two-way
 * bindings, and the buttons run the model's commands.
 */
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.DeveloperOptions
{
    /// <summary>
    /// The popup of ChangeEnvironmentPopupModel: environment and channel pickers, "all APIs", and
    /// Cancel / Apply.
    /// </summary>
    public class ChangeEnvironmentPopup : ContentView
    {
        public ChangeEnvironmentPopup()
        {
            var environmentTypes = new Picker { Title = AppResources.EnvironmentTypes };
            // The property names come from nameof, so renaming a model property also updates its
            // binding path.
            environmentTypes.SetBinding(Picker.ItemsSourceProperty, nameof(ChangeEnvironmentPopupModel.EnvironmentTypes));
            environmentTypes.SetBinding(Picker.SelectedItemProperty, nameof(ChangeEnvironmentPopupModel.SelectedEnvironmentType));

            // Channels are KeyValueDto items, so ItemDisplayBinding shows each item's Value text,
            // while the model later stores the selected item's Id.
            var channels = new Picker { Title = AppResources.SelectChannel, ItemDisplayBinding = new Binding(nameof(KeyValueDto.Value)) };
            channels.SetBinding(Picker.ItemsSourceProperty, nameof(ChangeEnvironmentPopupModel.Channels));
            channels.SetBinding(Picker.SelectedItemProperty, nameof(ChangeEnvironmentPopupModel.SelectedChannel));

            var applyToAll = new CheckBox();
            applyToAll.SetBinding(CheckBox.IsCheckedProperty, nameof(ChangeEnvironmentPopupModel.ApplyToAllApis));

            var cancel = new IconableButton { Text = AppResources.Cancel, HeightRequest = 40 };
            cancel.SetBinding(IconableButton.CommandProperty, nameof(ChangeEnvironmentPopupModel.CloseCommand));
            var apply = new IconableButton { Text = AppResources.Apply, HeightRequest = 40 };
            apply.SetBinding(IconableButton.CommandProperty, nameof(ChangeEnvironmentPopupModel.ApplyCommand));
            // Cancel stays in the default column 0, and Apply moves to column 1 of the grid's two
            // equal-width columns.
            Grid.SetColumn(apply, 1);

            Content = new StackLayout
            {
                Padding = new Thickness(20),
                Children =
                {
                    new Label18Bold { Text = AppResources.EnvironmentType },
                    environmentTypes,
                    new Label14 { Text = AppResources.Channel },
                    channels,
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { applyToAll, new Label14 { Text = AppResources.ChannelChangeAllApis, VerticalOptions = LayoutOptions.Center } } },
                    new Grid { ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() }, Children = { cancel, apply } }
                }
            };
        }
    }
}
