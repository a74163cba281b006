/*
 * Wraps the survey calls of the mobile service. Each method builds an ApiCallerBuilder for a
 * relative path, adds the fallback and retry policies, and starts the GET or POST inside Task.Run,
 * returning that task. The external id is joined into the path string as given. For example, an id
 * "abc" gives "surveys/abc/questions" or "surveys/abc/result".
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Ixrolia.Core.Service;
using Ixrolia.Modules.Survey.Models;

namespace Ixrolia.Modules.Survey
{
    public class SurveyService : BaseService, ISurveyService
    {
        /// <summary>
        /// This override supplies the base service's endpoint for every call below.
        /// </summary>
        protected override string END_POINT => "/mobile/ixrolia/service.aspx";

        /// <summary>
        /// All three values go as strings, with take and skip defaulting to 0. GetSurveys(true, 10,
        /// 20) sends isCompleted=True, take=10 and skip=20, because bool.ToString() capitalises.
        /// </summary>
        public Task<ServiceResult<List<SurveyDto>>> GetSurveys(bool isCompleted, int take = 0, int skip = 0)
            => Task.Run(() => new ApiCallerBuilder<List<SurveyDto>>("surveys", new ApiRequestHelper<List<SurveyDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync(new ApiParameter(nameof(isCompleted), isCompleted.ToString()), new ApiParameter(nameof(take), take.ToString()), new ApiParameter(nameof(skip), skip.ToString())));

        public Task<ServiceResult<SurveyDetailDto>> GetSurveyDetail(string externalId)
            => Task.Run(() => new ApiCallerBuilder<SurveyDetailDto>("surveys/" + externalId, new ApiRequestHelper<SurveyDetailDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        public Task<ServiceResult<List<SurveyQuestionDto>>> GetSurveyQuestions(string externalId)
            => Task.Run(() => new ApiCallerBuilder<List<SurveyQuestionDto>>("surveys/" + externalId + "/questions", new ApiRequestHelper<List<SurveyQuestionDto>>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());

        /// <summary>
        /// Each question goes as a SurveyResponseDto: its selected choices' ids and its comment.
        /// </summary>
        public Task<ServiceResult<object>> SaveSurveyResponse(string externalId, List<SurveyQuestionDto> questions)
        {
            // ToList runs the projection at once, before Task.Run, so the answers are read at call
            // time. A question whose Choices is null sends an empty id list rather than null, and
            // questions with no selection still send their comment.
            var responses = questions.Select(x => new SurveyResponseDto
            {
                QuestionExternalId = x.ExternalId,
                AnswersExternalIds = x.Choices?.Where(c => c.IsSelected).Select(c => c.ExternalId).ToList() ?? new List<string>(),
                Comment = x.Comment
            }).ToList();

            // The SurveyResponseDto list is the POST body, one entry per question in the order
            // given.
            return Task.Run(() => new ApiCallerBuilder<object>("surveys/" + externalId + "/responses", new ApiRequestHelper<object>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .PostAsync(responses));
        }

        /// <summary>
        /// Same GET pattern as the detail and questions calls, on the "/result" path.
        /// </summary>
        public Task<ServiceResult<SurveyResultDto>> GetSurveyResult(string externalId)
            => Task.Run(() => new ApiCallerBuilder<SurveyResultDto>("surveys/" + externalId + "/result", new ApiRequestHelper<SurveyResultDto>())
                                    .UseFallBackPolicy()
                                    .UseRetryPolicy()
                                    .GetAsync());
    }
}
