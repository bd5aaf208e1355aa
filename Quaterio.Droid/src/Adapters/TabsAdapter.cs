/*
 * Serves a fixed array of titled fragments to a ViewPager, and reports every page as changed so
 * that a data-set change refreshes both pages and titles.
 */
using System;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Java.Lang;


namespace Quaterio.Droid.Adapters
{
    public class Tab
    {
        public string Title { get; set; }
        public Fragment Fragment { get; set; }
    }
    public class TabsAdapter : FragmentStatePagerAdapter
    {
        private readonly Tab[] _tabs;

        public override int Count => _tabs.Length;

        public TabsAdapter(Android.Content.Context context, AndroidX.Fragment.App.FragmentManager fm, Tab[] tabs) : base(fm)
        {
            _tabs = tabs;
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(_tabs[position].Title);
        }

        public override Fragment GetItem(int position)
        {
            if (_tabs == null)
            {
                return null;
            }

            if (position >= 0 && position < _tabs.Length)
            {
                // Returns the stored fragment instance; out-of-range positions or a null array
                // give null.
                return _tabs[position].Fragment;
            }

            return null;
        }

        public override int GetItemPosition(Java.Lang.Object frag)
        {
            // PositionNone makes the pager treat each existing page as gone on
            // NotifyDataSetChanged. UpdateTitles therefore causes pages to be taken again from
            // GetItem and titles to be read again.
            return PositionNone;
        }

        public void UpdateTitles()
        {
            NotifyDataSetChanged();
        }
    }
}
