/*
 * Android-side service that MAUI pages call to reach the native views behind their controls
 * through Handler.PlatformView. It gives those views rounded frame backgrounds, keyboard input
 * types, focus rules and key or scroll listeners, and it shows native dialogs and a progress
 * popup. Completion keys go through the shared view model: SetCompletedAction attaches
 * OnEditorAction, which filters editor actions through IsENTKeyEvent and writes CompletedKeyData
 * on the main thread. Label printing runs GetPrinterList to find printers, then ProductLabel,
 * which opens a channel to the chosen address, picks model settings, fills template objects and
 * closes any opened channel in a finally block. The Popup field links ShowIndicator to
 * HydeIndicator, while the Enter-key timing state is static and shared by every instance; each
 * method that reads Handler.PlatformView needs the control's handler to exist already.
 */
using ShapeDrawable = Android.Graphics.Drawables.ShapeDrawable;
using static MelleLix.ZaikoSuite.Maui.Common.CommonInfo;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;

using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;

using Microsoft.Maui.ApplicationModel;

using Com.Rendatix.Sdk.Lmprinter;

using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Core.Extensions;

using Android.Widget;
using AndroidX.Core.Widget;
using Android.Text;
using static Com.Rendatix.Sdk.Lmprinter.PrinterStatusInfo.Model;
using Microsoft.Maui.Platform;
using MelleLix.ZaikoSuite.DataModel.Code;
using Android.Graphics.Drawables;
using Google.Android.Material.ImageView;
using Android.OS;

namespace MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods
{
    /// <summary>
    /// Per-instance state is only the Popup reference. The Enter-key filter state is static, so the
    /// filtering in IsENTKeyEvent covers every instance and every editor at once.
    /// </summary>
    public class PlatformService
    {
        /// <summary>
        /// 進捗インジケーターポップアップ
        /// </summary>
        private ProgressIndicatorPopup Popup;

        /// <summary>
        /// CR定義
        /// </summary>
        private const string CR = "^CR";

        /// <summary>
        /// 編集完了を押された時の処理：接客部品単位で押されている
        /// </summary>
        /// <param name="page"></param>
        /// <param name="mauiScrollView"></param>
        public void SetEventHandler(ContentPage page, Microsoft.Maui.Controls.ScrollView? mauiScrollView = null)
        { }

        /// <summary>
        /// スクロール量を取得してレイアウトのスクロール制御に使用する処理、NestedScrollViewでは取れない上にわかりにくいので、addView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ScrolledEvent(object sender, EventArgs e)
        { }


        /// <summary>
        /// Android端末のキーボードを押されようとしているボタンを判定して完了ボタンを無効化するのを防ぐ
        /// </summary>
        /// <param name="inputView"></param>
        /// <param name="action"></param>
        public void SetCompletedAction(InputView input, Action action)
        {
            // Microsoft.Maui.Platform.MauiTextView
            EditText entry = input.Handler.PlatformView as EditText;
            // Removing before adding means repeated calls on the same input leave exactly one
            // OnEditorAction subscription, so one key press raises one completion. Removing a
            // handler that was never attached does nothing. The platform view must be an EditText:
            // any other view makes the cast null and the subscription throws.
            entry.EditorAction -= OnEditorAction;
            // The handler is a shared instance method with no per-input state, so every subscribed
            // editor reports completion through the same view-model property.
            entry.EditorAction += OnEditorAction;
        }

