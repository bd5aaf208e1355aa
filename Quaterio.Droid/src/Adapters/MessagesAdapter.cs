/*
 * Feeds a chat-style RecyclerView from one mixed list of view models: messages, dialogue or video
 * page headers, and ad placeholders. GetItemViewType maps each entry to a type code,
 * OnCreateViewHolder picks the layout and holder class for that code, and OnBindViewHolder fills
 * the holder from the entry at the same position. These three methods must therefore agree on the
 * codes. Taps go out through ItemClick with the position, while long taps only record the entry in
 * LastLongClicked for later reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.RecyclerView.Widget;
using Quaterio.Shared.Mvvm;
using Quaterio.Shared.ViewModel;
using Android.Views;
using Android.Text.Util;
using Quaterio.Droid.Views;
using Quaterio.Droid.ClickListeners;
using Splat;

namespace Quaterio.Droid.Adapters
{
    public class MessagesAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// View type codes: the two message types are split by side, both header types share one
        /// holder class, and ad rows get their own.
        /// </summary>
        const int NONETYPE = -1;
        const int YOUTYPE = 0;
        const int METYPE = 1;
        const int DIALOGUEHEADERTYPE = 2;
        const int VIDEOHEADERTYPE = 3;
        const int ADTYPE = 4;
        /// <summary>
        /// Headers, ads and messages share this list, so every position counts all three kinds.
        /// </summary>
        readonly IList<VMBase> _messages;
        public event EventHandler<int> ItemClick;

        public override int ItemCount => _messages.Count;
        public VMBase LastLongClicked { get; private set; }


        public MessagesAdapter()
        {
            _messages = new List<VMBase>();
        }

        public void AddHeader(VMBase viewModel)
        {
            // The header joins the end of the shared list and takes a position like any message.
            _messages.Add(viewModel);
        }

        /// <summary>
        /// Inserts an ad placeholder; a position at or past the end is pulled back to the last
        /// index, so the ad lands before the final row, not after it. On an empty list any
        /// position inserts at 0.
        /// </summary>
        public void InsertAd(int position = 0)
        {
            if (position >= _messages.Count && position > 0)
            {
                // With 5 rows, a requested position of 9 becomes 4, so the ad sits just before the
                // last row.
                position = Math.Max(_messages.Count - 1, 0);
            }
            _messages.Insert(position, new AdViewModel());
            NotifyItemInserted(position);
        }

        public void AddItems(IEnumerable<MessageViewModel> messages)
        {
            if (messages == null)
            {
                return;
            }

            foreach (MessageViewModel message in messages)
            {
                _messages.Add(message);
            }

            NotifyItemRangeInserted(0, _messages.Count);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is ViewHolders.MessageViewHolder)
            {
                var viewHolder = holder as ViewHolders.MessageViewHolder;
                var model = _messages[position] as MessageViewModel;

                // Both bubble colors are converted to native form, though only one of them is
                // applied below.
                var backGroundColor = model.MessageBubbleColor.ToNative();
                var anotherBackGroundColor = model.AnotherMessageBubbleColor.ToNative();
                var foreGroundColor = model.MessageForegroundColor.ToNative();
                viewHolder.VM = model;
                viewHolder.Message.Text = model.Message;
                // Links in the message text go to VocabularyInMessageClickListener and take the
                // message's foreground color, so they don't stand out by color.
                BetterLinkMovementMethod.Linkify(MatchOptions.All, new List<Android.Widget.TextView>() { viewHolder.Message }).SetOnLinkClickListener(new VocabularyInMessageClickListener());
                viewHolder.Message.SetTextColor(foreGroundColor);
                viewHolder.Message.SetLinkTextColor(foreGroundColor);
                viewHolder.Speaker.Text = model.Model.Sender;
                viewHolder.Speaker.SetTextColor(foreGroundColor);

                // The sender side picks the bubble color and triangle side: IsYouSide uses
                // MessageBubbleColor with the triangle on the left, and the other side uses
                // AnotherMessageBubbleColor with it on the right.
                if (model.Model.IsYouSide)
                {
                    viewHolder.BackGroundView.SetBackgroundColor(backGroundColor);
                    viewHolder.Triangle.TriangleColor = backGroundColor;
                    viewHolder.Triangle.IsRightSided = false;
                }
                else
                {
                    viewHolder.BackGroundView.SetBackgroundColor(anotherBackGroundColor);
                    viewHolder.Triangle.TriangleColor = anotherBackGroundColor;
                    viewHolder.Triangle.IsRightSided = true;
                }

                viewHolder.Bind();
            }
            else if (holder is ViewHolders.AdViewHolder)
            {

            }
            else
            {
                // Dialogue and video headers both reach this branch, since both are created as
                // DialogueHeaderViewHolder.
                var viewHolder = holder as ViewHolders.DialogueHeaderViewHolder;
                var model = _messages[position];
                viewHolder.VM = model;
                viewHolder.Bind();
            }
        }

        public override int GetItemViewType(int position)
        {
            var message = _messages[position] as MessageViewModel;

            if (message == null)
            {
                if (_messages[position] is DialoguePageViewModel)
                    return DIALOGUEHEADERTYPE;
                if (_messages[position] is VideoPageViewModel)
                    return VIDEOHEADERTYPE;
                if (_messages[position] is AdViewModel)
                    return ADTYPE;
                return NONETYPE;
            }

            // IsYouSide messages get YOUTYPE and the rest get METYPE.
            if (!message.Model.IsYouSide)
                return METYPE;

            return YOUTYPE;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            int layout = 0;

            // METYPE uses MessageItem and YOUTYPE the flipped layout; the chosen layout id is also
            // handed to each holder.
            if (viewType == METYPE)
                layout = Resource.Layout.MessageItem;
            else if (viewType == YOUTYPE)
                layout = Resource.Layout.FlippedMessageItem;
            else if (viewType == DIALOGUEHEADERTYPE)
                layout = Resource.Layout.DialogueHeaderItem;
            else if (viewType == VIDEOHEADERTYPE)
                layout = Resource.Layout.VideoHeaderItem;
            else if (viewType == ADTYPE)
                layout = Resource.Layout.BigMediumRectangleItem;
  
            view = LayoutInflater.From(parent.Context).Inflate(layout, parent, false);

            RecyclerView.ViewHolder viewHolder = null;

            if (viewType == DIALOGUEHEADERTYPE || viewType == VIDEOHEADERTYPE)
            {
                viewHolder = new ViewHolders.DialogueHeaderViewHolder(view, layout);
            }
            else if (viewType == ADTYPE)
            {
                viewHolder = new ViewHolders.AdViewHolder(view, layout);
            }
            else
            {
                // Only message holders receive click callbacks, and the boolean tells the holder
                // it is a YOUTYPE row.
                viewHolder = new ViewHolders.MessageViewHolder(view, OnClick, OnLongClick, viewType == YOUTYPE, layout);
            }

            return viewHolder;
        }

        void OnClick(int position)
        {
            ItemClick?.Invoke(this, position);
        }

        private void OnLongClick(int position)
        {
            // Positions outside the list, such as negatives, leave LastLongClicked unchanged. Any
            // entry kind can be recorded, header or ad included.
            if (_messages == null || position < 0 || position >= _messages.Count)
            {
                return;
            }

            LastLongClicked = _messages[position];
        }
    }
}
