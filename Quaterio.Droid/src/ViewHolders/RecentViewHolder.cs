/*
 * Holds one row in the recent lessons list, reporting taps by position and binding the row's view
 * to its lesson view model.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Codon.UI.Data;
using Quaterio.Shared.ViewModel;

namespace Quaterio.Droid.ViewHolders
{
    public class RecentViewHolder : RecyclerView.ViewHolder
    {
        private readonly View _itemView;
        private readonly int _resource;

        public LessonViewModel VM { get; set; }

        public RecentViewHolder(View itemView, Action<int> listener, int resource) : base(itemView)
        {
            // LayoutPosition is read at tap time, giving the row's current position after
            // recycling.
            itemView.Click += (sender, e) => listener(LayoutPosition);

            _itemView = itemView;
            _resource = resource;
        }

        /// <summary>
        /// VM must be set before Bind; each call applies the bindings for the current VM with a new
        /// applicator.
        /// </summary>
        public void Bind()
        {
            XmlBindingApplicator bindingApplicator = new XmlBindingApplicator();
            bindingApplicator.ApplyBindings(_itemView, VM, _resource);
        }
    }
}