        // EditorActionは enterボタン及びshortcutカスタムキーで発生する、OP-QR100は#
        /// <summary>
        /// エンターキーもしくは完了ボタンを押下された時の処理、
        /// 外付けキーボードのLINE FEEDもEditorAction、松声Q3350のENTキーは専用キー扱い(HandlerからAdd)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Soft-keyboard Done or Next counts as completion, and so does a hardware Enter
            // key-down that passes IsENTKeyEvent. For plain IME actions e.Event is null, and
            // IsENTKeyEvent returns false for null, so those actions depend only on ActionId.
            if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || IsENTKeyEvent(e.Event))
            {
                //　XamarinFormsではMainThread未対応
                Task.Run(async () =>
                {
                    // SoftInputModeがisAlwaysVisibleだと遅延が必要
                    await Task.Delay(200);
                    // The continuation after the delay runs on a thread-pool thread, so the
                    // view-model write is posted back to the UI thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // The singleton view model is the only channel back to the page; no
                        // reference to the editor or page is passed along.
                        var shared = CommonViewModel.Instance;
                        // Every accepted press writes the same literal. Listeners must not rely on
                        // the value being different from the previous one.
                        shared.CompletedKeyData = "Complete";
                    });
                });
            }
            else
            {
                // 外付けキーボードのDELETEやその他の文字列入力も踏まないように
                // 外付けキーボードのLINE FEEDはEditorAction扱いなのでActionIdでは判定できない、RepetCountも同様,EventTimeも0
                // 外付けキーボードのShiftもEditorAction扱いで、ActionがKEY_DOWNでKeyCodeがShiftLeftなのでKeyCodeでも判定できない
                e.Handled = false;
            }
        }

        /// <summary>
        /// 特殊入力を許可すると上陸用舟艇状態で完了ボタン押下と同時にENTキーを使い続けた場合だけ"\n"も入るので
        /// </summary>
        private static DateTimeOffset lastENTTime = DateTimeOffset.MinValue;
        /// <summary>
        /// Source of the last accepted Enter press. Both this field and lastENTTime are static, so
        /// one press from any editor affects the check for all editors.
        /// </summary>
        private static InputSourceType lastENTSource = InputSourceType.Unknown;

        /// <summary>
        /// Decides whether a key event is a hardware Enter press that should count as completion,
        /// and records it when it does. An Enter key-down from the same source as the last accepted
        /// one always passes; one from another source passes only once 1.5 seconds have passed
        /// since the last accepted press. Example: source A at 0 s passes, source B at 0.5 s is
        /// rejected, A at 0.6 s passes and moves the clock to 0.6 s, and B at 2.1 s passes. Because
        /// lastENTTime starts at MinValue, the first Enter key-down always passes.
        /// </summary>
        public static bool IsENTKeyEvent(KeyEvent key)
        {
            // Read once, so the window check and the stored timestamp use the same instant.
            var now = DateTimeOffset.Now;
            // Only key-down is accepted, so the key-up of the same press can never count a second
            // time. The null test comes first, so a null event short-circuits before KeyCode is
            // read.
            bool isENTKey = key != null && key.KeyCode == Keycode.Enter && key.Action == KeyEventActions.Down && ((now >= lastENTTime.AddSeconds(1.5)) || key.Source == lastENTSource);
            if (isENTKey)
            {
                // Only accepted presses move the window. A rejected press from a second source
                // does not extend the 1.5-second block against that source.
                lastENTTime = now;
                lastENTSource = key.Source;
            }
            // Returns false for null events, non-Enter keys, key-up and filtered presses, and
            // leaves the stored state unchanged in those cases.
            return isENTKey;
        }


        /// <summary>
        /// フォーカスを当ててキーボードを隠す
        /// </summary>
        /// <param name="input"></param>
        public void SetFocusAndHydeKeyboard(InputView input)
        {
            // Focus is requested first, so this editor stays the input target after the keyboard
            // is hidden. The handler must be attached and its platform view must be an EditText.
            EditText entry = input.Handler.PlatformView as EditText;
            entry.RequestFocus();
            InputMethodManager inputMethodManager = (InputMethodManager)Android.App.Application.Context.GetSystemService(Android.App.Application.InputMethodService);
            // The editor's window token tells the input method manager which window's soft
            // keyboard to hide.
            inputMethodManager.HideSoftInputFromWindow(entry.WindowToken, (HideSoftInputFlags)0);
        }

        /// <summary>
        /// 各画面のフッターメニュー情報を設定する：F1-4ボタン
        /// </summary>
        /// <param name="vi"></param>
        /// <param name="footerMenuTypeF1"></param>
        /// <param name="footerMenuTypeF2"></param>
        /// <param name="footerMenuTypeF3"></param>
        /// <param name="footerMenuTypeF4"></param>
        public void SetFooterManu(InputView inputView, FooterMenuType footerMenuTypeF1, FooterMenuType footerMenuTypeF2, FooterMenuType footerMenuTypeF3, FooterMenuType footerMenuTypeF4)
        {
            // デバイスにペアリングしてあるハンディの「ソフトキー」で設定
        }

        /// <summary>
        /// 各画面のフッターメニュー情報を設定する：F1-4ボタンエントリーの入力制限も
        /// </summary>
        /// <param name="vi"></param>
        /// <param name="footerMenuTypeF1"></param>
        /// <param name="footerMenuTypeF2"></param>
        /// <param name="footerMenuTypeF3"></param>
        /// <param name="footerMenuTypeF4"></param>
        public void SetInputFooterMenu(InputView inputView, ContentPage page, StackLayout stackLayout, int itemNum,
                                             FooterMenuType footerMenuTypeF1, FooterMenuType footerMenuTypeF2,
                                             FooterMenuType footerMenuTypeF3, FooterMenuType footerMenuTypeF4)
        { }

        /// <summary>
        /// ダミーエントリーのフォーカスを制御する
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="dummyEntry"></param>
        public void SetInputDummyFocus(Entry entry, Entry dummyEntry)
        { }

        /// <summary>
        /// フッターメニュー設定ハンドラを実行するトリガーとして描画される時に発生するイベントを登録
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="dummyEntry"></param>
        public void LayoutSubviewsAction(Entry entry, Entry dummyEntry)
        { }

        /// <summary>
        /// 数字キーボードを設定
        /// </summary>
        /// <param name="vi"></param>
        public void SetDefaultKeyboard(Entry entry)
        {
            // The MAUI keyboard is applied first and the native input type afterwards, so the
            // EditText holds the plain text class when this method returns.
            entry.Keyboard = Keyboard.Default;

            EditText ee = entry.Handler.PlatformView as EditText;
            // ClassText with no variation flags gives an ordinary single-purpose text field.
            ee.InputType = InputTypes.ClassText;
        }

        /// <summary>
        /// 品目コード用のキーボードを設定
        /// </summary>
        /// <param name="vi"></param>
        public void SetArticleKeyboard(Entry entry)
        {
            // The Entry's handler must exist, and its platform view must be an EditText, before
            // the input type can be set.
            EditText ee = entry.Handler.PlatformView as EditText;
            // The visible-password variation keeps typed characters visible and typically stops
            // the soft keyboard from offering word suggestions, which suits item codes.
            ee.InputType = InputTypes.ClassText | InputTypes.TextVariationVisiblePassword;
        }

        /// <summary>
        /// 数字キーボードを設定
        /// </summary>
        /// <param name="vi"></param>
        public void SetQuantityKeyboard(Entry entry)
        {
            // Only the MAUI keyboard property changes here; the native input type is left to the
            // MAUI handler to derive from it.
            entry.Keyboard = Keyboard.Numeric;
        }

        /// <summary>
        /// 進捗ポップアップを表示する
        /// </summary>
        /// <param name="title"></param>
        /// <param name="messege"></param>
        public void ShowProgress(string title, string messege)
        {
        }

        /// <summary>
        /// コールバック付のインジケーター閉じる
        /// </summary>
        /// <param name="afterHideAction"></param>
        public void HideProgress(Action afterHideAction)
        {
        }

        /// <summary>
        /// インジケーターを表示する
        /// </summary>
        /// <param name="contentPage"></param>
        public void ShowIndicator(ContentPage contentPage)
        {
            // Each call replaces the stored reference with a new popup, so only the most recent
            // popup can later be closed by HydeIndicator. Calls should be paired, one show to one
            // hide.
            Popup = new ProgressIndicatorPopup();
            // The returned task is not awaited, so the method returns while the popup is still on
            // screen, and the popup's result is not observed here.
            contentPage.ShowPopupAsync(Popup);
        }

        /// <summary>
        /// インジケーターを隠す
        /// </summary>
        public void HydeIndicator()
        {
            // Closes the popup stored by the latest ShowIndicator. ShowIndicator must have run
            // first, because Popup starts out null.
            Popup.ClosePopUp();
        }

        /// <summary>
        /// 日付選択
        /// </summary>
        /// <param name="contentPage"></param>
        /// <param name="context"></param>
        public void DateSelect(ContentPage contentPage, IMauiContext context)
        { }

        /// <summary>
        /// Non境界線設定
        /// </summary>
        /// <param name="vi"></param>
        public void SetLabelColor(Label label)
        {
            // The label's handler must be attached, and its platform view must be a TextView.
            TextView tv = label.Handler.PlatformView as TextView;

            // RoundRectShape takes eight radii, an x and y pair for each of the four corners, so
            // eight 8s round every corner by 8 pixels.
            float[] outerR = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

            // Null inner rectangle and inner radii give a plain rounded rectangle with no cut-out
            // in the middle.
            ShapeDrawable bgShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(outerR, null, null));
            bgShape.Paint.Color = new Android.Graphics.Color(221, 221, 221);
            // Stroke style paints only the outline, so the area inside the frame is left unpainted
            // and whatever lies behind the view shows through.
            bgShape.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            bgShape.Paint.StrokeWidth = 4;

            // Assigning Background replaces whatever drawable the view had before, so any default
            // background look is gone after this call.
            tv.Background = bgShape;
        }

        /// <summary>
        /// 境界線設定
        /// </summary>
        /// <param name="vi"></param>
        public void SetBorderLabelColor(Entry entry)
        {
            // The Entry's handler must be attached, and its platform view must be an EditText.
            EditText tv = entry.Handler.PlatformView as EditText;

            float[] outerR = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

            // Same rounded outline as SetLabelColor, but with an 8-pixel stroke in (204, 215, 241)
            // instead of 4 pixels in (221, 221, 221), and still with no fill.
            ShapeDrawable bgShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(outerR, null, null));
            bgShape.Paint.Color = new Android.Graphics.Color(204, 215, 241);
            bgShape.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            bgShape.Paint.StrokeWidth = 8;

            // Only the outline is set, so the editor's interior is transparent to its parent.
            tv.Background = bgShape;
        }

        // 端末標準キーボードの制御
        /// <summary>
        /// フォーカス制御
        /// </summary>
        /// <param name="vi"></param>
        public void SetUnfocusableEntry(InputView entry)
        {
            // Clearing both flags stops the field from taking focus by touch and by key navigation
            // alike, so it cannot become the input target either way. The platform view must be an
            // EditText.
            EditText ee = entry.Handler.PlatformView as EditText;
            ee.FocusableInTouchMode = false;
            ee.Focusable = false;
        }
        /// <summary>
        /// ボタンフォーカス制御
        /// </summary>
        /// <param name="button"></param>
        public void SetFocusableButton(Microsoft.Maui.Controls.ImageButton button)
        {
            // The ImageButton's platform view is expected to be a ShapeableImageView; any other
            // type makes the cast null and the next line throws.
            ShapeableImageView ee = button.Handler.PlatformView as ShapeableImageView;
            // Focusable but not in touch mode: hardware keys can move focus onto the button, while
            // a tap goes straight to a click instead of first taking focus.
            ee.FocusableInTouchMode = false;
            ee.Focusable = true;
        }

        /// <summary>
        /// フォーカスを取得した際の色変更を抑制
        /// </summary>
        /// <param name="entry"></param>
        public void SetBackColor(InputView entry, Color lineColor, float strokeWidth, Color backlColor)
        {
            // The input's handler must be attached, and its platform view must be an EditText.
            EditText tv = entry.Handler.PlatformView as EditText;

            float[] outerR = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

            ShapeDrawable frameShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(outerR, null, null));
            // The three-argument Android color constructor makes an opaque color, so any alpha in
            // lineColor is dropped. Example: a line color of (0, 120, 215) at half alpha is
            // painted as fully opaque (0, 120, 215). The byte values are 0 to 255 and fit the
            // casts.
            frameShape.Paint.Color = new Android.Graphics.Color((byte)lineColor.GetByteRed(), (byte)lineColor.GetByteGreen(), (byte)lineColor.GetByteBlue());
            frameShape.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
            // strokeWidth is in pixels and is centred on the rounded edge.
            frameShape.Paint.StrokeWidth = strokeWidth;

            ShapeDrawable bgShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(outerR, null, null));
            // The background color loses its alpha in the same way, so a translucent backlColor
            // becomes a solid fill.
            bgShape.Paint.Color = new Android.Graphics.Color((byte)backlColor.GetByteRed(), (byte)backlColor.GetByteGreen(), (byte)backlColor.GetByteBlue());
            bgShape.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);

            // LayerDrawable draws its layers in array order, so the fill goes down first and the
            // frame stroke is painted on top of its edge.
            LayerDrawable layerDrawable = new LayerDrawable(new Drawable[] { bgShape, frameShape });

            // The drawable has no focus states, so the editor looks the same whether or not it has
            // focus.
            tv.Background = layerDrawable;
        }

        /// <summary>
        /// ラベル入数の指定方法選択ダイアログ
        /// </summary>
        /// <param name="labelPackageQuantityDefaultIndex"></param>
        /// <param name="okAction"></param>
        /// <param name="cancelAction"></param>
        public void PackagedQuantitySelectDisplay(int labelPackageQuantityDefaultIndex, Action<int> okAction, Action cancelAction)
        {
            // Captured by the click lambdas. It starts at the default, so pressing OK without
            // touching the list returns labelPackageQuantityDefaultIndex.
            int selectIndex = labelPackageQuantityDefaultIndex;

            // The current activity hosts the dialog; the builder needs it as context for the
            // themed style.
            Android.App.Activity activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
            // The order of the items fixes their indices: 0, 1 and 2 reach okAction in the order
            // listed.
            string[] items = new List<string>() { "なし", "1固定", "品目台帳設定値" }.ToArray();
            AndroidX.AppCompat.App.AlertDialog.Builder builder = new AndroidX.AppCompat.App.AlertDialog.Builder(activity, Resource.Style.CustomAlertDialogStyle);
            builder.SetTitle("ラベル入数初期値を選択");
            // The default index also marks the row that starts out checked. Each tap overwrites
            // selectIndex with the tapped row's index from ee.Which, without closing the dialog.
            builder.SetSingleChoiceItems(items, labelPackageQuantityDefaultIndex, (send, ee) =>
            {
                selectIndex = ee.Which;
            });
            builder.SetPositiveButton("OK", (s, a) =>
            {
                // okAction receives the last tapped index. Example: tapping row 2 and then row 1
                // before OK passes 1.
                okAction.Invoke(selectIndex);
            });
            builder.SetNegativeButton("キャンセル", (s, a) =>
            {
                // The negative button hands no index back; the caller decides what cancelling
                // means.
                cancelAction.Invoke();
            });

            // The ListView exists once the dialog is created, so the divider settings are applied
            // between Create and Show.
            AndroidX.AppCompat.App.AlertDialog alertDialog = builder.Create();
            // アイテム間のセパレータ色
            alertDialog.ListView.Divider = ContextCompat.GetDrawable(activity, Resource.Color.lighter_slategray);
            alertDialog.ListView.DividerHeight = 1;
            // 背景色
            alertDialog.ShowEvent += (ds, de) =>
            {
                // List rows are created only when the dialog shows, so the per-row background is
                // set in the show handler. Only rows that are children at that moment are styled.
                for (var i = 0; i < alertDialog.ListView.ChildCount; i++)
                {
                    alertDialog.ListView.GetChildAt(i).Background = ContextCompat.GetDrawable(activity, Resource.Drawable.item_background);
                }
            };
            // Show returns at once; okAction or cancelAction runs later on the UI thread when a
            // button is pressed.
            alertDialog.Show();
        }

        /// <summary>
        /// Bluetooth権限を確認して、無ければリクエストする
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CheckBluetoothPermissions()
        {
            // Starts as false, so an exception from any permission call on the newer-API path
            // yields false.
            bool result = false;

            // API levels above 30 check and request the runtime Bluetooth permission; lower levels
            // return true without asking.
            if ((int)Build.VERSION.SdkInt > 30)
            {
                try
                {
                    var status = await Permissions.CheckStatusAsync<Permissions.Bluetooth>();

                    // A request is made only when the permission is not already granted. The
                    // request's own return value is ignored, and the status is read again below,
                    // so the answer always comes from a fresh check.
                    if (status != PermissionStatus.Granted)
                        await Permissions.RequestAsync<Permissions.Bluetooth>();

                    status = await Permissions.CheckStatusAsync<Permissions.Bluetooth>();

                    // Any status other than Granted, including Denied or Restricted after the
                    // prompt, leaves the result false.
                    if (status == PermissionStatus.Granted)
                        result = true;
                }
                catch (Exception)
                { }
            }
            else
            {
                // 11以前はプラットフォーム側の設定から付与
                result = true;
            }

            return result;
        }

        /// <summary>
        /// プリンターリストを取得
        /// </summary>
        /// <returns></returns>
        public List<ParingPrinterInfo> GetPrinterList()
        {
            // Starts empty, so when no channel passes the filter the caller gets an empty list,
            // not null.
            List<ParingPrinterInfo> result = new List<ParingPrinterInfo>();

            // Both adapter checks run before the search, so a device with no adapter or with
            // Bluetooth off raises an exception instead of returning an empty list.
            var btAdapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
            if (btAdapter == null)
                throw new Exception("このデバイスはBluetoothがサポートされていません。");
            if (!btAdapter.IsEnabled)
                throw new Exception("BluetoothがOFFになっています。デバイスのBluetoothをONにしてください。");

            // Returns the Bluetooth channels known to the SDK. Only those whose model name passes
            // IsRendatixPrinter are listed.
            PrinterSearchResult searchResult = PrinterSearcher.StartBluetoothSearch(Android.App.Application.Context);
            IList<Channel> channelList = searchResult.Channels;

            // The count check only skips the loop; an empty channel list gives an empty result
            // either way.
            if (channelList.Count > 0)
            {
                foreach (Channel channel in channelList)
                {
                    // The model name is read from the channel's extra info with the ModelName key
                    // and is also what the entry shows as Name.
                    if (CommonFunc.IsRendatixPrinter(channel.ExtraInfo[Channel.ExtraInfoKey.ModelName]))
                    {
                        ParingPrinterInfo prinfo = new ParingPrinterInfo();
                        prinfo.Name = channel.ExtraInfo[Channel.ExtraInfoKey.ModelName];
                        // ChannelInfo is stored as MacAddress. ProductLabel later finds its
                        // channel by comparing ChannelInfo with this value, so both must come from
                        // the same search call.
                        prinfo.MacAddress = channel.ChannelInfo;
                        result.Add(prinfo);
                    }
                }
            }

            return result;
        }

        // ラベル描画処理
        /// <summary>
        /// 商品ラベル描画
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="templateSetting"></param>
        /// <exception cref="Exception"></exception>
        public void ProductLabel(ProductTag tag, ProductLabelTemplateSetting templateSetting, string printerMacAddress)
        {
            // Reaches the adapter through BluetoothManager rather than DefaultAdapter. Both checks
            // come before any search or channel is opened.
            var btm = Android.App.Application.Context.GetSystemService(Android.App.Application.BluetoothService) as Android.Bluetooth.BluetoothManager;
            var btAdapter = btm.Adapter;
            if (btAdapter == null)
                throw new Exception("このデバイスはBluetoothがサポートされていません。");
            if (!btAdapter.IsEnabled)
                throw new Exception("BluetoothがOFFになっています。デバイスのBluetoothをONにしてください。");

            // A new search runs on every print. The channel used is the first one whose
            // ChannelInfo equals printerMacAddress exactly.
            PrinterSearchResult searchResult = PrinterSearcher.StartBluetoothSearch(Android.App.Application.Context);
            IList<Channel> channelList = searchResult.Channels;

            Channel channel = channelList.FirstOrDefault(i => i.ChannelInfo == printerMacAddress);
            // With no match the method throws before the try block, so no channel is open and
            // nothing needs closing.
            if (channel == null)
                throw new Exception("ペアリングされたプリンターがありません。Bluetoothでプリンターとのペアリングを行ってください。");

            // The model name decides both the printer model constant and the settings class chosen
            // below.
            string modelName = channel.ExtraInfo[Channel.ExtraInfoKey.ModelName];

            // Declared outside the try block, so the finally block can close the channel after
            // success and after failure.
            PrinterDriver driver = null;

            try
            {
                PrinterDriverGenerateResult dres = PrinterDriverGenerator.OpenChannel(channel);
                driver = dres.Driver;
                // A null driver throws inside the try block; finally then sees null and skips
                // CloseChannel.
                if (driver == null)
                {
                    throw new Exception("プリンターとの通信ができません。");
                }
                GetStatusResult statusInfo = driver.PrinterStatus;

                Com.Rendatix.Sdk.Lmprinter.Setting.ITemplatePrintSettings settings = null;

                Com.Rendatix.Sdk.Lmprinter.PrinterModel printerModel = null;
                // The family is picked by its first two letters, then a specific model by a longer
                // prefix. A name that matches no family throws, and so does a known family with a
                // model that is not listed.
                if (modelName.StartsWith("RJ"))
                {
                    // Order matters because StartsWith matches prefixes: a longer model prefix is
                    // tested before a shorter prefix that it begins with. Otherwise the longer
                    // name would be caught by the shorter test and get that model constant.
                    if (modelName.StartsWith("RJ-2035"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj2030;
                    else if (modelName.StartsWith("RJ-2050"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj2050;
                    else if (modelName.StartsWith("RJ-2150"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj2150;
                    else if (modelName.StartsWith("RJ-3035B"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.RJ3050Ai;
                    else if (modelName.StartsWith("RJ-3050Ai"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.RJ3050Ai;
                    else if (modelName.StartsWith("RJ-3150Ai"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.RJ3150Ai;
                    else if (modelName.StartsWith("RJ-3150"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj3150;
                    else if (modelName.StartsWith("RJ-3230B"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj3230b;
                    else if (modelName.StartsWith("RJ-3250WB"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj3250wb;
                    else if (modelName.StartsWith("RJ-4030Ai"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.RJ4030Ai;
                    else if (modelName.StartsWith("RJ-4230B"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj4230b;
                    else if (modelName.StartsWith("RJ-4250WB"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Rj4250wb;

                    if (printerModel == null)
                        throw new Exception("サポート対象外のプリンターです。");

                    // Each family has its own settings class built from the model. settings is
                    // typed as the shared interface, so the print call below does not depend on
                    // the family.
                    settings = new Com.Rendatix.Sdk.Lmprinter.Setting.RJTemplatePrintSettings(printerModel);
                }
                else if (modelName.StartsWith("TD"))
                {
                    // Only the two listed model prefixes are accepted in this family; any other
                    // name leaves printerModel null and throws.
                    if (modelName.StartsWith("TD-2135NWB"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Td2135nwb;
                    else if (modelName.StartsWith("TD-4550DNWB"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Td4550dnwb;

                    if (printerModel == null)
                        throw new Exception("サポート対象外のプリンターです。");

                    settings = new Com.Rendatix.Sdk.Lmprinter.Setting.TDTemplatePrintSettings(printerModel);
                }
                else if (modelName.StartsWith("QL"))
                {
                    // Same rule as above: two prefixes are accepted, and any other name throws.
                    if (modelName.StartsWith("QL-820NWB"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Ql820nwb;
                    else if (modelName.StartsWith("QL-1115NWB"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.Ql1115nwb;

                    if (printerModel == null)
                        throw new Exception("サポート対象外のプリンターです。");

                    settings = new Com.Rendatix.Sdk.Lmprinter.Setting.QLTemplatePrintSettings(printerModel);
                }
                else if (modelName.StartsWith("PT"))
                {
                    // Only one prefix is accepted in this family.
                    if (modelName.StartsWith("PT-P910BT"))
                        printerModel = Com.Rendatix.Sdk.Lmprinter.PrinterModel.PtP910bt;

                    if (printerModel == null)
                        throw new Exception("サポート対象外のプリンターです。");

                    settings = new Com.Rendatix.Sdk.Lmprinter.Setting.PTTemplatePrintSettings(printerModel);
                }
                else
                    throw new Exception("サポート対象外のプリンターです。");


                RequestPrinterInfoResult info = driver.RequestTemplateInfoList();

                // The copy count comes straight from tag.Number.
                settings.NumCopies = tag.Number;

                string name1 = "";
                string name2 = "";
                string name3 = "";
                string name = "";
                System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                // Width passed to CommonFunc.LeftB for each of the three name chunks.
                int size = 30;

                // Each chunk is whatever LeftB returns, and its character Length is how far the
                // next Substring skips, so the chunks cover the name in order without overlap.
                // Example: a 40-character name that LeftB cuts to 20 and then 20 fills name1 and
                // name2, and name3 stays empty. Text beyond the third chunk is not printed.
                name1 = name1 = CommonFunc.LeftB(tag.Article.CombinedName, size);
                if (tag.Article.CombinedName.Length > name1.Length)
                {
                    name2 = CommonFunc.LeftB(tag.Article.CombinedName.Substring(name1.Length), size);
                    if (tag.Article.CombinedName.Length > name1.Length + name2.Length)
                    {
                        name3 = CommonFunc.LeftB(tag.Article.CombinedName.Substring(name1.Length + name2.Length), size);
                    }
                }

                // Chunks are joined with CR only when they are non-empty: two chunks give name1 +
                // "^CR" + name2, and one chunk gives name1 alone.
                name = name + name1 + (name2 != "" ? CR + name2 : "") + (name3 != "" ? CR + name3 : "");

                // Empty values become a single space, so each of these template objects always
                // receives non-empty text.
                string code = string.IsNullOrEmpty(tag.Article.ArticleCode.CodeValue) ? " " : tag.Article.ArticleCode.CodeValue;
                string lot = string.IsNullOrEmpty(tag.Lot) ? " " : tag.Lot;
                string lot2 = string.IsNullOrEmpty(tag.Lot2) ? " " : tag.Lot2;
                // Example: a packaged quantity of 12 with unit "box" gives "12 box"; a quantity of
                // 0 gives " " and the unit is left out.
                string pac = tag.Article.PackagedQuantity == 0 ? " " : tag.Article.PackagedQuantity.ToString() + " " + tag.Article.Unit;

                // The first argument of each replacer names the template object, so these strings
                // have to match the objects defined in the printer's template.
                List<Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer> replacers = new List<Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer>();
                // When DisplayItemType is 1, the code, both lots, the packaged quantity and the
                // small QR content are filled in. For any other value only name and keycode are
                // replaced.
                if (templateSetting.DisplayItemType == 1)
                {
                    // QRコード表示
                    // 商品コード
                    replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("articleCode", code, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));
                    // ロット1
                    replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("lot1", lot, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));
                    // ロット2
                    replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("lot2", lot2, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));
                    // 標準入数
                    replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("packagedQuantity", pac, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));
                    // QRコード
                    replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("qrCode", tag.QRCodeContent_Small, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));
                }
                // 品目名1-2
                replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("name", name, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));
                // バーコード
                replacers.Add(new Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer("keycode", tag.Article.Barcode.CodeValue, Com.Rendatix.Sdk.Lmprinter.TemplateObjectReplacer.Encode.ShiftJis));


                // 既存テンプレートを使う場合の印刷
                PrintError error = driver.PrintTemplate(new Java.Lang.Integer(templateSetting.KeyAssignment), settings, replacers);

                // Only NoError counts as success. Cover-open and paper-empty get their own
                // messages; every other code gets a general message that includes the code's name.
                if (error.Code != PrintError.ErrorCode.NoError)
                {
                    if (error.Code == PrintError.ErrorCode.PrinterStatusErrorCoverOpen)
                        throw new Exception("プリンターのカバーが開いています。\r\nカバーを閉めてから再度発行を行ってください。");
                    else if (error.Code == PrintError.ErrorCode.PrinterStatusErrorPaperEmpty)
                        throw new Exception("ラベル用紙が切れています。ラベル用紙を給紙してから再度発行を行ってください。");

                    string errMsg = $"ラベル発行に失敗しました。\r\nプリンターの状態を確認して再度発行を行ってください。\r\nエラーコード：{error.Code.ToString()}";
                    throw new Exception(errMsg);
                }
            }
            catch (Exception)
            {
                // The rethrow keeps the exception and its stack trace; the finally block still
                // runs before the exception leaves the method.
                throw;
            }
            finally
            {
                if (driver != null)
                {
                    // Closing here frees the printer link whether printing succeeded or threw.
                    driver.CloseChannel();
                }
            }
        }

        /// <summary>
        /// スクロール量を返す
        /// </summary>
        /// <param name="scroll"></param>
        public void SetScrollTask(Microsoft.Maui.Controls.ScrollView scroll, Action action, Action action2)
        {
            // The ScrollView's platform view must be a NestedScrollView; MyScrollListener also
            // casts the view it receives to that type.
            var ee = scroll.Handler.PlatformView as NestedScrollView;
            // Setting a listener replaces any earlier one on this view, so only the most recent
            // pair of actions stays active.
            ee.SetOnScrollChangeListener(new MyScrollListener(() => { action.Invoke(); }, () => { action2.Invoke(); }));
        }

        /// <summary>
        /// フォーカスの情報を設定
        /// </summary>
        /// <param name="item"></param>
        /// <param name="action"></param>
        public void SetFocusChangeOnStackLayout(StackLayout stack, Action<bool, object> action)
        {
            // The StackLayout's handler must be attached, and its platform view must be a
            // LayoutViewGroup.
            LayoutViewGroup stackPlatformView = stack.Handler.PlatformView as LayoutViewGroup;

            // Clickable plus both focusable flags let a tap or key navigation move focus onto the
            // row. That focus drives the FocusChange callback and the focused colour of the
            // ListItem background.
            stackPlatformView.Clickable = true;
            stackPlatformView.Focusable = true;
            stackPlatformView.FocusableInTouchMode = true;

            // Each call adds another handler, so calling twice for one layout invokes action twice
            // for each change. The sender passed on is the native view, not the MAUI StackLayout.
            stackPlatformView.FocusChange += (s, e) =>
            {
                action.Invoke(e.HasFocus, s);
            };

            // The native view is passed directly, so SetDrawble takes its LayoutViewGroup branch.
            SetDrawble(stackPlatformView, DrawbleType.ListItem);
        }

        /// <summary>
        /// 入力内容変更を検知するイベント
        /// </summary>
        /// <param name="item"></param>
        /// <param name="action"></param>
        public void SetEventInputList(StackLayout stack, SlipDetail slip, Action<bool, Microsoft.Maui.Controls.View, SlipDetail> onSelectChange)
        {
            var shared = CommonViewModel.Instance;

            // The StackLayout's platform view must be a LayoutViewGroup, as in
            // SetFocusChangeOnStackLayout.
            LayoutViewGroup stackLayoutView = stack.Handler.PlatformView as LayoutViewGroup;

            stackLayoutView.Clickable = true;
            stackLayoutView.Focusable = true;
            stackLayoutView.FocusableInTouchMode = true;
            // slip is captured per call, so each row reports its own SlipDetail when it gains or
            // loses focus. Repeated calls stack up handlers.
            stackLayoutView.FocusChange += (s, e) =>
            {
                onSelectChange.Invoke(e.HasFocus, s as Microsoft.Maui.Controls.View, slip);
            };

            // Setting Handled to false leaves every key press to the view's normal key processing
            // after this listener has seen it.
            stackLayoutView.KeyPress += (s, e) =>
            {
                e.Handled = false;
            };

            // Uses the same pressed and focused colours as SetFocusChangeOnStackLayout, so both
            // kinds of list row look alike.
            SetDrawble(stackLayoutView, DrawbleType.ListItem);
        }

        /// <summary>
        /// 矩形形状を適用する
        /// </summary>
        /// <param name="item"></param>
        /// <param name="drawbleType"></param>
        public void SetDrawble(object item, DrawbleType drawbleType)
        {
            // Builds a new drawable on every call and assigns it only when item is one of the view
            // types handled for that case. Other item types, and a drawbleType with no case,
            // change nothing.
            switch (drawbleType)
            {
                case DrawbleType.EntryFrameStyle:
                    // 8-pixel rounded corners, an 8-pixel stroke of (255, 176, 0) over a white
                    // fill. This case handles only Entry and Editor; a Label passed here keeps its
                    // background.
                    float[] entryOuterR = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };
                    ShapeDrawable entryFrameShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(entryOuterR, null, null));
                    entryFrameShape.Paint.Color = new Android.Graphics.Color(255, 176, 0);
                    entryFrameShape.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
                    entryFrameShape.Paint.StrokeWidth = 8;

                    ShapeDrawable entryBgShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(entryOuterR, null, null));
                    entryBgShape.Paint.Color = new Android.Graphics.Color(255, 255, 255);
                    entryBgShape.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);

                    // The fill comes first in the array, so it is drawn beneath the frame stroke.
                    LayerDrawable entryLayerDrawable = new LayerDrawable(new Drawable[] { entryBgShape, entryFrameShape });

                    if (item is Microsoft.Maui.Controls.Entry)
                    {
                        var entry = item as Microsoft.Maui.Controls.Entry;
                        EditText ee = entry.Handler.PlatformView as EditText;
                        ee.Background = entryLayerDrawable;
                    }
                    else if (item is Microsoft.Maui.Controls.Editor)
                    {
                        var entry = item as Microsoft.Maui.Controls.Editor;
                        EditText ee = entry.Handler.PlatformView as EditText;
                        ee.Background = entryLayerDrawable;
                    }
                    break;

                // Thin 2-pixel stroke of (221, 221, 221) over a white fill, for Label, Entry or
                // Editor.
                case DrawbleType.GrayFrameStyle:
                    float[] labelOuterR = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

                    ShapeDrawable labelFrameShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR, null, null));
                    labelFrameShape.Paint.Color = new Android.Graphics.Color(221, 221, 221);
                    labelFrameShape.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
                    labelFrameShape.Paint.StrokeWidth = 2;

                    ShapeDrawable labelBgShape = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR, null, null));
                    labelBgShape.Paint.Color = new Android.Graphics.Color(255, 255, 255);
                    labelBgShape.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);

                    LayerDrawable labelLayerDrawable = new LayerDrawable(new Drawable[] { labelBgShape, labelFrameShape });

                    if (item is Microsoft.Maui.Controls.Label)
                    {
                        var entry = item as Microsoft.Maui.Controls.Label;
                        TextView tv = entry.Handler.PlatformView as TextView;
                        tv.Background = labelLayerDrawable;
                    }
                    else if (item is Microsoft.Maui.Controls.Entry)
                    {
                        var entry = item as Microsoft.Maui.Controls.Entry;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable;
                    }
                    else if (item is Microsoft.Maui.Controls.Editor)
                    {
                        var entry = item as Microsoft.Maui.Controls.Editor;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable;
                    }
                    break;

                // Same frame as GrayFrameStyle but with a transparent fill, so the parent shows
                // through inside the frame.
                case DrawbleType.GrayFrameStyle2:
                    float[] labelOuterR2 = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

                    ShapeDrawable labelFrameShape2 = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR2, null, null));
                    labelFrameShape2.Paint.Color = new Android.Graphics.Color(221, 221, 221);
                    labelFrameShape2.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
                    labelFrameShape2.Paint.StrokeWidth = 2;

                    ShapeDrawable labelBgShape2 = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR2, null, null));
                    labelBgShape2.Paint.Color = Android.Graphics.Color.Transparent;
                    labelBgShape2.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);

                    LayerDrawable labelLayerDrawable2 = new LayerDrawable(new Drawable[] { labelBgShape2, labelFrameShape2 });

                    if (item is Microsoft.Maui.Controls.Label)
                    {
                        var entry = item as Microsoft.Maui.Controls.Label;
                        TextView tv = entry.Handler.PlatformView as TextView;
                        tv.Background = labelLayerDrawable2;
                    }
                    else if (item is Microsoft.Maui.Controls.Entry)
                    {
                        var entry = item as Microsoft.Maui.Controls.Entry;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable2;
                    }
                    else if (item is Microsoft.Maui.Controls.Editor)
                    {
                        var entry = item as Microsoft.Maui.Controls.Editor;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable2;
                    }
                    break;

                // Darker stroke of (188, 188, 188) at 2 pixels, also with a transparent fill.
                case DrawbleType.DarkGrayFrameStyle:
                    float[] labelOuterR3 = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

                    ShapeDrawable labelFrameShape3 = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR3, null, null));
                    labelFrameShape3.Paint.Color = new Android.Graphics.Color(188, 188, 188);
                    labelFrameShape3.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
                    labelFrameShape3.Paint.StrokeWidth = 2;

                    ShapeDrawable labelBgShape3 = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR3, null, null));
                    labelBgShape3.Paint.Color = Android.Graphics.Color.Transparent;
                    labelBgShape3.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);

                    LayerDrawable labelLayerDrawable3 = new LayerDrawable(new Drawable[] { labelBgShape3, labelFrameShape3 });

                    if (item is Microsoft.Maui.Controls.Label)
                    {
                        var entry = item as Microsoft.Maui.Controls.Label;
                        TextView tv = entry.Handler.PlatformView as TextView;
                        tv.Background = labelLayerDrawable3;
                    }
                    else if (item is Microsoft.Maui.Controls.Entry)
                    {
                        var entry = item as Microsoft.Maui.Controls.Entry;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable3;
                    }
                    else if (item is Microsoft.Maui.Controls.Editor)
                    {
                        var entry = item as Microsoft.Maui.Controls.Editor;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable3;
                    }
                    break;

                // Same stroke colour and width as SetBorderLabelColor, but with a white fill under
                // it.
                case DrawbleType.BlueFrameStyle:
                    float[] labelOuterR4 = new float[] { 8, 8, 8, 8, 8, 8, 8, 8 };

                    ShapeDrawable labelFrameShape4 = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR4, null, null));
                    labelFrameShape4.Paint.Color = new Android.Graphics.Color(204, 215, 241);
                    labelFrameShape4.Paint.SetStyle(Android.Graphics.Paint.Style.Stroke);
                    labelFrameShape4.Paint.StrokeWidth = 8;

                    ShapeDrawable labelBgShape4 = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(labelOuterR4, null, null));
                    labelBgShape4.Paint.Color = new Android.Graphics.Color(255, 255, 255);
                    labelBgShape4.Paint.SetStyle(Android.Graphics.Paint.Style.Fill);

                    LayerDrawable labelLayerDrawable4 = new LayerDrawable(new Drawable[] { labelBgShape4, labelFrameShape4 });

                    if (item is Microsoft.Maui.Controls.Label)
                    {
                        var entry = item as Microsoft.Maui.Controls.Label;
                        TextView tv = entry.Handler.PlatformView as TextView;
                        tv.Background = labelLayerDrawable4;
                    }
                    else if (item is Microsoft.Maui.Controls.Entry)
                    {
                        var entry = item as Microsoft.Maui.Controls.Entry;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable4;
                    }
                    else if (item is Microsoft.Maui.Controls.Editor)
                    {
                        var entry = item as Microsoft.Maui.Controls.Editor;
                        EditText tv = entry.Handler.PlatformView as EditText;
                        tv.Background = labelLayerDrawable4;
                    }

                    break;
                case DrawbleType.ListItem:
                    GradientDrawable pressGd = new GradientDrawable();
                    // ARGB hex: the 0x80 alpha makes the pressed colour about half transparent
                    // over whatever is behind the row.
                    pressGd.SetColor((int)Android.Graphics.Color.ParseColor("#8003A9F4"));

                    GradientDrawable darkGd = new GradientDrawable();
                    darkGd.SetColor((int)Android.Graphics.Color.ParseColor("#EBEBEB"));

                    StateListDrawable stateList = new StateListDrawable();
                    // StateListDrawable uses the first entry whose states match, so a row that is
                    // both pressed and focused shows the pressed colour. With no catch-all entry,
                    // a row that is neither pressed nor focused draws no background.
                    stateList.AddState(new int[] { Android.Resource.Attribute.StatePressed }, pressGd);
                    stateList.AddState(new int[] { Android.Resource.Attribute.StateFocused }, darkGd);


                    // A MAUI StackLayout is resolved through its handler, while a LayoutViewGroup
                    // passed in directly, as the two list-row methods do, is used as it is.
                    if (item is Microsoft.Maui.Controls.StackLayout)
                    {
                        var stack = item as Microsoft.Maui.Controls.StackLayout;

                        LayoutViewGroup stackPlatformView = stack.Handler.PlatformView as LayoutViewGroup;
                        stackPlatformView.Background = stateList;
                    }
                    else if (item is Microsoft.Maui.Platform.LayoutViewGroup)
                    {
                        var stack = item as Microsoft.Maui.Platform.LayoutViewGroup;

                        LayoutViewGroup stackPlatformView = stack as LayoutViewGroup;
                        stackPlatformView.Background = stateList;
                    }
                    break;
            }
        }

        /// <summary>
        /// ロット日付入力
        /// </summary>
        /// <param name="initialDate"></param>
        /// <param name="dateType"></param>
        /// <param name="afterInput"></param>
        public void LotDateSelectDisplay(string initialDate, DateFormatingType dateType, Action<string> afterInput)
        {
            // The current activity supplies the fragment manager that hosts the date picker.
            Android.App.Activity activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
            // The string that the fragment produces is forwarded to afterInput unchanged.
            DatePickerFragment fg = DatePickerFragment.NewInstance((date) =>
            {
                afterInput.Invoke(date);
            });
            DateTime ddd = DateTime.MinValue;
            // Only a string that parses after trimming sets InitialDate; otherwise the fragment
            // keeps its own default date. A null initialDate throws at Trim.
            if (DateTime.TryParse(initialDate.Trim(), out ddd))
                fg.InitialDate = ddd;

            // DateType is passed through to the fragment, which uses it to format the result.
            fg.DateType = dateType;
            // Uses the framework fragment manager of the activity, under the fragment's TAG.
            fg.Show(activity.GetFragmentManager(), DatePickerFragment.TAG);
        }

        /// <summary>
        /// バーコードスキャナー対応端末で文字列送信完了トースト
        /// </summary>
        /// <param name="profileIndex"></param>
        /// <returns></returns>
        public bool BarcodeReadingToastCheck()
        {
            bool result = false;
            // Returns true only below API level 33; at 33 and above the result stays false.
            if ((int)Build.VERSION.SdkInt < 33)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// スクロールポジションの値を返す
        /// </summary>
        public class MyScrollListener : Java.Lang.Object, Android.Views.View.IOnScrollChangeListener
        {
            /// <summary>
            /// Run when scrolling down near the bottom of the content.
            /// </summary>
            private Action displayAction;
            /// <summary>
            /// Run when scrolling up near the top of the content.
            /// </summary>
            private Action displayAction2;

            public MyScrollListener(Action action, Action action2)
            {
                this.displayAction = action;
                this.displayAction2 = action2;
            }

            /// <summary>
            /// Called for every scroll step, with the new and previous vertical positions used to
            /// tell the direction.
            /// </summary>
            public void OnScrollChange(Android.Views.View v, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                // hh is the largest value scrollY can reach: the content child's height minus the
                // viewport height. Example: a 2000-pixel child in an 800-pixel view gives 1200.
                int hh = ((v as NestedScrollView).GetChildAt(0).Height - v.Height);

                // 一定範囲で再設定
                if (scrollY > oldScrollY && scrollY > hh * 0.9)
                {
                    // The null checks let either action be left out when the listener is built
                    // directly.
                    if (displayAction != null)
                        displayAction.Invoke();
                }
                else if (scrollY < oldScrollY && scrollY < hh * 0.01)
                {
                    if (displayAction2 != null)
                        displayAction2.Invoke();
                }
            }
        }


    }
}
