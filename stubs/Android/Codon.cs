// Stands in for Codon, the binding library of the app: Dependency, the static resource and namespace
// alias registries, IValueConverter, and XmlBindingApplicator, which reads the layout's app:Binding
// attributes ("Target=Text, Source=Title, Mode=TwoWay, Converter={StaticResource Name}", clauses split
// by ';') and binds view properties (or SetX methods, e.g. Target=ImageDrawable) to view-model paths
// through INotifyPropertyChanged, events to commands or view-model methods, and ItemsSource of list
// views to collections. A list element may name the layout of its rows with
// app:ItemTemplate="@layout/name"; each row is bound to its item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Codon.MissingTypes.System.Windows.Data;

namespace Codon
{
    public static class Dependency
    {
        private static readonly Dictionary<Type, Func<object>> Factories = new Dictionary<Type, Func<object>>();

        public static void Register<TFrom, TTo>(bool singleton = false) where TTo : TFrom
        {
            object instance = null;
            Factories[typeof(TFrom)] = singleton
                ? () => instance ??= Activator.CreateInstance(typeof(TTo))
                : (Func<object>)(() => Activator.CreateInstance(typeof(TTo)));
        }

        public static T Resolve<T>()
        {
            return Factories.TryGetValue(typeof(T), out var factory)
                ? (T)factory()
                : throw new InvalidOperationException(typeof(T).FullName + " is not registered with Codon.Dependency.");
        }

        public static TFrom Resolve<TFrom, TDefault>(bool singleton = false) where TDefault : TFrom
        {
            if (!Factories.ContainsKey(typeof(TFrom)))
                Register<TFrom, TDefault>(singleton);
            return Resolve<TFrom>();
        }
    }
}

namespace Codon.MissingTypes.System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture);

        object ConvertBack(object value, global::System.Type targetType, object parameter, global::System.Globalization.CultureInfo culture);
    }
}

namespace Codon.UI.Data
{
    public interface IStaticResourceRegistry
    {
        object this[string key] { get; set; }
    }

    /// <summary>Named resources (converters) that bindings name with {StaticResource Name}.</summary>
    public class StaticResourceRegistry : IStaticResourceRegistry
    {
        private readonly Dictionary<string, object> _resources = new Dictionary<string, object>();

        public object this[string key]
        {
            get => _resources.TryGetValue(key, out var value) ? value : null;
            set => _resources[key] = value;
        }
    }

    public interface INamespaceAliasRegistry
    {
        void RegisterNamespaceAlias(string alias, string clrNamespace, string assemblyName);
    }

    /// <summary>Type aliases for layout markup; the stand-in finds view classes by full name, so it keeps none.</summary>
    public class NamespaceAliasRegistry : INamespaceAliasRegistry
    {
        public void RegisterNamespaceAlias(string alias, string clrNamespace, string assemblyName)
        {
        }
    }

    /// <summary>Applies the bindings written in a layout to the views inflated from it.</summary>
    public class XmlBindingApplicator
    {
        private readonly List<Binding> _bindings = new List<Binding>();

        /// <summary>Binds the views under <paramref name="view"/> that came from the layout, with paths from the data context.</summary>
        public void ApplyBindings(View view, object dataContext, int layoutResourceId)
        {
            Apply(view, dataContext, "", layoutResourceId);
        }

        /// <summary>Binds the activity's views, with paths from the activity's property (e.g. "VM").</summary>
        public void ApplyBindings(Activity activity, string viewModelPropertyName, int layoutResourceId)
        {
            Apply(activity.Content, activity, viewModelPropertyName + ".", layoutResourceId);
        }

        public void RemoveBindings()
        {
            foreach (var binding in _bindings)
                binding.Dispose();
            _bindings.Clear();
        }

        private void Apply(View root, object source, string prefix, int layoutId)
        {
            var host = AndroidHost.Instance;
            foreach (var element in host.Resources.File("layout", layoutId).DescendantsAndSelf())
            {
                var text = (string)element.Attribute(LayoutInflation.AppNs + "Binding");
                if (text == null)
                    continue;
                var origin = (layoutId, host.Inflater.IndexOf(element));
                var view = root.Find(v => v.Origin == origin);
                if (view == null)
                {
                    host.Report("binding", "no view for <" + element.Name.LocalName + " app:Binding=\"" + text + "\">");
                    continue;
                }
                var template = (string)element.Attribute(LayoutInflation.AppNs + "ItemTemplate");
                foreach (var clause in text.Split(';').Where(c => c.Trim().Length > 0))
                {
                    var binding = Binding.Create(view, source, prefix, clause, template);
                    if (binding != null)
                        _bindings.Add(binding);
                }
            }
        }
    }

