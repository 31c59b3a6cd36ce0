/*
 * Shows a date picker dialog and hands the chosen date back as text. Callers create it through
 * NewInstance, which stores the callback, and set InitialDate and DateType before the dialog is
 * built. OnCreateDialog then inflates the layout and wires the year-month switch to hide the day
 * spinner. On OK it formats the picked date and calls the callback.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.Framework;

namespace MelleLix.ZaikoSuite.Maui.Platforms;

/// <summary>
/// 日付選択ダイアログ（年月日、または年月）。選んだ日付を文字列で返す。
/// </summary>
public class DatePickerFragment : AndroidX.Fragment.App.DialogFragment
{
    /// <summary>
    /// 選択後の処理を渡してインスタンスを作る
    /// </summary>
    public static DatePickerFragment NewInstance(Action<string> onDateSelected)
    {
        DatePickerFragment fragment = new DatePickerFragment();
        fragment._dateSelectedHandler = onDateSelected;
        return fragment;
    }

    private Action<string> _dateSelectedHandler = delegate { };
    public static readonly string TAG = "X:" + typeof(DatePickerFragment).Name.ToUpper();
    /// <summary>
    /// 初期表示の日付（未設定なら現在日）
    /// </summary>
    public DateTime InitialDate = DateTime.MinValue;
    public DateFormatingType DateType;

    private Android.Widget.Switch monthSwitch;
    private Android.Widget.DatePicker datePicker;
    private Android.Views.View dayView;

    public override Dialog OnCreateDialog(Bundle savedInstanceState)
    {
        var now = InitialDate != DateTime.MinValue ? InitialDate : AzureEnv.Now;

        var alertView = Activity.LayoutInflater.Inflate(Resource.Layout.alertdialog_datepicker, null);
        monthSwitch = alertView.FindViewById<Android.Widget.Switch>(Resource.Id.DateSwitch);
        // This handler reads dayView, which is assigned three lines later. dayView must be set
        // before Checked is assigned below, because that assignment can raise CheckedChange.
        monthSwitch.CheckedChange += (s, e) => dayView.Visibility = monthSwitch.Checked ? ViewStates.Gone : ViewStates.Visible;
        datePicker = alertView.FindViewById<Android.Widget.DatePicker>(Resource.Id.DatePicker);
        datePicker.DateTime = now;
        dayView = datePicker.FindViewById(this.Resources.GetIdentifier("day", "id", "android"));

        // 年月の切り替えは yyyyMMdd_yyyyMM のときだけ出す
        if (DateType != DateFormatingType.YearMonth2)
        {
            monthSwitch.Visibility = ViewStates.Gone;
        }
        // YearMonth1 hides the switch but checks it, which hides the days and returns yyyy/MM.
        // YearMonth2 shows the switch unchecked. Any other type hides it unchecked, giving
        // yyyy/MM/dd.
        monthSwitch.Checked = DateType == DateFormatingType.YearMonth1;

        var builder = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.CustomAlertDialogStyle);
        builder.SetPositiveButton("OK", (s, a) =>
        {
            // In a .NET custom format the slash stands for the date separator, so the text uses
            // the current culture's separator.
            _dateSelectedHandler(datePicker.DateTime.ToString(monthSwitch.Checked ? "yyyy/MM" : "yyyy/MM/dd"));
        });
        builder.SetNegativeButton("キャンセル", (s, a) => { });
        builder.SetTitle("日付を選択");
        builder.SetView(alertView);
        return builder.Create();
    }
}
