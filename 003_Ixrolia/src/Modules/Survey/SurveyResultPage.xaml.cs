using System;
using Ixrolia.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Ixrolia.Templates;

using Ixrolia.Globalization;
using Ixrolia.CustomControls;

namespace Ixrolia.Modules.Survey
{
    public partial class SurveyResultPage : BaseViewPage
    {
        /// <summary>
        /// On Android only, layouts are marked headless so they are not given a native view of
        /// their own.
        /// </summary>
        private void InitializeComponent()
        {
            bool isHeadless = Device.RuntimePlatform == Device.Android;

            var scrollView = new ScrollView();
            var mainLayout = new StackLayout();
            var headerLayout = new StackLayout();
            var frame = new MaterialFrame();
            var frameContent = new StackLayout();
            var contentSection = new StackLayout();
            var attachmentRepeater = new RepeaterView();
            var questionsLayout = new StackLayout();

            SurveyResultPageRoot = this;
            Title = AppResources.SurveyResults;
            BackgroundColor = (Color)FindStaticResource("LightGray");

            CompressedLayout.SetIsHeadless(mainLayout, isHeadless);
            mainLayout.Orientation = StackOrientation.Vertical;
            mainLayout.Spacing = 0;

            headerLayout.Margin = new Thickness(20);
            CompressedLayout.SetIsHeadless(headerLayout, isHeadless);
            headerLayout.Orientation = StackOrientation.Vertical;
            headerLayout.Spacing = 10;

            var titleLabel = new Label16Bold();
            titleLabel.HorizontalOptions = LayoutOptions.Center;
            titleLabel.HorizontalTextAlignment = TextAlignment.Center;
            titleLabel.SetBinding(Label.TextProperty, "SurveyResult.Title");
            titleLabel.VerticalOptions = LayoutOptions.Center;
            headerLayout.Children.Add(titleLabel);

            var dateLayout = new StackLayout();
            dateLayout.HorizontalOptions = LayoutOptions.Center;
            dateLayout.Orientation = StackOrientation.Horizontal;
            dateLayout.Spacing = 0;
            dateLayout.VerticalOptions = LayoutOptions.Center;

            var startDateLabel = new Label14();
            startDateLabel.HorizontalOptions = LayoutOptions.Center;
            startDateLabel.SetBinding(Label.TextProperty, new Binding("SurveyResult.StartDate",
                converter: (IValueConverter)FindStaticResource("DateConverter"),
                converterParameter: DateFormatType.LongMonth));
            startDateLabel.TextColor = (Color)FindStaticResource("DarkGray");
            startDateLabel.VerticalOptions = LayoutOptions.Center;
            dateLayout.Children.Add(startDateLabel);

            var endDateLabel = new Label14();
            endDateLabel.HorizontalOptions = LayoutOptions.Center;
            endDateLabel.SetBinding(VisualElement.IsVisibleProperty, "SurveyResult.HasEndDate");
            endDateLabel.TextColor = (Color)FindStaticResource("DarkGray");
            endDateLabel.VerticalOptions = LayoutOptions.Center;
            var endDateText = new FormattedString();
            endDateText.Spans.Add(new Span { Text = " - " });
            var endDateSpan = new Span();
            endDateSpan.SetBinding(Span.TextProperty, new Binding("SurveyResult.EndDate", BindingMode.OneWay,
                (IValueConverter)FindStaticResource("DateConverter"),
                DateFormatType.LongMonth));
            endDateText.Spans.Add(endDateSpan);
            endDateLabel.FormattedText = endDateText;
            dateLayout.Children.Add(endDateLabel);
            headerLayout.Children.Add(dateLayout);

            var participantLayout = new StackLayout();
            CompressedLayout.SetIsHeadless(participantLayout, isHeadless);
            participantLayout.HorizontalOptions = LayoutOptions.Center;
            participantLayout.Orientation = StackOrientation.Horizontal;
            participantLayout.Spacing = 5;
            participantLayout.VerticalOptions = LayoutOptions.Center;

            var participantIcon = new SvgView();
            participantIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
            participantIcon.HorizontalOptions = LayoutOptions.Center;
            participantIcon.SetValue(SvgView.ImageProperty, "TicketCheck.svg");
            participantIcon.ImageColor = (Color)FindStaticResource("PrimaryColor");
            participantIcon.SetValue(SvgView.IsDefaultColorProperty, false);
            participantIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("SurveyResult.IsHidden",
                converter: (IValueConverter)FindStaticResource("BoolToReverseConverter")));
            participantIcon.SetValue(SvgView.SvgHeightProperty, 14);
            participantIcon.SetValue(SvgView.SvgWidthProperty, 14);
            participantIcon.VerticalOptions = LayoutOptions.Center;
            participantLayout.Children.Add(participantIcon);

            var participantLabel = new Label12();
            participantLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("SurveyResult.IsHidden",
                converter: (IValueConverter)FindStaticResource("BoolToReverseConverter")));
            participantLabel.SetBinding(Label.TextProperty, "SurveyResult.ParticipantCount");
            var participantText = new FormattedString();
            var participantCountSpan = new Span();
            participantCountSpan.SetBinding(Span.TextProperty, new Binding("SurveyResult.ParticipantCount", BindingMode.OneWay));
            participantCountSpan.TextColor = (Color)FindStaticResource("SuccessColor");
            participantText.Spans.Add(participantCountSpan);
            participantText.Spans.Add(new Span { Text = " " });
            var voteSpan = new Span();
            voteSpan.Text = AppResources.Vote;
            voteSpan.TextColor = (Color)FindStaticResource("SuccessColor");
            participantText.Spans.Add(voteSpan);
            participantLabel.FormattedText = participantText;
            participantLayout.Children.Add(participantLabel);
            headerLayout.Children.Add(participantLayout);
            mainLayout.Children.Add(headerLayout);

