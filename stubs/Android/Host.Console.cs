// The Android host stand-in's console and test API: what a user does on the screen (tap, pick a list
// item, type, open a menu, go back, press a dialog button, fire an alarm, speak, leave the app and come
// back, open a link from outside; a shown dialog takes the input), each step followed by
// running the app's queued work, and the screen as text (activity, visible views with ids and texts,
// list items with their index, dialogs with numbered buttons, and what went to the outside meanwhile).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.Speech;
using Android.Text.Method;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;

namespace Android.Host
{
    public sealed partial class AndroidHost
    {
        private const string Help =
            "commands: tap ID | item ID N [CHILD_ID | CHILD_LIST M ...] | longtap ID [N] | scroll ID N | type ID TEXT | check ID | menu ID"
            + " | link ID N [M] | back | dialog N [TEXT] | alarm | notification N | say TEXT | leave | return | open URL | screen | quit";

        /// <summary>Boots the app (installed as an update over an earlier install when asked) and reads commands
        /// until `quit` or the end of input, printing the screen after each.</summary>
        public static int RunConsole(Assembly app, TextReader input, TextWriter output, bool updatedInstall = false)
        {
            Instance.UpdatedInstall = updatedInstall;
            AndroidHost host;
            try
            {
                host = Boot(app);
            }
            catch (Exception e)
            {
                output.WriteLine("!! " + (e.InnerException ?? e));
                host = Instance;
                if (host.Application == null)
                    return 1;
            }
            output.WriteLine(host.ScreenText());
            output.WriteLine(Help);
            string line;
            while (!host.Killed && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit" || line == "exit")
                    break;
                if (line.Length > 0)
                    output.WriteLine(host.Execute(line));
            }
            return 0;
        }

