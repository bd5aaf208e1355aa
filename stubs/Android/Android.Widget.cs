// Stands in for Mono.Android's Android.Widget: text views, buttons, layouts, progress and seek bars,
// list views and spinners whose adapters the host runs for every item, a video view that reports the address
// it plays, toasts and popup menus.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Text;
using Android.Text.Method;
using Android.Text.Util;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget
{
    public class TextView : View
    {
        private ICharSequence _text = new Java.Lang.String("");

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public string Text
        {
            get => _text.ToString();
            set => SetText(new Java.Lang.String(value), BufferType.Normal);
        }

        public ICharSequence TextFormatted
        {
            get => _text;
            set => SetText(value, BufferType.Normal);
        }

        public string Hint { get; set; }

        public float TextSize { get; set; } = 14;

        public IMovementMethod MovementMethod { get; set; }

        internal MatchOptions AutoLinks { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        /// <summary>
        /// The buffer type is ignored here, while Android uses it to choose whether the stored text
        /// is spannable or editable.
        /// </summary>
        public void SetText(ICharSequence text, BufferType type)
        {
            var before = _text.Length();
            _text = text ?? new Java.Lang.String("");
            TextChanged?.Invoke(this, new TextChangedEventArgs(_text, 0, before, _text.Length()));
        }

        /// <summary>
        /// This stub ignores the color, unlike Android, which repaints the text in it.
        /// </summary>
        public void SetTextColor(Color color)
        {
        }

        public void SetTextColor(ColorStateList colors)
        {
        }

        /// <summary>
        /// This stub ignores the color, unlike Android, which uses it for the text's links.
        /// </summary>
        public void SetLinkTextColor(Color color)
        {
        }

        public void SetLinkTextColor(ColorStateList colors)
        {
        }

        public enum BufferType
        {
            Normal = 0,
            Spannable = 1,
            Editable = 2,
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Context context) : base(context)
        {
        }

        public CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value)
                    return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle() => Checked = !Checked;

        public override bool PerformClick()
        {
            Toggle();
            base.PerformClick();
            return true;
        }

        public sealed class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Context context) : base(context)
        {
        }

        public CheckedTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked { get; set; }

        public void Toggle() => Checked = !Checked;
    }

    public class ImageView : View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Drawable Drawable { get; private set; }

        public int ImageAlpha { get; set; } = 255;

        public void SetImageDrawable(Drawable drawable)
        {
            Drawable = drawable;
        }

    }

    /// <summary>A video view that reports the address it is asked to play.</summary>
    public class VideoView : View
    {
        private string _path;

        public VideoView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetVideoPath(string path)
        {
            _path = path;
        }

        public void Start()
        {
            AndroidHost.Instance.Report("video", _path);
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class TimePicker : FrameLayout
    {
        public TimePicker(Context context) : base(context)
        {
        }

        public int Hour { get; set; }

        public int Minute { get; set; }
    }

    public class ProgressBar : View
    {
        private int _progress;

        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int Progress
        {
            get => _progress;
            set => SetProgress(value, false);
        }

        public int Max { get; set; } = 100;

        public bool Indeterminate { get; set; }

        public Drawable IndeterminateDrawable { get; set; }

        internal void SetProgress(int value, bool fromUser)
        {
            value = System.Math.Max(0, System.Math.Min(Max, value));
            if (value == _progress)
                return;
            _progress = value;
            ProgressSet(fromUser);
        }

        private protected virtual void ProgressSet(bool fromUser)
        {
        }
    }

    public class SeekBar : ProgressBar
    {
        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        private protected override void ProgressSet(bool fromUser)
        {
            ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, Progress, fromUser));
        }

        public sealed class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }

    public class RatingBar : ProgressBar
    {
        public RatingBar(Context context) : base(context)
        {
        }

        public RatingBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public float Rating { get; set; }
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public interface ISpinnerAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        internal event Action DataSetChanged;

        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public void NotifyDataSetChanged()
        {
            DataSetChanged?.Invoke();
        }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly Context _context;
        private readonly IList<T> _items;

        /// <summary>
        /// The resource id is ignored in this stub, unlike Android, which inflates that layout for
        /// each row; rows here are plain TextViews.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
        {
            _context = context;
            _items = objects;
        }

        public override int Count => _items.Count;

        public override Java.Lang.Object GetItem(int position) => _items[position]?.ToString();

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView as TextView ?? new TextView(_context) { Id = Android.Resource.Id.Text1 };
            view.Text = _items[position]?.ToString();
            return view;
        }

        /// <summary>
        /// Does nothing in this stub, unlike Android, which inflates this layout for the spinner's
        /// drop-down rows.
        /// </summary>
        public void SetDropDownViewResource(int resource)
        {
        }
    }

    /// <summary>Base of list views and spinners: the host builds one child view per adapter item.</summary>
    public abstract class AdapterView : ViewGroup
    {
        private IAdapter _adapter;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        internal IAdapter AdapterCore
        {
            get => _adapter;
            set
            {
                if (_adapter is BaseAdapter old)
                    old.DataSetChanged -= RequestLayoutPass;
                _adapter = value;
                if (value is BaseAdapter adapter)
                    adapter.DataSetChanged += RequestLayoutPass;
                AdapterChanged();
                RequestLayoutPass();
            }
        }

        private protected virtual void AdapterChanged()
        {
        }

        /// <summary>Rebuilds the children: headers, one view per item (reusing the old one as convertView), footers.</summary>
        internal override void LayoutPass()
        {
            // Every item gets a view on each pass, unlike Android, which only creates the rows
            // that fit on screen.
            var old = new List<View>(ChildViews);
            RemoveAllViews();
            foreach (var header in Headers)
                AddView(header.View);
            var count = _adapter?.Count ?? 0;
            var reused = old.FindAll(v => !Headers.Exists(h => h.View == v) && !Footers.Exists(f => f.View == v));
            for (var i = 0; i < count; i++)
                AddView(_adapter.GetView(i, i < reused.Count ? reused[i] : null, this));
            foreach (var footer in Footers)
                AddView(footer.View);
        }

        internal List<(View View, bool Selectable)> Headers { get; } = new List<(View, bool)>();

        internal List<(View View, bool Selectable)> Footers { get; } = new List<(View, bool)>();

        internal bool PerformItemClick(int position)
        {
            var view = GetChildAt(position);
            if (view == null || IsUnselectable(position))
                return false;
            // The id passed is the position minus the header count, not the adapter's GetItemId as
            // in Android.
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, view, position, position - Headers.Count));
            return true;
        }

        internal bool PerformItemLongClick(int position)
        {
            var view = GetChildAt(position);
            if (view == null || IsUnselectable(position))
                return false;
            var args = new ItemLongClickEventArgs(true, this, view, position, position - Headers.Count);
            ItemLongClick?.Invoke(this, args);
            return args.Handled;
        }

        internal bool IsUnselectable(int position)
        {
            if (position < Headers.Count)
                return !Headers[position].Selectable;
            var footer = position - (ChildCount - Footers.Count);
            return footer >= 0 && !Footers[footer].Selectable;
        }

        private protected void RaiseItemSelected(int position)
        {
            // The id passed is the position itself rather than the adapter's item id, unlike
            // Android.
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, GetChildAt(position), position, position));
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemLongClickEventArgs : ItemClickEventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class ItemSelectedEventArgs : ItemClickEventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id) : base(parent, view, position, id)
            {
            }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ListView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public IListAdapter Adapter
        {
            get => (IListAdapter)AdapterCore;
            set => AdapterCore = value;
        }

        public int HeaderViewsCount => Headers.Count;

        public void AddHeaderView(View view, Java.Lang.Object data, bool isSelectable)
        {
            Headers.Add((view, isSelectable));
            RequestLayoutPass();
        }

        public void AddFooterView(View view, Java.Lang.Object data, bool isSelectable)
        {
            Footers.Add((view, isSelectable));
            RequestLayoutPass();
        }
    }

    public class Spinner : AdapterView
    {
        private int _notified = -1;

        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ISpinnerAdapter Adapter
        {
            get => (ISpinnerAdapter)AdapterCore;
            set => AdapterCore = value;
        }

        public int SelectedItemPosition { get; private set; } = -1;

        public string Prompt { get; set; }

        internal bool DropDownShown { get; set; }

        public void SetSelection(int position, bool animate)
        {
            SelectedItemPosition = position;
            RequestLayoutPass();
        }

        public override bool PerformClick()
        {
            DropDownShown = true;
            base.PerformClick();
            return true;
        }

        private protected override void AdapterChanged()
        {
            SelectedItemPosition = (AdapterCore?.Count ?? 0) > 0 ? 0 : -1;
            _notified = -1;
        }

        /// <summary>After the layout a changed selection is reported once, as Android does.</summary>
        internal override void LayoutPass()
        {
            base.LayoutPass();
            if (SelectedItemPosition >= ChildCount)
                SelectedItemPosition = -1;
            if (SelectedItemPosition == _notified)
                return;
            _notified = SelectedItemPosition;
            if (SelectedItemPosition >= 0)
                RaiseItemSelected(SelectedItemPosition);
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>A toast goes to the host's log and the next printed screen.</summary>
    public sealed class Toast : Java.Lang.Object
    {
        private readonly string _text;

        private Toast(string text)
        {
            _text = text;
        }

        /// <summary>
        /// The context and duration are ignored in this stub, unlike Android, which uses the
        /// duration for how long the toast stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            AndroidHost.Instance.Report("toast", _text);
        }
    }

    /// <summary>A popup menu; while shown, the console's `menu ID` picks its items and `back` closes it.</summary>
    public class PopupMenu : Java.Lang.Object
    {
        private IOnMenuItemClickListener _listener;

        public PopupMenu(Context context, View anchor)
        {
        }

        public IMenu Menu { get; } = new Menu();

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener)
        {
            _listener = listener;
        }

        public void Show()
        {
            AndroidHost.Instance.Popup = this;
        }

        public void Dismiss()
        {
            if (AndroidHost.Instance.Popup == this)
                AndroidHost.Instance.Popup = null;
        }

        internal bool Select(IMenuItem item)
        {
            Dismiss();
            return _listener?.OnMenuItemClick(item) ?? false;
        }

        public interface IOnMenuItemClickListener
        {
            bool OnMenuItemClick(IMenuItem item);
        }
    }
}
