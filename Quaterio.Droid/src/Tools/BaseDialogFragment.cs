/*
 * Shows a dialog whose content is the base_dialog layout bound to a data context through XML
 * bindings. NewInstance puts the title and template key into the fragment's argument bundle and
 * reads them back in OnCreate. Bindings are applied when the view is created and removed when the
 * fragment is destroyed.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Codon.UI.Data;

namespace Quaterio.Droid.Tools
{
    public class BaseDialogFragment : DialogFragment
    {
        private readonly XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();
        private const string TITLE_KEY = "title";
        private const string TEMPLATE_KEY = "templateKey";
        private const string DATACONTEXT_KEY = "dataContext";

        private string _title;
        private string _templateKey;
        /// <summary>
        /// Static, so the data context is shared by every instance and is not kept in the argument
        /// bundle; a later NewInstance call replaces the context an earlier dialog will bind to if
        /// its view is not yet created.
        /// </summary>
        private static object _dataContext;

        public static BaseDialogFragment NewInstance(string title, 
            string templateKey, object dataContext)
        {
            var frag = new BaseDialogFragment();
            var args = new Bundle();

            args.PutString(TITLE_KEY, title);
            args.PutString(TEMPLATE_KEY, templateKey);

            _dataContext = dataContext;

            frag.Arguments = args;

            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            _title = Arguments.GetString(TITLE_KEY);
            _templateKey = Arguments.GetString(TEMPLATE_KEY);

            // The style must be set in OnCreate, before the dialog and its view are built.
            SetStyle(DialogFragmentStyle.Normal, Resource.Style.AppDialogTheme);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var resId = Resource.Layout.base_dialog;
            var view = inflater.Inflate(resId, container, false);

            bindingApplicator.ApplyBindings(view, _dataContext, resId);

            return view;
        }

        public override void OnDestroy()
        {
            bindingApplicator.RemoveBindings();

            base.OnDestroy();
        }
    }
}