        /// <summary>Runs one console command and returns the screen after it (or what went wrong, then the screen).</summary>
        public string Execute(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string Arg(int i) => words.Length > i ? words[i] : throw new ArgumentException("missing argument. " + Help);
            int Number(int i) => int.TryParse(Arg(i), out var n) ? n : throw new ArgumentException(Arg(i) + " is not a number");
            string Rest(int i) => command.Trim().Split(new[] { ' ' }, i + 1, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(i)
                ?? throw new ArgumentException("missing text. " + Help);
            try
            {
                CommandStart = _log.Count;
                switch (words[0].ToLowerInvariant())
                {
                    case "tap": Tap(Arg(1)); break;
                    case "item": Item(Arg(1), Number(2), words.Skip(3).ToArray()); break;
                    case "longtap": LongTap(Arg(1), words.Length > 2 ? Number(2) : -1); break;
                    case "scroll": Scroll(Arg(1), Number(2)); break;
                    case "type": TypeText(Arg(1), Rest(2)); break;
                    case "check": Check(Arg(1)); break;
                    case "menu": ChooseMenu(Rest(1)); break;
                    case "link": TapLink(Arg(1), Number(2), words.Length > 3 ? Number(3) : 0); break;
                    case "back": Back(); break;
                    case "dialog": PressDialogButton(Number(1), words.Length > 2 ? Rest(2) : null); break;
                    case "alarm": if (!FireAlarm()) return "no alarm is set\n" + ScreenText(); break;
                    case "notification": TapNotification(Number(1)); break;
                    case "say": Say(Rest(1)); break;
                    case "leave": Leave(); break;
                    case "return": Return(); break;
                    case "open": Open(Arg(1)); break;
                    case "screen": Settle(); break;
                    case "help": return Help;
                    default: return "?? unknown command. " + Help;
                }
                return ScreenText();
            }
            catch (InvalidOperationException e) when (e.InnerException != null && _errors.Contains(e.InnerException))
            {
                return "!! " + e.InnerException + "\n" + ScreenText();
            }
            catch (Exception e) when (e is ArgumentException || e is InvalidOperationException)
            {
                return "?? " + e.Message;
            }
        }

        // ---- steps -----------------------------------------------------------------------------------

        public void Tap(string id)
        {
            var view = Require<View>(id);
            Do(() => view.PerformClick());
        }

        /// <summary>Taps item N of a list (scrolled into view first), or the view CHILD_ID inside it, or item M of
        /// the list CHILD_LIST inside it (and so on: `item LIST N CHILD_LIST M CHILD_ID`); picks entry N of a
        /// spinner; shows page N of a pager.</summary>
        public void Item(string id, int n, params string[] inRow) => ItemOf(Require<View>(id), id, n, inRow);

        private void ItemOf(View list, string id, int n, string[] inRow)
        {
            var childId = inRow.FirstOrDefault();
            void TapIn(View item)
            {
                if (childId == null)
                {
                    Do(() => item.PerformClick());
                    return;
                }
                var child = FindIn(item, childId) ?? throw new ArgumentException("item " + n + " of " + id + " has no " + childId);
                if (inRow.Length == 1)
                    Do(() => child.PerformClick());
                else if (int.TryParse(inRow[1], out var m))
                    ItemOf(child, childId, m, inRow.Skip(2).ToArray());
                else
                    throw new ArgumentException(inRow[1] + " is not a number");
            }
            switch (list)
            {
                case RecyclerView recycler:
                    var holder = recycler.Holders.ElementAtOrDefault(n) ?? throw new ArgumentException(id + " has no item " + n);
                    if (n < recycler.FirstVisible || n >= recycler.FirstVisible + RecyclerView.VisibleRows)
                        Do(() => recycler.ScrollToPosition(n));
                    TapIn(holder.ItemView);
                    break;
                case Spinner spinner:
                    RequireIndex(spinner.ChildCount, n, id);
                    Do(() => spinner.SetSelection(n, true));
                    break;
                case AdapterView adapterView when childId == null:
                    RequireIndex(adapterView.ChildCount, n, id);
                    Do(() => adapterView.PerformItemClick(n));
                    break;
                case AdapterView adapterView:
                    RequireIndex(adapterView.ChildCount, n, id);
                    TapIn(adapterView.GetChildAt(n));
                    break;
                case ViewPager pager:
                    RequireIndex(pager.Adapter?.Count ?? 0, n, id);
                    Do(() => pager.CurrentItem = n);
                    break;
                default:
                    throw new ArgumentException(id + " is not a list, spinner or pager");
            }
        }

        public void LongTap(string id, int n = -1)
        {
            var view = Require<View>(id);
            switch (view)
            {
                case RecyclerView recycler when n >= 0:
                    var holder = recycler.Holders.ElementAtOrDefault(n) ?? throw new ArgumentException(id + " has no item " + n);
                    Do(() => holder.ItemView.PerformLongClick());
                    break;
                case AdapterView list when n >= 0:
                    RequireIndex(list.ChildCount, n, id);
                    Do(() => list.PerformItemLongClick(n));
                    break;
                default:
                    Do(() => view.PerformLongClick());
                    break;
            }
        }

        /// <summary>Scrolls a list so that item N is the first visible one (scroll listeners hear of it).</summary>
        public void Scroll(string id, int n)
        {
            var recycler = Require<RecyclerView>(id);
            Do(() => recycler.ScrollToPosition(n));
        }

        /// <summary>Types into an edit text, submits a query to a search view, or sets a seek bar or rating bar.</summary>
        public void TypeText(string id, string text)
        {
            var target = Typeable(Require<View>(id)) ?? throw new ArgumentException("nothing to type into in " + id);
            Do(() => TypeInto(target, text));
        }

        internal static View Typeable(View root) => root?.Find(v => v is EditText || v is SearchView || v is SeekBar || v is RatingBar || v is TimePicker);

        internal static void TypeInto(View target, string text)
        {
            switch (target)
            {
                case SearchView search:
                    search.SetQuery(text, true);
                    break;
                case EditText edit:
                    edit.Text = text;
                    break;
                case SeekBar seek:
                    seek.SetProgress(int.Parse(text, CultureInfo.InvariantCulture), true);
                    break;
                case RatingBar rating:
                    rating.Rating = float.Parse(text, CultureInfo.InvariantCulture);
                    break;
                case TimePicker picker:
                    var time = TimeSpan.Parse(text, CultureInfo.InvariantCulture);
                    picker.Hour = time.Hours;
                    picker.Minute = time.Minutes;
                    break;
            }
        }

        public void Check(string id)
        {
            var view = Require<View>(id);
            if (view is CheckedTextView checkedText)
            {
                Do(() =>
                {
                    checkedText.Toggle();
                    checkedText.PerformClick();
                });
                return;
            }
            if (!(view is CompoundButton))
                throw new ArgumentException(id + " cannot be checked");
            Do(() => view.PerformClick());
        }

        /// <summary>Picks a menu item by id name, title or number: in an open popup menu, the options menu
        /// (`menu home` is the up button), or a toolbar's own menu.</summary>
        public void ChooseMenu(string id)
        {
            if (Popup != null)
            {
                var popup = Popup;
                var popupItem = Match(((Menu)popup.Menu).Items, id) ?? throw new ArgumentException("the popup menu has no " + id);
                Do(() => popup.Select(popupItem));
                return;
            }
            var activity = CurrentActivity ?? throw new ArgumentException("no activity");
            if (TopDialog != null)
                throw DialogShown();
            var item = Match(activity.MenuForOptions.Items, id);
            if (item == null && id == "home")
                item = new MenuItem(Android.Resource.Id.Home);
            if (item != null)
            {
                Do(() => activity.SelectMenuItem(item));
                return;
            }
            foreach (var toolbar in Visible(activity.Content).OfType<Toolbar>())
            {
                var toolbarItem = Match(((Menu)toolbar.Menu).Items, id);
                if (toolbarItem != null)
                {
                    Do(() => toolbar.RaiseMenuItemClick(toolbarItem));
                    return;
                }
            }
            throw new ArgumentException("no menu item " + id);
        }

        /// <summary>Closes a popup menu or dialog, answers pending speech input with nothing, or presses back on the activity.</summary>
        public void Back()
        {
            if (Popup != null)
            {
                var popup = Popup;
                Do(() => popup.Dismiss());
            }
            else if (TopDialog != null)
            {
                var dialog = TopDialog;
                Do(() =>
                {
                    if (dialog.Cancelable)
                        dialog.Cancel();
                });
            }
            else if (_speech != null)
            {
                Do(() => DeliverSpeech(Result.Canceled, null));
            }
            else if (CurrentActivity != null)
            {
                var activity = CurrentActivity;
                Do(() => activity.OnBackPressed());
            }
        }

        /// <summary>Presses button 1 (positive), 2 (negative) or 3 (neutral) of the top dialog; the text, if
        /// any, is typed into its edit text or time picker ("HH:MM") first.</summary>
        public void PressDialogButton(int button, string input = null)
        {
            var dialog = TopDialog ?? throw new ArgumentException("no dialog is shown");
            if (!dialog.Buttons.Any(b => b.Key == -button))
                throw new ArgumentException("the dialog has no button " + button);
            if (input != null && Typeable(dialog.ContentView) == null)
                throw new ArgumentException("the dialog has nothing to type into");
            Do(() => dialog.Press(button, input));
        }

        /// <summary>Fires the earliest alarm; false when none is set.</summary>
        public bool FireAlarm()
        {
            if (_alarms.Count == 0)
                return false;
            // Fires the earliest alarm at once, whatever its time, instead of waiting for the
            // clock as AlarmManager does.
            var alarm = _alarms.OrderBy(a => a.At).First();
            _alarms.Remove(alarm);
            Do(() =>
            {
                Report("alarm", DateTimeOffset.FromUnixTimeMilliseconds(alarm.At).LocalDateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
                alarm.Operation.Send();
            });
            return true;
        }

        public void TapNotification(int id)
        {
            if (!_notifications.TryGetValue(id, out var notification))
                throw new ArgumentException("no notification #" + id);
            if (notification.AutoCancel)
                _notifications.Remove(id);
            Do(() => notification.ContentIntent?.Send());
        }

        /// <summary>Answers the waiting speech recognizer with this text.</summary>
        public void Say(string text)
        {
            if (_speech == null)
                throw new ArgumentException("nothing is listening for speech");
            var data = new Intent();
            data.PutStringArrayListExtra(RecognizerIntent.ExtraResults, new List<string> { text });
            // Gives one result with a fixed confidence of 0.95, where a real recognizer may return
            // several candidates with their own scores.
            data.PutExtra(RecognizerIntent.ExtraConfidenceScores, new[] { 0.95f });
            Do(() => DeliverSpeech(Result.Ok, data));
        }

        /// <summary>Sends the app to the background, as the home button does: the activity on top pauses and stops.</summary>
        public void Leave()
        {
            var activity = CurrentActivity;
            if (activity?.Started != true)
                throw new ArgumentException("the app is not in the foreground");
            Do(() =>
            {
                if (activity.Resumed)
                    activity.PerformPause();
                activity.PerformStop();
            });
        }

        /// <summary>Brings the app back from the background: the activity on top restarts, starts and resumes.</summary>
        public void Return()
        {
            var activity = CurrentActivity;
            if (activity == null || activity.Started)
                throw new ArgumentException("the app is not in the background");
            Do(() =>
            {
                activity.PerformRestart();
                activity.PerformStart();
                activity.PerformResume();
            });
        }

        /// <summary>Opens a link from outside the app: a view intent with the address goes to the app's
        /// activity whose intent filter names its scheme.</summary>
        public void Open(string url)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(url));
            if (ResolveActivity(intent) == null)
                throw new ArgumentException("no activity of the app opens " + url);
            Do(() => StartActivity(Application, intent, -1));
        }

