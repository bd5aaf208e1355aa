/*
 * Shows a set of vocabularies as swipeable pages, one VocabularyFragment tab per item of
 * VM.VocabulariesVM.Vocabularies, with an audio player. On New navigation the tabs are built and
 * the pager opens at the selected vocabulary. Each page change updates that selection and moves
 * the player to the page's audio. The selected model is written to instance state and read back
 * into _savedVocab, which re-selects the matching vocabulary by Expression when the tabs are
 * built. The toolbar items read aloud, pronounce or translate the current selection.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.ViewPager.Widget;
using Codon;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.Fragments;
using Quaterio.Droid.Tools;
using Quaterio.Droid.Views;
using Quaterio.Shared.Model;
using Quaterio.Shared.Services;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using System.Collections.Generic;
using System.Linq;

namespace Quaterio.Droid.Activities
{
	[Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class VocabularyActivity : TextToSpeechBaseActivity
	{
		/// <summary>
		/// Key under which the selected vocabulary's model is stored in the instance-state bundle.
		/// </summary>
		const string SAVED_VOCAB = "SavedVocab";

		ViewPager pager;
		TabsAdapter adapter;
		List<Tab> tabs;

		PlayerView _playerView;

		/// <summary>
		/// Null unless instance state was restored with a saved vocabulary.
		/// </summary>
		Vocabulary _savedVocab;

		public VocabularyPageViewModel VM => ViewModel as VocabularyPageViewModel;
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			ViewModel = SimpleIoc.Default.GetNewInstance<VocabularyPageViewModel>();

			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.VocabularyActivity);

			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			if(toolbar != null)
			{
				SetSupportActionBar(toolbar);
			}

			_playerView = FindViewById<PlayerView>(Resource.Id.audioPlayer);

			BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.VocabularyActivity);
		}

		protected override void OnNavigatedReady(Shared.Mvvm.NavigationModeShared navigationMode)
		{
			if (navigationMode == Shared.Mvvm.NavigationModeShared.New)
			{
				// Without a vocabulary list no tabs or pager adapter are set up.
				if(VM.VocabulariesVM == null || VM.VocabulariesVM.Vocabularies == null) { return; }
				if(_savedVocab != null)
				{
					// FirstOrDefault gives null when no item has the saved expression, which
					// clears the selection and makes the pager open at page 0.
					VM.VocabulariesVM.SelectedVocabulary = VM.VocabulariesVM.Vocabularies.Where(x => x?.Model?.Expression == _savedVocab.Expression).FirstOrDefault();
				}

				tabs = new List<Tab>();
				int position = 0;
				// Example: with vocabularies A, B, C and B selected, selectedPos ends as 1. If two
				// items share the selected expression, the later position wins.
				int selectedPos = 0;
				foreach (var vocab in VM.VocabulariesVM.Vocabularies)
				{
					tabs.Add(new Tab
					{
						Title = vocab.Expression,
						Fragment = new VocabularyFragment(vocab)
					});
					if (VM.VocabulariesVM.SelectedVocabulary != null && vocab.Expression == VM.VocabulariesVM.SelectedVocabulary.Expression)
					{
						selectedPos = position;
					}
					++position;
				}

				// set up adapter with the TabFragments and set it to the pager
				adapter = new TabsAdapter(this, SupportFragmentManager, tabs.ToArray());
				pager = FindViewById<ViewPager>(Resource.Id.pager);
				// The handler is attached before the adapter and CurrentItem are set.
				pager.PageSelected += Pager_PageSelected;
				pager.Adapter = adapter;

				pager.CurrentItem = selectedPos;
			}
		}

		private void Pager_PageSelected(object sender, ViewPager.PageSelectedEventArgs e)
		{
			// Pager positions match indexes in tabs because the adapter was built from that list
			// in the same order.
			var selVocab = (tabs[e.Position].Fragment as VocabularyFragment).Vocabulary;
			VM.VocabulariesVM.SelectedVocabulary = selVocab;
			// The audio jump is started without awaiting, so swiping is not held up by it.
			_playerView.VM.JumpTo(selVocab.Model.AudioUrl).FireAndForgetSafeAsync();
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.vocabulary_menu, menu);
			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			if (toolbar != null)
			{
				var readAloudMenuItem = toolbar.Menu.FindItem(Resource.Id.action_ReadAloud);
				readAloudMenuItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_ReadAloud);

				var pronounceMenuItem = toolbar.Menu.FindItem(Resource.Id.action_Pronounce);
				pronounceMenuItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_Pronounce);

				var translateMenuItem = toolbar.Menu.FindItem(Resource.Id.action_Translate);
				translateMenuItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_Translate);
			}

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (item.ItemId == Resource.Id.action_ReadAloud)
			{
				var tts = SimpleIoc.Default.GetInstance<ITextToSpeechService>();
				tts.ReadText(VM.VocabulariesVM?.SelectedVocabulary?.Expression, null);
			}
			else if (item.ItemId == Resource.Id.action_Pronounce)
			{
				// The null-conditional chain makes Pronounce and Translate do nothing when no
				// vocabulary is selected.
				VM.VocabulariesVM?.SelectedVocabulary?.Say();
			}
			else if (item.ItemId == Resource.Id.action_Translate)
			{
				VM.VocabulariesVM?.SelectedVocabulary?.TranslateVocab();
			}

			return base.OnOptionsItemSelected(item);
		}

		protected override void OnSaveInstanceState(Bundle outState)
		{
			// Nothing is saved when there is no selected model, so a later restore leaves
			// _savedVocab without a vocabulary.
			if(VM.VocabulariesVM?.SelectedVocabulary?.Model != null)
			{
				outState.Put(SAVED_VOCAB, VM.VocabulariesVM.SelectedVocabulary.Model);
			}
			base.OnSaveInstanceState(outState);
		}

		protected override void OnRestoreInstanceState(Bundle savedInstanceState)
		{
			// The model is read back under the same key and used the next time the tabs are built
			// on New navigation.
			_savedVocab = savedInstanceState.Get<Vocabulary>(SAVED_VOCAB);
			base.OnRestoreInstanceState(savedInstanceState);
		}
	}
}
