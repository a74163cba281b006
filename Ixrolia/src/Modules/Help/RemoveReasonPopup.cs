/*
 * Builds the removal-reason popup in code over a RemoveReasonPopupPopupModel, which is also its
 * binding context. One radio row is drawn per SelectableKeyValueDto in model.RemoveReasons. Each
 * row shows its Value and is bound to its IsSelected. The button's command is bound by name to the
 * model's RemoveCommand, so the model decides what removing does with the selection held in its
 * items.
 */
using Ixrolia.CustomControls;
using Ixrolia.Entities;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Help
{
    /// <summary>
    /// Asks why a post is taken off the board: one reason of the model's list (the first is
    /// preselected), then RemoveCommand.
    /// </summary>
    public class RemoveReasonPopup : ContentView
    {
        public RemoveReasonPopup(RemoveReasonPopupPopupModel model)
        {
            BindingContext = model;
            // ClearSelection runs before the rows are bound, so the rows start from whatever
            // selection it leaves.
            model.ClearSelection();

            var reasons = new StackLayout { Spacing = 15 };
            BindableLayout.SetItemsSource(reasons, model.RemoveReasons);
            BindableLayout.SetItemTemplate(reasons, new DataTemplate(() =>
            {
                var option = new RadioCheckbox
                {
                    LabelTemplate = new DataTemplate(() =>
                    {
                        var text = new Label14 { VerticalOptions = LayoutOptions.Center };
                        text.SetBinding(Label.TextProperty, nameof(SelectableKeyValueDto.Value));
                        return text;
                    })
                };
                // Each row's check mark follows its item's IsSelected, which the select command
                // below sets.
                option.SetBinding(RadioCheckbox.IsSelectedProperty, nameof(SelectableKeyValueDto.IsSelected));
                // One reason at a time: the tapped one stays selected, the others are cleared.
                option.SelectCommand = new CustomCommand(() =>
                {
                    foreach (var reason in model.RemoveReasons)
                        reason.IsSelected = reason == option.BindingContext;
                });
                return option;
            }));

            var removeButton = new Button { Text = AppResources.RemoveFromPublication };
            // Bound by name, so the command comes from the model set as BindingContext above.
            removeButton.SetBinding(Button.CommandProperty, nameof(RemoveReasonPopupPopupModel.RemoveCommand));

            Content = new StackLayout
            {
                Padding = 20,
                Spacing = 20,
                Children = { new Label16Bold { Text = AppResources.ListingRemovalReason }, reasons, removeButton }
            };
        }
    }
}
