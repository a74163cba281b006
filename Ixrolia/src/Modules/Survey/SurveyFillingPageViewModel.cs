/*
 * Runs a paged survey where each question is one carousel tab, and saves the answers after the
 * last one. The constructor calls Init, which loads the survey detail and questions together and
 * then sets up progress and the button label. NextCommand and BackCommand move SelectedTabIndex
 * one step at a time and recompute CurrentProgressValue from the per-question share kept in
 * ProgressValue. A successful save on the last question rearranges the current tab's navigation
 * stack and signals the dashboard to refresh its feeds.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmHelpers;
using Ixrolia.DependencyServices;
using Ixrolia.Modules.Dashboard;
using Ixrolia.Utility;
using Xamarin.Forms;
using System.Linq;
using System.Collections.Generic;
using Ixrolia.Modules.Survey.Models;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Helper;
using Ixrolia.CustomControls;

namespace Ixrolia.Modules.Survey
{
    public class SurveyFillingPageViewModel : BaseViewModel
    {
        readonly string SurveyExternalId;
        double _currentProgressValue;
        /// <summary>
        /// Progress share of one question, set once the questions are loaded; stays 0 if the survey
        /// has none.
        /// </summary>
        double ProgressValue{set;get;}
        public double CurrentProgressValue
        {
            get { return _currentProgressValue; }
            set
            {

                SetProperty(ref _currentProgressValue, value, nameof(CurrentProgressValue));
            }
        }
        SurveyDetailDto _surveyDetail;
        public SurveyDetailDto SurveyDetail
        {
            get { return _surveyDetail; }
            set
            {

                SetProperty(ref _surveyDetail, value, nameof(SurveyDetail));
            }
        }


        ObservableRangeCollection<SurveyQuestionDto> _questions;
        public ObservableRangeCollection<SurveyQuestionDto> Questions
        {
            get { return _questions; }
            set
            {

                SetProperty(ref _questions, value, nameof(Questions));
            }
        }

        int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {

                SetProperty(ref _selectedTabIndex, value, nameof(SelectedTabIndex));
            }
        }


        string _nextButtonText;
        public string NextButtonText
        {
            get { return _nextButtonText; }
            set
            {
                SetProperty(ref _nextButtonText, value, nameof(NextButtonText));
            }
        }

        readonly ISurveyService Service;

        public ICommand NextCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand GoBackCommand { get; set; }
        public SurveyFillingPageViewModel(string surveyExternalId, ISurveyService service)
        {
            Service = service;
            SurveyExternalId = surveyExternalId;

            Questions = new ObservableRangeCollection<SurveyQuestionDto>();
            Init();
        }

        public override async void Init()
        {
            InitCommands();
           
            // Both loaders are passed together, so Questions is only read below once this await
            // finishes.
            await LoadInitData(true, GetSurveyDetail, GetSurveyQuestions);

           // Guards the division; with 4 questions ProgressValue is 0.25 and the first tab shows
           // 0.25.
           if(Questions.Any())
            {
                ProgressValue = (double)1 / Questions.Count;
                CurrentProgressValue = ProgressValue * (SelectedTabIndex + 1);
                SetNextButtonText();
            }
        }


        protected override void InitCommands()
        {
            NextCommand = new CustomCommand(async () =>
            {
                // Validation runs only when the index points at a real question; an invalid answer
                // stops here, with no save or move.
                if (Questions.Count > SelectedTabIndex)
                {
                    var currentQuestion = Questions[SelectedTabIndex];
                    if (!currentQuestion.IsValid()) return;
                }
                // On the last question the answers are saved instead of advancing, and the next
                // check is then false, so the index stays put.
                if (SelectedTabIndex + 1 == Questions.Count)
                {
                    await LoadPartialData(true, SaveSurvey);
                
                }
                if (SelectedTabIndex + 1 < Questions.Count)
                {
                    SelectedTabIndex++;
                    
                    CurrentProgressValue = ProgressValue * (SelectedTabIndex + 1);
                }

                // On iOS the PanCardView carousel, which must be the second child of the page's
                // root Grid, is given a back-view depth of 2 and redrawn after each index change.
                if (Device.RuntimePlatform == Device.iOS &&
                      NavigationManager.GetCurrentPage() is SurveyFillingPage currentPage &&
                      currentPage.Content is Grid mainGrid &&
                      mainGrid.Children[1] is PanCardView.CarouselView panCardCarousel)
                {
                    panCardCarousel.BackViewsDepth = 2;
                    panCardCarousel.ForceRedrawViews();

                }
                SetNextButtonText();
            });

            // On the first question, Back leaves the page instead of moving the index below 0.
            BackCommand = new CustomCommand(() =>
            {
                if (SelectedTabIndex > 0)
                {
                    SelectedTabIndex--;

                    CurrentProgressValue = ProgressValue * (SelectedTabIndex + 1);
                }
                else
                {
                    NavigationManager.GoBack();
                }
                if (Device.RuntimePlatform == Device.iOS && NavigationManager.GetCurrentPage() is SurveyFillingPage currentPage &&
                      currentPage.Content is Grid mainGrid &&
                      mainGrid.Children[1] is PanCardView.CarouselView panCardCarousel)
                {
                    panCardCarousel.BackViewsDepth = 2;                    
                    panCardCarousel.ForceRedrawViews();

                }
                SetNextButtonText();
            });
            GoBackCommand = new CustomCommand(() =>
            {
                NavigationManager.GoBack();
            });
        }

        /// <summary>
        /// Shows Save on the last question and Proceed elsewhere; with 3 questions, index 2 gives
        /// Save.
        /// </summary>
        void SetNextButtonText()
        {
            if (SelectedTabIndex + 1 == Questions.Count)
                NextButtonText = AppResources.Save;
            else
                NextButtonText = Questions.Count == SelectedTabIndex + 1 ? AppResources.Save : AppResources.Proceed;
        }


        public async Task GetSurveyDetail()
        {
            var result = await Service.GetSurveyDetail(SurveyExternalId);
            await ControlServiceResult(result, true);

            if (result.Success)
            {
                SurveyDetail = result.Data;
            }


        }

        /// <summary>
        /// Appends to the existing collection, so a second call would duplicate the questions.
        /// </summary>
        public async Task GetSurveyQuestions()
        {
            var result = await Service.GetSurveyQuestions(SurveyExternalId);
            await ControlServiceResult(result, true);

            if (result.Success && result.Data != null)
            {
                Questions.AddRange(result.Data);
            }

        }
        public async Task SaveSurvey()
        {
            // Sends every question in its current order, answers included.
            var result = await Service.SaveSurveyResponse(SurveyExternalId, Questions.ToList());
            await ControlServiceResult(result);
            if (result.Success)
            {
                // Navigation is only rearranged when the app's main page is the custom tabbed page
                // and its selected tab is a custom navigation page.
                if (Application.Current.MainPage is CustomTabbedPage tabPage && tabPage.CurrentPage is CustomNavigationPage navPage)
                {
                    if (navPage.RootPage is DashboardPage)
                    {
                        await navPage.Navigation.PopToRootAsync();
                    }
                    else
                    {
                        // The results list is pushed first, then entries 3, 2 and 1 are removed
                        // from the top down so each index still points at the intended page: a
                        // stack [root, A, B, C] becomes [root, A, B, C, SurveyPage] and then
                        // [root, SurveyPage]. The stack needs at least four pages before the push.
                        await navPage.Navigation.PushAsync(new SurveyPage());
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[3]);
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[2]);
                        navPage.Navigation.RemovePage(navPage.Navigation.NavigationStack[1]);
                    }

                    Event.Send(EventType.DashboardRefreshFeeds);
                }
                // Tracked on every successful save, even when no navigation took place.
                AnalyticsHelper.TrackAppEvent(EventCategory.SurveySave);
            }
            else
            {
                DialogManager.ShowToast(AppResources.SurveyCanNotBeSaved, TimeSpan.FromSeconds(3), ToastType.Information);
            }
        }
    }

}
