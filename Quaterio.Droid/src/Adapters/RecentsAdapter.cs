/*
 * Adapter for recent lessons. AddItems swaps in a new list, GetItemViewType picks the dialogue or
 * video layout from each lesson's type, and OnCreateViewHolder inflates that layout and hands its
 * id to RecentViewHolder. OnBindViewHolder gives the lesson to the holder to bind, and taps come
 * back through ItemClick as positions.
 */
using AndroidX.RecyclerView.Widget;
using Quaterio.Shared.Model;
using Quaterio.Shared.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;

namespace Quaterio.Droid.Adapters
{
    /// <summary>
    /// Recent lessons; dialogue lessons use the dialogue layout and everything else, including null
    /// models, uses the video layout.
    /// </summary>
    public class RecentsAdapter : RecyclerView.Adapter
    {
        const int DIALOGUETYPE = 0;
        const int VIDEOTYPE = 1;
        public event EventHandler<int> ItemClick;

        /// <summary>
        /// Counts the public list directly, so changes made to Recents from outside are not
        /// announced by the adapter.
        /// </summary>
        public override int ItemCount => Recents.Count;

        public List<LessonViewModel> Recents { get; }

        public RecentsAdapter()
        {
            Recents = new List<LessonViewModel>();
        }

        /// <summary>
        /// Replaces the whole list, reporting removal and insertion separately; null input leaves
        /// the current items.
        /// </summary>
        public void AddItems(IEnumerable<LessonViewModel> recents)
        {
            if (recents == null)
            {
                return;
            }

            var c = Recents.Count;
            Recents.Clear();
            // Removal is reported with the old count before the refill. For example, 5 old items
            // and 3 new ones report removal of 0..4 and then insertion of 0..2. An empty sequence
            // empties the list.
            NotifyItemRangeRemoved(0, c);
            foreach (var model in recents)
            {
                Recents.Add(model);
            }

            NotifyItemRangeInserted(0, Recents.Count);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var h = holder as ViewHolders.RecentViewHolder;
            h.VM = Recents[position];
            h.Bind();
        }

        public override int GetItemViewType(int position)
        {
            var lesson = Recents[position];
            // Any lesson type other than Dialogue gets the video layout.
            if (lesson?.Model?.Type == LessonType.Dialogue)
                return DIALOGUETYPE;

            return VIDEOTYPE;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            int layout = 0;
            if (viewType == DIALOGUETYPE)
            {
                layout = Resource.Layout.DialogueItem;
            }
            else
            {
                layout = Resource.Layout.VideoItem;
            }

            view = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);

            // Both view types share one holder class; the layout id tells the holder which layout
            // it holds.
            return new ViewHolders.RecentViewHolder(view, OnClick, layout);
        }

        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }
}
