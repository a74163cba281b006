/*
 * Lists either completed or ongoing surveys, loaded page by page and grouped by month for display.
 * The constructor picks the empty-state texts from the completed flag and calls Init, which
 * creates the collections, registers LoadMore for pagination and fetches the first page. Each
 * fetch appends to DisplaySurveys and rebuilds GroupedSurveys from that full list, while a refresh
 * starts again from offset 0 and replaces the list. Tapping a survey opens its result or detail
 * page depending on its state.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using MvvmHelpers;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;
using Ixrolia.Converters;
using Ixrolia.Modules.Survey.Models;
using Ixrolia.Core.ViewModel;
using Ixrolia.Globalization;
using Ixrolia.Core.Interfaces;
using Ixrolia.CustomControls;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Survey
{

    public class SurveyListViewModel : BaseViewModel, IPaginationViewModel
    {
        readonly DateConverter DateConverter;
        /// <summary>
        /// Fixed at construction; selects which surveys the service returns and which date is used
        /// for ordering and grouping.
        /// </summary>
        readonly bool IsCompleted;

        string _notFoundTitleText;
        public string NotFoundTitleText
        {
            get { return _notFoundTitleText; }
            set
            {
                SetProperty(ref _notFoundTitleText, value, nameof(NotFoundTitleText));
            }
        }

        string _notFoundDetailText;
        public string NotFoundDetailText
        {
            get { return _notFoundDetailText; }
            set
            {
                SetProperty(ref _notFoundDetailText, value, nameof(NotFoundDetailText));
            }
        }

        ObservableRangeCollection<Grouping<string, SurveyDto>> _groupedSurveys;
        public ObservableRangeCollection<Grouping<string, SurveyDto>> GroupedSurveys
        {
            get { return _groupedSurveys; }
            set
            {
                SetProperty(ref _groupedSurveys, value, nameof(GroupedSurveys));
            }
        }

        /// <summary>
        /// Flat list of every survey loaded so far; its Count is the offset for the next page.
        /// </summary>
        List<SurveyDto> _displaySurveys;
        public List<SurveyDto> DisplaySurveys
        {
            get { return _displaySurveys; }
            set
            {

                SetProperty(ref _displaySurveys, value, nameof(DisplaySurveys));
            }
        }

        readonly ISurveyService Service;

        public ICommand SurveyDetailCommand { get; set; }
        public ICommand RefreshCommand { get; set; }
        public SurveyListViewModel(bool isCompleted, ISurveyService service)
        {

            Service = service;
            IsCompleted = isCompleted;
            DateConverter = new DateConverter();
            NotFoundTitleText = isCompleted ? AppResources.CompletedSurveyAbsence : AppResources.NoOngoingSurveys;
            NotFoundDetailText = isCompleted ? AppResources.NoSurveysCompleted : AppResources.NoSurveyCreated;
            Init();
        }

        public override async void Init()
        {
            InitCommands();
            // Created before the first fetch because GetSurveys reads DisplaySurveys.Count to
            // build its offset.
            DisplaySurveys = new List<SurveyDto>();
            GroupedSurveys = new ObservableRangeCollection<Grouping<string, SurveyDto>>();
            InitPagination();

            await LoadInitData(true, () => GetSurveys());
        }
        protected override void InitCommands()
        {
            SurveyDetailCommand = new CustomCommand(async (e) =>
            {
                if (e is SurveyDto survey)
                {
                    // Surveys already finished or answered by the user open the results page; all
                    // others open the detail page. A parameter that is not a SurveyDto does
                    // nothing.
                    if (survey.IsCompleted || survey.IsAnsweredBefore)
                        await NavigationManager.NavigateTo(new SurveyResultPage(survey.ExternalId));
                    else
                        await NavigationManager.NavigateTo(new SurveyDetailPage(survey.ExternalId));
                }
            });

            RefreshCommand = new Command(async () =>
            {
                // GetSurveys(true) starts as soon as the argument is evaluated, and
                // LoadRefreshData receives its running task.
                await LoadRefreshData(false, GetSurveys(true));
            });
        }

        public async Task LoadMore()
        {
            await GetSurveys();
        }

        public void InitPagination()
        {
            InitPagination(LoadMore, TakeCount);
        }


        /// <summary>
        /// Only clears the end flag; the offset resets because it comes from DisplaySurveys.Count.
        /// </summary>
        public void ResetPagination()
        {
            EndOfPage = false;
        }

        public async Task GetSurveys(bool shouldClearList = false)
        {
            // The skip value is the number already loaded, or 0 on refresh; with TakeCount 10 and
            // 23 surveys, calls skip 0, 10 and 20.
            var result = await Service.GetSurveys(IsCompleted, TakeCount, shouldClearList ? default : DisplaySurveys.Count);
            await ControlServiceResult(result, true);

            if (result.Success)
            {
                // A null or short page means nothing is left; in the example above the third call
                // returns 3 and sets EndOfPage.
                if (result.Data is null || result.Data.Count < TakeCount)
                    EndOfPage = true;
                // The old list is cleared only after a successful refresh, so a failed request
                // leaves the current items on screen.
                if (shouldClearList)
                {
                    ResetPagination();
                    DisplaySurveys.Clear();
                }

                if (result.Data is not null)
                {
                    DisplaySurveys.AddRange(result.Data);
                    // Regroups the whole accumulated list, ordering by EndDate for completed
                    // surveys and StartDate otherwise, with each group's key being that date
                    // formatted with the long-month format.
                    DisplaySurveys.ToGroupedListAndClear(GroupedSurveys, order => IsCompleted ? order.EndDate : order.StartDate, group => DateConverter.Convert(IsCompleted ? group.EndDate : group.StartDate, typeof(string), DateFormatType.LongMonth));
                }
            }
        }
    }
}