    internal sealed class Binding : IDisposable
    {
        private readonly View _view;
        private readonly object _source;
        private readonly string[] _path;
        private readonly IValueConverter _converter;
        private readonly object _parameter;
        private readonly List<(INotifyPropertyChanged Owner, PropertyChangedEventHandler Handler)> _watched = new List<(INotifyPropertyChanged, PropertyChangedEventHandler)>();
        private readonly List<(EventInfo Event, Delegate Handler)> _viewEvents = new List<(EventInfo, Delegate)>();
        private PropertyInfo _target;
        private MethodInfo[] _setters;
        private bool _items;
        private int? _itemTemplate;
        private INotifyCollectionChanged _collection;
        private bool _updating;

        private Binding(View view, object source, string path, IValueConverter converter, object parameter)
        {
            _view = view;
            _source = source;
            _path = path.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            _converter = converter;
            _parameter = parameter;
        }

        internal static Binding Create(View view, object source, string prefix, string clause, string template)
        {
            var host = AndroidHost.Instance;
            var parts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var part in clause.Split(','))
            {
                var equals = part.IndexOf('=');
                if (equals < 0)
                    parts["Source"] = part.Trim();
                else
                    parts[part.Substring(0, equals).Trim()] = part.Substring(equals + 1).Trim();
            }
            parts.TryGetValue("Target", out var target);
            var path = parts.TryGetValue("Source", out var s) ? s : parts.TryGetValue("Path", out var p) ? p : "";
            var binding = new Binding(view, source, prefix + path, Converter(parts), parts.TryGetValue("ConverterParameter", out var parameter) ? parameter : null);
            parts.TryGetValue("Mode", out var mode);
            try
            {
                var viewEvent = target == null ? null : view.GetType().GetEvent(target);
                if (viewEvent != null)
                {
                    binding.Listen(viewEvent, args => binding.Invoke(args));
                    return binding;
                }
                if (target == "ItemsSource" && (view is AdapterView || view is RecyclerView))
                {
                    binding._items = true;
                    binding._itemTemplate = template == null ? (int?)null : host.Resources.IdOf("layout", template.Split('/').Last());
                }
                else
                {
                    binding._target = target == null ? null : Property(view.GetType(), target);
                    if (binding._target?.CanWrite != true)
                        binding._setters = view.GetType().GetMethods().Where(m => m.Name == "Set" + target && m.GetParameters().Length == 1).ToArray();
                    if (binding._target == null && binding._setters.Length == 0)
                        throw new InvalidOperationException(view.GetType().Name + " has no property, setter or event " + target);
                }
                binding.Refresh(mode != "OneTime");
                if (mode == "TwoWay")
                {
                    parts.TryGetValue("ChangedEvent", out var changed);
                    var changedEvent = view.GetType().GetEvent(changed ?? ChangedEvents.GetValueOrDefault(target, target + "Changed"));
                    if (changedEvent == null)
                        throw new InvalidOperationException(view.GetType().Name + " has no event telling that " + target + " changed");
                    binding.Listen(changedEvent, _ => binding.PushBack());
                }
                return binding;
            }
            catch (Exception e)
            {
                host.Report("binding", "\"" + clause.Trim() + "\" on " + view.GetType().Name + ": " + e.Message);
                binding.Dispose();
                return null;
            }
        }

        private static readonly Dictionary<string, string> ChangedEvents = new Dictionary<string, string>
        {
            ["Text"] = "TextChanged",
            ["Checked"] = "CheckedChange",
            ["Progress"] = "ProgressChanged",
            ["CurrentItem"] = "PageSelected",
        };