        /// <summary>Taps link N of a text view, or link M (the first by default) of row N of a list (its movement method handles it).</summary>
        public void TapLink(string id, int n, int m = 0)
        {
            var view = Require<View>(id);
            var row = view switch
            {
                RecyclerView recycler => recycler.Holders.ElementAtOrDefault(n)?.ItemView ?? throw new ArgumentException(id + " has no item " + n),
                AdapterView list when !(list is Spinner) => n >= 0 && n < list.ChildCount ? list.GetChildAt(n) : throw new ArgumentException(id + " has no item " + n),
                _ => null,
            };
            var links = (row == null ? new[] { view as TextView ?? throw new ArgumentException(id + " is not a text view or a list") }
                : Visible(row).OfType<TextView>()).SelectMany(t => Linkify.Find(t).Select(url => (Text: t, Url: url))).ToList();
            var index = row == null ? n : m;
            var (text, url) = index >= 0 && index < links.Count ? links[index]
                : throw new ArgumentException(id + (row == null ? "" : " item " + n) + " has no link " + index);
            var method = text.MovementMethod as LinkMovementMethod ?? throw new ArgumentException(id + " has no clickable links");
            Do(() => method.OnLinkClicked(text, url));
        }

        // ---- finding views -----------------------------------------------------------------------------

