using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Strings;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
    /// <summary>The playlist: the player over the bound lesson list, with new and clear in the menu.</summary>
    [Activity(Theme = "@style/ActivityStandardLight", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class PlaylistActivity : BaseActivity
    {
        public PlaylistPageViewModel VM => ViewModel as PlaylistPageViewModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Set before the layout, whose PlayerView reads VM.PlayerVM.
            ViewModel = SimpleIoc.Default.GetNewInstance<PlaylistPageViewModel>();
            base.OnCreate(savedInstanceState);
            Title = QuaterioStrings.PageName_Playlist;
            SetContentView(Resource.Layout.PlaylistPage);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);

            BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.PlaylistPage);
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.playlist_menu, menu);
            menu.FindItem(Resource.Id.action_NewPlaylist).SetTitle(QuaterioStrings.NewPlaylist);
            menu.FindItem(Resource.Id.action_ClearPlaylist).SetTitle(QuaterioStrings.ClearPlaylist);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_NewPlaylist)
                VM.CreateNewPlaylist().FireAndForgetSafeAsync();
            else if (item.ItemId == Resource.Id.action_ClearPlaylist)
                VM.ClearPlaylist().FireAndForgetSafeAsync();

            return base.OnOptionsItemSelected(item);
        }
    }
}
