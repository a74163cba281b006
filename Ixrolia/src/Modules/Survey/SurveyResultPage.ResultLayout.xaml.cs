/*
 * Builds the survey result screen in code as a scrolling vertical stack of labels, a read-only
 * switch, an image carousel, an attachment list and a list of question results. The bindings name
 * no source, so they resolve against the binding context the page passes down, which must expose
 * SurveyResult and AttachmentCommand. The attachment list turns each tap into a command call and
 * then clears its own selection. __InitComponentRuntime loads the page's XAML and fetches its
 * named root.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ixrolia.Core.View;
using Ixrolia.Entities;
using Ixrolia.Handlers;
using Ixrolia.Helpers;
using Ixrolia.Modules.Survey.Viewmodels;
using Ixrolia.Modules.Survey.Viewmodels.Questions;
using Ixrolia.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Ixrolia.Modules.Survey
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SurveyResultPage : BaseViewPage
    {
        /// <summary>
        /// Holds the element named SurveyResultPageRoot in the page's XAML and stays null until
        /// __InitComponentRuntime has run.
        /// </summary>
        private BaseViewPage SurveyResultPageRoot;

        private void __InitComponentRuntime()
        {
            // The XAML has to be loaded first, because the FindByName call below can only find
            // names that this load registered.
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml<SurveyResultPage>(this, typeof(SurveyResultPage));
            SurveyResultPageRoot = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Ixrolia.Core.View.BaseViewPage>((global::Xamarin.Forms.Element)this, "SurveyResultPageRoot");
        }

        private View BuildResultLayout()
        {
            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, "SurveyResult.Title");

            var startDateLabel = new Label();
            startDateLabel.SetBinding(Label.TextProperty, "SurveyResult.StartDate");

            var endDateLabel = new Label();
            // When HasEndDate is false the label is hidden, and a hidden child takes no room in
            // the stack.
            endDateLabel.SetBinding(IsVisibleProperty, "SurveyResult.HasEndDate");
            endDateLabel.SetBinding(Label.TextProperty, "SurveyResult.EndDate");

            // Disabled so that the switch only shows IsHidden and the user cannot toggle it.
            var hiddenSwitch = new Switch { IsEnabled = false };
            hiddenSwitch.SetBinding(Switch.IsToggledProperty, "SurveyResult.IsHidden");

            var participantCountLabel = new Label();
            participantCountLabel.SetBinding(Label.TextProperty, "SurveyResult.ParticipantCount");

            var contentLabel = new Label();
            contentLabel.SetBinding(IsVisibleProperty, "SurveyResult.HasContent");
            contentLabel.SetBinding(Label.TextProperty, "SurveyResult.Content");

            var gallery = new CarouselView();
            gallery.SetBinding(IsVisibleProperty, "SurveyResult.HasGallery");
            gallery.SetBinding(ItemsView.ItemsSourceProperty, "SurveyResult.Images");

            var attachmentList = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                ItemTemplate = new DataTemplate(typeof(AttachmentItemTemplate))
            };
            attachmentList.SetBinding(IsVisibleProperty, "SurveyResult.HasAttachment");
            // SelectionChangedCommand fires on every selection change and receives the selected
            // attachment; the selection is cleared afterwards so tapping the same attachment again
            // raises a new change and reopens it.
            attachmentList.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, "AttachmentCommand");
            // Binding the parameter to the list's own SelectedItem hands the command the item that
            // was just tapped.
            attachmentList.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding(nameof(SelectableItemsView.SelectedItem), source: attachmentList));
            attachmentList.SelectionChanged += (sender, args) =>
            {
                // Clearing the selection raises SelectionChanged again, and this check ends that
                // second pass instead of looping.
                if (attachmentList.SelectedItem != null)
                    attachmentList.SelectedItem = null;
            };
            attachmentList.SetBinding(ItemsView.ItemsSourceProperty, "SurveyResult.Attachments");

            var questionsLayout = new StackLayout();
            // Each question is laid out by the page's QuestionResultTemplate, so it shows its
            // results rather than the item's text.
            BindableLayout.SetItemTemplate(questionsLayout, new DataTemplate(new QuestionResultTemplate().LoadDataTemplate));
            questionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "SurveyResult.Questions");

            // The children stack top to bottom in this order, and the ScrollView lets the whole
            // stack scroll when it is taller than the screen.
            return new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        titleLabel,
                        startDateLabel,
                        endDateLabel,
                        hiddenSwitch,
                        participantCountLabel,
                        contentLabel,
                        gallery,
                        attachmentList,
                        questionsLayout
                    }
                }
            };
        }
    }
}
