/*
 * Declares asynchronous survey operations keyed by external id: listing by completion, reading
 * details, questions and results, and saving answers.
 */
using Ixrolia.Core.Service;
using Ixrolia.Modules.Survey.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ixrolia.Modules.Survey
{
    public interface ISurveyService
    {
        Task<ServiceResult<List<SurveyDto>>> GetSurveys(bool isCompleted, int take = 0, int skip = 0);
        Task<ServiceResult<SurveyDetailDto>> GetSurveyDetail(string externalId);
        Task<ServiceResult<List<SurveyQuestionDto>>> GetSurveyQuestions(string externalId);
        /// <summary>
        /// Answers are saved as the same SurveyQuestionDto list type that GetSurveyQuestions
        /// returns.
        /// </summary>
        Task<ServiceResult<object>> SaveSurveyResponse(string externalId, List<SurveyQuestionDto> questions);
        Task<ServiceResult<SurveyResultDto>> GetSurveyResult(string externalId);
    }
}
