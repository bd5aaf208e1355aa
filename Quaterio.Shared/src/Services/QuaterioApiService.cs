/*
 * Wraps a JSON web API behind an Akavache blob cache so that lesson, dialogue, video, vocabulary
 * and quiz data can still be read while offline. Most public getters work the same way. They build
 * a URL from one of the static endpoint properties and, when force is set, first invalidate that
 * URL's cache entry. They then pass the URL and a download delegate to GetCachedOrDownload, which
 * uses the URL itself as the cache key. Get, GetString and Post return null or default instead of
 * throwing on failure, and neither cache helper writes a null download over a cached copy. Quiz
 * data arrives as script text, which GetQuiz parses line by line; recents and saved groups are
 * lists kept in the same cache under fixed keys.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Akavache;
using Quaterio.Shared.Dto;
using Quaterio.Shared.Model;
using Quaterio.Shared.Tools;
using Newtonsoft.Json;

namespace Quaterio.Shared.Services
{
    public class QuaterioApiService : IQuaterioApiService
    {
        /// <summary>
        /// Shared by every request; the constructor sets its Accept header to JSON once, so each
        /// GET and POST asks for JSON.
        /// </summary>
        private HttpClient client;
        /// <summary>
        /// Keys in this cache are either full request URLs or the fixed RecentsKey and
        /// SavedGroupsKey values.
        /// </summary>
        private IBlobCache cache;
        /// <summary>
        /// GetCachedOrDownload and GetSetup consult this to decide whether a download is attempted
        /// at all.
        /// </summary>
        private IInternetConnectionService _internetConnection;
        #region Endpoints
        /// <summary>
        /// ServerAddress.Get is called on every read, and each endpoint property in this region
        /// appends a path to the value it returns.
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                return ServerAddress.Get($@"https://lessons-legacy.example/api/", "api");
            }
        }
        public static string ViewgroupUrl
        {
            get { return BaseUrl + "viewgroup"; }
        }
        public static string VideogroupUrl
        {
            get { return BaseUrl + "videogroup"; }
        }
        public static string VideosByGroupBaseUrl
        {
            get { return BaseUrl + "videos"; }
        }
        public static string VideoBaseUrl
        {
            get { return BaseUrl + "video"; }
        }
        public static string HighlightBaseUrl
        {
            get { return BaseUrl + "highlight"; }
        }

        public static string DialoguesByGroupBaseUrl
        {
            get { return BaseUrl + "dialogue"; }
        }
        public static string DialogueByOrdinal
        {
            get { return BaseUrl + "dialoguebyordinal"; }
        }
        public static string FullDialogueBaseUrl
        {
            get { return BaseUrl + "fulldialogue"; }
        }

        /// <summary>
        /// Ends in a query parameter, so callers append the search text directly after it.
        /// </summary>
        public static string SearchBaseUrl
        {
            get { return BaseUrl + "searchdialogue?query="; }
        }
        public static string TagsBaseUrl
        {
            get { return BaseUrl + "tags?query="; }
        }

        /// <summary>
        /// This key and SavedGroupsKey name cache entries that the service itself maintains, not
        /// server endpoints.
        /// </summary>
        public static string RecentsKey
        {
            get { return "recents"; }
        }

        public static string SavedGroupsKey
        {
            get { return "savedGroups"; }
        }

        public static string VocabularyBaseUrl { get { return BaseUrl + "vocabulary"; } }
        public static string DialogueForHighlightsBaseUrl { get { return BaseUrl + "dialogueforhighlights?query="; } }
        public static string PhrasalVerbBaseUrl { get { return BaseUrl + "phrasalverb"; } }
        public static string SearchPhrasalVerbBaseUrl { get { return BaseUrl + "searchphrasalverb?query="; } }
        public static string SearchVocabularyBaseUrl { get { return BaseUrl + "searchvocabulary?query="; } }

        /// <summary>
        /// Caps the list written by InsertToRecents.
        /// </summary>
        public static int RecentsMaxItems { get { return 20; } }
        #endregion

        #region Quaterio.Web related Endpoints
        /// <summary>
        /// Root for the endpoints in this region; like BaseUrl, ServerAddress.Get is called again
        /// on every read.
        /// </summary>
        public static string QuaterioWebBaseUrl
        {
            get
            {
                return ServerAddress.Get($@"https://lessons-web.example/api/", "web/api");
            }
        }
        /// <summary>
        /// Ends in a slash, so the group key is appended directly: group 7 gives
        /// ".../Lessons/group/7".
        /// </summary>
        public static string LessonDetailsBaseUrl {
            get { return QuaterioWebBaseUrl + "Lessons/group/"; }
        }

        public static string LessonGroupsUrl
        {
            get { return QuaterioWebBaseUrl + "LessonGroups"; }
        }

        public static string HighlightsForDateTime
        {
            get { return QuaterioWebBaseUrl + "Highlights"; }
        }

        public static string SetupUrl
        {
            get { return QuaterioWebBaseUrl + "Setup"; }
        }

        public static string ProblemReportUrl
        {
            get { return QuaterioWebBaseUrl + "Feedback/problemreport"; }
        }
        #endregion

        public QuaterioApiService(IInternetConnectionService internetConnection)
        {
            client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // Registrations.Start runs before BlobCache.UserAccount is read, so the cache is set
            // up under this application name before it is first used.
            Registrations.Start("Quaterio");
            cache = BlobCache.UserAccount;

            _internetConnection = internetConnection;
        }

        public async Task<IEnumerable<LessonDetail>> GetLessonDetails(int groupKey, bool force = false)
        {
            var lessonDetailsUrl = LessonDetailsBaseUrl + groupKey;

            // Since tryDownloadEverytime is true, a download is tried whenever the device is
            // online anyway; force only changes the outcome when that download fails or cannot
            // run, because the result is then null instead of the older cached copy.
            if (force)
            {
                await cache.Invalidate(lessonDetailsUrl);
            }

            return
                await
                    GetCachedOrDownload(lessonDetailsUrl, () => Get<IEnumerable<LessonDetail>>(lessonDetailsUrl), true);
        }

        public async Task<IEnumerable<LessonGroup>> GetLessonGroups(bool force = false)
        {
            if (force)
            {
                await cache.Invalidate(LessonGroupsUrl);
            }

            return await GetCachedOrDownload(LessonGroupsUrl, () => _getLessonGroups(), true);
        }

        private async Task<IEnumerable<LessonGroup>> _getLessonGroups()
        {
            return await Get<IEnumerable<LessonGroup>>(LessonGroupsUrl);
        }

        public async Task<HighLightedDialogues> GetHighlight(DateTime localTime, bool force = false)
        {
            // The date string becomes part of the URL, so each date gets its own cache entry.
            var highlightUrl = HighlightsForDateTime + @"/bydate?date=" + localTime.ToUrlSafeDateString();

            if (force)
            {
                await cache.Invalidate(highlightUrl);
            }

            return await GetCachedOrDownload(highlightUrl, () => Get<HighLightedDialogues>(highlightUrl), true);
        }

        /// <summary>
        /// Invalidated first while online, so setup is downloaded on every such call; the cache
        /// is only a fallback when offline.
        /// </summary>
        public async Task<Setup> GetSetup()
        {
            // When online, the entry is dropped before the download; if the download then fails,
            // null is returned, not an older setup.
            if (_internetConnection.CheckInternetAccess())
                await cache.Invalidate(SetupUrl);
            return
                await
                    GetCachedOrDownload(SetupUrl, () => _getSetup(),true);
        }

        private async Task<Setup> _getSetup()
        {
            return await Get<Setup>(SetupUrl);
        }

        public async Task<IEnumerable<DialogueGroup>> GetViewGroups(bool force = false)
        {
            if (force)
            {
                await cache.Invalidate(ViewgroupUrl);
            }

            return await GetCachedOrDownload(ViewgroupUrl, () => _getViewGroups(),true);
        }

        private async Task<IEnumerable<DialogueGroup>> _getViewGroups()
        {
            return await Get<IEnumerable<DialogueGroup>>(ViewgroupUrl);
        }

        public async Task<IEnumerable<VideoGroup>> GetVideoGroups(bool force = false)
        {
            if (force)
            {
                await cache.Invalidate(VideogroupUrl);
            }

            return await GetCachedOrDownload(VideogroupUrl, () => _getVideoGroups(), true);
        }
        private async Task<IEnumerable<VideoGroup>> _getVideoGroups()
        {
            return await Get<IEnumerable<VideoGroup>>(VideogroupUrl);
        }

        public async Task<IEnumerable<Video>> GetVideosByGroup(int groupKey, bool force = false)
        {
            var videosByGroupUrl = VideosByGroupBaseUrl + "/" + groupKey;

            if (force)
            {
                await cache.Invalidate(videosByGroupUrl);
            }

            return
                await
                    GetCachedOrDownload(videosByGroupUrl, () => Get<IEnumerable<Video>>(videosByGroupUrl),true);
        }

        /// <summary>
        /// No week number gives the bare highlight URL, and week 5 gives ".../highlight/5"; the two
        /// forms are cached separately.
        /// </summary>
        public async Task<HighLightedDialogues> GetHighlight(int? weekNumber = null, bool force = false)
        {
            var highlightUrl = HighlightBaseUrl + (!weekNumber.HasValue ? string.Empty : "/" + weekNumber);

            if (force)
            {
                await cache.Invalidate(highlightUrl);
            }

            return await GetCachedOrDownload(highlightUrl, () => Get<HighLightedDialogues>(highlightUrl), true);
        }

        /// <summary>
        /// Same cached pattern as the other group getters, followed by recording the group as
        /// saved.
        /// </summary>
        public async Task<IEnumerable<Dialogue>> GetDialoguesByGroup(int groupKey, bool force = false)
        {
            var dialoguesByGroupUrl = DialoguesByGroupBaseUrl + "/" + groupKey;

            if (force)
            {
                await cache.Invalidate(dialoguesByGroupUrl);
            }

            var response = await GetCachedOrDownload(dialoguesByGroupUrl, () => Get<IEnumerable<Dialogue>>(dialoguesByGroupUrl),true);
            // Runs whatever the response was, so a group is recorded even when nothing came back;
            // GetRandomDialogues later picks from these keys.
            await AddToSavedGroups(groupKey);

            return response;
        }

        public async Task<Dialogue> GetDialogueByOrdinal(int ordinal, bool force = false)
        {
            var dialogueByOrdinalUrl = DialogueByOrdinal + "/" + ordinal;

            if (force)
            {
                await cache.Invalidate(dialogueByOrdinalUrl);
            }

            var returnObj = await GetCachedOrDownload(dialogueByOrdinalUrl, () => Get<Dialogue>(dialogueByOrdinalUrl), true);
            return returnObj;
        }

        public async Task<IEnumerable<Dialogue>> GetDialoguesForHighlights(string query, bool force = false)
        {
            var dialogueForHighlightsUrl = DialogueForHighlightsBaseUrl + query;

            if (force)
            {
                await cache.Invalidate(dialogueForHighlightsUrl);
            }

            var response =
                await
                    GetCachedOrDownload(dialogueForHighlightsUrl, () => Get<IEnumerable<Dialogue>>(dialogueForHighlightsUrl), true);

            return response;
        }

        /// <summary>
        /// Goes to the network every time and never touches the cache; it returns null when the
        /// request fails.
        /// </summary>
        public async Task<IEnumerable<Dialogue>> SearchDialogues(string query)
        {
            string searchUrl = SearchBaseUrl + query;

            var dialogues = await Get<IEnumerable<Dialogue>>(searchUrl);

            return dialogues;
        }

        public async Task<IEnumerable<PhrasalVerb>> SearchPhrasalVerb(string query)
        {
            string searchUrl = SearchPhrasalVerbBaseUrl + query;

            var phrasalVerbs = await Get<IEnumerable<PhrasalVerb>>(searchUrl);

            return phrasalVerbs;
        }

        public async Task<IEnumerable<Vocabulary>> SearchVocabulary(string query)
        {
            string searchUrl = SearchVocabularyBaseUrl + query;

            var vocabularies = await Get<IEnumerable<Vocabulary>>(searchUrl);

            return vocabularies;
        }

        /// <summary>
        /// Unlike the list getters, no tryDownloadEverytime here: a cached copy is returned without
        /// any network call, and a download happens only when nothing is cached and the device is
        /// online.
        /// </summary>
        public async Task<DialogueDetails> GetFullDialogue(int ordinal, bool force = false)
        {
            var fullDialogueUrl = FullDialogueBaseUrl + "/" + ordinal;

            if (force)
            {
                await cache.Invalidate(fullDialogueUrl);
            }

            var dialogueDetail =
                await GetCachedOrDownload(fullDialogueUrl, () => Get<DialogueDetails>(fullDialogueUrl));

            if (dialogueDetail == null)
            {
                // Dropping the key on a null result means CheckFullDialogue will not report this
                // ordinal as present.
                await cache.Invalidate(fullDialogueUrl);
            }
            else
            {
                // All with a predicate that always returns true serves as a for-each loop, so
                // every message is stamped; this stamping runs on every call, whether the object
                // came from the cache or the server.
                if (dialogueDetail.Messages != null)
                    dialogueDetail.Messages.All(x =>
                    {
                        x.Ordinal = dialogueDetail.Ordinal;
                        x.Key = Message.FormatKey(dialogueDetail.Ordinal, x.Index);
                        return true;
                    });

                if (dialogueDetail.Speakers != null)
                {
                    // Speakers get keys from their position, counted by this variable captured in
                    // the lambda: the third speaker of dialogue 12 gets Speaker.FormatKey(12, 2).
                    // Messages instead use their own Index.
                    var speakerIndex = 0;
                    dialogueDetail.Speakers.All(x =>
                    {
                        x.Ordinal = dialogueDetail.Ordinal;
                        x.Key = Speaker.FormatKey(dialogueDetail.Ordinal, speakerIndex++);
                        return true;
                    });
                }
                
                if (dialogueDetail.Vocabularies != null)
                    dialogueDetail.Vocabularies.All(x =>
                    {
                        x.Ordinal = dialogueDetail.Ordinal;
                        return true;
                    });

                // VocabularyQuiz is a single object, so only its ordinal is set.
                if (dialogueDetail.VocabularyQuiz != null)
                    dialogueDetail.VocabularyQuiz.Ordinal = dialogueDetail.Ordinal;
            }

            return dialogueDetail;
        }

        /// <summary>
        /// Cache-first like GetFullDialogue, with the same stamping of messages and speakers but no
        /// vocabularies or quiz.
        /// </summary>
        public async Task<Video> GetVideo(int ordinal, bool force = false)
        {
            var videoUrl = VideoBaseUrl + "/" + ordinal;

            if (force)
            {
                await cache.Invalidate(videoUrl);
            }

            var video =
                await GetCachedOrDownload(videoUrl, () => Get<Video>(videoUrl));

            if (video == null)
            {
                await cache.Invalidate(videoUrl);
            }
            else
            {
                if (video.Messages != null)
                    video.Messages.All(x =>
                    {
                        x.Ordinal = video.Ordinal;
                        x.Key = Message.FormatKey(video.Ordinal, x.Index);
                        return true;
                    });

                if (video.Speakers != null)
                {
                    var speakerIndex = 0;
                    video.Speakers.All(x =>
                    {
                        x.Ordinal = video.Ordinal;
                        x.Key = Speaker.FormatKey(video.Ordinal, speakerIndex++);
                        return true;
                    });
                }
            }

            return video;
        }

        /// <summary>
        /// Reads only cache metadata and never downloads, reporting for each ordinal whether its
        /// full dialogue is stored.
        /// </summary>
        public async Task<Dictionary<int, bool>> CheckFullDialogue(IEnumerable<int> ordinals)
        {
            var ordinalExistence = new Dictionary<int, bool>();

            if (ordinals != null)
            {
                var fullDialogueUrlsByOrdinal = new List<string>();

                foreach (var ordinal in ordinals)
                {
                    var fullDialogueUrl = FullDialogueBaseUrl + "/" + ordinal;

                    fullDialogueUrlsByOrdinal.Add(fullDialogueUrl);
                }

                // Looks up the creation times of all the URLs in one call; an entry with no
                // creation time counts as absent.
                var dictionary = await cache.GetCreatedAt(fullDialogueUrlsByOrdinal);

                if (dictionary != null)
                {
                    foreach (var entity in dictionary)
                    {
                        // The ordinal is recovered from the last URL segment:
                        // ".../fulldialogue/42" gives 42, and keys whose last segment is not an
                        // integer are skipped.
                        var urlPart = entity.Key.Split('/').LastOrDefault();

                        int ordinalFromUrl = 0;

                        if (int.TryParse(urlPart, out ordinalFromUrl))
                        {
                            ordinalExistence.Add(ordinalFromUrl, entity.Value != null);
                        }
                    }
                }
            }

            return ordinalExistence;
        }

        /// <summary>
        /// The formatted address is both the cache key and the download URI, and the quiz is
        /// cache-first because tryDownloadEverytime is not set.
        /// </summary>
        public async Task<ComprehensionQuiz> GetComprehensionQuiz(int key, int ordinal, bool force = false)
        {
            var comprehensionQuizUrlAddress = QuizAddressFormatter.GetFormattedQuizAddress(key, ordinal);

            if (force)
            {
                await cache.Invalidate(comprehensionQuizUrlAddress);
            }

            var comprehensionQuizUrl = new Uri(comprehensionQuizUrlAddress);
            var comprehensionQuiz = await GetCachedOrDownload(comprehensionQuizUrlAddress, () => GetQuiz(comprehensionQuizUrl, ordinal));

            return comprehensionQuiz;
        }

        public async Task<ComprehensionQuiz> GetVideoQuiz(int key, int ordinal, string quizId, bool force = false)
        {
            // A given quizId takes the place of the ordinal in the address: with quizId null and
            // ordinal 9, the text "9" is used.
            var videoQuizUrlAddress = QuizAddressFormatter.GetFormattedVideoQuizAddress(key, quizId == null ? ordinal.ToString() : quizId);

            if (force)
            {
                await cache.Invalidate(videoQuizUrlAddress);
            }

            var videoQuizUrl = new Uri(videoQuizUrlAddress);
            var comprehensionQuiz = await GetCachedOrDownload(videoQuizUrlAddress, () => GetQuiz(videoQuizUrl , ordinal));

            return comprehensionQuiz;
        }

        public async Task<IEnumerable<Vocabulary>> GetVocabulariesByExpression(string expression, bool force = false)
        {
            IEnumerable<Vocabulary> returnObj = null;

            // A null or empty expression returns null without reading the cache or the network.
            if (!string.IsNullOrEmpty(expression))
            {
                var vocabularyUrl = VocabularyBaseUrl + "/" + expression;

                if (force)
                {
                    await cache.Invalidate(vocabularyUrl);
                }

                returnObj = await GetCachedOrDownload(vocabularyUrl, () => Get<IEnumerable<Vocabulary>>(vocabularyUrl),tryDownloadEverytime:true);
            }

            return returnObj;
        }

        public async Task<IEnumerable<Vocabulary>> GetVocabulariesByOrdinal(int ordinal)
        {
            // An ordinal below 1 returns null. Otherwise the ordinal becomes the expression, so
            // ordinal 3 and expression "3" share one cache entry.
            if (ordinal >= 1)
            {
                return await GetVocabulariesByExpression(ordinal.ToString());
            }

            return null;
        }
        public async Task<IEnumerable<string>> GetRandomVocabularies(bool force = false)
        {
            if (force)
            {
                await cache.Invalidate(VocabularyBaseUrl);
            }

            return await GetCachedOrDownload(VocabularyBaseUrl, _getVocabularies, tryDownloadEverytime: true);
        }

        private async Task<IEnumerable<string>> _getVocabularies()
        {
            return await Get<IEnumerable<string>>(VocabularyBaseUrl);
        }

        public async Task<IEnumerable<string>> GetVocabularies(string startChar, int pageNumber, int pageSize = 20)
        {
            IEnumerable<string> result = null;

            if (!string.IsNullOrEmpty(startChar))
            {
                // '#' is swapped for '!' because '#' would begin a URL fragment and never reach
                // the server. For example, ("b", 2) gives ".../vocabulary/b/2".
                var vocabularyUrl = VocabularyBaseUrl + "/" + startChar.Replace('#', '!') + "/" + pageNumber;

                // The size segment appears only for non-default sizes: ("#", 0, 50) gives
                // ".../vocabulary/!/0/50", and an explicit 20 shares the entry of the default.
                if (pageSize != 20)
                {
                    vocabularyUrl += ("/" + pageSize);
                }

                result = await GetCachedOrDownload(vocabularyUrl, async () =>
                {
                    return await Get<IEnumerable<string>>(vocabularyUrl);
                }, tryDownloadEverytime: true);
            }

            return result;
        }

        public async Task<IEnumerable<PhrasalVerb>> GetPhrasalVerbsByVerb(string verb, bool force = false)
        {
            IEnumerable<PhrasalVerb> returnObj = null;

            if (!string.IsNullOrEmpty(verb))
            {
                var phrasalVerbUrl = PhrasalVerbBaseUrl + "/" + verb;

                if (force)
                {
                    await cache.Invalidate(phrasalVerbUrl);
                }

                returnObj =
                    await
                        GetCachedOrDownload(phrasalVerbUrl, () => Get<IEnumerable<PhrasalVerb>>(phrasalVerbUrl),
                            tryDownloadEverytime: true);
            }

            return returnObj;
        }


        public async Task<IEnumerable<string>> GetPhrasalVerbs(string startChar, int pageNumber, int pageSize = 20)
        {
            IEnumerable<string> result = null;

            if (!string.IsNullOrEmpty(startChar))
            {
                // Built the same way as in GetVocabularies, with '#' mapped to '!' and a size
                // segment only when it differs from 20.
                var phrasalVerbUrl = PhrasalVerbBaseUrl + "/" + startChar.Replace('#', '!') + "/" + pageNumber;

                if (pageSize != 20)
                {
                    phrasalVerbUrl += ("/" + pageSize);
                }

                result = await GetCachedOrDownload(phrasalVerbUrl, async () =>
                {
                    return await Get<IEnumerable<string>>(phrasalVerbUrl);
                }, tryDownloadEverytime: true);
            }

            return result;
        }

        public async Task<IEnumerable<string>> GetRandomPhrasalVerbs(bool force = false)
        {
            if (force)
            {
                await cache.Invalidate(PhrasalVerbBaseUrl);
            }

            return await GetCachedOrDownload(PhrasalVerbBaseUrl, () => _getPhrasalVerbs(), tryDownloadEverytime: true);
        }

        private async Task<IEnumerable<string>> _getPhrasalVerbs()
        {
            return await Get<IEnumerable<string>>(PhrasalVerbBaseUrl);
        }

        private async Task<ComprehensionQuiz> GetQuiz(Uri url, int ordinal)
        {
            ComprehensionQuiz comprehensionQuiz = null;

            // GetString returns null on a failed request, so the quiz is null; GetCachedOrDownload
            // does not cache that.
            var script = await GetString(url);

            if (script == null)
            {
                return null;
            }

            // Splitting on the semicolons that end a statement (those followed by the next
            // statement or the line end) puts each assignment on its own line, so a quiz script
            // written as one line is still read statement by statement by the line loop below,
            // and a semicolon inside quoted text stays in it.
            var result = Regex.Replace(script, @";(?=\s*(\w+\[|//|$))", ";\n", RegexOptions.Multiline);
            var questionList = new List<string>();
            var choicesByQuestions = new List<List<string>>();
            var answersByQuestions = new List<int[]>();
            var responsesByQuestions = new List<string>();

            // Quoted text runs from the first to the last double quote on a line, so inner quotes
            // survive: questions[0] = "Who is \"Tom\"?"; yields Who is "Tom"?.
            char questionCharLimits = '"';
            using (StringReader reader = new StringReader(result))
            {
                string line;
                List<string> currentChoices = null;
                while ((line = reader.ReadLine()) != null)
                {
                    if (!string.IsNullOrEmpty(line))
                    {
                        // Answer lines hold a value after '=' and before the last ';' rather than
                        // quoted text, so they take this separate path.
                        if (line.StartsWith("answers["))
                        {
                            var equalPoint = line.IndexOf('=');
                            var semicolonPoint = line.LastIndexOf(';');

                            // A line with '=' but no semicolon is treated as ending at the line
                            // end.
                            if (equalPoint > 0 && semicolonPoint < 0)
                            {
                                semicolonPoint = line.Length;
                            }

                            if (equalPoint < semicolonPoint)
                            {
                                // Moving back one makes the substring cover exactly the text
                                // between '=' and ';': in "answers[0] = 2;", '=' is at 11 and ';'
                                // at 14, so Substring(12, 2) gives " 2".
                                semicolonPoint--;

                                var firstPart = line.Substring(equalPoint + 1, semicolonPoint - equalPoint);

                                // A value that refers to a choice keeps only its last digit
                                // character: " choices[1][3]" becomes "3".
                                if (firstPart.Contains("choices"))
                                {
                                    for (var i = firstPart.Length - 1; i >= 0; i--)
                                    {
                                        if (char.IsNumber(firstPart, i))
                                        {
                                            firstPart = firstPart[i].ToString();
                                            break;
                                        }
                                    }
                                }

                                // Brackets are stripped so that an array value "[1,3]" becomes
                                // "1,3" and splits into {1, 3}; items that fail to parse stay 0.
                                var answerAsString = firstPart.Trim().Trim('[', ']');

                                if (answerAsString.IndexOf(',') > 0)
                                {
                                    var items = answerAsString.Split(',');

                                    var answerAsInteger = new int[items.Length];

                                    for (var i = 0; i < items.Length; i++)
                                    {
                                        var item = 0;
                                        if (int.TryParse(items[i], out item))
                                        {
                                            answerAsInteger[i] = item;
                                        }
                                    }

                                    answersByQuestions.Add(answerAsInteger);
                                }
                                else
                                {
                                    var answer = 0;
                                    if (int.TryParse(firstPart.Trim().Trim('[', ']'), out answer))
                                    {
                                        answersByQuestions.Add(new[] { answer });
                                    }
                                    else
                                    {
                                        // When the value is not a plain integer,
                                        // GetFirstSingleDigitInt decides the answer.
                                        answersByQuestions.Add(new[] { firstPart.GetFirstSingleDigitInt() });
                                    }
                                }
                            }
                        }
                        else
                        {
                            var questionCharStart = line.IndexOf(questionCharLimits);
                            var questionCharFinish = line.LastIndexOf(questionCharLimits);
                            var text = string.Empty;
                            if (questionCharStart < questionCharFinish)
                            {
                                questionCharStart++;
                                text = line.Substring(questionCharStart, questionCharFinish - questionCharStart);
                            }
                            

                            // Lines with no quoted text, or only an empty one, add nothing to any
                            // list.
                            if (!string.IsNullOrEmpty(text))
                            {
                                // Backslashes are removed so escaped quotes from the script appear
                                // as plain quotes.
                                text = text.Replace("\\", string.Empty);

                                if (line.StartsWith("questions["))
                                {
                                    questionList.Add(text);

                                    // Each question opens a new choice list, and the following
                                    // choices[ lines attach to it. Choice lines seen before any
                                    // question are dropped because currentChoices is still null.
                                    currentChoices = new List<string>();

                                    choicesByQuestions.Add(currentChoices);
                                }

                                if (line.StartsWith("choices[") && currentChoices != null)
                                {
                                    currentChoices.Add(text);
                                }


                                // Responses are collected in order of appearance, like the other
                                // lists.
                                if (line.StartsWith("response["))
                                {
                                    responsesByQuestions.Add(text);
                                }
                            }
                        }
                    }
                }
            }

            // Questions, answers and choice lists are matched by their order of appearance, not by
            // the index written inside the brackets, so the i-th parsed answers line belongs to
            // the i-th question.
            comprehensionQuiz = new ComprehensionQuiz();
            comprehensionQuiz.Ordinal = ordinal;

            comprehensionQuiz.Questions = new Question[questionList.Count];

            for (var i = 0; i < questionList.Count; i++)
            {
                comprehensionQuiz.Questions[i] = new Question();
                comprehensionQuiz.Questions[i].Index = i;
                // Question keys come from the quiz ordinal and position, and each choice key is
                // built from its question's key plus the choice position.
                comprehensionQuiz.Questions[i].Key = Question.FormatKey(comprehensionQuiz.Ordinal, i);
                comprehensionQuiz.Questions[i].Text = questionList[i];
                comprehensionQuiz.Questions[i].Answers = answersByQuestions[i].ToArray();
                comprehensionQuiz.Questions[i].Choices = new Choice[choicesByQuestions[i].Count];

                for (var j = 0; j < choicesByQuestions[i].Count; j++)
                {
                    comprehensionQuiz.Questions[i].Choices[j] = new Choice();
                    comprehensionQuiz.Questions[i].Choices[j].Index = j;
                    comprehensionQuiz.Questions[i].Choices[j].Key = Choice.FormatKey(comprehensionQuiz.Questions[i].Key,
                        j);
                    comprehensionQuiz.Questions[i].Choices[j].Text = choicesByQuestions[i][j];
                }
            }

            return comprehensionQuiz;
        }

        /// <summary>
        /// Always goes to the network without caching; it returns null on failure.
        /// </summary>
        public async Task<IEnumerable<string>> GetTags(string query)
        {
            var tagsUrl = TagsBaseUrl + query;

            var tags = await Get<IEnumerable<string>>(tagsUrl);

            return tags;
        }

        public async Task<IEnumerable<Lesson>> GetRecents()
        {
            // Returns null until InsertToRecents has stored something.
            return await GetCached<IEnumerable<Lesson>>(RecentsKey);
        }

        /// <summary>
        /// Moves a lesson to the front of the recents, removing any entry with the same Id, and
        /// keeps at most RecentsMaxItems. For example, inserting B into [A, B, C] gives [B, A, C],
        /// and a 21st distinct lesson drops the oldest.
        /// </summary>
        public async Task InsertToRecents(Lesson recent)
        {
            var finalItems = new List<Lesson>();

            var recents = await GetRecents();

            if (recents != null)
            {
                finalItems.AddRange(recents);
            }

            var recentLesson = finalItems.FirstOrDefault(x => x.Id == recent.Id);

            if (recentLesson != null)
            {
                finalItems.Remove(recentLesson);
            }

            finalItems.Insert(0, recent);

            finalItems = finalItems.Take(RecentsMaxItems).ToList();

            await cache.InsertObject<IEnumerable<Lesson>>(RecentsKey, finalItems);
        }

        public async Task<List<int>> GetSavedGroups()
        {
            return await GetCached<List<int>>(SavedGroupsKey);
        }

        /// <summary>
        /// Static, so all instances share it; it serialises the read, change and write of the
        /// saved-groups list so two concurrent adds cannot overwrite each other's key.
        /// </summary>
        private static SemaphoreSlim _savedGroupsLock = new SemaphoreSlim(1);

        public async Task AddToSavedGroups(int groupKey)
        {
            await _savedGroupsLock.WaitAsync();

            var savedGroups = await GetSavedGroups();

            if (savedGroups == null)
            {
                savedGroups = new List<int>();
            }

            // A key already in the list is not added again, so the list holds no duplicates.
            if (!savedGroups.Contains(groupKey))
            {
                savedGroups.Add(groupKey);
            }

            await cache.Invalidate(SavedGroupsKey);

            await cache.InsertObject(SavedGroupsKey, savedGroups);

            _savedGroupsLock.Release();
        }

        public async Task<T> Get<T>(string uri)
        {
            return await Get<T>(new UriBuilder(uri).Uri);
        }

        /// <summary>
        /// A non-success status or any exception, including a JSON error, yields default(T).
        /// Callers treat that as no data, so a failed request never replaces a cached value.
        /// </summary>
        public async Task<T> Get<T>(Uri uri)
        {
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    // Deserialisation runs in a separate task started with Task.Factory.StartNew,
                    // not inline after the read.
                    return await Task.Factory.StartNew(() =>
                    {
                        return JsonConvert.DeserializeObject<T>(responseString);
                    });
                }
                else
                {
                    return default(T);
                }
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Unlike Get, this does not check the status code, so an error response body is
        /// deserialised as well; exceptions yield default.
        /// </summary>
        public async Task<TResponse> Post<TResponse, TRequest>(Uri uri, TRequest request)
        {
            try
            {
                var jsonString = JsonConvert.SerializeObject(request);
                var httpContent = new StringContent(jsonString, Encoding.UTF8, "application/json");
                var postResponse = await client.PostAsync(uri, httpContent);
                var responseString = await postResponse.Content.ReadAsStringAsync();
                return await Task.Factory.StartNew(() =>
                {
                    return JsonConvert.DeserializeObject<TResponse>(responseString);
                });
            }
            catch (Exception)
            {
                return default(TResponse);
            }
        }
        /// <summary>
        /// Returns the raw body for callers like GetQuiz that parse text themselves; it returns
        /// null on a non-success status or an exception.
        /// </summary>
        public async Task<string> GetString(Uri uri)
        {
            try
            {
                var response = await client.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Picks the group to draw from. A random saved group comes first; with no saved groups it
        /// falls back to the first view group's key. Key 1 is used when view groups are null, and
        /// the key stays 0 when they are empty.
        /// </summary>
        public async Task<IEnumerable<Dialogue>> GetRandomDialogues(bool force)
        {
            var key = 0;

            var groups = await GetSavedGroups();

            if (groups == null || groups.Count < 1)
            {
                var viewgroups = await GetViewGroups();

                if (viewgroups == null)
                {
                    key = 1;
                }
                else
                {
                    var firstGroup = viewgroups.FirstOrDefault();

                    if (firstGroup != null)
                    {
                        key = firstGroup.GroupKey;
                    }
                }
            }
            else
            {
                key = groups.PickRandom(1).First();
            }

            // This call also records the key as saved, so after the first use later calls draw
            // from saved groups.
            var dialogues = await GetDialoguesByGroup(key, force);

            if (dialogues == null)
            {
                return null;
            }

            var dialogueList = dialogues.ToList();

            // Returns at most 8 dialogues, or all of them when the group has fewer.
            return dialogues.PickRandom(Math.Min(dialogueList.Count, 8));
        }

        /// <summary>
        /// Serves two results. fasterResult receives the cached value (or, on a miss, the value
        /// GetOrFetchObject fetched and stored), and the return value is a fresh download when one
        /// was still needed and succeeded. The download delegate runs at most once per call: on a
        /// miss it runs inside GetOrFetchObject, and on a hit it runs afterwards.
        /// </summary>
        public async Task<T> GetCachedAndDownload<T>(string key, Func<Task<T>> download, Action<T> fasterResult, DateTimeOffset? absoluteExpiration = null)
        {
            T cachedResult = default(T);
            T downloadedResult = default(T);
            var downloadCalled = false;

            // A null key, delegate or callback returns default without touching the cache.
            if (key == null || download == null || fasterResult == null)
            {
                return default(T);
            }

            var result = await cache.GetOrFetchObject(key, async () =>
            {
                downloadCalled = true;
                return await download();
            }, absoluteExpiration);

            cachedResult = result;

            fasterResult?.Invoke(cachedResult);
            
            // Set only when GetOrFetchObject had to fetch; if so, the data is already fresh and a
            // second download would repeat it.
            if (!downloadCalled)
            {
                downloadedResult = await download();

                if (downloadedResult != null)
                {
                    await cache.Invalidate(key);
                    // The same absoluteExpiration applies to this write and to the one
                    // GetOrFetchObject makes.
                    await cache.InsertObject(key, downloadedResult, absoluteExpiration);
                }
            }

            return downloadedResult != null ? downloadedResult : cachedResult;
        }

        /// <summary>
        /// Rules: offline, the cached value is returned, possibly null. Online, a download runs
        /// when nothing is cached or tryDownloadEverytime is set, and a non-null download replaces
        /// the entry and is returned; otherwise the cached value is returned. With
        /// tryDownloadEverytime false, a cached entry is never refreshed until it is invalidated.
        /// </summary>
        public async Task<T> GetCachedOrDownload<T>(string key, Func<Task<T>> download, bool tryDownloadEverytime = false)
        {
            if (key == null || download == null)
            {
                return default(T);
            }

            T cachedResult = default(T);

            cachedResult = await GetCached<T>(key);

            T downloadedResult = default(T);

            if (_internetConnection.CheckInternetAccess())
            {
                if ((cachedResult == null) || tryDownloadEverytime)
                {
                    downloadedResult = await download();
                }

                if (downloadedResult != null)
                {
                    await cache.Invalidate(key);
                    await cache.InsertObject(key, downloadedResult);
                }

                return downloadedResult != null ? downloadedResult : cachedResult;
            }
            
            return cachedResult;
        }

        public async Task<T> GetCached<T>(string key)
        {
            T returnObj;

            // Checking the creation time first returns default for a missing key instead of
            // letting GetObject fail with KeyNotFoundException.
            var itemPublishedAt = await cache.GetCreatedAt(key);
            if (itemPublishedAt != null)
            {
                // An entry that exists but cannot be read as T also gives default through Catch,
                // rather than an exception.
                returnObj = await (cache.GetObject<T>(key).Catch(Observable.Return(default(T))));
            }
            else
            {
                returnObj = default(T);
            }
            return returnObj;
        }
        
        /// <summary>
        /// Thin wrappers so callers can write and drop entries in the same cache the getters use.
        /// </summary>
        public async Task InsertIntoCache<T>(string key, T value)
        {
            await cache.InsertObject(key, value);
        }

        public async Task Invalidate(string key)
        {
            await cache.Invalidate(key);
        }

        public async Task<ProblemReportResponse> Report(ProblemReportRequest request)
        {
            // The ApiKey is set on the caller's request object itself before posting, replacing
            // any value already there.
            request.ApiKey = "YOUR_API_KEY";
            var res = await Post<ProblemReportResponse, ProblemReportRequest>(new Uri(ProblemReportUrl), request);
            return res;
        }
    }
}
