/*
 * Builds the survey results screen entirely in code. The constructor creates SurveyResultViewModel
 * for the survey's external id and then lays out a header with the title, date range and
 * participant count, followed by a white frame holding the hidden-results notice, content,
 * gallery, attachments and one block per question. Every data binding is a path under SurveyResult
 * or to AttachmentCommand, resolved against the inherited BindingContext, so the view model must
 * expose both. Questions, choices and attachments are drawn by the nested template classes, whose
 * LoadDataTemplate methods are handed to DataTemplate as factories so that each item gets fresh
 * views.
 */
using System;
using Autofac;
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
        /// InitializeComponent sets this to the page itself; the question and attachment loaders
        /// also receive the page through their root fields.
        /// </summary>
        private BaseViewPage SurveyResultPageRoot;

        /// <summary>
        /// surveyExternalId identifies the survey whose results are shown, and it is only passed on
        /// to the view model.
        /// </summary>
        public SurveyResultPage(string surveyExternalId)
        {
            // Autofac's TypedParameter matches a constructor argument by its type, so the id
            // reaches the view model's string parameter whatever that parameter is named.
            InitViewModel<SurveyResultViewModel>(new TypedParameter(typeof(string), surveyExternalId));
            InitializeComponent();
        }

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
            var attachmentTemplateLoader = new AttachmentItemTemplate();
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
            var questionTemplateLoader = new QuestionResultTemplate();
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
            // Resources can be null on a page with no dictionary of its own, hence the null check.
            // For example, "DateConverter" is taken from the page if the page defines it,
            // otherwise from Application.Current.Resources.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            // This reads Application.Current, so the lookup needs a running application.
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds the block for each item of SurveyResult.Questions. InitializeComponent fills
        /// parentValues and root just after creating the instance and before setting the template
        /// on the layout.
        /// </summary>
        private sealed class QuestionResultTemplate
        {
            /// <summary>
            /// Ordered from the DataTemplate outward to the page, as assigned in
            /// InitializeComponent.
            /// </summary>
            internal object[] parentValues;
            /// <summary>
            /// The SurveyResultPage that created this loader.
            /// </summary>
            internal SurveyResultPage root;

            /// <summary>
            /// Builds the view for one question. The binding context must supply Index, Text,
            /// Choices, IsComment, Comment and ParticipantCount.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // This span comes before the AppResources.Question span, so the number is shown
                // ahead of that text.
                var indexSpan = new Span();
                // Index has no converter or format, so it shows as the plain integer text of the
                // question item's Index.
                indexSpan.SetBinding(Span.TextProperty, "Index");

                // The bottom margin of 25 sets the gap between the question text and the choices
                // grid below it.
                var questionText = new Label16Bold
                {
                    Margin = new Thickness(20, 0, 20, 25),
                    LineBreakMode = LineBreakMode.WordWrap,
                };
                // Word wrap on this label lets long question text take several lines, unlike the
                // choice labels, which truncate.
                questionText.SetBinding(Label.TextProperty, "Text");

                // The choices share a Grid cell with a transparent BoxView added after them, so it
                // is drawn on top and its tap recognizer takes touches before they reach the
                // choice rows.
                var choices = new StackLayout
                {
                    Margin = new Thickness(20, 0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Spacing = 25,
                };
                // Each item of the question's Choices becomes one row. The reverse converter below
                // is fetched with "as", so a resource that is not an IValueConverter gives a null
                // converter instead of throwing.
                choices.SetBinding(BindableLayout.ItemsSourceProperty, "Choices");
                // This is the inverse of the comment block's IsComment binding, so a question
                // shows either its choices or its comment, never both.
                choices.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsComment", converter: Application.Current.Resources["BoolToReverseConverter"] as IValueConverter));
                // Each choice row gets a fresh view from ChoiceResultTemplate, because the method
                // group is handed to DataTemplate as its factory.
                BindableLayout.SetItemTemplate(choices, new DataTemplate(new ChoiceResultTemplate().LoadDataTemplate));

                // The user's comment is left-aligned, and the answer count below it is
                // right-aligned.
                var commentText = new Label14
                {
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.WordWrap,
                };
                // A null comment shows "-" so the row keeps its height instead of collapsing.
                commentText.SetBinding(Label.TextProperty, new Binding("Comment") { TargetNullValue = "-" });

                // The colour is read once from the application resources instead of being set as a
                // dynamic resource, so a later change to DarkGray does not reach this label.
                var otherAnswers = new Label14Bold
                {
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = (Color)Application.Current.Resources["DarkGray"],
                };
                // AppResources.OtherAnswers is the format string and ParticipantCount is the value
                // placed into it, so the localized text must contain a matching placeholder.
                otherAnswers.SetBinding(Label.TextProperty,
                    new Binding("ParticipantCount", stringFormat: AppResources.OtherAnswers));

                // The comment block shares the 20-unit side margin of the choices, so both line up
                // under the question text.
                var comment = new StackLayout
                {
                    Margin = new Thickness(20, 0),
                    Children =
                    {
                        commentText,
                        otherAnswers,
                    }
                };
                // Bound to the question item's IsComment, so only comment questions show this
                // block.
                comment.SetBinding(VisualElement.IsVisibleProperty, "IsComment");

                // The header label, question text, choices grid, comment block and separator are
                // stacked with zero spacing, so only their margins set the gaps: 20 above the
                // header and 25 under the question text.
                return new StackLayout
                {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Children =
                    {
                        new Label12Bold
                        {
                            // The direct cast throws if the resource key is missing or the
                            // resource is not a Color.
                            TextColor = (Color)Application.Current.Resources["PrimaryColor"],

                            FormattedText = new FormattedString
                            {
                                Spans =
                                {
                                    indexSpan,
                                    new Span
                                    {
                                        Text = AppResources.Question
                                    }
                                }
                            },

                            Margin = new Thickness(20, 20, 20, 0),
                        },
                        questionText,
                        new Grid
                        {
                            Children =
                            {
                                choices,
                                new BoxView
                                {
                                    BackgroundColor = Color.Transparent,
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    Opacity = 0.2,
                                    VerticalOptions = LayoutOptions.FillAndExpand,
                                    GestureRecognizers =
                                    {
                                        new TapGestureRecognizer()
                                    }
                                },
                            },
                        },
                        comment,
                        new BoxView // Separator
                        {
                            Margin = new Thickness(0, 20, 0, 0),
                            BackgroundColor = (Color)Application.Current.Resources["SeparatorColor"],
                            HeightRequest = 1,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                        }
                    }
                };
            }
        }

        /// <summary>
        /// Unlike the other two loaders it has no parentValues or root fields; its rows reach the
        /// page through a FindAncestor binding instead. The row item must supply Text, IsSelected,
        /// ResultText, ProgressValue and ProgressColor.
        /// </summary>
        private sealed class ChoiceResultTemplate
        {
            /// <summary>
            /// Builds one result row as a two-column, two-row grid: choice text and result on
            /// top, a progress bar across both columns below. Any bindings without an explicit
            /// source resolve against the row's own item.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // The same converter is shared by both result labels, so they show only when
                // the page's SurveyResult.IsHidden is false. A missing resource key throws
                // here when the template loads.
                var hiddenConverter = (IValueConverter)Application.Current.Resources["BoolToReverseConverter"];
                // Visibility depends on page state, not on the row's item, so those bindings
                // search up the visual tree for the enclosing SurveyResultPage and read its
                // BindingContext.
                var pageSource = new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(SurveyResultPage));

                // Column 0 takes the remaining width and column 1 fits its content, and the two
                // rows are 5 units apart.
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    RowSpacing = 5
                };

                // Tail truncation keeps long choice text on one line in the star column, so it
                // never pushes the auto-sized result column off the row.
                var textLabel = new Label14
                {
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.TailTruncation,
                    VerticalOptions = LayoutOptions.Center
                };
                // Bound to the Text of the row's item.
                textLabel.SetBinding(Label.TextProperty, "Text");
                // No row or column is set, so the label sits in row 0, column 0.
                grid.Children.Add(textLabel);

                var resultLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.End,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.Center
                };
                // Column 1 is the Auto column, so its width follows the check mark, the number and
                // the percent sign.
                Grid.SetColumn(resultLayout, 1);

                var checkView = new SvgView
                {
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                checkView.SetValue(SvgView.FitTypeProperty, FitType.Vertical);
                // The check mark only appears when the row's IsSelected is true; otherwise the
                // result text still shows without it.
                checkView.SetValue(SvgView.ImageProperty, "SurveyCheck.svg");
                // Set as a dynamic resource, so the icon colour follows changes to PrimaryColor at
                // run time.
                checkView.SetDynamicResource(SvgView.ImageColorProperty, "PrimaryColor");
                checkView.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
                // The fixed 16 by 16 size keeps the icon the same whatever the source image's
                // size.
                checkView.SetValue(SvgView.SvgHeightProperty, 16);
                checkView.SetValue(SvgView.SvgWidthProperty, 16);
                // The check mark is added first, so it sits to the left of the number inside the
                // horizontal result layout.
                resultLayout.Children.Add(checkView);

                // The 5-unit left margin spaces the number from the check mark.
                var resultLabel = new Label14Bold
                {
                    Margin = new Thickness(5, 0, 0, 0)
                };
                // Only the number and the percent sign carry this binding; the check mark and the
                // progress bar have no IsHidden binding and are shown whatever its value.
                resultLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("BindingContext.SurveyResult.IsHidden", converter: hiddenConverter, source: pageSource));
                // The percent sign is a separate label, so ResultText is expected to hold only
                // the number.
                resultLabel.SetBinding(Label.TextProperty, "ResultText");
                // Set as a dynamic resource, like the icon colour, so it tracks changes to
                // DarkGray.
                resultLabel.SetDynamicResource(Label.TextColorProperty, "DarkGray");
                resultLayout.Children.Add(resultLabel);

                // Fixed text with no binding; its visibility alone decides whether it shows.
                var percentLabel = new Label14Bold
                {
                    Text = "%"
                };
                // This is the same binding as on resultLabel, so the number and the percent sign
                // appear and disappear together.
                percentLabel.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("BindingContext.SurveyResult.IsHidden", converter: hiddenConverter, source: pageSource));
                percentLabel.SetDynamicResource(Label.TextColorProperty, "DarkGray");
                resultLayout.Children.Add(percentLabel);

                // The position comes from the row and column set on each child, not from the order
                // in which they are added.
                grid.Children.Add(resultLayout);

                // The corner radius of 3 set below is half of this requested height of 6.
                var progressBar = new CustomProgressBar
                {
                    HeightRequest = 6,
                    VerticalOptions = LayoutOptions.End
                };
                // The bar goes in the second row and spans both columns, so it sits under both
                // the text and the result.
                Grid.SetRow(progressBar, 1);
                // A span of 2 covers both the star column and the Auto column.
                Grid.SetColumnSpan(progressBar, 2);
                progressBar.SetValue(CustomProgressBar.CornerRadiusProperty, new Thickness(3));
                // The value 40 is set directly and is not bound, so it is the same for every row.
                progressBar.SetValue(CustomProgressBar.HorizontalMarginProperty, 40);
                // ProgressValue and ProgressColor come from the row's item, so each choice
                // carries its own share and colour.
                progressBar.SetBinding(CustomProgressBar.ProgressProperty, "ProgressValue");
                // Bound to the row's item, so each choice can carry its own colour.
                progressBar.SetBinding(CustomProgressBar.ProgressColorProperty, "ProgressColor");
                grid.Children.Add(progressBar);

                // The grid is the row's root view; BindableLayout sets its BindingContext to the
                // choice item, and the bindings without a source resolve against that.
                return grid;
            }
        }

        /// <summary>
        /// One attachment row: the file's icon and name; a tap runs the page's AttachmentCommand.
        /// </summary>
        private sealed class AttachmentItemTemplate
        {
            /// <summary>
            /// Ordered from the DataTemplate outward to the page, as assigned in
            /// InitializeComponent.
            /// </summary>
            internal object[] parentValues;
            /// <summary>
            /// The SurveyResultPage that created this loader.
            /// </summary>
            internal SurveyResultPage root;

            /// <summary>
            /// Each call builds new views, and FileIcon and FileName are read from the attachment
            /// item bound to the row.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // IsDefaultColor is set to true, unlike the participant icon, which sets it to
                // false and applies a PrimaryColor tint.
                var icon = new SvgView { IsDefaultColor = true, SvgHeight = 30, SvgWidth = 25, Margin = new Thickness(5, 0), VerticalOptions = LayoutOptions.Center };
                icon.SetBinding(SvgView.ImageProperty, "FileIcon");
                var name = new Label14 { Margin = new Thickness(0, 0, 5, 0), VerticalOptions = LayoutOptions.Center };
                name.SetBinding(Label.TextProperty, "FileName");

                // Each row has no shadow and a 15-unit padding; its border colour is a hex
                // literal, not a resource, so it does not follow the resource colours.
                return new Frame
                {
                    Padding = 15,
                    BorderColor = Color.FromHex("#E3E3E3"),
                    HasShadow = false,
                    Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, name } }
                };
            }
        }
    }
}
