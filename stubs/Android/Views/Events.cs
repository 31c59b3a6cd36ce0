// Android の android.view.KeyEvent / MotionEvent / IMenuItem / IMenu の代役。
using System;

namespace Android.Views
{
    /// <summary>キーの押下・離し。</summary>
    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
            EventTime = DownTime = Environment.TickCount64;
            Source = InputSourceType.Keyboard;
        }

        public KeyEvent(long downTime, long eventTime, KeyEventActions action, Keycode code, int repeat)
        {
            DownTime = downTime;
            EventTime = eventTime;
            Action = action;
            KeyCode = code;
            RepeatCount = repeat;
            Source = InputSourceType.Keyboard;
        }

        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
        public int RepeatCount { get; }
        public long DownTime { get; }
        public long EventTime { get; }
        public InputSourceType Source { get; set; }
        public int DeviceId { get; set; }
        public int ScanCode { get; set; }
        /// <summary>
        /// These are fixed to false whatever the key state, while Android derives them from the
        /// event's flags and meta state.
        /// </summary>
        public bool IsCanceled => false;
        public bool IsLongPress => false;
        public bool IsShiftPressed => false;
        public bool IsAltPressed => false;
        public bool IsCtrlPressed => false;

        /// <summary>キーが表す文字（数字と英字だけ）</summary>
        public int UnicodeChar
        {
            get
            {
                if (KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9) return '0' + (KeyCode - Keycode.Num0);
                if (KeyCode >= Keycode.A && KeyCode <= Keycode.Z) return 'a' + (KeyCode - Keycode.A);
                if (KeyCode == Keycode.Space) return ' ';
                if (KeyCode == Keycode.Period) return '.';
                if (KeyCode == Keycode.Minus) return '-';
                return 0;
            }
        }

        public char DisplayLabel => (char)UnicodeChar;

        public char Number => KeyCode >= Keycode.Num0 && KeyCode <= Keycode.Num9 ? (char)UnicodeChar : '\0';

        public override string ToString() => "KeyEvent { action=" + Action + ", keyCode=" + KeyCode + " }";
    }

    /// <summary>タッチ。</summary>
    public class MotionEvent : Java.Lang.Object
    {
        private readonly float[] xs;
        private readonly float[] ys;

        public MotionEvent(MotionEventActions action, float x, float y) : this(action, new[] { x }, new[] { y }) { }

        public MotionEvent(MotionEventActions action, float[] xs, float[] ys)
        {
            Action = action;
            this.xs = xs;
            this.ys = ys;
            EventTime = DownTime = Environment.TickCount64;
        }

        /// <summary>
        /// Both times and metaState are ignored, and the event takes the current tick count
        /// instead, unlike Android, which stores the given values.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);

        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        public int ActionIndex => ((int)Action & (int)MotionEventActions.PointerIndexMask) >> 8;
        public long DownTime { get; }
        public long EventTime { get; }
        public int PointerCount => xs.Length;
        public float GetX() => xs[0];
        public float GetY() => ys[0];
        public float GetX(int pointerIndex) => xs[pointerIndex];
        public float GetY(int pointerIndex) => ys[pointerIndex];
        /// <summary>
        /// The raw values equal GetX and GetY here, while Android's raw values are in screen
        /// coordinates.
        /// </summary>
        public float RawX => xs[0];
        public float RawY => ys[0];
        /// <summary>
        /// Pointer ids equal indices here, while on Android an id can differ from its index.
        /// </summary>
        public int GetPointerId(int pointerIndex) => pointerIndex;
        public int FindPointerIndex(int pointerId) => pointerId < xs.Length ? pointerId : -1;
        public void Recycle() { }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string TitleFormatted { get; }
    }

    public interface IMenu
    {
        int Size();
    }

    /// <summary>代役のメニュー項目（Home ボタンなど）</summary>
    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int itemId, string title) { ItemId = itemId; TitleFormatted = title; }
        public int ItemId { get; }
        public string TitleFormatted { get; }
    }
}
