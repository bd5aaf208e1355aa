/*
 * Shows a dialogue's description preceded by a difficulty icon. Assigning Source redraws the text
 * at once, while a null source or a null Difficulty leaves the current text as it is. The icon is
 * chosen from the integer tokens in Difficulty and placed as an image span before the description.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Quaterio.Shared.ViewModel;

namespace Quaterio.Droid.Views
{
    [Register("com.example.quaterio.LessonDescriptionTextView")]
    public class LessonDescriptionTextView : TextView
    {
        private DialogueViewModel _source;
        public DialogueViewModel Source
        {
            get => _source;
            set
            {
                _source = value;
                OnSourceChanged(_source);
            }
        }

        public LessonDescriptionTextView(Context context)
            : base(context)
        {
        }

        public LessonDescriptionTextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public LessonDescriptionTextView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        private void OnSourceChanged(DialogueViewModel source)
        {
            if (source == null)
            {
                return;
            }

            if (source.Difficulty == null)
            {
                return;
            }

            // Stays the average icon if no token parses or every parsed value is 11 or more.
            int resId = Resource.Drawable.ic_avg24dp; //default rating avg
            string[] stars = source.Difficulty.Split(new char[] { ' ' },
                StringSplitOptions.RemoveEmptyEntries);
            if (stars.Length > 0)
            {
                // Each parsed token overrides the last, so the final one in range wins: for "2 8",
                // 2 picks easy and then 8 picks hard; for "12" nothing changes.
                foreach (var s in stars)
                {
                    int value = 0;
                    if (int.TryParse(s, out value))
                    {
                        // Values below 4, including negatives, count as easy.
                        if (value < 4)
                        {
                            resId = Resource.Drawable.ic_easy24dp;
                        }
                        else if (value < 7)
                        {
                            resId = Resource.Drawable.ic_avg24dp;
                        }
                        else if (value < 11)
                        {
                            resId = Resource.Drawable.ic_hard24dp;
                        }
                    }
                }
            }

            // The icon replaces a leading space, so its span covers one character.
            var ssb = new SpannableStringBuilder();
            ssb.Append(" ");
            var imageSpan = new ImageSpan(Context, resId);
            ssb.SetSpan(imageSpan, 0, ssb.Length(), 0);
            ssb.Append(source.Description);

            // A Spannable buffer keeps the image span attached to the shown text.
            SetText(ssb, TextView.BufferType.Spannable);
        }
    }

}
