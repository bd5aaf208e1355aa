/*
 * Runs a group page screen whose selection and download actions are handled by a new
 * GroupPageViewModel. The top toolbar's select action turns selection on. The bottom toolbar's
 * select all, clear selection and download items call the matching view-model methods. That bottom
 * bar stays hidden until a ViewGroupActionsEnabledMessage enables it, and the action-bar title
 * comes from the view model on New navigation.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Codon;
using Quaterio.Droid.Tools;
using Quaterio.Shared.Messages;
using Quaterio.Shared.Tools;
using Quaterio.Shared.ViewModel;
using GalaSoft.MvvmLight.Ioc;
using GalaSoft.MvvmLight.Messaging;
using ZhangHai.Android.MaterialProgressBar;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace Quaterio.Droid.Activities
{
	[Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class ViewGroupActivity : BaseActivity
	{
		LinearLayout _bottomContainer;

		public GroupPageViewModel VM => ViewModel as GroupPageViewModel;
		
		protected override void OnCreate(Bundle savedInstanceState)
		{
			// GetNewInstance gives this activity its own view model rather than the container's
			// cached one, so selection state is not shared with other screens.
			ViewModel = SimpleIoc.Default.GetNewInstance<GroupPageViewModel>();

			base.OnCreate(savedInstanceState);

			SetContentView (Resource.Layout.ViewGroupActivity);

			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			if(toolbar != null)
			{
				SetSupportActionBar(toolbar);
			}

			Toolbar bottomToolbar = FindViewById<Toolbar>(Resource.Id.bottom_toolbar);
			if(bottomToolbar != null)
			{
				// Titles are set in code from the shared string table, so whatever titles the menu
				// resource holds are replaced.
				bottomToolbar.InflateMenu(Resource.Menu.view_group_bottom_menu);
				var downloadItem = bottomToolbar.Menu.FindItem(Resource.Id.nav_download);
				downloadItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_Download);

				var selectAllItem = bottomToolbar.Menu.FindItem(Resource.Id.nav_select_all);
				selectAllItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_SelectAll);

				var clearSelectionItem = bottomToolbar.Menu.FindItem(Resource.Id.nav_clear_selection);
				clearSelectionItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_ClearSelection);

				// One handler routes all three bottom items by ItemId; any other item does
				// nothing.
				bottomToolbar.MenuItemClick += (sender, e) =>
				{
					if (e.Item.ItemId == Resource.Id.nav_select_all)
					{
						VM.SelectAll();
					}
					else if (e.Item.ItemId == Resource.Id.nav_clear_selection)
					{
						VM.ClearSelection();
					}
					else if (e.Item.ItemId == Resource.Id.nav_download)
					{
						// The download setup is started without awaiting, so the click handler
						// returns at once.
						VM.DownloadSetup().FireAndForgetSafeAsync();
					}
				};
			}

			BindingApplicator.ApplyBindings(this, nameof(VM), Resource.Layout.ViewGroupActivity);

			_bottomContainer = FindViewById<LinearLayout>(Resource.Id.bottom_container);
			// The bottom bar starts hidden; only the message handler below makes it visible.
			_bottomContainer.Visibility = ViewStates.Gone;

			Messenger.Default.Register<ViewGroupActionsEnabledMessage>(this, msg =>
			{
				// Each message sets visibility directly, so the latest IsEnabled value wins.
				_bottomContainer.Visibility = msg.IsEnabled ? ViewStates.Visible : ViewStates.Gone;
			});

			var progressBar = FindViewById<MaterialProgressBar>(Resource.Id.graphic_progress_bar);
			progressBar.IndeterminateDrawable = new IndeterminateHorizontalProgressDrawable(this);
		}

		protected override void OnNavigatedReady(Shared.Mvvm.NavigationModeShared navigationMode)
		{
			if (navigationMode == Shared.Mvvm.NavigationModeShared.New)
			{
				// Other navigation modes keep whatever title is already shown.
				SupportActionBar.Title = VM.Title;
			}
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.view_group_menu, menu);
			// The top toolbar is the support action bar, so the menu just inflated is found
			// through its Menu.
			Toolbar toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
			if (toolbar != null)
			{
				var selectMenuItem = toolbar.Menu.FindItem(Resource.Id.nav_select);
				selectMenuItem.SetTitle(Shared.Strings.QuaterioStrings.Menu_Select);
			}

			return base.OnCreateOptionsMenu(menu);
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{ 
			// After EnableSelection the item is still passed to the base handler.
			if(item.ItemId == Resource.Id.nav_select)
			{
				VM.EnableSelection();
			}
			return base.OnOptionsItemSelected(item);
		}
	}
}