        private static IValueConverter Converter(Dictionary<string, string> parts)
        {
            if (!parts.TryGetValue("Converter", out var name))
                return null;
            name = name.Replace("{StaticResource", "").Trim('{', '}', ' ');
            var registry = Dependency.Resolve<IStaticResourceRegistry, StaticResourceRegistry>(true);
            if (registry[name] is IValueConverter registered)
                return registered;
            var type = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == name && typeof(IValueConverter).IsAssignableFrom(t) && !t.IsAbstract)
                ?? throw new InvalidOperationException("No converter named " + name + ".");
            var converter = (IValueConverter)Activator.CreateInstance(type);
            registry[name] = converter;
            return converter;
        }

        /// <summary>Reads the source path, watching every object on it for changes when asked to.</summary>
        private object Read(bool watch, out object owner, out string member)
        {
            Unwatch();
            object current = _source;
            owner = null;
            member = null;
            foreach (var segment in _path)
            {
                owner = current;
                member = segment;
                if (current == null)
                    return null;
                if (watch && current is INotifyPropertyChanged observable)
                {
                    var name = segment;
                    PropertyChangedEventHandler handler = (s, e) =>
                    {
                        if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                            AndroidHost.Instance.RunOnMain(() => Refresh(true));
                    };
                    observable.PropertyChanged += handler;
                    _watched.Add((observable, handler));
                }
                var type = current.GetType();
                var property = Property(type, segment);
                var field = property == null ? type.GetField(segment, BindingFlags.Public | BindingFlags.Instance) : null;
                if (property == null && field == null)
                    return null;
                current = property != null ? property.GetValue(current) : field.GetValue(current);
            }
            return current;
        }

        private void Refresh(bool watch)
        {
            try
            {
                var value = Read(watch, out _, out _);
                _updating = true;
                if (_items)
                {
                    SetItems(value as IEnumerable);
                    return;
                }
                if (_converter != null)
                    value = _converter.Convert(value, _target?.PropertyType ?? _setters[0].GetParameters()[0].ParameterType, _parameter, CultureInfo.CurrentCulture);
                if (_target?.CanWrite == true)
                {
                    _target.SetValue(_view, Coerce(value, _target.PropertyType));
                    return;
                }
                var types = _setters.Select(m => m.GetParameters()[0].ParameterType).ToList();
                var index = types.FindIndex(t => value == null || t.IsInstanceOfType(value));
                if (index < 0)
                    index = types.FindIndex(t => Coercible(value, t));
                _setters[Math.Max(0, index)].Invoke(_view, new[] { Coerce(value, types[Math.Max(0, index)]) });
            }
            catch (Exception e)
            {
                AndroidHost.Instance.Report("binding", _view.GetType().Name + " <- " + string.Join(".", _path) + ": " + (e.InnerException ?? e).Message);
            }
            finally
            {
                _updating = false;
            }
        }

        /// <summary>Two-way: the view changed, so the new value goes back to the source property.</summary>
        private void PushBack()
        {
            if (_updating)
                return;
            try
            {
                Read(false, out var owner, out var member);
                var property = owner == null ? null : Property(owner.GetType(), member);
                if (property == null)
                    return;
                var value = _target.GetValue(_view);
                if (_converter != null)
                    value = _converter.ConvertBack(value, property.PropertyType, _parameter, CultureInfo.CurrentCulture);
                property.SetValue(owner, Coerce(value, property.PropertyType));
            }
            catch (Exception e)
            {
                AndroidHost.Instance.Report("binding", string.Join(".", _path) + " <- " + _view.GetType().Name + "." + _target.Name + ": " + e.Message);
            }
            finally
            {
                Read(true, out _, out _);
            }
        }

        /// <summary>An event of the view fired: run the bound command, or call the bound view-model method.</summary>
        private void Invoke(EventArgs args)
        {
            Read(false, out var owner, out var member);
            var method = owner?.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length <= 2);
            if (method != null)
            {
                var arguments = method.GetParameters().Length == 2 ? new object[] { _view, args }
                    : method.GetParameters().Length == 1 ? new object[] { args } : new object[0];
                method.Invoke(owner, arguments);
                return;
            }
            if (Read(false, out _, out _) is ICommand command)
            {
                var parameter = _parameter;
                if (parameter == null && args is AdapterView.ItemClickEventArgs click && click.Parent.AdapterCore is BindableListAdapter list)
                    parameter = list.ItemAt(click.Position - click.Parent.Headers.Count);
                if (command.CanExecute(parameter))
                    command.Execute(parameter);
            }
        }

        private void Listen(EventInfo viewEvent, Action<EventArgs> action)
        {
            var argsType = viewEvent.EventHandlerType.GetMethod("Invoke").GetParameters()[1].ParameterType;
            var relay = Activator.CreateInstance(typeof(Relay<>).MakeGenericType(argsType), action);
            var handler = Delegate.CreateDelegate(viewEvent.EventHandlerType, relay, "Handle");
            viewEvent.AddEventHandler(_view, handler);
            _viewEvents.Add((viewEvent, handler));
        }

        private void SetItems(IEnumerable items)
        {
            if (_collection != null)
                _collection.CollectionChanged -= CollectionChanged;
            _collection = items as INotifyCollectionChanged;
            if (_collection != null)
                _collection.CollectionChanged += CollectionChanged;
            if (_view is RecyclerView recycler)
            {
                if (recycler.GetLayoutManager() == null)
                    recycler.SetLayoutManager(new LinearLayoutManager(_view.Context));
                recycler.SetAdapter(new BindableRecyclerAdapter(items, _itemTemplate));
            }
            else if (_view is Spinner spinner)
            {
                spinner.Adapter = new BindableListAdapter(_view.Context, items, _itemTemplate);
            }
            else
            {
                ((ListView)_view).Adapter = new BindableListAdapter(_view.Context, items, _itemTemplate);
            }
        }

        private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            AndroidHost.Instance.RunOnMain(() =>
            {
                if (_view is RecyclerView recycler)
                    recycler.GetAdapter()?.NotifyDataSetChanged();
                else
                    ((BaseAdapter)((AdapterView)_view).AdapterCore)?.NotifyDataSetChanged();
            });
        }

        /// <summary>The most derived public property of that name (a property hidden with `new` is skipped).</summary>
        private static PropertyInfo Property(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            return null;
        }

        private static bool Coercible(object value, Type type)
        {
            try
            {
                Coerce(value, type);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal static object Coerce(object value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(string))
                return value.ToString();
            if (type == typeof(Java.Lang.ICharSequence))
                return new Java.Lang.String(value.ToString());
            if (type == typeof(Java.Lang.Object) && value is string text)
                return (Java.Lang.Object)text;
            if (type.IsEnum)
                return value is string name ? Enum.Parse(type, name, true) : Enum.ToObject(type, value);
            if (value is System.Drawing.Color color && type == typeof(Android.Graphics.Color))
                return new Android.Graphics.Color(color.ToArgb());
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            throw new InvalidCastException("A " + value.GetType().Name + " cannot be set as " + type.Name);
        }

        private void Unwatch()
        {
            foreach (var (owner, handler) in _watched)
                owner.PropertyChanged -= handler;
            _watched.Clear();
        }

        public void Dispose()
        {
            Unwatch();
            foreach (var (viewEvent, handler) in _viewEvents)
                viewEvent.RemoveEventHandler(_view, handler);
            _viewEvents.Clear();
            if (_collection != null)
                _collection.CollectionChanged -= CollectionChanged;
        }

        private sealed class Relay<T>
        {
            private readonly Action<EventArgs> _action;

            public Relay(Action<EventArgs> action)
            {
                _action = action;
            }

            public void Handle(object sender, T args) => _action(args as EventArgs);
        }
    }

    /// <summary>Rows of a bound list view or spinner: the item template bound to each item, or the item's text.</summary>
    internal sealed class BindableListAdapter : BaseAdapter
    {
        private readonly Context _context;
        private readonly IEnumerable _items;
        private readonly int? _template;

        internal BindableListAdapter(Context context, IEnumerable items, int? template)
        {
            _context = context;
            _items = items;
            _template = template;
        }

        private List<object> Items => _items?.Cast<object>().ToList() ?? new List<object>();

        internal object ItemAt(int position) => position >= 0 && position < Items.Count ? Items[position] : null;

        public override int Count => Items.Count;

        public override Java.Lang.Object GetItem(int position) => null;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return Row(_context, ItemAt(position), _template, parent);
        }

        internal static View Row(Context context, object item, int? template, ViewGroup parent)
        {
            if (template == null)
                return new TextView(context) { Text = item?.ToString() };
            var view = LayoutInflater.From(context).Inflate(template.Value, parent, false);
            new XmlBindingApplicator().ApplyBindings(view, item, template.Value);
            return view;
        }
    }

    internal sealed class BindableRecyclerAdapter : RecyclerView.Adapter
    {
        private readonly IEnumerable _items;
        private readonly int? _template;

        internal BindableRecyclerAdapter(IEnumerable items, int? template)
        {
            _items = items;
            _template = template;
        }

        public override int ItemCount => _items?.Cast<object>().Count() ?? 0;

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) => new Holder(new FrameLayout(parent.Context));

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var frame = (FrameLayout)holder.ItemView;
            frame.RemoveAllViews();
            frame.AddView(BindableListAdapter.Row(frame.Context, _items.Cast<object>().ElementAt(position), _template, frame));
        }

        private sealed class Holder : RecyclerView.ViewHolder
        {
            public Holder(View itemView) : base(itemView)
            {
            }
        }
    }
}
