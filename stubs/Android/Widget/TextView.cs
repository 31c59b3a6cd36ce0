// Android の android.widget.TextView / EditText / Button の代役。文字・ヒント・入力種別を持ち、
// TextChanged / AfterTextChanged / EditorAction を起こす。EditText はキーの文字を打ち込む。
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    /// <summary>
    /// 文字を表示するビュー。
    /// </summary>
    public class TextView : View
    {
        private string text = "";
        private IInputFilter[] filters = new IInputFilter[0];
        private readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        private Color textColor = Color.Black;

        public TextView(Context context) : base(context) { }

        public TextView(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            if (attrs is LayoutAttributes a)
            {
                text = a.GetText("text") ?? "";
                Hint = a.GetText("hint");
                if (a.Get("inputType") is string it) InputType = ParseInputType(it);
                if (a.Get("imeOptions") is string ime) ImeOptions = ParseImeAction(ime);
                if (a.Get("singleLine") == "true") singleLine = true;
            }
        }

        private bool singleLine;

        private static InputTypes ParseInputType(string value)
        {
            InputTypes result = InputTypes.Null;
            foreach (var part in value.Split('|'))
            {
                switch (part.Trim())
                {
                    case "text": result |= InputTypes.ClassText; break;
                    case "number": result |= InputTypes.ClassNumber; break;
                    case "numberDecimal": result |= InputTypes.ClassNumber | InputTypes.NumberFlagDecimal; break;
                    case "numberSigned": result |= InputTypes.ClassNumber | InputTypes.NumberFlagSigned; break;
                    case "phone": result |= InputTypes.ClassPhone; break;
                    case "textPassword": result |= InputTypes.ClassText | InputTypes.TextVariationPassword; break;
                    case "textVisiblePassword": result |= InputTypes.ClassText | InputTypes.TextVariationVisiblePassword; break;
                    case "textEmailAddress": result |= InputTypes.ClassText | InputTypes.TextVariationEmailAddress; break;
                    case "numberPassword": result |= InputTypes.ClassNumber | InputTypes.NumberVariationPassword; break;
                    case "textMultiLine": result |= InputTypes.ClassText | InputTypes.TextFlagMultiLine; break;
                }
            }
            return result;
        }

        private static ImeAction ParseImeAction(string value)
        {
            switch (value.Split('|')[0].Trim())
            {
                case "actionDone": return ImeAction.Done;
                case "actionNext": return ImeAction.Next;
                case "actionGo": return ImeAction.Go;
                case "actionSearch": return ImeAction.Search;
                case "actionSend": return ImeAction.Send;
                case "actionNone": return ImeAction.None;
                default: return ImeAction.Unspecified;
            }
        }

        // ---- 文字 ----

        /// <summary>表示している文字</summary>
        public virtual string Text
        {
            get => text;
            set => SetText(value, BufferType.Normal);
        }

        public Java.Lang.ICharSequence TextFormatted
        {
            get => new SpannableStringBuilder(text);
            set => SetText(value?.ToString(), BufferType.Normal);
        }

        /// <summary>
        /// Each call returns a new copy of the text, so editing it does not change Text, while
        /// Android's EditText returns its live Editable and a plain TextView gives null.
        /// </summary>
        public IEditable EditableText => new SpannableStringBuilder(text);

        public virtual void SetText(string value, BufferType type)
        {
            value ??= "";
            foreach (var filter in filters)
            {
                var source = new SpannableStringBuilder(value);
                var filtered = filter.FilterFormatted(source, 0, source.Length(), new SpannableStringBuilder(""), 0, 0);
                if (filtered != null) value = filtered.ToString();
            }
            string old = text;
            bool watched = watchers.Count > 0;
            if (watched) foreach (var w in watchers.ToArray()) w.BeforeTextChanged(new SpannableStringBuilder(old), 0, old.Length, value.Length);
            BeforeTextChanged?.Invoke(this, new BeforeTextChangedEventArgs(old, 0, old.Length, value.Length));
            text = value;
            OnTextChanged(null, 0, old.Length, value.Length);
            if (watched) foreach (var w in watchers.ToArray()) w.OnTextChanged(new SpannableStringBuilder(value), 0, old.Length, value.Length);
            TextChanged?.Invoke(this, new TextChangedEventArgs(value, 0, old.Length, value.Length));
            if (!watched && AfterTextChanged == null) return;
            var editable = new SpannableStringBuilder(value);
            foreach (var w in watchers.ToArray()) w.AfterTextChanged(editable);
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(editable));
        }

        public void SetText(string value) => SetText(value, BufferType.Normal);

        public void SetText(Java.Lang.ICharSequence value, BufferType type) => SetText(value?.ToString(), type);

        public void SetText(Java.Lang.ICharSequence value) => SetText(value?.ToString(), BufferType.Normal);

        public void SetText(int resid) => SetText(Context.Resources.GetString(resid), BufferType.Normal);

        public void Append(string value) => SetText(text + value, BufferType.Normal);

        /// <summary>文字が変わった時（代役では text に null を渡す。今の文字は Text で読む）</summary>
        protected virtual void OnTextChanged(Java.Lang.ICharSequence text, int start, int lengthBefore, int lengthAfter) { }

        public string Hint { get; set; }

        public void SetHint(int resid) => Hint = Context.Resources.GetString(resid);

        public virtual InputTypes InputType { get; set; } = InputTypes.Null;

        public ImeAction ImeOptions { get; set; }

        public void SetFilters(IInputFilter[] value) => filters = value ?? new IInputFilter[0];

        public IInputFilter[] GetFilters() => filters;

        public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);

        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<BeforeTextChangedEventArgs> BeforeTextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        // ---- 見た目 ----

        public GravityFlags Gravity { get; set; }

        public void SetGravity(GravityFlags gravity) => Gravity = gravity;

        public float TextSize { get; set; } = 14f;

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Context?.Resources.DisplayMetrics ?? new DisplayMetrics());

        public void SetTextColor(Color color) => textColor = color;

        /// <summary>
        /// Only DefaultColor is kept, so the colors for pressed, disabled or other states are
        /// dropped, and TextColors then rebuilds a one-color list, while Android keeps the whole
        /// list.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => textColor = new Color(colors.DefaultColor);

        public ColorStateList TextColors => new ColorStateList(textColor);

        public int CurrentTextColor => textColor.ToArgb();

        /// <summary>
        /// The hint color is ignored here, while Android draws the hint in it.
        /// </summary>
        public void SetHintTextColor(Color color) { }

        public Typeface Typeface
        {
            get => Paint.Typeface;
            set => Paint.Typeface = value;
        }

        public void SetTypeface(Typeface tf) => Paint.Typeface = tf;

        public void SetTypeface(Typeface tf, TypefaceStyle style) => Paint.Typeface = Typeface.Create(tf, style);

        public TextPaint Paint { get; } = new TextPaint();

        /// <summary>
        /// These equal the plain padding because compound drawables are never stored, while Android
        /// adds the drawables and their padding.
        /// </summary>
        public int CompoundPaddingLeft => PaddingLeft;
        public int CompoundPaddingRight => PaddingRight;
        public int CompoundPaddingTop => PaddingTop;
        public int CompoundPaddingBottom => PaddingBottom;

        public int MaxLines { get; private set; } = int.MaxValue;
        public int MinLines { get; private set; }
        public int MaxWidth { get; private set; } = int.MaxValue;
        /// <summary>
        /// LineCount counts the parts between '\n' characters without any wrapping, so one long
        /// line still gives 1 and empty text gives 1, while Android counts laid-out lines and gives
        /// 0 before layout.
        /// </summary>
        public int LineCount => text.Split('\n').Length;

        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public void SetMinLines(int minLines) => MinLines = minLines;
        public void SetLines(int lines) { MaxLines = lines; MinLines = lines; }
        public void SetMaxWidth(int maxPixels) => MaxWidth = maxPixels;
        /// <summary>
        /// SetMaxEms, SetAllCaps, SetLineSpacing and both SetCompoundDrawables methods have empty
        /// bodies, while Android applies each of them to the text's layout or drawing.
        /// </summary>
        public void SetMaxEms(int maxEms) { }
        /// <summary>
        /// Only the flag changes here, while Android's setSingleLine also limits the view to one
        /// line and drops the multi-line flag from the input type.
        /// </summary>
        public void SetSingleLine(bool value) => singleLine = value;
        public void SetSingleLine() => singleLine = true;
        public void SetAllCaps(bool allCaps) { }
        public void SetLineSpacing(float add, float mult) { }
        public void SetCompoundDrawables(Android.Graphics.Drawables.Drawable left, Android.Graphics.Drawables.Drawable top, Android.Graphics.Drawables.Drawable right, Android.Graphics.Drawables.Drawable bottom) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }

        public TextUtils.TruncateAt? Ellipsize { get; set; }

        public BreakStrategy BreakStrategy { get; set; }

        public bool IsSingleLine => singleLine;

        // ---- 入力の確定 ----

        /// <summary>IME の確定（Done/Next…）を起こす。聞き手が処理しなければ Next は次へフォーカスを移す。</summary>
        public virtual void OnEditorAction(ImeAction actionCode)
        {
            if (RaiseEditorAction(actionCode, null)) return;
            if (actionCode == ImeAction.Next)
            {
                FocusSearch(FocusSearchDirection.Forward)?.RequestFocus(FocusSearchDirection.Forward);
            }
            else if (actionCode == ImeAction.Done)
            {
                InputMethodManager.Instance.HideSoftInputFromWindow(WindowToken, HideSoftInputFlags.None);
            }
        }

        private IOnEditorActionListener editorActionListener;

        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        private bool HasEditorActionHandler => EditorAction != null || editorActionListener != null;

        private bool RaiseEditorAction(ImeAction actionId, KeyEvent e)
        {
            if (editorActionListener != null && editorActionListener.OnEditorAction(this, actionId, e)) return true;
            if (EditorAction != null)
            {
                var args = new EditorActionEventArgs(true, actionId, e);
                EditorAction(this, args);
                return args.Handled;
            }
            return false;
        }

        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>Enter キーは確定の聞き手へ（IME_NULL とキーイベントで）渡す。</summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if ((keyCode == Keycode.Enter || keyCode == Keycode.NumpadEnter) && HasEditorActionHandler && RaiseEditorAction(ImeAction.ImeNull, e)) return true;
            return base.OnKeyDown(keyCode, e);
        }

        public override bool OnKeyUp(Keycode keyCode, KeyEvent e)
        {
            if (keyCode == Keycode.Enter || keyCode == Keycode.NumpadEnter)
            {
                if (HasEditorActionHandler && RaiseEditorAction(ImeAction.ImeNull, e)) return true;
                if (this is EditText && singleLine)
                {
                    FocusSearch(FocusSearchDirection.Down)?.RequestFocus(FocusSearchDirection.Down);
                    return true;
                }
            }
            return base.OnKeyUp(keyCode, e);
        }

        public interface IOnEditorActionListener
        {
            bool OnEditorAction(TextView v, ImeAction actionId, KeyEvent e);
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        public enum BufferType
        {
            Normal,
            Spannable,
            Editable,
        }
    }

    /// <summary>
    /// 入力欄。フォーカスを受け、キーの文字を打ち込む。
    /// </summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { Init(null); }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Init(attrs); }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(attrs); }

        public EditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(attrs); }

        private void Init(IAttributeSet attrs)
        {
            var a = attrs as LayoutAttributes;
            Focusable = a?.Get("focusable") != "false";
            FocusableInTouchMode = a?.Get("focusableInTouchMode") != "false";
            Clickable = true;
            if (InputType == Android.Text.InputTypes.Null && a?.Get("inputType") == null) InputType = Android.Text.InputTypes.ClassText;
        }

        public int SelectionStart { get; private set; }

        public int SelectionEnd { get; private set; }

        public override void SetText(string value, BufferType type)
        {
            base.SetText(value, type);
            SelectionStart = SelectionEnd = Text.Length;
        }

        public void SetSelection(int index) => SetSelection(index, index);

        public void SetSelection(int start, int stop)
        {
            // Only a negative start or a stop past the end throws here, while Android also rejects
            // a start past the end or a negative stop.
            if (start < 0 || stop > Text.Length) throw new Java.Lang.IndexOutOfBoundsException("setSpan (" + start + " ... " + stop + ") ends beyond length " + Text.Length);
            SelectionStart = start;
            SelectionEnd = stop;
        }

        public void SelectAll() => SetSelection(0, Text.Length);

        /// <summary>
        /// No range check is made here, while Android throws when the index lies outside the text.
        /// </summary>
        public void ExtendSelection(int index) => SelectionEnd = index;

        /// <summary>文字キーは選択範囲に打ち込み、Del は一文字消す。</summary>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (base.OnKeyDown(keyCode, e)) return true;
            if (!Enabled) return false;
            int ch = e.UnicodeChar;
            int start = Math.Min(SelectionStart, SelectionEnd), end = Math.Max(SelectionStart, SelectionEnd);
            start = Math.Min(start, Text.Length);
            end = Math.Min(end, Text.Length);
            // Any nonzero UnicodeChar is typed in whatever InputType says, so letters go into a
            // number field, while Android's key listener for number input drops them.
            if (ch != 0)
            {
                string value = Text.Substring(0, start) + (char)ch + Text.Substring(end);
                base.SetText(value, BufferType.Editable);
                SelectionStart = SelectionEnd = start + 1;
                return true;
            }
            if (keyCode == Keycode.Del && (start > 0 || end > start))
            {
                int from = end > start ? start : start - 1;
                base.SetText(Text.Substring(0, from) + Text.Substring(end), BufferType.Editable);
                SelectionStart = SelectionEnd = from;
                return true;
            }
            return false;
        }
    }

    /// <summary>ボタン</summary>
    public class Button : TextView
    {
        public Button(Context context) : base(context) { Init(null); }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Init(attrs); }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Init(attrs); }

        public Button(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { Init(attrs); }

        private void Init(IAttributeSet attrs)
        {
            Focusable = (attrs as LayoutAttributes)?.Get("focusable") != "false";
            Clickable = true;
        }
    }
}