            frame.BackgroundColor = Color.White;
            frameContent.Orientation = StackOrientation.Vertical;
            frameContent.Spacing = 10;

            contentSection.Margin = new Thickness(0, 20, 0, 10);
            contentSection.Spacing = 10;

            var hiddenNoticeGrid = new Grid();
            hiddenNoticeGrid.Margin = new Thickness(20, 0);
            hiddenNoticeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            hiddenNoticeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            hiddenNoticeGrid.SetBinding(VisualElement.IsVisibleProperty, "SurveyResult.IsHidden");
            hiddenNoticeGrid.VerticalOptions = LayoutOptions.Center;

            var warningIcon = new SvgView();
            warningIcon.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
            warningIcon.SetValue(SvgView.ImageProperty, "WarningIcon.svg");
            warningIcon.ImageColor = (Color)FindStaticResource("WarningColor");
            warningIcon.SetValue(SvgView.SvgHeightProperty, 16);
            warningIcon.SetValue(SvgView.SvgWidthProperty, 16);
            warningIcon.VerticalOptions = LayoutOptions.Start;
            hiddenNoticeGrid.Children.Add(warningIcon);

            var hiddenNoticeLabel = new Label14();
            Grid.SetColumn(hiddenNoticeLabel, 1);
            hiddenNoticeLabel.Text = AppResources.SurveyResultsAreNotShared;
            hiddenNoticeLabel.TextColor = (Color)FindStaticResource("WarningColor");
            hiddenNoticeLabel.VerticalOptions = LayoutOptions.Start;
            hiddenNoticeLabel.VerticalTextAlignment = TextAlignment.Start;
            hiddenNoticeGrid.Children.Add(hiddenNoticeLabel);
            contentSection.Children.Add(hiddenNoticeGrid);

            var contentLabel = new Label14();
            contentLabel.Margin = new Thickness(20, 0);
            contentLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            contentLabel.SetBinding(VisualElement.IsVisibleProperty, "SurveyResult.HasContent");
            contentLabel.LineBreakMode = LineBreakMode.WordWrap;
            contentLabel.SetBinding(Label.TextProperty, "SurveyResult.Content");
            contentLabel.VerticalOptions = LayoutOptions.Center;
            contentSection.Children.Add(contentLabel);

            var gallery = new GalleryControl();
            gallery.Margin = new Thickness(20, 0, 30, 0);
            gallery.HorizontalOptions = LayoutOptions.FillAndExpand;
            gallery.SetValue(GalleryControl.IsEditableProperty, false);
            gallery.SetBinding(VisualElement.IsVisibleProperty, "SurveyResult.HasGallery");
            gallery.SetBinding(GalleryControl.ItemsSourceProperty, "SurveyResult.Images");
            contentSection.Children.Add(gallery);

            attachmentRepeater.Margin = new Thickness(20, 0, 20, 0);
            attachmentRepeater.HorizontalOptions = LayoutOptions.FillAndExpand;
            attachmentRepeater.SetBinding(VisualElement.IsVisibleProperty, "SurveyResult.HasAttachment");
            attachmentRepeater.SetBinding(RepeaterView.ItemSelectCommandProperty, "AttachmentCommand");
            attachmentRepeater.SetValue(RepeaterView.ItemSpacingProperty, 10d);
            attachmentRepeater.SetBinding(RepeaterView.ItemsSourceProperty, "SurveyResult.Attachments");
            var attachmentTemplateLoader = new jm();
            var attachmentTemplate = new DataTemplate(attachmentTemplateLoader.LoadDataTemplate);
            attachmentTemplateLoader.parentValues = new object[]
            {
                attachmentTemplate, attachmentRepeater, contentSection, frameContent, frame, mainLayout, scrollView, this
            };
            attachmentTemplateLoader.root = this;
            attachmentRepeater.SetValue(RepeaterView.ItemTemplateProperty, attachmentTemplate);
            contentSection.Children.Add(attachmentRepeater);
            frameContent.Children.Add(contentSection);

            var separator = new BoxView();
            separator.BackgroundColor = (Color)FindStaticResource("SeparatorColor");
            separator.HeightRequest = 1;
            separator.HorizontalOptions = LayoutOptions.FillAndExpand;
            frameContent.Children.Add(separator);

            questionsLayout.Margin = new Thickness(0, -10, 0, 0);
            questionsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "SurveyResult.Questions");
            questionsLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            questionsLayout.Spacing = 0;
            var questionTemplateLoader = new jn();
            var questionTemplate = new DataTemplate(questionTemplateLoader.LoadDataTemplate);
            questionTemplateLoader.parentValues = new object[]
            {
                questionTemplate, questionsLayout, frameContent, frame, mainLayout, scrollView, this
            };
            questionTemplateLoader.root = this;
            BindableLayout.SetItemTemplate(questionsLayout, questionTemplate);
            frameContent.Children.Add(questionsLayout);

            frame.Content = frameContent;
            mainLayout.Children.Add(frame);
            scrollView.Content = mainLayout;
            Content = scrollView;
        }

        /// <summary>
        /// Looks in the page's own resources first, then falls back to the application resources; a
        /// key missing from both makes the indexer throw.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
