/*
 * Supplies a spinner's rows from an array of bubble colors: each row is a plot spinner item layout
 * whose color bar is painted with the color at its position. Row views are recycled, with a holder
 * stored in each view's Tag.
 */
using System;
using Android.Views;
using Android.Widget;
using Quaterio.Droid.ViewHolders;
using Quaterio.Shared.ViewModel;
using Splat;

namespace Quaterio.Droid.Adapters
{
    public class ColorDropdownAdapter : BaseAdapter
    {
		public BubbleColor[] Colors { get; }

		public override int Count => Colors.Length;

        public ColorDropdownAdapter(BubbleColor[] colors)
		{
            Colors = colors;
		}
		
		/// <summary>
		/// Returns null for every position; the color for a position is read from Colors.
		/// </summary>
		public override Java.Lang.Object GetItem(int position) { return null; }

		public override long GetItemId(int position) => position;

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ColorItemViewHolder holder = null;
			var view = convertView;

			// A recycled view brings its holder along, so FindViewById runs only once per inflated
			// row.
			if(view != null)
			{
                holder = view.Tag as ColorItemViewHolder;
			}

			if(holder == null)
			{
                holder = new ColorItemViewHolder();
				view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.plotspinneritem, parent, false);
                holder.ColorBar = view.FindViewById<View>(Resource.Id.colorBar);
				view.Tag = holder;
			}

            var color = Colors[position];
			holder.ColorBar.SetBackgroundColor(color.Color.ToNative());

			return view;
		}
    }
}
