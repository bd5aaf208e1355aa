/*
 * Raises a load-more event from a RecyclerView scroll listener once the last visible row reaches
 * the end of the adapter's items.
 */
using System;
using AndroidX.RecyclerView.Widget;

namespace Quaterio.Droid.Tools
{
    public class RecyclerViewOnScrollListener : RecyclerView.OnScrollListener
    {
        // load more のイベントハンドラ
        public delegate void LoadMoreEventHandler(object sender, EventArgs e);

        // LoadMoreEventHandler型の変数をイベントとして定義
        public event LoadMoreEventHandler LoadMoreEvent;

        /// <summary>
        /// Must be the layout manager attached to the watched RecyclerView, since its first visible
        /// position is combined with that view's child count.
        /// </summary>
        private LinearLayoutManager _layoutManager;

        public RecyclerViewOnScrollListener(LinearLayoutManager layoutManager)
        {
            _layoutManager = layoutManager;
        }

        //RecyclerViewの描画とスクロール時に呼ばれるメソッド
        public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
        {
            base.OnScrolled(recyclerView, dx, dy);

            // 表示されている要素数
            int visibleItemCount = recyclerView.ChildCount;
            // 全体の要素数
            int totalCount = recyclerView.GetAdapter().ItemCount;
            // 最初に表示されている要素の位置
            int firstVisibleItemPosition = _layoutManager.FindFirstVisibleItemPosition();
				
            // もっと読み込む
            if (visibleItemCount + firstVisibleItemPosition >= totalCount)
            {
                // Example: 10 visible rows starting at position 40 with 50 items gives 50 >= 50,
                // so it fires. It fires on every scroll callback while at the end, and a handler
                // must be subscribed first because the event is invoked without a null check.
                LoadMoreEvent(this, null);
            }
        }
    }
}
