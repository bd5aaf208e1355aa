using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Quaterio.Droid.Adapters;
using Quaterio.Droid.Tools;
using Quaterio.Droid.Views;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.Services;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>
    /// One dialogue: the player, and a list with the header, the message bubbles and, for free
    /// users, an ad row.
    /// </summary>
    [Activity(Label = "Dialogue", Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class DialogueActivity : TextToSpeechBaseActivity
    {
        RecyclerView _messages;
        MessagesAdapter _adapter;

        public DialoguePageViewModel VM => ViewModel as DialoguePageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before base.OnCreate and before the layout, whose PlayerView reads VM.PlayerVM.
            ViewModel = SimpleIoc.Default.GetNewInstance<DialoguePageViewModel>();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.DialoguePage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            _messages = FindViewById<RecyclerView>(Resource.Id.messages);
            _messages.SetLayoutManager(new SafeLinearLayoutManager(this));
            RegisterForContextMenu(_messages);

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.DialoguePage);
            VM.PropertyChanged += VM_PropertyChanged;
        }

        void VM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(VM.AudioLoopText))
                InvalidateOptionsMenu();
            // A refresh replaces the messages of a page already shown.
            else if (e.PropertyName == nameof(VM.Messages) && VM.IsLoaded)
                ShowMessages();
        }

        protected override void OnNavigatedReady(NavigationModeShared navigationMode)
        {
            if (navigationMode == NavigationModeShared.New)
            {
                SupportActionBar.Title = VM.FullTitle;
                ShowMessages();
                if (VM.IsNativePlayerVisible)
                    this.PrepareNativeVideo(VM.VideoDirectUrl);
                if (VM.IsWebPlayerVisible)
                    FindViewById<WebView>(Resource.Id.video).LoadUrl(VM.VideoEmbeddableUrl);
            }
        }

        void ShowMessages()
        {
            var adapter = new MessagesAdapter();
            adapter.AddHeader(VM);
            adapter.AddItems(VM.Messages);
            if (!VM.IsPro)
                adapter.InsertAd(adapter.ItemCount);
            _messages.SetAdapter(adapter);
            _adapter = adapter;
        }

        public override void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo)
        {
            base.OnCreateContextMenu(menu, v, menuInfo);
            MenuInflater.Inflate(Resource.Menu.message_context_menu, menu);
            menu.FindItem(Resource.Id.action_CopyText).SetTitle(QuaterioStrings.CopyText);
            menu.FindItem(Resource.Id.action_ReadAloud).SetTitle(QuaterioStrings.Menu_ReadAloud);
        }

        public override bool OnContextItemSelected(IMenuItem item)
        {
            var text = (_adapter.LastLongClicked as MessageViewModel)?.Message;
            if (item.ItemId == Resource.Id.action_CopyText)
            {
                SimpleIoc.Default.GetInstance<IClipboardService>().CopyText(text);
                SimpleIoc.Default.GetInstance<IPopupService>().ShowNotification(QuaterioStrings.TextSuccessfullyCopied);
            }
            else if (item.ItemId == Resource.Id.action_ReadAloud)
            {
                var readAloud = SimpleIoc.Default.GetInstance<TextToSpeechViewModel>();
                readAloud.Text = text;
                SimpleIoc.Default.GetInstance<IPopupService>().ShowAsync(readAloud, QuaterioStrings.Menu_ReadAloud, QuaterioStrings.Close).FireAndForgetSafeAsync();
            }

            return base.OnContextItemSelected(item);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.dialogue_menu, menu);
            menu.FindItem(Resource.Id.action_Vocabulary).SetTitle(QuaterioStrings.Menu_Vocabulary);
            menu.FindItem(Resource.Id.action_ComprehensionQuiz).SetTitle(QuaterioStrings.Menu_ComprehensionQuiz);
            menu.FindItem(Resource.Id.action_VocabularyQuiz).SetTitle(QuaterioStrings.Menu_VocabularyQuiz);
            menu.FindItem(Resource.Id.action_AudioLoop).SetTitle(VM.AudioLoopText ?? QuaterioStrings.AudioLoopOff);
            menu.FindItem(Resource.Id.action_CopyToMediaLibrary).SetTitle(QuaterioStrings.CopyToMediaLibraryTitle);
            menu.FindItem(Resource.Id.action_OpenInBrowser).SetTitle(QuaterioStrings.Menu_OpenInBrowser);
            menu.FindItem(Resource.Id.action_Refresh).SetTitle(QuaterioStrings.Menu_Refresh);
            menu.FindItem(Resource.Id.action_Report).SetTitle(QuaterioStrings.Menu_Report);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_Vocabulary)
                VM.OpenVocabularyCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_ComprehensionQuiz)
                VM.OpenComprehensionQuizCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_VocabularyQuiz)
                VM.OpenVocabularyQuizCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_AudioLoop)
                VM.SwitchAudioLoopCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_CopyToMediaLibrary)
                VM.CopyToMediaLibraryCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_OpenInBrowser)
                VM.OpenInBrowserCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_Refresh)
                VM.RefreshCommand.Execute(null);
            else if (item.ItemId == Resource.Id.action_Report)
                VM.Report().FireAndForgetSafeAsync();

            return base.OnOptionsItemSelected(item);
        }
    }
}