        /// <summary>The first visible view with this id name: in the top dialog, then on the screen, then the menus' action views.</summary>
        public View Find(string id)
        {
            if (TopDialog?.ContentView != null && FindIn(TopDialog.ContentView, id) is View inDialog)
                return inDialog;
            var activity = CurrentActivity;
            if (activity == null)
                return null;
            return FindIn(activity.Content, id)
                ?? activity.MenuForOptions.Items.FirstOrDefault(i => Named(i.ItemId, id))?.ActionView;
        }

        public T Find<T>(string id) where T : View => Find(id) as T;

        /// <summary>The text of each item of a list, spinner or pager (as the screen shows it).</summary>
        public IReadOnlyList<string> ItemTexts(string id)
        {
            switch (Require<View>(id))
            {
                case RecyclerView recycler:
                    return recycler.Holders.Select(h => Summary(h?.ItemView)).ToList();
                case AdapterView list:
                    return list.ChildViews.Select(Summary).ToList();
                case ViewPager pager:
                    return Enumerable.Range(0, pager.Adapter?.Count ?? 0).Select(pager.TitleOf).ToList();
                default:
                    throw new ArgumentException(id + " is not a list");
            }
        }

        private T Require<T>(string id) where T : View
        {
            var view = Find(id) ?? throw new ArgumentException("no visible view " + id);
            if (TopDialog != null && !Visible(TopDialog.ContentView).Contains(view))
                throw DialogShown();
            if (!(view is T typed))
                throw new ArgumentException(id + " is a " + view.GetType().Name + ", not a " + typeof(T).Name);
            if (!view.Enabled)
                throw new ArgumentException(id + " is disabled");
            return typed;
        }

        private Exception DialogShown() => new ArgumentException("a dialog is shown: press one of its buttons (dialog N) or close it (back) first");

        private static void RequireIndex(int count, int n, string id)
        {
            if (n < 0 || n >= count)
                throw new ArgumentException(id + " has no item " + n + " (it has " + count + ")");
        }

