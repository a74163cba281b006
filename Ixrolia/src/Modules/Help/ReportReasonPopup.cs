/*
 * Builds the report popup in code from a list of reasons, one radio option per reason. A local
 * variable named selected is shared by the options' commands and the report button, and holds the
 * chosen reason. Picking a reason shows the description editor when that reason needs it. The
 * report button checks the selection and the description, then hands a ReportReasonPostDto to the
 * command passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Ixrolia.Modules.Help.Models;
using Ixrolia.Utility;
using Xamarin.Forms;

namespace Ixrolia.Modules.Help
{
    /// <summary>
    /// Asks why a post is reported: one reason, and a description when the reason needs one; Report
    /// runs the command with the ReportReasonPostDto.
    /// </summary>
    public class ReportReasonPopup : ContentView
    {
        public ReportReasonPopup(List<ReportReasonDto> reasons, ICommand reportCommand)
        {
            // Null until a reason is chosen, and again when the chosen option reads as unselected.
            ReportReasonDto selected = null;
            var description = new Editor { HeightRequest = 100, IsVisible = false, Placeholder = AppResources.Description };
            var options = reasons.Select(reason =>
            {
                var option = new RadioCheckbox { LabelTemplate = new DataTemplate(() => new Label14 { Text = reason.Value, VerticalOptions = LayoutOptions.Center }) };
                option.SelectCommand = new CustomCommand(() =>
                {
                    selected = option.IsSelected ? reason : null;
                    // A reason with IsDescriptionRequired true shows the editor and any other
                    // hides it; the typed text stays in the editor either way.
                    description.IsVisible = selected?.IsDescriptionRequired == true;
                });
                return option;
            }).ToList();
            // One reason at a time.
            options.ForEach(option => option.PropertyChanged += (s, e) =>
            {
                // Only a change to selected acts, so unticking the others here does not trigger
                // another round of clearing.
                if (e.PropertyName == nameof(RadioCheckbox.IsSelected) && option.IsSelected)
                    options.Where(x => x != option).ToList().ForEach(x => x.IsSelected = false);
            });

            var reportButton = new Button
            {
                Text = AppResources.Report,
                Command = new CustomCommand(() =>
                {
                    // Blocked when no reason is chosen, or when a required description is empty or
                    // only whitespace.
                    if (selected == null || selected.IsDescriptionRequired && string.IsNullOrWhiteSpace(description.Text))
                    {
                        DialogManager.ShowToast(AppResources.SelectReasonForReporting, TimeSpan.FromSeconds(3), ToastType.Warning);
                        return;
                    }

                    // Text is sent as typed, even when the reason does not need it and the editor
                    // is hidden.
                    reportCommand.Execute(new ReportReasonPostDto { Id = selected.Id, Text = description.Text });
                })
            };

            var layout = new StackLayout { Padding = 20, Spacing = 15, Children = { new Label16Bold { Text = AppResources.ReportingReason } } };
            // The options go in the list's order between the title and the editor.
            options.ForEach(layout.Children.Add);
            layout.Children.Add(description);
            layout.Children.Add(reportButton);
            Content = layout;
        }
    }
}
