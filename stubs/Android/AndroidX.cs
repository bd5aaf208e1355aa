// Stands in for the AndroidX bindings the app uses: AppCompat (activity, action bar, toolbar, search
// view), Fragment (fragments, fragment manager, pager adapters), RecyclerView (adapters and holders,
// run by the host for every item), ViewPager and Core (ContextCompat, notifications).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Host;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        private AndroidX.AppCompat.Widget.Toolbar _toolbar;

        public ActionBar SupportActionBar { get; private set; }

        /// <summary>Makes the toolbar the action bar: it shows the title and holds the options menu.</summary>
        public void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            _toolbar = toolbar;
            SupportActionBar = toolbar == null ? null : new ActionBar(toolbar);
            if (toolbar != null && toolbar.Title == null)
                toolbar.Title = Title;
        }

        public virtual bool OnSupportNavigateUp() => false;

        internal override void TitleChanged(string title)
        {
            if (_toolbar != null)
                _toolbar.Title = title;
        }

        internal override Menu MenuForOptions => (Menu)(_toolbar?.Menu ?? base.MenuForOptions);

        internal override bool SelectMenuItem(IMenuItem item)
        {
            if (OnOptionsItemSelected(item))
                return true;
            return item.ItemId == Android.Resource.Id.Home && OnSupportNavigateUp();
        }
    }

    public class ActionBar : Java.Lang.Object
    {
        private readonly AndroidX.AppCompat.Widget.Toolbar _toolbar;

        internal ActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            _toolbar = toolbar;
        }

        public string Title
        {
            get => _toolbar.Title;
            set => _toolbar.Title = value;
        }

        internal bool HomeAsUp => _toolbar.HomeAsUp;

        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
            _toolbar.HomeAsUp = showHomeAsUp;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Android, which makes the home button clickable.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled)
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : ViewGroup
    {
        private Menu _menu;

        public Toolbar(Context context) : base(context)
        {
        }

        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Title { get; set; }

        public IMenu Menu => _menu ??= new Menu();

        internal bool HomeAsUp { get; set; }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public void InflateMenu(int resId)
        {
            new MenuInflater(Context).Inflate(resId, Menu);
        }

        internal bool RaiseMenuItemClick(IMenuItem item)
        {
            var args = new MenuItemClickEventArgs(true, item);
            MenuItemClick?.Invoke(this, args);
            return args.Handled;
        }

        public sealed class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }
    }

    /// <summary>
    /// A search box. Submitting a query (the console's `type ID TEXT`) raises QueryTextSubmit and, when no
    /// handler takes it, sends a search intent to the searchable activity, as Android does.
    /// </summary>
    public class SearchView : LinearLayout
    {
        private SearchableInfo _searchable;

        public SearchView(Context context) : base(context)
        {
        }

        public SearchView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string QueryHint { get; set; }

        public string Query { get; private set; } = "";

        public event EventHandler<QueryTextSubmitEventArgs> QueryTextSubmit;

        public void SetSearchableInfo(SearchableInfo searchable)
        {
            _searchable = searchable;
        }

        public void SetQuery(string query, bool submit)
        {
            Query = query ?? "";
            if (!submit)
                return;
            var args = new QueryTextSubmitEventArgs(false, Query);
            QueryTextSubmit?.Invoke(this, args);
            if (args.Handled || _searchable == null)
                return;
            var intent = new Intent(Intent.ActionSearch) { Component = _searchable.SearchActivity };
            intent.PutExtra(SearchManager.Query, Query);
            Context.StartActivity(intent);
        }

        public sealed class QueryTextSubmitEventArgs : EventArgs
        {
            public QueryTextSubmitEventArgs(bool handled, string query)
            {
                Handled = handled;
                Query = query;
            }

            public bool Handled { get; set; }

            public string Query { get; }
        }
    }
}

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Activity
    {
        private FragmentManager _fragments;

        public FragmentManager SupportFragmentManager => _fragments ??= new FragmentManager(this);

        internal override void PerformDestroy()
        {
            _fragments?.RemoveAll();
            base.PerformDestroy();
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }

        public Context Context => Activity;

        public Bundle Arguments { get; set; }

        public View View { get; internal set; }

        public string Tag { get; internal set; }

        public virtual void OnAttach(Context context)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnViewCreated(View view, Bundle savedInstanceState)
        {
        }

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        public virtual void OnDetach()
        {
        }
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public void Show(FragmentManager manager, string tag)
        {
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        internal void ShowDialog()
        {
            Dialog = OnCreateDialog(null);
            var view = OnCreateView(LayoutInflater.From(Activity), null, null);
            if (view != null)
                Dialog.SetContentView(view);
            Dialog.DismissEvent += (s, e) => Activity?.SupportFragmentManager.Remove(this);
            Dialog.Show();
        }
    }

    /// <summary>Runs fragments: attach, create, create view (added to its container), start and resume.</summary>
    public sealed class FragmentManager : Java.Lang.Object
    {
        private readonly FragmentActivity _activity;
        private readonly List<Fragment> _fragments = new List<Fragment>();

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        internal void Add(Fragment fragment, ViewGroup container, string tag)
        {
            fragment.Activity = _activity;
            fragment.Tag = tag;
            _fragments.Add(fragment);
            fragment.OnAttach(_activity);
            fragment.OnCreate(null);
            if (fragment is DialogFragment dialog)
            {
                dialog.ShowDialog();
            }
            else
            {
                fragment.View = fragment.OnCreateView(LayoutInflater.From(_activity), container, null);
                if (fragment.View != null)
                {
                    container?.AddView(fragment.View);
                    fragment.OnViewCreated(fragment.View, null);
                }
            }
            fragment.OnStart();
            fragment.OnResume();
        }

        internal void Add(Fragment fragment, int containerViewId, string tag)
        {
            Add(fragment, containerViewId == 0 ? null : _activity.FindViewById<ViewGroup>(containerViewId), tag);
        }

        internal void Remove(Fragment fragment)
        {
            if (!_fragments.Remove(fragment))
                return;
            fragment.OnPause();
            fragment.OnStop();
            if (fragment.View != null)
            {
                fragment.View.ParentGroup?.RemoveView(fragment.View);
                fragment.OnDestroyView();
                fragment.View = null;
            }
            fragment.OnDestroy();
            fragment.OnDetach();
            fragment.Activity = null;
        }

        internal void Replace(int containerViewId, Fragment fragment, string tag)
        {
            var container = _activity.FindViewById<ViewGroup>(containerViewId);
            foreach (var old in _fragments.Where(f => f.View != null && f.View.ParentGroup == container).ToList())
                Remove(old);
            Add(fragment, container, tag);
        }

        internal void RemoveAll()
        {
            foreach (var fragment in _fragments.ToList())
                Remove(fragment);
        }
    }

    /// <summary>Collects fragment operations; Commit runs them after the current work, CommitNow at once.</summary>
    public sealed class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager _manager;
        private readonly List<Action> _operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => Add(containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() => _manager.Add(fragment, containerViewId, tag));
            return this;
        }

        public FragmentTransaction Add(Fragment fragment, string tag) => Add(0, fragment, tag);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            _operations.Add(() => _manager.Replace(containerViewId, fragment, tag));
            return this;
        }

        public int Commit()
        {
            // Always returns 0 in this stub, whereas Android returns a negative number unless the
            // transaction was added to the back stack.
            AndroidHost.Instance.Post(CommitNow);
            return 0;
        }

        public void CommitNow()
        {
            foreach (var operation in _operations)
                operation();
        }
    }

    /// <summary>A pager adapter whose pages are fragments, run by the activity's fragment manager.</summary>
    public abstract class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        private readonly FragmentManager _manager;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            _manager = fm;
        }

        /// <summary>
        /// The behavior argument is ignored here, unlike AndroidX, which uses it to decide which
        /// pages are resumed.
        /// </summary>
        protected FragmentPagerAdapter(FragmentManager fm, int behavior) : this(fm)
        {
        }

        public abstract Fragment GetItem(int position);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // A fresh fragment is asked for every time, unlike AndroidX, which first looks for a
            // fragment it already added for this position.
            var fragment = GetItem(position);
            _manager.Add(fragment, container, null);
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object item)
        {
            // Removes the fragment outright, unlike AndroidX's FragmentPagerAdapter, which only
            // detaches it and keeps it in the manager.
            _manager.Remove((Fragment)item);
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object item) => ((Fragment)item).View == view;
    }

    public abstract class FragmentStatePagerAdapter : FragmentPagerAdapter
    {
        /// <summary>
        /// This stub acts exactly like FragmentPagerAdapter, whereas AndroidX's version saves each
        /// removed page's state and restores it later.
        /// </summary>
        protected FragmentStatePagerAdapter(FragmentManager fm) : base(fm)
        {
        }

        protected FragmentStatePagerAdapter(FragmentManager fm, int behavior) : base(fm)
        {
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        public const int PositionUnchanged = -1;
        public const int PositionNone = -2;

        internal ViewPager Owner { get; set; }

        public abstract int Count { get; }

        public abstract Java.Lang.Object InstantiateItem(ViewGroup container, int position);

        public abstract void DestroyItem(ViewGroup container, int position, Java.Lang.Object item);

        public abstract bool IsViewFromObject(View view, Java.Lang.Object item);

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position) => null;

        public virtual int GetItemPosition(Java.Lang.Object item) => PositionUnchanged;

        public void NotifyDataSetChanged()
        {
            Owner?.DataSetChanged();
        }
    }

    /// <summary>Pages through its adapter; the current page and its neighbours are created, as Android does.</summary>
    public class ViewPager : ViewGroup
    {
        private readonly Dictionary<int, Java.Lang.Object> _pages = new Dictionary<int, Java.Lang.Object>();
        private PagerAdapter _adapter;
        private int _current;

        public ViewPager(Context context) : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int OffscreenPageLimit { get; set; } = 1;

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        public PagerAdapter Adapter
        {
            get => _adapter;
            set
            {
                if (_adapter != null)
                {
                    foreach (var page in _pages)
                        _adapter.DestroyItem(this, page.Key, page.Value);
                    _adapter.Owner = null;
                }
                _pages.Clear();
                _adapter = value;
                _current = 0;
                if (value == null)
                    return;
                value.Owner = this;
                Populate();
            }
        }

        public int CurrentItem
        {
            get => _current;
            set => SetCurrentItem(value, true);
        }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (_adapter == null)
                return;
            item = Math.Max(0, Math.Min(_adapter.Count - 1, item));
            if (item == _current)
                return;
            _current = item;
            Populate();
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
        }

        internal View CurrentPage => _pages.TryGetValue(_current, out var page) ? ChildViews.FirstOrDefault(v => _adapter.IsViewFromObject(v, page)) : null;

        internal string TitleOf(int position) => _adapter.GetPageTitleFormatted(position)?.ToString();

        internal void DataSetChanged()
        {
            foreach (var page in _pages.ToList())
            {
                if (page.Key < _adapter.Count && _adapter.GetItemPosition(page.Value) != PagerAdapter.PositionNone)
                    continue;
                _adapter.DestroyItem(this, page.Key, page.Value);
                _pages.Remove(page.Key);
            }
            _current = Math.Max(0, Math.Min(_adapter.Count - 1, _current));
            Populate();
        }

        private void Populate()
        {
            // Pages only get added here and pages outside the window are never destroyed, unlike
            // AndroidX, which destroys pages beyond the offscreen limit.
            for (var i = _current - OffscreenPageLimit; i <= _current + OffscreenPageLimit; i++)
                if (i >= 0 && i < _adapter.Count && !_pages.ContainsKey(i))
                    _pages[i] = _adapter.InstantiateItem(this, i);
        }

        public sealed class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// A list whose adapter creates and binds one holder per item after each change (the layout pass).
    /// Ten rows count as visible from the scroll position; scroll listeners hear of each layout and scroll.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        internal const int VisibleRows = 10;

        private readonly List<ViewHolder> _holders = new List<ViewHolder>();
        private readonly HashSet<int> _dirty = new HashSet<int>();
        private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
        private Adapter _adapter;
        private LayoutManager _layout;
        private bool _allDirty;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool HasFixedSize { get; set; }

        internal int FirstVisible { get; private set; }

        internal IReadOnlyList<ViewHolder> Holders => _holders;

        public override int ChildCount => Math.Max(0, Math.Min(VisibleRows, _holders.Count - FirstVisible));

        public override View GetChildAt(int index) => index >= 0 && index < ChildCount ? _holders[FirstVisible + index]?.ItemView : null;

        public Adapter GetAdapter() => _adapter;

        public void SetAdapter(Adapter adapter)
        {
            if (_adapter != null)
                _adapter.Owner = null;
            _adapter = adapter;
            if (adapter != null)
                adapter.Owner = this;
            _holders.Clear();
            RemoveAllViews();
            _allDirty = true;
            RequestLayoutPass();
        }

        public LayoutManager GetLayoutManager() => _layout;

        public void SetLayoutManager(LayoutManager layout)
        {
            _layout = layout;
            // A null layout manager throws here, unlike AndroidX, which accepts null to clear it.
            layout.Owner = this;
            RequestLayoutPass();
        }

        public void AddOnScrollListener(OnScrollListener listener)
        {
            _scrollListeners.Add(listener);
        }

        public void ScrollToPosition(int position)
        {
            var old = FirstVisible;
            FirstVisible = Math.Max(0, Math.Min(position, Math.Max(0, _holders.Count - VisibleRows)));
            foreach (var listener in _scrollListeners.ToArray())
                listener.OnScrolled(this, 0, FirstVisible - old);
        }

        /// <summary>Keeps the holders in step with the adapter's notices: count -1 means "all changed".</summary>
        internal void Changed(int start, int count, int inserted)
        {
            if (count < 0)
                _allDirty = true;
            else if (inserted > 0 && start <= _holders.Count)
                _holders.InsertRange(start, new ViewHolder[inserted]);
            else if (inserted < 0 && start + count <= _holders.Count)
                _holders.RemoveRange(start, count);
            else if (inserted != 0)
                _allDirty = true;
            else
                for (var i = start; i < start + count; i++)
                    _dirty.Add(i);
            RequestLayoutPass();
        }

        internal override void LayoutPass()
        {
            if (_adapter == null || _layout == null)
                return;
            _layout.OnLayoutChildren(new Recycler(), new State());
            foreach (var listener in _scrollListeners.ToArray())
                listener.OnScrolled(this, 0, 0);
        }

        /// <summary>Creates holders for new items and binds new or changed ones (called by the layout manager).</summary>
        internal void LayoutChildren()
        {
            var count = _adapter.ItemCount;
            if (_holders.Count != count)
            {
                _allDirty = true;
                while (_holders.Count > count)
                    _holders.RemoveAt(_holders.Count - 1);
                while (_holders.Count < count)
                    _holders.Add(null);
            }
            for (var i = 0; i < count; i++)
            {
                var type = _adapter.GetItemViewType(i);
                var holder = _holders[i];
                var bind = _allDirty || _dirty.Contains(i);
                if (holder == null || holder.ItemViewType != type)
                {
                    holder = _adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                    _holders[i] = holder;
                    bind = true;
                }
                holder.LayoutPosition = i;
                if (bind)
                    _adapter.OnBindViewHolder(holder, i);
            }
            _allDirty = false;
            _dirty.Clear();
            RemoveAllViews();
            foreach (var holder in _holders)
                AddView(holder.ItemView);
            FirstVisible = Math.Max(0, Math.Min(FirstVisible, Math.Max(0, count - VisibleRows)));
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner { get; set; }

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            public void NotifyDataSetChanged() => Owner?.Changed(0, -1, 0);

            public void NotifyItemInserted(int position) => Owner?.Changed(position, 1, 1);

            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Owner?.Changed(positionStart, itemCount, itemCount);

            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Owner?.Changed(positionStart, itemCount, -itemCount);
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView;
            }

            public View ItemView { get; }

            public int LayoutPosition { get; internal set; } = -1;

            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            protected LayoutManager()
            {
            }

            protected LayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            internal RecyclerView Owner { get; set; }

            public virtual void OnLayoutChildren(Recycler recycler, State state)
            {
                Owner.LayoutChildren();
            }
        }

        public sealed class Recycler : Java.Lang.Object
        {
            internal Recycler()
            {
            }
        }

        public sealed class State : Java.Lang.Object
        {
            internal State()
            {
            }
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }
        }

        public class SimpleOnItemTouchListener : Java.Lang.Object
        {
            public virtual bool OnInterceptTouchEvent(RecyclerView rv, MotionEvent e) => false;

            public virtual void OnTouchEvent(RecyclerView rv, MotionEvent e)
            {
            }

            public virtual void OnRequestDisallowInterceptTouchEvent(bool disallowIntercept)
            {
            }
        }
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public LinearLayoutManager(Context context)
        {
        }

        /// <summary>
        /// Orientation and reverseLayout are ignored in this stub, unlike AndroidX, which can lay
        /// items out horizontally or in reverse.
        /// </summary>
        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
        }

        public LinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
        }

        protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int FindFirstVisibleItemPosition() => Owner == null || Owner.Holders.Count == 0 ? -1 : Owner.FirstVisible;
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => AndroidHost.Instance.Resources.GetColor(id);

        public static Drawable GetDrawable(Context context, int id) => new Drawable(AndroidHost.Instance.Resources.NameOf(id));
    }
}

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public class Builder : Java.Lang.Object
        {
            private readonly Notification _notification = new Notification();

            /// <summary>
            /// The channel id is ignored here, unlike AndroidX, which stores it in the built
            /// notification.
            /// </summary>
            public Builder(Context context, string channelId)
            {
            }

            public Builder SetContentIntent(PendingIntent intent)
            {
                _notification.ContentIntent = intent;
                return this;
            }

            public Builder SetContentTitle(string title)
            {
                _notification.Title = title;
                return this;
            }

            public Builder SetContentText(string text)
            {
                _notification.Text = text;
                return this;
            }

            /// <summary>
            /// This setter and the sound, vibration, small icon, channel and time setters below
            /// return the builder without recording anything, unlike AndroidX, which stores each
            /// value in the notification.
            /// </summary>
            public Builder SetTicker(string tickerText) => this;

            public Builder SetAutoCancel(bool autoCancel)
            {
                _notification.AutoCancel = autoCancel;
                return this;
            }

            public Builder SetSound(Android.Net.Uri sound) => this;

            public Builder SetVibrate(long[] pattern) => this;

            public Builder SetSmallIcon(int icon) => this;

            public Builder SetChannelId(string channelId) => this;

            public Builder SetWhen(long when) => this;

            public Notification Build() => _notification;
        }
    }

    /// <summary>Posts notifications to the host, which prints them and lets the console tap them.</summary>
    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        private NotificationManagerCompat()
        {
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        /// <summary>
        /// Does nothing in this stub, unlike Android, which registers the channel so notifications
        /// can be posted to it.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel)
        {
        }

        public void Notify(int id, Notification notification)
        {
            AndroidHost.Instance.Notify(id, notification);
        }

        public void Cancel(int id)
        {
            AndroidHost.Instance.CancelNotification(id);
        }

        public void CancelAll()
        {
            AndroidHost.Instance.CancelNotification(null);
        }
    }
}