        private View FindIn(View root, string id) => Visible(root).FirstOrDefault(v => Named(v.Id, id));

        private bool Named(int viewId, string id) => viewId != 0
            && (string.Equals(Resources.IdName(viewId), id, StringComparison.OrdinalIgnoreCase) || viewId.ToString(CultureInfo.InvariantCulture) == id);

        private static MenuItem Match(IEnumerable<MenuItem> items, string id)
        {
            var host = Instance;
            return items.FirstOrDefault(i => i.IsVisible && i.IsEnabled && (host.Named(i.ItemId, id)
                || string.Equals(i.Title, id, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>The views a user sees: visible ones, and only the current page of a pager.</summary>
        private static IEnumerable<View> Visible(View root)
        {
            if (root == null || root.Visibility != ViewStates.Visible)
                yield break;
            yield return root;
            var children = root is ViewPager pager ? new[] { pager.CurrentPage } : root.ChildViews;
            foreach (var child in children.ToList())
                foreach (var view in Visible(child))
                    yield return view;
        }

        // ---- the screen as text ------------------------------------------------------------------------

        public string ScreenText()
        {
            var text = new StringBuilder();
            foreach (var line in Log.Skip(CommandStart))
                text.AppendLine("  > " + line);
            var activity = CurrentActivity;
            text.AppendLine(activity == null ? "== no activity ==" : "== " + activity.GetType().Name + " ==");
            if (activity != null)
            {
                var items = activity.MenuForOptions.Items.Where(i => i.IsVisible).Select(MenuText).ToList();
                if ((activity as AndroidX.AppCompat.App.AppCompatActivity)?.SupportActionBar?.HomeAsUp == true)
                    items.Insert(0, "home");
                if (items.Count > 0)
                    text.AppendLine("menu: " + string.Join("  ", items));
                foreach (var view in activity.Content.ChildViews.ToList())
                    Describe(view, text);
            }
            if (Popup != null)
                text.AppendLine("-- popup menu: " + string.Join("  ", ((Menu)Popup.Menu).Items.Select(MenuText)));
            foreach (var dialog in _dialogs)
            {
                text.AppendLine("-- dialog" + (dialog.TitleText == null ? "" : ": " + dialog.TitleText) + " --");
                if (dialog.MessageText != null)
                    text.AppendLine("  " + dialog.MessageText);
                Describe(dialog.ContentView, text);
                text.AppendLine("  " + string.Join("  ", dialog.Buttons.Reverse().Select(b => "[" + -b.Key + "] " + b.Value.Label)));
            }
            if (_speech != null)
                text.AppendLine("-- listening for speech: say TEXT --");
            foreach (var notification in _notifications)
                text.AppendLine("notification #" + notification.Key + ": " + notification.Value.Title + ": " + notification.Value.Text);
            if (_alarms.Count > 0)
                text.AppendLine("alarms: " + _alarms.Count + ", next at "
                    + DateTimeOffset.FromUnixTimeMilliseconds(_alarms.Min(a => a.At)).LocalDateTime.ToString("yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture));
            return text.ToString().TrimEnd();
        }

        private string MenuText(MenuItem item)
        {
            var name = Resources.IdName(item.ItemId) ?? item.ItemId.ToString(CultureInfo.InvariantCulture);
            return name + (item.Title == null || item.Title == name ? "" : " \"" + item.Title + "\"") + (item.IsEnabled ? "" : " (disabled)");
        }

        private void Describe(View view, StringBuilder text)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return;
            var line = Line(view);
            if (line != null)
                text.AppendLine("  " + line);
            switch (view)
            {
                case RecyclerView recycler:
                    for (var i = 0; i < recycler.Holders.Count; i++)
                        text.AppendLine("    #" + i + " " + Summary(recycler.Holders[i]?.ItemView));
                    break;
                case AdapterView list:
                    var spinner = list as Spinner;
                    for (var i = 0; i < list.ChildCount; i++)
                        text.AppendLine("    #" + i + (spinner?.SelectedItemPosition == i ? "*" : "") + " " + Summary(list.GetChildAt(i)));
                    break;
                case ViewPager pager:
                    text.AppendLine("    pages: " + string.Join("  ", Enumerable.Range(0, pager.Adapter?.Count ?? 0)
                        .Select(i => "#" + i + (i == pager.CurrentItem ? "*" : "") + " " + pager.TitleOf(i))));
                    Describe(pager.CurrentPage, text);
                    break;
                default:
                    foreach (var child in view.ChildViews.ToList())
                        Describe(child, text);
                    break;
            }
        }

        /// <summary>One line for a view with an id or a text: [id] Type "text" and its state.</summary>
        private string Line(View view)
        {
            var id = Resources.IdName(view.Id);
            var type = view.ElementName != null && !view.ElementName.Contains('.') ? view.ElementName : view.GetType().Name;
            var line = new StringBuilder(id == null ? type : "[" + id + "] " + type);
            var text = view switch
            {
                TextView t => t.Text.Length > 0 ? t.Text : t.Hint == null ? null : "(hint) " + t.Hint,
                Toolbar toolbar => toolbar.Title,
                SearchView search => search.Query.Length > 0 ? search.Query : "(hint) " + search.QueryHint,
                TimePicker picker => picker.Hour.ToString("00", CultureInfo.InvariantCulture) + ":" + picker.Minute.ToString("00", CultureInfo.InvariantCulture),
                _ => null,
            };
            if (id == null && text == null && !(view is AdapterView || view is RecyclerView || view is ViewPager))
                return null;
            if (text != null)
                line.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
            if (view is CompoundButton compound)
                line.Append(compound.Checked ? " [x]" : " [ ]");
            if (view is CheckedTextView checkedText)
                line.Append(checkedText.Checked ? " [x]" : " [ ]");
            if (view is ProgressBar bar)
                line.Append(view is RatingBar rating ? " rating " + rating.Rating : bar.Indeterminate ? " (busy)" : " " + bar.Progress + "/" + bar.Max);
            if (view is ImageView image && image.Drawable != null)
                line.Append(" image " + image.Drawable);
            if (view is RecyclerView recycler)
                line.Append(" " + recycler.Holders.Count + " items, #" + recycler.FirstVisible + " on top");
            if (view is TextView linked && linked.MovementMethod is LinkMovementMethod)
                line.Append(" links: " + string.Join(" ", Linkify.Find(linked).Select((u, i) => i + "=" + u)));
            if (view is Toolbar bar2 && ((Menu)bar2.Menu).Items.Count > 0 && (object)CurrentActivity?.MenuForOptions != bar2.Menu)
                line.Append(" menu: " + string.Join("  ", ((Menu)bar2.Menu).Items.Where(i => i.IsVisible).Select(MenuText)));
            if (!view.Enabled)
                line.Append(" (disabled)");
            else if (view.HasClick)
                line.Append(" (tap)");
            return line.ToString();
        }

        /// <summary>What a list item shows (texts, check boxes' states, marks and images), or its colours when nothing else.</summary>
        private string Summary(View item)
        {
            var views = Visible(item).ToList();
            var texts = views.Select(Shown).Where(t => !string.IsNullOrEmpty(t)).ToList();
            if (texts.Count == 0)
                texts = views.Where(v => v.BackgroundColor != null).Select(v => "#" + v.BackgroundColor.Value.ToString("X8")).ToList();
            return texts.Count == 0 ? "(no text)" : string.Join(" | ", texts).Replace("\n", "\\n");
        }

        /// <summary>A view in a list item: its text (with its size when not the default 14sp), "[x]"/"[ ]" before a
        /// check box's, and "[id]" for a mark (an image view no tap goes to) with " image NAME" when it shows one.</summary>
        private string Shown(View view) => view switch
        {
            CompoundButton box => ((box.Checked ? "[x] " : "[ ] ") + box.Text).TrimEnd(),
            CheckedTextView box => ((box.Checked ? "[x] " : "[ ] ") + box.Text).TrimEnd(),
            TextView text when text.TextSize != 14 && text.Text.Length > 0 => text.Text + " (" + text.TextSize.ToString(CultureInfo.InvariantCulture) + "sp)",
            TextView text => text.Text,
            ImageView image when !image.HasClick => ((Resources.IdName(image.Id) is string id ? "[" + id + "]" : "")
                + (image.Drawable == null ? "" : " image " + image.Drawable)).Trim(),
            _ => null,
        };
    }
}
