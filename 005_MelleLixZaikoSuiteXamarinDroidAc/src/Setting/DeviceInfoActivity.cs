/*
 * Shows the device's model name on a portrait screen whose only action is going back. SetControls
 * loads the layout, binds the model, remark and footer views, clears the remark text and attaches
 * the back handlers. ActivityInit then fills the model line from ModelName. Tapping the footer
 * back image or text, or pressing F1, finishes the activity.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Runtime;

using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Common;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Setting
{
    [Activity(Label = "", Theme = "@style/MainTheme",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class DeviceInfoActivity : AbstractActivity
    {
        #region 各種コントロール

        /// <summary>端末型式表示テキスト</summary>
        MultilineTextView ModelNameDisplayText;

        ImageView BackImageView;
        TextView BackTextView;

        MultilineTextView RemarkTextView;

        #endregion

        protected override void ActivityInit()
        {
            // 端末型式
            ModelNameDisplayText.Text = ModelName;
        }

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.Setting_DeviceInfo);
            ModelNameDisplayText = FindViewById<MultilineTextView>(Resource.Id.ModelNameDisplayText);

            RemarkTextView = FindViewById<MultilineTextView>(Resource.Id.RemarkTextView);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            // The remark line is cleared here, and nothing else in this class writes to it.
            RemarkTextView.Text = "";

            SetEventHandler();
            // The back image and text share the first footer slot, so both are styled together as
            // slot 1.
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
        }

        #region プライベートメソッド

        #region UI制御

        /// <summary>
        /// イベントハンドラの登録
        /// </summary>
        private void SetEventHandler()
        {
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
        }

        #endregion

        #endregion

        #region メニューイベント制御

        /// <summary>
        /// 戻るボタン押下時操作
        /// </summary>
        private void BackButton_Clicked(object sender, object e)
        {
            this.Finish();
        }

        #endregion

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 goes through BackImageView's click handler, so the hardware key and a tap behave
            // the same way.
            if (keyCode == Keycode.F1)
            {
                BackImageView.PerformClick();
                return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
