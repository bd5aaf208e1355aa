/*
 * Contract for the app's remote API and its local cache: typed queries for dialogues, videos,
 * lessons, vocabulary, phrasal verbs, quizzes, recents and highlights, raw GET and POST helpers,
 * and cache operations keyed by string. Many query methods take a force flag that defaults to
 * false.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Quaterio.Shared.Dto;
using Quaterio.Shared.Model;

namespace Quaterio.Shared.Services
{
    public interface IQuaterioApiService
    {
        /// <summary>
        /// GetHighlight has two overloads: this one takes an optional week number, null by default,
        /// and the other takes a local DateTime.
        /// </summary>
        Task<HighLightedDialogues> GetHighlight(int? weekNumber = default, bool force = false);

        Task<IEnumerable<Dialogue>> GetDialoguesByGroup(int groupKey, bool force = false);

        Task<IEnumerable<Dialogue>> GetDialoguesForHighlights(string query, bool force = false);

        Task<Dialogue> GetDialogueByOrdinal(int ordinal, bool force = false);

        Task<DialogueDetails> GetFullDialogue(int ordinal, bool force = false);

        /// <summary>
        /// Takes many ordinals in one call and returns a map keyed by ordinal with a bool per key.
        /// </summary>
        Task<Dictionary<int, bool>> CheckFullDialogue(IEnumerable<int> ordinals);

        Task<IEnumerable<DialogueGroup>> GetViewGroups(bool force = false);

        Task<IEnumerable<VideoGroup>> GetVideoGroups(bool force = false);

        Task<IEnumerable<Video>> GetVideosByGroup(int groupKey, bool force = false);

        Task<Video> GetVideo(int ordinal, bool force = false);

        Task<IEnumerable<Dialogue>> SearchDialogues(string query);

        Task<IEnumerable<PhrasalVerb>> SearchPhrasalVerb(string query);

        Task<IEnumerable<Vocabulary>> SearchVocabulary(string query);

        Task<IEnumerable<Dialogue>> GetRandomDialogues(bool force = false);

        #region Raw

        /// <summary>
        /// Raw GET overloads accept the address as a string or as a Uri and return T; GetString
        /// returns a string instead.
        /// </summary>
        Task<T> Get<T>(string uri);

        Task<T> Get<T>(Uri uri);

        Task<string> GetString(Uri uri);

        Task<IEnumerable<Lesson>> GetRecents();

        Task InsertToRecents(Lesson recent);

        Task<ComprehensionQuiz> GetComprehensionQuiz(int key, int ordinal, bool force = false);

        Task<ComprehensionQuiz> GetVideoQuiz(int key, int ordinal, string quizId, bool force = false);

        Task<IEnumerable<string>> GetTags(string query);

        Task<IEnumerable<Vocabulary>> GetVocabulariesByExpression(string expression, bool force = false);

        Task<IEnumerable<Vocabulary>> GetVocabulariesByOrdinal(int ordinal);

        Task<IEnumerable<string>> GetRandomVocabularies(bool force = false);

        /// <summary>
        /// Paged listing by starting character; pageSize defaults to 20, the same default as
        /// GetPhrasalVerbs.
        /// </summary>
        Task<IEnumerable<string>> GetVocabularies(string startChar, int pageNumber, int pageSize = 20);

        Task<IEnumerable<PhrasalVerb>> GetPhrasalVerbsByVerb(string verb, bool force = false);

        Task<IEnumerable<string>> GetPhrasalVerbs(string startChar, int pageNumber, int pageSize = 20);

        Task<IEnumerable<string>> GetRandomPhrasalVerbs(bool force = false);

        #region Cache

        /// <summary>
        /// Unlike GetCachedOrDownload, this variant takes an Action&lt;T&gt; callback alongside the
        /// returned Task&lt;T&gt;, plus an optional absolute expiration.
        /// </summary>
        Task<T> GetCachedAndDownload<T>(string key, Func<Task<T>> download,
            Action<T> fasterResult, DateTimeOffset? absoluteExpiration = null);

        /// <summary>
        /// tryDownloadEverytime defaults to false.
        /// </summary>
        Task<T> GetCachedOrDownload<T>(string key, Func<Task<T>> download, bool tryDownloadEverytime = false);

        Task<T> GetCached<T>(string key);

        Task InsertIntoCache<T>(string key, T value);

        Task AddToSavedGroups(int groupKey);

        Task<List<int>> GetSavedGroups();

        #endregion Cache

        Task<IEnumerable<LessonDetail>> GetLessonDetails(int groupKey, bool force = false);

        Task<IEnumerable<LessonGroup>> GetLessonGroups(bool force = false);

        /// <summary>
        /// Takes a string key, as GetCached and InsertIntoCache do.
        /// </summary>
        Task Invalidate(string key);

        #endregion Raw

        Task<HighLightedDialogues> GetHighlight(DateTime localTime, bool force = false);

        Task<Setup> GetSetup();

        Task<ProblemReportResponse> Report(ProblemReportRequest request);

        /// <summary>
        /// Generic over both response and request types, with TResponse listed first.
        /// </summary>
        Task<TResponse> Post<TResponse, TRequest>(Uri uri, TRequest request);

    }
}
