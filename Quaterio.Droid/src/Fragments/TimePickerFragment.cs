/*
 * Shows a time picker dialog preset to a given time and reports the chosen hour and minute to a
 * callback as a TimeSpan.
 */
using System;
using Android.App;
using Android.OS;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Quaterio.Droid.Activities;

namespace Quaterio.Droid.Fragments
{
	public class TimePickerFragment : AndroidX.Fragment.App.DialogFragment, TimePickerDialog.IOnTimeSetListener
	{
		private Action<TimeSpan> _timeSelectedHandler;
		private TimeSpan _time;

		/// <summary>
		/// The handler and start time are kept only in fields, so an instance made another way
		/// starts at 00:00 and reports nothing.
		/// </summary>
		public static TimePickerFragment NewInstance(Action<TimeSpan> onTimeSelected, TimeSpan time)
		{
			TimePickerFragment frag = new TimePickerFragment();
			frag._timeSelectedHandler = onTimeSelected;
			frag._time = time;
			return frag;
		}

		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
            var time = _time;

            var is24HourFormat = DateFormat.Is24HourFormat(Activity);

			// Hours and Minutes are components, so a span of 1 day 2:30 presets 2:30; 24-hour
			// display follows the device setting.
			return new TimePickerDialog(Activity, Resource.Style.ActivityStandardLight, this, time.Hours, time.Minutes, is24HourFormat);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			return base.OnCreateView(inflater, container, savedInstanceState);
		}

		public void OnTimeSet(TimePicker view, int hourOfDay, int minute)
		{
			var time = new TimeSpan(hourOfDay, minute, 0);
			_timeSelectedHandler?.Invoke(time);
		}
	}
}
