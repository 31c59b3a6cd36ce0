/*
 * Dialog fragment that lets the user pick a date and passes it to a callback as a "yyyy/MM/dd"
 * string, or as "yyyy/MM" when the month switch is on. NewInstance stores the callback.
 * InitialDate and DateType are read once in OnCreateDialog to seed the picker and set the switch,
 * so they must be set before the dialog is created. The switch is shown only for YearMonth2, and
 * while it is on, MonthSwitch_CheckedChange hides the picker's day column.
 */
using System;

using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using Android.Views;
using Android.Content.PM;
using Android.Graphics;

using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;

using Square.Picasso;
using System.IO;
using MelleLix.ZaikoSuite.Xamarin.Common;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp
{
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class DatePickerFragment : AndroidX.Fragment.App.DialogFragment

    {
        public static DatePickerFragment NewInstance(Action<string> onDateSelected)
        {
            DatePickerFragment fragment = new DatePickerFragment();
            fragment._dateSelectedHandler = onDateSelected;
            return fragment;
        }

        /// <summary>
        /// An empty delegate by default, so a fragment created without NewInstance still has a
        /// handler for OK to call.
        /// </summary>
        private Action<string> _dateSelectedHandler = delegate { };
        public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();
        public DateTime InitialDate = DateTime.MinValue;
        public DateFormatingType DateType;

        private View alertView;
        private Switch monthSwitch;
        private DatePicker datePicker;
        private View dayView;

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {

            var now = AzureEnv.Now;
            // DateTime.MinValue means no initial date was given, so the picker starts at
            // AzureEnv.Now.
            if (InitialDate != DateTime.MinValue)
            {
                now = InitialDate;
            }

            alertView = Activity.LayoutInflater.Inflate(Resource.Layout.alertdialog_datepicker, null);
            monthSwitch = alertView.FindViewById<Switch>(Resource.Id.DateSwitch);
            monthSwitch.CheckedChange += MonthSwitch_CheckedChange;
            datePicker = alertView.FindViewById<DatePicker>(Resource.Id.DatePicker);
            datePicker.DateTime = now;
            // Looks up the platform's own "day" id inside the DatePicker, so that column can be
            // hidden in month mode.
            dayView = datePicker.FindViewById(this.Resources.GetIdentifier("day", "id", "android"));

            if (DateType != DateFormatingType.YearMonth2)
            {
                monthSwitch.Visibility = ViewStates.Gone;
            }

            // YearMonth1 yields month-only output with the switch hidden; YearMonth2 lets the user
            // toggle. The CheckedChange handler is already attached, so a change of Checked here
            // also runs it and updates the day column.
            monthSwitch.Checked = DateType == DateFormatingType.YearMonth1;

            var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogNoMinTheme);
            builder.SetPositiveButton("OK", (s, a) =>
            {
                if (monthSwitch.Checked)
                {
                    _dateSelectedHandler(datePicker.DateTime.ToString("yyyy/MM"));
                }
                else
                {
                    _dateSelectedHandler(datePicker.DateTime.ToString("yyyy/MM/dd"));
                }
            });
            // Cancel only closes the dialog; the callback is not called.
            builder.SetNegativeButton("キャンセル", (s, a) => { });
            builder.SetTitle("日付を選択");
            builder.SetView(alertView);
            var result = builder.Create();

            return result;
        }

        private void MonthSwitch_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            Switch monthSwitch = (Switch)sender;
            if (monthSwitch.Checked)
            {
                dayView.Visibility = ViewStates.Gone;
            }
            else
            {
                dayView.Visibility = ViewStates.Visible;
            }
        }


    }


}
