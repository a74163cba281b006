/*
 * Loads one survey's detail by its external id and offers two ways on: filling the survey in or
 * viewing its results. The constructor stores the id and the service and then calls Init, which
 * builds both commands and then loads the detail through LoadInitData.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Modules.Survey.Models;
using Ixrolia.Utility;

namespace Ixrolia.Modules.Survey
{
    /// <summary>
    /// A survey's introduction: an open survey is filled from here, an answered or completed one
    /// shows its results.
    /// </summary>
    public partial class SurveyDetailPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor; the service call and both commands use it.
        /// </summary>
        readonly string SurveyExternalId;
        readonly ISurveyService Service;

        SurveyDetailDto _surveyDetail;
        public SurveyDetailDto SurveyDetail
        {
            get { return _surveyDetail; }
            set { SetProperty(ref _surveyDetail, value, nameof(SurveyDetail)); }
        }

        public ICommand ParticipateCommand { get; set; }
        public ICommand ViewResultCommand { get; set; }

        public SurveyDetailPageViewModel(string surveyExternalId, ISurveyService service)
        {
            SurveyExternalId = surveyExternalId;
            Service = service;
            Init();
        }

        public override async void Init()
        {
            // The commands are built before the load is awaited, so they already exist while the
            // detail is still loading.
            InitCommands();
            await LoadInitData(true, GetSurveyDetail);
        }

        protected override void InitCommands()
        {
            ParticipateCommand = new CustomCommand(() => OpenFillingPage());
            ViewResultCommand = new CustomCommand(async () => await NavigationManager.NavigateTo(new SurveyResultPage(SurveyExternalId)));
        }

        /// <summary>
        /// Pushes SurveyFillingPage; written in SurveyDetailPageViewModel.Filling.cs, which joins
        /// the build with that page.
        /// </summary>
        partial void OpenFillingPage();

        public async Task GetSurveyDetail()
        {
            var result = await Service.GetSurveyDetail(SurveyExternalId);
            // The result is passed to ControlServiceResult before Success is checked.
            await ControlServiceResult(result, true);

            // On failure SurveyDetail keeps its previous value, which is null on the first load.
            if (result.Success)
                SurveyDetail = result.Data;
        }
    }
}
