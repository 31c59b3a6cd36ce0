/*
 * Shows a message or confirmation screen and reports the user's answer back to the launching
 * activity as a result code. The notice type, title, content, confirm flag and slip number are
 * read from the launching Intent, and together they decide the title styling and which footer
 * buttons are shown. Back and Yes return Result.Ok and No returns Result.Canceled, each passing
 * the launching Intent back. For CompleteWithArrival, Yes first creates an arrival result from the
 * shipment result slip through the API and returns only if that succeeds. The F1 and F4 keys
 * trigger the footer buttons through PerformClick, so they follow the same visibility rules.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using AndroidX.GridLayout.Widget;
using System;
using Object = Java.Lang.Object;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls
{
    /// <summary>
    /// Locked to portrait, and AdjustPan pans the window instead of resizing it when the soft
    /// keyboard opens.
    /// </summary>
    [Activity(Label = "",
        Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    public class MessageNoticeActivity : AbstractActivity
    {
        /// <summary>
        /// The caller passes this as an int extra under Intent_NoticeType; a missing extra reads as
        /// 0, which is Info.
        /// </summary>
        public enum MessageNoticeType
        {
            /// <summary>
            /// 情報の通知
            /// </summary>
            Info = 0,
            /// <summary>
            /// エラーの通知
            /// </summary>
            Error = 1,
            /// <summary>
            /// 完了の通知
            /// </summary>
            Complete = 2,
            /// <summary>
            /// 完了-入荷実績作成確認
            /// </summary>
            CompleteWithArrival = 3,
            /// <summary>
            /// 警告の確認
            /// </summary>
            Warning = 4,
        }


        /// <summary>
        /// メッセージタイプ引き渡すためのKey (MessageNoticeType)
        /// </summary>
        public const string Intent_NoticeType = "NoticeType";
        /// <summary>
        /// メッセージタイトル引き渡すためのKey (String)
        /// </summary>
        public const string Intent_Title = "Title";
        /// <summary>
        /// メッセージ内容引き渡すためのKey (String)
        /// </summary>
        public const string Intent_Content = "Content";
        /// <summary>
        /// ★1006
        /// OK, Cancelの選択を求めるか (Boolean)
        /// </summary>
        public const string Intent_ToConfirm = "ToConfirm";
        /// <summary>
        /// 伝票番号引き渡すためのKey (String)
        /// </summary>
        public const string Intent_SlipNo2 = "SlipNo2";


        /// <summary>
        /// メッセージの通知か
        /// </summary>
        MessageNoticeType noticeType;
        /// <summary>
        /// メッセージタイトル
        /// </summary>
        string title;
        /// <summary>
        /// メッセージ内容
        /// </summary>
        string content;
        /// <summary>
        /// ★1006
        /// OK, Cancelの選択を求めるか
        /// </summary>
        bool toConfirm;
        /// <summary>
        /// 伝票番号
        /// </summary>
        SlipNo slipNo;


        /// <summary>
        /// These view fields are assigned in SetControls and stay null until it runs.
        /// </summary>
        RelativeLayout RootLayout;
        TextView TitleTextView;
        MultilineTextView ContentTextView;

        /// <summary>
        /// Each footer button is an image and a text view, and both raise the same click handler.
        /// </summary>
        GridLayout FooterLayout;
        ImageView BackImageView;
        TextView BackTextView;
        ImageView AnswerNoImageView;
        TextView AnswerNoTextView;
        ImageView AnswerYesImageView;
        TextView AnswerYesTextView;


        /// <summary>
        /// Activity内のコントロールの初期化を行います。
        /// </summary>
        protected override void SetControls()
        {
            // The layout must be inflated before the FindViewById calls below, or they find no
            // views.
            SetContentView(Resource.Layout.activity_messagenotice);

            this.RootLayout = FindViewById<RelativeLayout>(Resource.Id.RootRelativeLayout);
            this.TitleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
            this.ContentTextView = FindViewById<MultilineTextView>(Resource.Id.contentTextView);
            this.FooterLayout = FindViewById<GridLayout>(Resource.Id.FooterGridLayout);
            this.BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            this.BackTextView = FindViewById<TextView>(Resource.Id.txtBack);
            this.AnswerNoImageView = FindViewById<ImageView>(Resource.Id.AnswerNoImageView);
            this.AnswerNoTextView = FindViewById<TextView>(Resource.Id.txtAnswerNo);
            this.AnswerYesImageView = FindViewById<ImageView>(Resource.Id.AnswerYesImageView);
            this.AnswerYesTextView = FindViewById<TextView>(Resource.Id.txtAnswerYes);

            // Both parts of each button are wired, so tapping the icon or the label has the same
            // effect.
            this.BackImageView.Click += new EventHandler(BackButton_Clicked);
            this.BackTextView.Click += new EventHandler(BackButton_Clicked);
            this.AnswerNoImageView.Click += new EventHandler(AnswerNoButton_Clicked);
            this.AnswerNoTextView.Click += new EventHandler(AnswerNoButton_Clicked);
            this.AnswerYesImageView.Click += new EventHandler(AnswerYesButton_Clicked);
            this.AnswerYesTextView.Click += new EventHandler(AnswerYesButton_Clicked);


            // Intentから情報を引き出す
            this.noticeType = (MessageNoticeType)Intent.GetIntExtra(MessageNoticeActivity.Intent_NoticeType, 0);
            this.title = Intent.GetStringExtra(MessageNoticeActivity.Intent_Title);
            this.content = Intent.GetStringExtra(MessageNoticeActivity.Intent_Content);
            this.toConfirm = Intent.GetBooleanExtra(MessageNoticeActivity.Intent_ToConfirm, false);
            // A missing slip number becomes an empty string, so a SlipNo is always built; only the
            // CompleteWithArrival path sends it to the server.
            this.slipNo = new SlipNo(Intent.GetStringExtra(Intent_SlipNo2) ?? "");

            // Info and Warning keep the layout's default title style; only these three types get a
            // coloured background and white bold text.
            if (this.noticeType == MessageNoticeType.Complete ||
                this.noticeType == MessageNoticeType.CompleteWithArrival ||
                this.noticeType == MessageNoticeType.Error)
            {
                if (this.noticeType == MessageNoticeType.Complete ||
                    this.noticeType == MessageNoticeType.CompleteWithArrival)
                {
                    this.TitleTextView.Background = this.GetDrawable(Resource.Drawable.title_msgcomplete);
                }
                else
                {
                    this.TitleTextView.Background = this.GetDrawable(Resource.Drawable.title_msgerror);
                }

                this.TitleTextView.SetTextColor(this.GetColorStateList(Resource.Color.font_white_color));
                // GetDimension returns pixels, so the size is applied in Px units to avoid scaling
                // it a second time.
                this.TitleTextView.SetTextSize(Android.Util.ComplexUnitType.Px, this.Resources.GetDimension(Resource.Dimension.text_MessageNotice_title));
                this.TitleTextView.SetTypeface(this.TitleTextView.Typeface, Android.Graphics.TypefaceStyle.Bold);

                // The arrival-confirmation variant relabels the Yes button as OK and swaps its
                // icon.
                if (this.noticeType == MessageNoticeType.CompleteWithArrival)
                {
                    // 入荷実績確認を行う場合は文言変更
                    this.AnswerYesTextView.Text = "OK";
                    this.AnswerYesImageView.SetImageResource(Resource.Drawable.icon_btnok);
                }
            }

            // If the title or content extra is missing, the view gets null text.
            this.TitleTextView.Text = this.title;
            this.ContentTextView.Text = this.content;


            // Picks the footer layout. With toConfirm, Back is hidden and No and Yes remain. For
            // CompleteWithArrival without toConfirm, Back is hidden, No is invisible and Yes
            // remains. In every other case, No is hidden, Yes is invisible and only Back is
            // usable. toConfirm is checked first, so it overrides CompleteWithArrival.
            if (this.toConfirm)
            {
                // OK, Cancelの選択を求める場合は戻るボタンは非表示
                this.BackImageView.Visibility = ViewStates.Gone;
                this.BackTextView.Visibility = ViewStates.Gone;
            }
            else if (this.noticeType == MessageNoticeType.CompleteWithArrival)
            {
                // 前画面に戻るボタン、次画面に進むボタンのみの特殊仕様
                this.BackImageView.Visibility = ViewStates.Gone;
                this.BackTextView.Visibility = ViewStates.Gone;
                this.AnswerNoImageView.Visibility = ViewStates.Invisible;
                this.AnswerNoTextView.Visibility = ViewStates.Invisible;
            }
            else
            {
                this.AnswerNoImageView.Visibility = ViewStates.Gone; // 1137 改善：メッセージが表示されているにも関わらず次に進む/前に戻るボタンが選択できる
                this.AnswerNoTextView.Visibility = ViewStates.Gone;
                // Invisible rather than Gone keeps the button's slot in the footer grid, so the
                // remaining buttons keep their positions.
                this.AnswerYesImageView.Visibility = ViewStates.Invisible;
                this.AnswerYesTextView.Visibility = ViewStates.Invisible;
            }

            // The footer colours are applied to all three buttons, including hidden ones, with the
            // numeric arguments passed as given.
            SetFooterMenuBackColor(this.BackImageView, this.BackTextView, 1);
            SetFooterMenuBackColor(this.AnswerNoImageView, this.AnswerNoTextView, 1);
            SetFooterMenuBackColor(this.AnswerYesImageView, this.AnswerYesTextView, 4);
        }
        /// <summary>
        /// Activity内の画面情報の初期化を行います。
        /// </summary>
        protected override void ActivityInit()
        {
            // No screen data of its own to initialise; it only delegates to the base activity.
            base.ActivityInit();
        }
        /// <summary>
        /// 前画面のインスタンス情報を元にActivityを作成します。
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            // When restored while a choice is pending, the screen closes with Canceled, the same
            // result as No, so the caller never takes a restore as an answer.
            if (this.toConfirm)
            {
                // OK, Cancelの選択を求める場合
                SetResult(Result.Canceled, this.Intent);
                Finish();
            }
        }

        /// <summary>
        /// Back also returns Ok, so from the result code alone the caller cannot tell Back apart
        /// from Yes on non-arrival notices.
        /// </summary>
        void BackButton_Clicked(object sender, EventArgs e)
        {
            // 戻るキーで戻った場合はResult.Okを返す
            SetResult(Result.Ok, this.Intent);
            Finish();
        }
        /// <summary>
        /// No is the only button that returns Canceled; the launching Intent, with its extras, is
        /// passed back as the result data.
        /// </summary>
        void AnswerNoButton_Clicked(object sender, EventArgs e)
        {
            SetResult(Result.Canceled, this.Intent);
            Finish();
        }
        void AnswerYesButton_Clicked(object sender, EventArgs e)
        {
            // Only CompleteWithArrival does work on the server before returning; all other types
            // return Ok at once.
            if (this.noticeType == MessageNoticeType.CompleteWithArrival)
            {
                try
                {
                    // 作成する実績情報
                    ShipmentResultSlip resultSlip = ZSAPIAccess.Shipment_ResultSelect(this.helper.LoginStatus, this.slipNo);
                    // A missing slip or one with no detail lines is turned into an exception whose
                    // message is the E_061 code name, so it goes to the same catch as API
                    // failures.
                    if (resultSlip == null || resultSlip.Details.Count == 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.E_061.ToString());
                    }

                    // 伝票日付を最新化
                    resultSlip.SlipDate = ZSAPIAccess.Helper_GetSystemDateTime(this.helper.LoginStatus).Date;
                    // 入力方法を手動読み込みに
                    resultSlip.InputMethod = ResultInputMethod.Manual;
                    // ログインしているユーザーを作業者に
                    resultSlip.Account = this.helper.LoginStatus.Account.Clone() as DataModel.Master.Account;

                    // The slip now carries the fresh date, manual input method and current
                    // account. Registering it comes before the beep and the Ok result, so neither
                    // happens if the call throws.
                    ZSAPIAccess.Arrival_ResultAddFromShipment2(this.helper.LoginStatus, resultSlip);
                    // サーバーのデータを更新(登録か上書きが発生した)
                    DeviceService.Instance.BeepRegist();

                    SetResult(Result.Ok, this.Intent);
                    Finish();
                }
                catch (Exception ex)
                {
                    // On failure SetResult and Finish are skipped, so the screen stays open and
                    // the user can press the button again.
                    ExceptionHandling(ex, false);
                }
            }
            else
            {
                // For the other types Yes only confirms and closes, with nothing sent to the
                // server.
                SetResult(Result.Ok, this.Intent);
                Finish();
            }
        }


        /// <summary>
        /// ボタン押下時のイベント
        /// </summary>
        /// <param name="keyCode"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Hardware keys are mapped onto the footer buttons so that key presses follow the same
            // handlers as taps.
            switch (keyCode)
            {
                case Keycode.F1:
                    // In a confirmation F1 means No. Otherwise it means Back, but only while Back
                    // is visible, which stops it in the CompleteWithArrival layout.
                    if (this.toConfirm)
                    {
                        this.AnswerNoImageView.PerformClick(); // 選択系メッセージではNoの対応
                    }
                    else
                    {
                        if (this.BackImageView.Visibility == ViewStates.Visible)
                        {
                            this.BackImageView.PerformClick();
                        }
                    }
                    // F1 is consumed even when no button was pressed, so the base class never sees
                    // it.
                    return true;
                case Keycode.F4:
                    // Invisible is not Visible, so in the default layout, where Yes is made
                    // invisible, F4 does nothing.
                    if (this.AnswerYesImageView.Visibility == ViewStates.Visible)
                    {
                        this.AnswerYesImageView.PerformClick();
                    }
                    return true;

                default:
                    // All other keys, including the system back key, go to the base activity's
                    // handling.
                    return base.OnKeyDown(keyCode, e);
            }
        }
    }
}
