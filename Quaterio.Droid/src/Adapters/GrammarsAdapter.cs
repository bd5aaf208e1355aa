/*
 * Flattens grammar items into one RecyclerView list, inserting a GrammarSectionViewModel header
 * wherever the group changes. Headers and grammars get different view types and layouts, but both
 * use GrammarViewHolder and are bound by Title alone. Row taps, headers included, go out through
 * ItemClick with the flattened position, so callers must index Grammars, not their own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Quaterio.Shared.ViewModel;
using Quaterio.Droid.ViewHolders;
using Android.Views;

namespace Quaterio.Droid.Adapters
{
    public class GrammarsAdapter : RecyclerView.Adapter
    {
        const int GRAMMARTYPE = 0;
        const int SECTIONTYPE = 1;
        private List<GrammarViewModel> _grammars;
        public event EventHandler<int> ItemClick;

        public override int ItemCount => _grammars.Count;
        public List<GrammarViewModel> Grammars
        {
            get
            {
                return _grammars;
            }
        }

        public GrammarsAdapter()
        {
            _grammars = new List<GrammarViewModel>();
        }

        public void AddItems(IEnumerable<GrammarViewModel> grammars)
        {
            if (grammars == null)
            {
                return;
            }

            // AddItems replaces rather than appends: the old rows are reported as removed before
            // the new list is built.
            var c = _grammars.Count;
            _grammars.Clear();
            NotifyItemRangeRemoved(0, c);
            string currenttopic = null;
            foreach (var grammar in grammars)
            {
                // A header is added whenever the group differs from the previous item. Groups A,
                // A, B give [A header, g1, g2, B header, g3], which is five rows; A, B, A gives
                // three headers. Because the tracker starts as null, leading items with a null
                // Group get no header.
                if (currenttopic != grammar.Group)
                {
                    _grammars.Add(
                        new GrammarSectionViewModel() { Title = grammar.Group }
                        );

                    currenttopic = grammar.Group;
                }

                _grammars.Add(grammar);
            }

            NotifyItemRangeInserted(0, _grammars.Count);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var h = holder as GrammarViewHolder;
            h.Title.Text = _grammars[position].Title;
        }

        public override int GetItemViewType(int position)
        {
            var section = _grammars[position] as GrammarSectionViewModel;
            if (section != null)
                return SECTIONTYPE;

            return GRAMMARTYPE;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            if (viewType == GRAMMARTYPE)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.GrammarItem, parent, false);
            }
            else if (viewType == SECTIONTYPE)
            {
                view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeadlineLeftItem, parent, false);
            }

            return new GrammarViewHolder(view, OnClick);
        }

        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }
}
