/*
 * Loads one survey's results when the view model is built and exposes them for binding, along with
 * a command that opens an attachment's link. The constructor stores the id and service, then Init
 * builds the command and fetches the results through the base loader. SurveyResult is set only
 * when the service call succeeds.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Ixrolia.Core.ViewModel;
using Ixrolia.Entities;
using Ixrolia.Modules.Survey.Models;
using Xamarin.Essentials;

namespace Ixrolia.Modules.Survey
{
    /// <summary>
    /// A survey's results: each question's choices with their counts, or its comments.
    /// </summary>
    public class SurveyResultViewModel : BaseViewModel
    {
        readonly string SurveyExternalId;
        readonly ISurveyService Service;

        SurveyResultDto _surveyResult;
        public SurveyResultDto SurveyResult
        {
            get { return _surveyResult; }
            set { SetProperty(ref _surveyResult, value, nameof(SurveyResult)); }
        }

        public ICommand AttachmentCommand { get; set; }

        public SurveyResultViewModel(string surveyExternalId, ISurveyService service)
        {
            SurveyExternalId = surveyExternalId;
            Service = service;
            Init();
        }

        /// <summary>
        /// Init is async void and the constructor does not wait for it, so the constructor returns
        /// while SurveyResult is still null.
        /// </summary>
        public override async void Init()
        {
            InitCommands();
            await LoadInitData(true, GetSurveyResult);
        }

        protected override void InitCommands()
        {
            AttachmentCommand = new CustomCommand(async (e) =>
            {
                // Parameters that are not an AttachmentDto, or that have a null or empty Url, do
                // nothing; a malformed Url makes the Uri constructor throw.
                if (e is AttachmentDto attachment && !string.IsNullOrEmpty(attachment.Url))
                    await Launcher.OpenAsync(new Uri(attachment.Url));
            });
        }

        public async Task GetSurveyResult()
        {
            var result = await Service.GetSurveyResult(SurveyExternalId);
            await ControlServiceResult(result, true);

            // A failed call leaves the previous SurveyResult in place.
            if (result.Success)
                SurveyResult = result.Data;
        }
    }
}
