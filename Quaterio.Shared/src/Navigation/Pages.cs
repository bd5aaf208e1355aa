/*
 * Names every page as a string key equal to the constant's own name, so a key, its nameof text and
 * a deep-link root spelled the same way all match. GetPageFromArgument turns a link root into one
 * of these keys, and PageKeys is the single process-wide table from key to the platform's page
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quaterio.Shared.Navigation
{
    /// <summary>Page keys; the platform fills PageKeys with the page type of each key.</summary>
    public static class Pages
    {
        public const string Main = nameof(Main);
        public const string Group = nameof(Group);
        public const string VideoGroup = nameof(VideoGroup);
        public const string Dialogue = nameof(Dialogue);
        public const string Settings = nameof(Settings);
        public const string About = nameof(About);
        public const string Vocabulary = nameof(Vocabulary);
        public const string ComprehensionQuiz = nameof(ComprehensionQuiz);
        public const string VocabularyQuiz = nameof(VocabularyQuiz);
        public const string Video = nameof(Video);
        public const string Translate = nameof(Translate);
        public const string Purchase = nameof(Purchase);
        public const string Vocabularies = nameof(Vocabularies);
        public const string PhrasalVerbs = nameof(PhrasalVerbs);
        public const string PhrasalVerb = nameof(PhrasalVerb);
        public const string Grammars = nameof(Grammars);
        public const string Grammar = nameof(Grammar);
        public const string Search = nameof(Search);
        public const string Reminder = nameof(Reminder);
        public const string Playlist = nameof(Playlist);

        /// <summary>
        /// Every key must be listed here: one left out can never be reached from a deep link and
        /// falls back to Main.
        /// </summary>
        private static readonly string[] All =
        {
            Main, Group, VideoGroup, Dialogue, Settings, About, Vocabulary, ComprehensionQuiz, VocabularyQuiz, Video,
            Translate, Purchase, Vocabularies, PhrasalVerbs, PhrasalVerb, Grammars, Grammar, Search, Reminder, Playlist
        };

        public static Dictionary<string, Type> PageKeys { get; } = new Dictionary<string, Type>();

        /// <summary>The page key named by a deep-link root (any case); Main when none matches.</summary>
        public static string GetPageFromArgument(string argument)
        {
            // e.g. "reminder" equals Reminder ignoring case and returns "Reminder"; null or "foo"
            // matches nothing, FirstOrDefault gives null and ?? returns Main.
            return All.FirstOrDefault(x => string.Equals(x, argument, StringComparison.OrdinalIgnoreCase)) ?? Main;
        }
    }
}
