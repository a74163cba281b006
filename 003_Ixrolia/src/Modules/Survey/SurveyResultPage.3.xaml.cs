using Ixrolia.CustomControls;
using Ixrolia.Globalization;
using Xamarin.Forms;

namespace Ixrolia.Modules.Survey
{
    public partial class SurveyResultPage
    {
        private sealed partial class QuestionResultTemplate
        {
            /// <summary>
            /// Builds the view for one question. The binding context must supply Index, Text,
            /// Choices, IsComment, Comment and ParticipantCount.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // This span comes before the AppResources.Question span, so the number is shown
                // ahead of that text.
                var indexSpan = new Span();
                indexSpan.SetBinding(Span.TextProperty, "Index");

                var questionText = new Label16Bold
                {
                    Margin = new Thickness(20, 0, 20, 25),
                    LineBreakMode = LineBreakMode.WordWrap,
                };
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
                choices.SetBinding(BindableLayout.ItemsSourceProperty, "Choices");
                // This is the inverse of the comment block's IsComment binding, so a question
                // shows either its choices or its comment, never both.
                choices.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsComment", converter: Application.Current.Resources["BoolToReverseConverter"] as IValueConverter));
                // Each choice row gets a fresh view from ChoiceResultTemplate, because the method
                // group is handed to DataTemplate as its factory.
                BindableLayout.SetItemTemplate(choices, new DataTemplate(new ChoiceResultTemplate().LoadDataTemplate));

                var commentText = new Label14
                {
                    HorizontalOptions = LayoutOptions.Start,
                    LineBreakMode = LineBreakMode.WordWrap,
                };
                // A null comment shows "-" so the row keeps its height instead of collapsing.
                commentText.SetBinding(Label.TextProperty, new Binding("Comment") { TargetNullValue = "-" });

                var otherAnswers = new Label14Bold
                {
                    HorizontalOptions = LayoutOptions.End,
                    TextColor = (Color)Application.Current.Resources["DarkGray"],
                };
                // AppResources.OtherAnswers is the format string and ParticipantCount is the value
                // placed into it, so the localized text must contain a matching placeholder.
                otherAnswers.SetBinding(Label.TextProperty,
                    new Binding("ParticipantCount", stringFormat: AppResources.OtherAnswers));

                var comment = new StackLayout
                {
                    Margin = new Thickness(20, 0),
                    Children =
                    {
                        commentText,
                        otherAnswers,
                    }
                };
                comment.SetBinding(VisualElement.IsVisibleProperty, "IsComment");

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
    }
}
