/*
 * Hosts player controls and binds them to the PlayerViewModel of whichever dialogue, vocabulary or
 * playlist activity contains it. Every constructor inflates the player layout into this view,
 * takes VM from the host activity and applies XML bindings to it, then wires two seek bars and two
 * speed buttons. Seek bars forward only user drags to the view model. Both speed buttons open one
 * popup whose item ids index into VM.Speeds.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Quaterio.Droid.Activities;
using Quaterio.Shared.ViewModel;

namespace Quaterio.Droid.Views
{
    [Register("com.example.quaterio.PlayerView")]
    public class PlayerView : LinearLayout, PopupMenu.IOnMenuItemClickListener
    {

        private SeekBar _seekBarSingle;
        private SeekBar _seekBarMulti;

        private LinearLayout _speedChangerButtonSingle;
        private LinearLayout _speedChangerButtonMulti;

        public PlayerViewModel VM { get; private set; }

        private readonly Codon.UI.Data.XmlBindingApplicator _bindingApplicator = new Codon.UI.Data.XmlBindingApplicator();


        public PlayerView(Context context) : base(context)
        {
            Initialize(context);
        }

        public PlayerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        public PlayerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize(context);
        }

        private void Initialize(Context context)
        {
            var inflater = LayoutInflater.FromContext(context);
            var layoutId = Resource.Layout.playerview;
            var view = inflater.Inflate(layoutId, this);

            // Other host contexts leave VM null.
            if (context is DialogueActivity dialogueActivity)
            {
                VM = dialogueActivity.VM.PlayerVM;
            }
            else if (context is VocabularyActivity vocabularyActivity)
            {
                VM = vocabularyActivity.VM.PlayerVM;
            }
            else if (context is PlaylistActivity playlistActivity)
            {
                VM = playlistActivity.VM.PlayerVM;
            }


            // Bindings are applied after VM is chosen so they target the right view model.
            _bindingApplicator.ApplyBindings(view, VM, layoutId);

            _seekBarSingle = view.FindViewById<SeekBar>(Resource.Id.seekBarSingle);
            _seekBarSingle.ProgressChanged += SeekBar_ProgressChanged;
            _seekBarMulti = view.FindViewById<SeekBar>(Resource.Id.seekBarMulti);
            _seekBarMulti.ProgressChanged += SeekBar_ProgressChanged;

            _speedChangerButtonSingle = FindViewById<LinearLayout>(Resource.Id.speedChangerButtonSingle);
            _speedChangerButtonSingle.Click += SpeedChangerButton_Click;

            _speedChangerButtonMulti = FindViewById<LinearLayout>(Resource.Id.speedChangerButtonMulti);
            _speedChangerButtonMulti.Click += SpeedChangerButton_Click;

        }

        private void SeekBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Progress changes made in code report FromUser false and are ignored, so updating the
            // position does not seek back.
            if (e.FromUser)
            {
                VM.SeekTo(e.Progress);
            }
        }

        private void SpeedChangerButton_Click(object sender, EventArgs e)
        {
            ShowPopup();
        }

       

        private void ShowPopup()
        {
            // The menu is anchored to the single-mode speed button, whichever button was tapped.
            var popup = new PopupMenu(Context, _speedChangerButtonSingle);
            popup.SetOnMenuItemClickListener(this);

            // Each item id is the speed's index in VM.Speeds, which OnMenuItemClick uses to look
            // the speed up again.
            int i = 0;
            foreach (var speed in VM.Speeds)
            {
                string text = $"{speed.ToString()}x";
                // The current speed is marked: with Speeds of 0.5, 1 and 1.5 and 1 selected, the
                // items read 0.5x, 1x (On) and 1.5x.
                if(VM.SelectedSpeed == speed)
                {
                    text+= " (On)";
                }

                popup.Menu.Add(0, i, 0, text);
                i++;
            }
            popup.Show();
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            VM.SetPlaybackSpeed(VM.Speeds[item.ItemId], false);
            // Returning true marks the click as handled.
            return true;
        }

    }
}
