// The stand-in of the mobileapi's surveys: each site's surveys with their questions and choices, the answers each user
// gave (one response per user and survey), and the results counted from those answers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ApiServer
{
    /// <summary>
    /// The app's QuestionType; sent as numbers, seeded by name or number.
    /// </summary>
    public enum QuestionType
    {
        Radio = 1,
        Checkbox = 2,
        Comment = 3
    }

    public class ChoiceRecord
    {
        public string Guid { get; set; }
        public string Text { get; set; }
    }

    public class QuestionRecord
    {
        public string Guid { get; set; }
        public string Text { get; set; }
        public QuestionType Type { get; set; }
        public bool IsRequired { get; set; }
        public List<ChoiceRecord> Choices { get; set; } = new List<ChoiceRecord>();
    }

    public class SurveyRecord
    {
        public string Guid { get; set; }
        public int SiteId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// The results are not shared: a user sees only their own answers, no counts.
        /// </summary>
        public bool IsHidden { get; set; }
        public List<QuestionRecord> Questions { get; set; } = new List<QuestionRecord>();
        public List<ImageResult> Images { get; set; } = new List<ImageResult>();
        public List<AttachmentResult> Attachments { get; set; } = new List<AttachmentResult>();
    }

    /// <summary>
    /// One answer of a response; also the app's SurveyResponseDto as it is posted.
    /// </summary>
    public class AnswerRecord
    {
        public string QuestionExternalId { get; set; }
        public List<string> AnswersExternalIds { get; set; } = new List<string>();
        public string Comment { get; set; }
    }

    public class ResponseRecord
    {
        public int UserId { get; set; }
        public string SurveyGuid { get; set; }
        public List<AnswerRecord> Answers { get; set; } = new List<AnswerRecord>();
    }


    public record AttachmentResult(string FileName, string Url);

    /// <summary>
    /// SurveyDto, SurveyDetailDto, SurveyQuestionDto (+ SurveyChoiceDto) and SurveyResultDto (+ question and choice results) as the app reads them.
    /// </summary>
    public record SurveyResult(string ExternalId, string Title, bool IsHidden, int ParticipantCount, bool IsAnsweredBefore, bool IsCompleted,
        DateTime StartDate, DateTime? EndDate);

    public record SurveyDetailResult(string ExternalId, string Title, string Content, DateTime StartDate, DateTime? EndDate,
        bool IsAnsweredBefore, bool IsCompleted);

    public record QuestionResult(string ExternalId, int Index, string Text, QuestionType Type, bool IsRequired, List<ChoiceResult> Choices);

    public record ChoiceResult(string ExternalId, string Text);

    public record SurveyResultResult(string ExternalId, string Title, string Content, DateTime StartDate, DateTime? EndDate, bool IsHidden,
        int ParticipantCount, List<QuestionResultResult> Questions, List<ImageResult> Images, List<AttachmentResult> Attachments);

    public record QuestionResultResult(string ExternalId, int Index, string Text, QuestionType Type, int ParticipantCount, string Comment,
        List<ChoiceResultResult> Choices);

    public record ChoiceResultResult(string ExternalId, string Text, int TotalCount, int ParticipantCount, bool IsSelected);

    public class SurveyState
    {
        public List<SurveyRecord> Surveys { get; set; } = new List<SurveyRecord>();
        public List<ResponseRecord> Responses { get; set; } = new List<ResponseRecord>();

        public readonly object Gate = new object();

        public static SurveyState Load(string seedPath)
        {
            var options = new JsonSerializerOptions(JsonSerializerDefaults.Web) { Converters = { new JsonStringEnumConverter() } };
            return JsonSerializer.Deserialize<SurveyState>(File.ReadAllText(seedPath), options) ?? throw new InvalidDataException("Empty seed: " + seedPath);
        }

        public ResponseRecord ResponseOf(SurveyRecord survey, int userId) => Responses.FirstOrDefault(r => r.SurveyGuid == survey.Guid && r.UserId == userId);

        public List<ResponseRecord> ResponsesOf(SurveyRecord survey) => Responses.Where(r => r.SurveyGuid == survey.Guid).ToList();

        /// <summary>
        /// Closed for the user once it has ended or once they have answered it.
        /// </summary>
        public bool IsCompletedFor(SurveyRecord survey, int userId) =>
            (survey.EndDate.HasValue && survey.EndDate.Value <= DateTime.UtcNow) || ResponseOf(survey, userId) != null;
    }

    public static class SurveyApi
    {
        public static void Map(RouteGroupBuilder mobileApi, SurveyState surveys)
        {
            mobileApi.MapGet("/surveys", (HttpContext http, ApiState state, bool isCompleted, int take = 0, int skip = 0) =>
                WithSite(http, state, (user, siteId) =>
                {
                    lock (surveys.Gate)
                    {
                        var list = surveys.Surveys.Where(s => s.SiteId == siteId && surveys.IsCompletedFor(s, user.Id) == isCompleted)
                            .OrderByDescending(s => s.StartDate).Skip(skip);
                        return Results.Json((take > 0 ? list.Take(take) : list).Select(s => new SurveyResult(s.Guid, s.Title, s.IsHidden,
                            surveys.ResponsesOf(s).Count, surveys.ResponseOf(s, user.Id) != null, surveys.IsCompletedFor(s, user.Id),
                            s.StartDate, s.EndDate)).ToList());
                    }
                })).RequireBearer();

            mobileApi.MapGet("/surveys/{id}", (HttpContext http, ApiState state, string id) =>
                WithSurvey(http, state, surveys, id, (user, s) => Results.Json(new SurveyDetailResult(s.Guid, s.Title, s.Content, s.StartDate,
                    s.EndDate, surveys.ResponseOf(s, user.Id) != null, surveys.IsCompletedFor(s, user.Id))))).RequireBearer();

            mobileApi.MapGet("/surveys/{id}/questions", (HttpContext http, ApiState state, string id) =>
                WithSurvey(http, state, surveys, id, (user, s) => Results.Json(s.Questions.Select((q, i) => new QuestionResult(q.Guid, i + 1, q.Text,
                    q.Type, q.IsRequired, q.Choices.Select(c => new ChoiceResult(c.Guid, c.Text)).ToList())).ToList()))).RequireBearer();

            mobileApi.MapPost("/surveys/{id}/responses", (HttpContext http, ApiState state, string id, List<AnswerRecord> answers) =>
                WithSurvey(http, state, surveys, id, (user, s) =>
                {
                    if (surveys.IsCompletedFor(s, user.Id))
                        return Results.Conflict(new ErrorResult(surveys.ResponseOf(s, user.Id) != null
                            ? "You have already answered this survey." : "This survey has ended."));
                    var error = CheckAnswers(s, answers ?? new List<AnswerRecord>());
                    if (error != null)
                        return Results.BadRequest(new ErrorResult(error));
                    surveys.Responses.Add(new ResponseRecord { UserId = user.Id, SurveyGuid = s.Guid, Answers = answers });
                    return Results.Json(new { });
                })).RequireBearer();

            mobileApi.MapGet("/surveys/{id}/result", (HttpContext http, ApiState state, string id) =>
                WithSurvey(http, state, surveys, id, (user, s) => Results.Json(ResultOf(surveys, s, user.Id)))).RequireBearer();
        }

        /// <summary>
        /// Every required question answered; choices only of their question, one for a radio question.
        /// </summary>
        static string CheckAnswers(SurveyRecord survey, List<AnswerRecord> answers)
        {
            foreach (var question in survey.Questions)
            {
                var answer = answers.FirstOrDefault(a => a.QuestionExternalId == question.Guid);
                var choiceIds = answer?.AnswersExternalIds ?? new List<string>();
                if (choiceIds.Any(c => question.Choices.All(x => x.Guid != c)) || (question.Type == QuestionType.Radio && choiceIds.Count > 1))
                    return "The answer to \"" + question.Text + "\" is not one of its choices.";
                var isAnswered = question.Type == QuestionType.Comment ? !string.IsNullOrWhiteSpace(answer?.Comment) : choiceIds.Any();
                if (question.IsRequired && !isAnswered)
                    return "\"" + question.Text + "\" must be answered.";
            }
            return answers.Any(a => survey.Questions.All(q => q.Guid != a.QuestionExternalId)) ? "An answer is for a question of another survey." : null;
        }

        /// <summary>
        /// Per choice: how many answered the question and how many chose it; for a comment question the user's own
        /// comment and how many others commented. A hidden survey's counts are not shared.
        /// </summary>
        static SurveyResultResult ResultOf(SurveyState surveys, SurveyRecord s, int userId)
        {
            var responses = surveys.ResponsesOf(s);
            var own = surveys.ResponseOf(s, userId);
            int Shared(int count) => s.IsHidden ? 0 : count;

            var questions = s.Questions.Select((q, i) =>
            {
                var answers = responses.Select(r => r.Answers.FirstOrDefault(a => a.QuestionExternalId == q.Guid)).Where(a => a != null).ToList();
                var ownAnswer = own?.Answers.FirstOrDefault(a => a.QuestionExternalId == q.Guid);
                if (q.Type == QuestionType.Comment)
                {
                    var others = responses.Where(r => r != own).Count(r => r.Answers.Any(a => a.QuestionExternalId == q.Guid && !string.IsNullOrWhiteSpace(a.Comment)));
                    return new QuestionResultResult(q.Guid, i + 1, q.Text, q.Type, Shared(others), ownAnswer?.Comment, new List<ChoiceResultResult>());
                }
                var total = answers.Count(a => a.AnswersExternalIds.Any());
                return new QuestionResultResult(q.Guid, i + 1, q.Text, q.Type, Shared(total), null, q.Choices.Select(c => new ChoiceResultResult(c.Guid,
                    c.Text, Shared(total), Shared(answers.Count(a => a.AnswersExternalIds.Contains(c.Guid))),
                    ownAnswer?.AnswersExternalIds.Contains(c.Guid) == true)).ToList());
            }).ToList();

            return new SurveyResultResult(s.Guid, s.Title, s.Content, s.StartDate, s.EndDate, s.IsHidden, Shared(responses.Count), questions,
                s.Images, s.Attachments);
        }

        /// <summary>
        /// The site is the one the app sends in its SiteId header; the user must have an active profile there.
        /// </summary>
        static IResult WithSite(HttpContext http, ApiState state, Func<UserRecord, int, IResult> handle)
        {
            var user = http.CurrentUser();
            bool isMember;
            int.TryParse(http.Request.Headers["SiteId"].ToString(), out var siteId);
            lock (state.Gate)
                isMember = state.ActiveProfilesOf(user.Id).Any(p => p.SiteId == siteId);
            if (!isMember)
                return Results.Json(new ErrorResult("You are not a resident of this site."), statusCode: StatusCodes.Status403Forbidden);
            return handle(user, siteId);
        }

        static IResult WithSurvey(HttpContext http, ApiState state, SurveyState surveys, string id, Func<UserRecord, SurveyRecord, IResult> handle) =>
            WithSite(http, state, (user, siteId) =>
            {
                lock (surveys.Gate)
                {
                    var survey = surveys.Surveys.FirstOrDefault(s => s.SiteId == siteId && string.Equals(s.Guid, id, StringComparison.OrdinalIgnoreCase));
                    return survey == null ? Results.NotFound(new ErrorResult("The survey was not found.")) : handle(user, survey);
                }
            });
    }
}
