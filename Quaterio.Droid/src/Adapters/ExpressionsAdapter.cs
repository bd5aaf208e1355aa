/*
 * Holds a growing list of expression strings for a RecyclerView and forwards row taps as ItemClick
 * events carrying the row position. Items are only appended or cleared, and each change is
 * reported to the RecyclerView so it can update its rows.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using System.Collections.Generic;
using Quaterio.Droid.ViewHolders;
using System.Linq;

namespace Quaterio.Droid.Adapters
{
    public class ExpressionsAdapter : RecyclerView.Adapter
    {
        private List<string> _expressions;
        public event EventHandler<int> ItemClick;

        public override int ItemCount => _expressions.Count;
        public List<string> Expressions
        {
            get
            {
                return _expressions;
            }
        }

        public ExpressionsAdapter()
        {
            _expressions = new List<string>();
        }

        public void AddItems(IEnumerable<string> expressions)
        {
            if (expressions == null)
            {
                return;
            }

            // New items start at the old count: with 3 rows and 2 added, rows 3 and 4 are reported
            // as inserted.
            int position = _expressions.Count;
            List<string> currentlist = expressions.ToList();
            int count = currentlist.Count;
            // An empty sequence, like null above, changes nothing and raises no notification.
            if (count == 0)
            {
                return;
            }

            _expressions.AddRange(expressions);

            NotifyItemRangeInserted(position, count);
        }

        public void Clear()
        {
            _expressions.Clear();
            // Clearing reports a full data change rather than a removed range.
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Every holder comes from OnCreateViewHolder below, so the cast always yields an
            // ExpressionViewHolder.
            var h = holder as ViewHolders.ExpressionViewHolder;
            h.Expression.Text = _expressions[position];
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ExpressionItem, parent, false);

            return new ExpressionViewHolder(view, OnClick);
        }

        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }
    }
}
