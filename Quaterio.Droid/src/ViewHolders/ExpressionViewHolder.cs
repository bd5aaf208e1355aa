/*
 * Caches a row's expression text and reports taps on the row to a listener.
 */
using System;
using Android.Graphics;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Quaterio.Droid.ViewHolders
{
	public class ExpressionViewHolder : RecyclerView.ViewHolder
	{
		public TextView Expression { get; private set; }

		public ExpressionViewHolder(Android.Views.View itemView, Action<int> listener) : base(itemView)
		{
			Expression = itemView.FindViewById<TextView>(Resource.Id.Expressions_Cells_ExpressionText);

			// LayoutPosition is read at tap time, so it reflects the row's current place.
			itemView.Click += (sender, e) => listener(this.LayoutPosition);
        }
	}
}
