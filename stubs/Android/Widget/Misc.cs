// Android の android.widget.Toast / ToastLength / DatePicker / NumberPicker の代役。
// トーストはホストの一覧に残り、日付選択は日付を持つ。
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>短い通知。Show でホストのトースト一覧へ積まれる。</summary>
    public class Toast : Java.Lang.Object
    {
        private Toast(Context context, string text, ToastLength duration)
        {
            Context = context;
            Text = text;
            Duration = duration;
        }

        public Context Context { get; }
        public string Text { get; private set; }
        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text, duration);

        public static Toast MakeText(Context context, Java.Lang.ICharSequence text, ToastLength duration) => new Toast(context, text?.ToString(), duration);

        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context, context.Resources.GetString(resId), duration);

        public void SetText(string text) => Text = text;

        /// <summary>
        /// SetGravity ignores all three arguments, so the toast keeps no position, while Android
        /// places the toast by them.
        /// </summary>
        public void SetGravity(GravityFlags gravity, int xOffset, int yOffset) { }

        /// <summary>
        /// Show only hands Text to AndroidHost.AddToast, and Duration is not passed on, while
        /// Android shows the toast on screen for that length.
        /// </summary>
        public void Show() => Android.App.AndroidHost.AddToast(Text);

        /// <summary>
        /// Cancel does nothing here, while Android hides the toast.
        /// </summary>
        public void Cancel() { }
    }

    /// <summary>数字を選ぶ欄（日付選択の年・月・日）</summary>
    public class NumberPicker : LinearLayout
    {
        public NumberPicker(Context context) : base(context) { }

        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs) { }

        /// <summary>
        /// Value is not held between MinValue and MaxValue here, while Android's NumberPicker keeps
        /// its value in that range.
        /// </summary>
        public int Value { get; set; }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
    }

    /// <summary>日付を選ぶ欄。年・月・日の子（android の id "year"/"month"/"day"）を持つ。</summary>
    public class DatePicker : FrameLayout
    {
        private DateTime date = DateTime.Today;
        private IOnDateChangedListener listener;

        public DatePicker(Context context) : base(context) { Build(context); }

        public DatePicker(Context context, IAttributeSet attrs) : base(context, attrs) { Build(context); }

        private void Build(Context context)
        {
            var row = new LinearLayout(context);
            row.AddView(new NumberPicker(context) { Id = Android.Resource.Id.Year });
            row.AddView(new NumberPicker(context) { Id = Android.Resource.Id.Month });
            row.AddView(new NumberPicker(context) { Id = Android.Resource.Id.Day });
            AddView(row);
        }

        /// <summary>選んでいる日付（時刻は 0 時）</summary>
        public DateTime DateTime
        {
            get => date;
            set => UpdateDate(value.Year, value.Month - 1, value.Day);
        }

        public int Year => date.Year;

        /// <summary>月（0 始まり）</summary>
        public int Month => date.Month - 1;

        public int DayOfMonth => date.Day;

        public long MinDate { get; set; }

        public long MaxDate { get; set; }

        public bool CalendarViewShown { get; set; }

        public bool SpinnersShown { get; set; } = true;

        public void Init(int year, int monthOfYear, int dayOfMonth, IOnDateChangedListener onDateChangedListener)
        {
            listener = onDateChangedListener;
            date = new DateTime(year, monthOfYear + 1, dayOfMonth);
        }

        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            var value = new DateTime(year, month + 1, dayOfMonth);
            if (value == date) return;
            date = value;
            listener?.OnDateChanged(this, year, month, dayOfMonth);
            DateChanged?.Invoke(this, new DateChangedEventArgs(year, month, dayOfMonth));
        }

        public event EventHandler<DateChangedEventArgs> DateChanged;

        public interface IOnDateChangedListener
        {
            void OnDateChanged(DatePicker view, int year, int monthOfYear, int dayOfMonth);
        }

        public class DateChangedEventArgs : EventArgs
        {
            public DateChangedEventArgs(int year, int monthOfYear, int dayOfMonth) { Year = year; MonthOfYear = monthOfYear; DayOfMonth = dayOfMonth; }
            public int Year { get; }
            public int MonthOfYear { get; }
            public int DayOfMonth { get; }
        }
    }
}
