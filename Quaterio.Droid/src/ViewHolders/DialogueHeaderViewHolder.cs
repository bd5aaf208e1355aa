/*
 * Holds one dialogue header row and binds its view to a view model through XML bindings described
 * by the layout resource.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Quaterio.Shared.Mvvm;
using Codon.UI.Data;

namespace Quaterio.Droid.ViewHolders
{
    public class DialogueHeaderViewHolder : RecyclerView.ViewHolder
    {
        private readonly View _itemView;
        private readonly int _resource;

        public VMBase VM { get; set; }

        public DialogueHeaderViewHolder(View itemView, int resource) : base(itemView)
        {
            _itemView = itemView;
            _resource = resource;
        }

        /// <summary>
        /// VM must be set before Bind; each call creates a new applicator and applies the bindings
        /// for the current VM.
        /// </summary>
        public void Bind()
        {
            XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();
            bindingApplicator.ApplyBindings(_itemView, VM, _resource);
        }
    }
}
