/*
 * Fills a page-key dictionary with the Android activity class that shows each page, so a string
 * key can be turned into an Intent target. It adds twenty pairs. Keys not added here have no
 * activity in the dictionary this method fills.
 */
using System;
using System.Collections.Generic;
using Quaterio.Droid.Activities;
using Quaterio.Shared.Navigation;

namespace Quaterio.Droid.Navigation
{
    public class PageAssociation : IPageAssociation
    {
        public void AssociatePages(Dictionary<string, Type> pageKeys)
        {
            // Dictionary.Add throws ArgumentException on a key that is already present, so the
            // method must run once on a dictionary that lacks all of these keys.
            pageKeys.Add(Pages.Main, typeof(MainActivity));
            pageKeys.Add(Pages.Group, typeof(ViewGroupActivity));
            pageKeys.Add(Pages.VideoGroup, typeof(VideoGroupActivity));
            pageKeys.Add(Pages.Dialogue, typeof(DialogueActivity));
            pageKeys.Add(Pages.Settings, typeof(SettingsActivity));
            pageKeys.Add(Pages.About, typeof(AboutActivity));
            pageKeys.Add(Pages.Vocabulary, typeof(VocabularyActivity));
            pageKeys.Add(Pages.ComprehensionQuiz, typeof(ComprehensionQuizActivity));
            pageKeys.Add(Pages.VocabularyQuiz, typeof(VocabularyQuizActivity));
            pageKeys.Add(Pages.Video, typeof(VideoActivity));
            pageKeys.Add(Pages.Translate, typeof(TranslateActivity));
            pageKeys.Add(Pages.Purchase, typeof(PurchaseActivity));
            pageKeys.Add(Pages.Vocabularies, typeof(VocabulariesActivity));
            pageKeys.Add(Pages.PhrasalVerbs, typeof(PhrasalVerbsActivity));
            pageKeys.Add(Pages.PhrasalVerb, typeof(PhrasalVerbActivity));
            pageKeys.Add(Pages.Grammars, typeof(GrammarsActivity));
            pageKeys.Add(Pages.Grammar, typeof(GrammarActivity));
            pageKeys.Add(Pages.Search, typeof(SearchActivity));
            pageKeys.Add(Pages.Reminder, typeof(ReminderActivity));
            pageKeys.Add(Pages.Playlist, typeof(PlaylistActivity));
        }
    }
}
