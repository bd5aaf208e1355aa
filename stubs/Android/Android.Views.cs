// Stands in for Mono.Android's Android.Views: views and view groups that keep their state in memory
// (nothing is drawn), the layout inflater reading the app's layout files, menus read from
// Resources/menu, context menus, and the menu inflater.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 1073741824,
        AtMost = -2147483648,
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent()
        {
        }
    }

    public class View : Java.Lang.Object
    {
        private bool _layoutPosted;

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// The attributes are ignored in this stub, whereas Android reads settings such as the id
        /// from them.
        /// </summary>
        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        public Context Context { get; }

        public int Id { get; set; }

        public ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public Java.Lang.Object Tag { get; set; }

        public string ContentDescription { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; } = new ViewGroup.LayoutParams(-1, -2);

        /// <summary>
        /// Width, Height and MeasuredHeight are always zero here because no layout runs, unlike
        /// Android's measured sizes.
        /// </summary>
        public int Width => 0;

        public int Height => 0;

        public int MeasuredHeight => 0;

        internal ViewGroup ParentGroup { get; set; }

        internal int? BackgroundColor { get; private set; }

        /// <summary>The layout file and element this view was inflated from (used by the bindings).</summary>
        internal (int Layout, int Element) Origin { get; set; } = (0, -1);

        internal string ElementName { get; set; }

        public event EventHandler Click;

        public event EventHandler<LongClickEventArgs> LongClick;

        public void SetBackgroundColor(Color color)
        {
            BackgroundColor = color.ToArgb();
        }

        public virtual bool PerformClick()
        {
            if (Click == null)
                return false;
            Click(this, EventArgs.Empty);
            return true;
        }

        public bool PerformLongClick()
        {
            // Without a LongClick handler this returns false and opens no context menu, whereas
            // Android still tries the context menu.
            if (LongClick == null)
                return false;
            var args = new LongClickEventArgs(true);
            LongClick(this, args);
            // Not handled, it opens the context menu of the nearest view registered for one, as on Android.
            for (var view = this; !args.Handled && view != null; view = view.ParentGroup)
                if (view.ContextMenuOwner != null)
                    return view.ContextMenuOwner.ShowContextMenu(view);
            return args.Handled;
        }

        internal Android.App.Activity ContextMenuOwner { get; set; }

        internal bool HasClick => Click != null;

        public T FindViewById<T>(int id) where T : View => FindViewById(id) as T;

        public View FindViewById(int id) => id == 0 ? null : Find(v => v.Id == id);

        internal virtual View Find(Func<View, bool> match) => match(this) ? this : null;

        internal virtual IEnumerable<View> ChildViews => Enumerable.Empty<View>();

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
        }

        /// <summary>Runs the list and pager layout after the current work, as Android's next layout pass would.</summary>
        internal void RequestLayoutPass()
        {
            if (_layoutPosted)
                return;
            _layoutPosted = true;
            AndroidHost.Instance.Post(() =>
            {
                _layoutPosted = false;
                LayoutPass();
            });
        }

        internal virtual void LayoutPass()
        {
        }

        public sealed class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public virtual int ChildCount => _children.Count;

        public virtual View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

        public void AddView(View child)
        {
            AddView(child, -1);
        }

        public void AddView(View child, int index)
        {
            // A child that already has a parent is moved here, where Android throws
            // IllegalStateException.
            child.ParentGroup?.RemoveView(child);
            if (index < 0 || index > _children.Count)
                _children.Add(child);
            else
                _children.Insert(index, child);
            child.ParentGroup = this;
        }

        public void RemoveView(View child)
        {
            if (_children.Remove(child))
                child.ParentGroup = null;
        }

        public void RemoveAllViews()
        {
            foreach (var child in _children)
                child.ParentGroup = null;
            _children.Clear();
        }

        internal override IEnumerable<View> ChildViews => _children;

        internal override View Find(Func<View, bool> match)
        {
            if (match(this))
                return this;
            foreach (var child in _children.ToArray())
            {
                var found = child.Find(match);
                if (found != null)
                    return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }

    /// <summary>Inflates the app's Resources/layout files (see Host.Resources.cs).</summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context _context;

        private LayoutInflater(Context context)
        {
            _context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            return AndroidHost.Instance.Inflater.Inflate(_context, resource, root, attachToRoot);
        }
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IContextMenu : IMenu
    {
    }

    public interface IContextMenuContextMenuInfo
    {
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        View ActionView { get; }
        IMenuItem SetTitle(string title);
        IMenuItem SetVisible(bool visible);
        IMenuItem SetEnabled(bool enabled);
    }

    internal sealed class Menu : IContextMenu
    {
        internal List<MenuItem> Items { get; } = new List<MenuItem>();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(i => i.ItemId == id);

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            // The group id and order are ignored and items keep insertion order, unlike Android,
            // which sorts items by order.
            var item = new MenuItem(itemId) { Title = title };
            Items.Add(item);
            return item;
        }

        public void Clear() => Items.Clear();
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        internal MenuItem(int itemId)
        {
            ItemId = itemId;
        }

        public int ItemId { get; }

        public View ActionView { get; internal set; }

        public bool IsVisible { get; private set; } = true;

        public bool IsEnabled { get; private set; } = true;

        internal string Title { get; set; }

        public IMenuItem SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }
    }

    /// <summary>Fills a menu from Resources/menu/&lt;name&gt;.xml (items, groups and sub-menus flattened).</summary>
    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context _context;

        public MenuInflater(Context context)
        {
            _context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            // Only menus made by this host work; any other IMenu fails the cast, while Android
            // fills any menu.
            AndroidHost.Instance.Inflater.InflateMenu(_context, menuRes, (Menu)menu);
        }
    }
}
