using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Quaterio.Droid.ViewHolders
{
	public class GrammarViewHolder : RecyclerView.ViewHolder
	{
		public TextView Title { get; private set; }

        /// <summary>
        /// LayoutPosition is read when the click happens, so it follows the row after moves; a null
        /// listener throws on click.
        /// </summary>
        public GrammarViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			// Locate and cache view references:
            Title = itemView.FindViewById<TextView>(Resource.Id.lessonItemTitle);

			// Detect user clicks on the item view and report which item
			// was clicked (by layout position) to the listener:
			itemView.Click += (sender, e) => listener(this.LayoutPosition);
        }
	}
}
