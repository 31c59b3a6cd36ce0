/*
 * Drives a step-by-step handheld screen that records returned shipment items. For each item the
 * user enters an article, then lot 1, lot 2 and location when the warehouse settings use them,
 * then a stock status and a quantity. The activityStatus field holds the current step. Keys,
 * scans, edit boxes and footer buttons all go through ActivityStatusUpdate, which hands the event
 * to that step's Operation method, and the Activation methods switch steps and redraw through
 * EnableControls. Confirming a quantity sends the line to the server under a shared registration
 * token, and the Regist action on the article step commits every line sent so far.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Text;

using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// 受領返品登録画面
    /// </summary>
    [Activity(Label = "", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/MainTheme",
        WindowSoftInputMode=SoftInput.AdjustPan)]
    public class ShipmentReturnActivity : AbstractActivity
    {
        /// <summary>
        /// Entry steps in their usual order: article, lot 1, lot 2, location, stock status,
        /// quantity. Steps that the warehouse settings turn off are jumped over. SaveInstanceState
        /// stores the value as an int, so reordering these members changes which step a saved state
        /// brings back.
        /// </summary>
        private enum ActivityStatus
        {
            /// <summary>商品選択画面出力状態</summary>
            ArticleInput,
            /// <summary>ロット①入力可</summary>
            Lot1Input,
            /// <summary>ロット②入力可</summary>
            Lot2Input,
            /// <summary>ロケーション入力可</summary>
            LocationInput,
            /// <summary>在庫状態入力可</summary>
            StockStatusInput,
            /// <summary>数量入力可</summary>
            QuantityInput,
        }

        // 登録モード
        private bool onlyDetailInput;
        //入力モード
        private ActivityStatus activityStatus = ActivityStatus.LocationInput;
        /// <summary>
        /// Quantity text taken from a label-quantity article barcode in ArticleInputProcess.
        /// DispQuantity uses it to pre-fill the quantity box, and ArticleDispClear empties it when
        /// the article is cleared.
        /// </summary>
        private string labelPackageQuantityString = "";
        /// <summary>
        /// Quantity text taken from a GS1 lot read in Lot1InputProcess. It wins over
        /// labelPackageQuantityString in DispQuantity, and Lot1InputActivation empties it each time
        /// the lot 1 step is entered again.
        /// </summary>
        private string labelPackageQuantityStringLotInput = "";
        /// <summary>
        /// Number of detail lines sent in the current slip. It sets the next DetailNo (count + 1)
        /// and the three-digit counter. It decides whether Back on the article step warns before
        /// closing, and whether the Skip/Regist button shows on that step. The count is reset only
        /// when a slip is registered in continuous mode.
        /// </summary>
        private int count;
        /// <summary>
        /// Location of the last line sent, kept only under HT_LocationDefault.ContinuedEntry.
        /// LocationInputActivation and the location Skip put it back into the location box.
        /// </summary>
        private string locationCodeDefault = "";
        /// <summary>
        /// Third '&amp;'-separated part of the slip registration token. It is empty until the first
        /// AddDetail copies it from the initial slip the server returns. Every later line, and
        /// RegistHT, sends "subscription&amp;account&amp;token" built from it, so all lines belong
        /// to one slip.
        /// </summary>
        private string token = "";
        //在庫状態一覧の取得
        private Task stockStatusLoad;

        /// <summary>
        /// View references bound in SetControls. Most inputs have an Edit control that shows only
        /// while its step is active, and a DispLabel that shows the value at every other step.
        /// EnableControls copies each Edit's text into its label.
        /// </summary>
        private TextView CounterLabel;
        private ScrollView HeaderScrollView;
        private TextView LocationTitleLabel;
        private EditText LocationEdit;
        private TextView LocationDispLabel;
        private TextView ArticleTitleLabel;
        private EditText ArticleEdit;
        private MultilineTextView ArticleDispLabel;
        private TextView ArticleInputModeLabel;
        private TextView ArticleInputModeDammyLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private TextView ArticleUnitLabel;
        private ImageView ArticleImage;
        private TextView Lot1TitleLabel;
        private EditText Lot1Edit;
        private MultilineTextView Lot1DispLabel;
        private TextView Lot2TitleLabel;
        private EditText Lot2Edit;
        private MultilineTextView Lot2DispLabel;
        private TextView StockStatusTitleLabel;
        private EditText StockStatusSpinner;
        private TextView StockStatusDispLabel;
        private ImageButton StockStatusChangeButton;
        private TextView QuantityTitleLabel;
        private EditText QuantityEdit;
        private TextView QuantityDispLabel;
        private TextView StockMinusLabel;

        /// <summary>
        /// Camera scan buttons. EnableControls hides all of them on devices with a built-in
        /// scanner; otherwise only the active step's button shows.
        /// </summary>
        private ImageButton LocationScanButton;
        private ImageButton ArticleScanButton;
        private ImageButton Lot1ScanButton;
        private ImageButton Lot2ScanButton;
        private ImageButton QuantityScanButton;

        /// <summary>
        /// Footer buttons, each an image and a text pair wired to the same handler. OnKeyDown also
        /// fires them from F1 to F4. EnableControls changes their captions and icons for each step.
        /// </summary>
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView StdLocationImageView;
        private TextView StdLocationTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;
        private MultilineTextView AttentionMessageCommonTextView;

        /// <summary>
        /// Handles results from three sub-screens: the article list, the stock browser and the
        /// quantity helper. Any exception is shown without closing the screen.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Returns early when SystemSettings is null, before any setting is read.
                if (helper.SystemSettings == null) return;

                // Turns the raw request code back into RequestCode so the switch can match the
                // sub-screen that returned.
                var request = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (request)
                {
                    // Article picked from a list. The chosen keycode arrives in the Intent_Keycode
                    // extra, goes to SetArticleSelectFix, and then DispArticle reads
                    // resultDetail.Article.
                    case RequestCode.ArticleSelect:
                        if ((resultCode == Result.Ok) && data.HasExtra(Intent_Keycode))
                        {
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

                            DispArticle();
                            // Shows the article's common notice when the setting is on and the
                            // text is not empty. "[CRLF]" markers in the text become real line
                            // breaks.
                            if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            // Image layout: with pictures enabled and an image URL present, the
                            // name area grows to four lines next to the image. Otherwise the image
                            // is removed and the name is drawn as text.
                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                                {
                                    ArticleNameLabel.SetMinLines(4);
                                    ArticleNameLabel.SetMaxLines(4); //商品名エリアを4行へ拡大
                                    ArticleImage.Visibility = ViewStates.Visible; //「商品画像」の出力を指示
                                    SetArticleImage(ArticleImage, url);
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone; //「商品画像」を消去
                                    ArticleImage.SetImageDrawable(null);
                                    SetArticleName();             //「商品名」の出力を指示
                                }
                            }

                            // Picks the next step with the same rules as ArticleInputProcess. A QR
                            // or GS1 article code already carries both lots, so the lot steps are
                            // skipped. For example, with location in use the flow goes straight to
                            // LocationInputActivation.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            { //ロット情報をqrcodeから入力するとき
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;

                                if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    LocationInputActivation();
                                }
                                else
                                {
                                    StockStatusInputActivation();
                                }
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2InputActivation();
                            }
                            else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                StockStatusInputActivation();
                            }
                            // Clears the list-search result left in the shared DataStore so the
                            // next list search starts empty.
                            Framework.Application.Instance.DataStore["Q_List"] = null;
                            // List search applies to one pick only. Afterwards the input mode goes
                            // back to the default chosen by ArticleCodeInputSearch, as in
                            // ActivityInit.
                            if (articleInputMode == CommonInfo.InputMode.ProductsLists)
                            {
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Upsert;
                            }
                        }
                        break;

                    // Back from StockDetailActivity, which SwitchButton_Clicked opens. The chosen
                    // stock row comes back in DataStore["Q_Stock"], and resultCode is not checked.
                    // Lot, lot 2 and location are copied only when the settings use them, the
                    // stock status is always copied, and the flow jumps straight to quantity.
                    case RequestCode.StockBrowse:
                        var q_Stock = Framework.Application.Instance.DataStore["Q_Stock"] as DataModel.Stock.Stock;
                        if (q_Stock != null && q_Stock.Article.Barcode.CodeValue != "")
                        {
                            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)) Lot1Edit.Text = resultDetail.Lot = q_Stock.Lot;
                            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)) Lot2Edit.Text = resultDetail.Lot2 = q_Stock.Lot2;
                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings)) LocationEdit.Text = resultDetail.Location.Code.CodeValue = q_Stock.Location.Code.CodeValue;
                            StockStatusSpinner.Text = q_Stock.Status.Name;
                            resultDetail.StockStatus.Code.CodeValue = q_Stock.Status.Code.CodeValue;

                            // With a hardware keyboard, the quantity step starts at once.
                            if (DeviceHasHardwareKeyboard)
                            {
                                QuantityInputActivation();
                            }
                            else
                            {
                                // Without one, the Handler made here on the UI thread lets a
                                // background wait of 100 ms post the step change back onto the UI
                                // thread.
                                var handler = new Handler();
                                Task.Run(async () =>
                                {
                                    // ソフトウェアキーボードの用意が出来るまで少し待たないといけない。
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        QuantityInputActivation();
                                    });
                                });
                            }
                        }
                        break;

                    // Back from QuantityInputActivity, started by the quantity step's assist
                    // action. A returned total replaces the quantity text and is fully selected,
                    // so the next key press overwrites it.
                    case RequestCode.QuantityInput:
                        if (DeviceHasHardwareKeyboard)
                        {
                            // QuantityInputActivation first pre-fills the box through
                            // DispQuantity, so the returned total written just after it is what
                            // remains.
                            QuantityInputActivation();
                            if ((resultCode == Result.Ok) && data.HasExtra(Intent_TotalQuantity))
                            {
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                        }
                        else
                        {
                            // This path sets the quantity step by hand rather than through
                            // QuantityInputActivation, so DispQuantity does not run. If no total
                            // comes back, the box keeps its earlier text.
                            var handler = new Handler();
                            try
                            {
                                Task.Run(async () =>
                                {
                                    // ソフトウェアキーボードの用意が出来るまで少し待たないといけない。
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        try
                                        {
                                            activityStatus = ActivityStatus.QuantityInput;
                                            QuantitySetFocus(QuantityEdit);
                                            EnableControls(activityStatus);
                                            if ((resultCode == Result.Ok) && data.HasExtra(Intent_TotalQuantity))
                                            {
                                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            ExceptionHandling(ex);
                                        }
                                    });
                                });
                            }
                            catch (Java.IO.IOException ex)
                            {
                                ex.PrintStackTrace();
                            }
                        }
                        break;

                }
            }

            catch (Exception ex)
            {
                // Errors here are shown with closePage false, so the screen stays open.
                ExceptionHandling(ex, false);
            }

        }

        /// <summary>
        /// One-time setup after the base class: name and unit label sizes, the first article input
        /// mode, the background load of stock statuses, and a fresh result detail.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();

            //タイトル名
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);

            // The image starts hidden until an article with an image URL is loaded.
            ArticleImage.Visibility = ViewStates.Gone; //入力モードが変更されたら「商品画像」を消去しないといけない

            try
            {
                //最初の入力モードをシステム設定に応じて切替えておく
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Upsert;

                // The article step comes first, so the screen opens with focus on the article box.
                ArticleInputActivation();

                // Loads the stock status list off the UI thread. StockStatusInputActivation waits
                // on this task before it reads the list.
                stockStatusLoad = Task.Run(() =>
                {
                    try
                    {
                        stockStatusList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        // The error goes back to the UI thread and is shown with closePage true,
                        // because later steps index the stock status list.
                        RunOnUiThread(() =>
                        {
                            ExceptionHandling(ex, true);
                        });
                    }
                });
                // The slip detail being filled in for the current line. AddDetail and a
                // continuous-mode Regist replace it with a new one.
                resultDetail = new ResultSlipDetail(); //結果ファイル明細作成()
            }
            catch (Exception ex) { ExceptionHandling(ex, true); }
        }

        /// <summary>
        /// Inflates the layout, binds every view, sets visibility rules fixed by settings, wires
        /// the handlers, and reads the registration mode from the launching intent.
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.s003);

            //スクロールビューを取得
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);

            //コントロール
            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);
            ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.ArticleUnitLabel);
            ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);
            Lot1TitleLabel = FindViewById<TextView>(Resource.Id.Lot1TitleLabel);
            Lot1Edit = FindViewById<EditText>(Resource.Id.Lot1Edit);
            Lot1DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot1DispLabel);
            Lot2TitleLabel = FindViewById<TextView>(Resource.Id.Lot2TitleLabel);
            Lot2Edit = FindViewById<EditText>(Resource.Id.Lot2Edit);
            Lot2DispLabel = FindViewById<MultilineTextView>(Resource.Id.Lot2DispLabel);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            LocationEdit = FindViewById<EditText>(Resource.Id.LocationEdit);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);
            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.StockStatusTitleLabel);
            StockStatusSpinner = FindViewById<EditText>(Resource.Id.StockStatusSpinner);
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            StockStatusChangeButton = FindViewById<ImageButton>(Resource.Id.StockStatusChangeButton);
            QuantityTitleLabel = FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            QuantityEdit = FindViewById<EditText>(Resource.Id.QuantityEdit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);
            StockMinusLabel = FindViewById<TextView>(Resource.Id.StockMinusLabel);

            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.Lot1ScanButton);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.Lot2ScanButton);
            LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanButton);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.QuantityScanButton);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            StdLocationImageView = FindViewById<ImageView>(Resource.Id.StdLocationImageView);
            StdLocationTextView = FindViewById<TextView>(Resource.Id.StdLocationTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);

            // With code display off, the code label is hidden. With it on, the placeholder label
            // under the input mode is hidden instead.
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }
            // The lot boxes accept plain text. The location box combines plain text with the
            // email-address variation flag.
            Lot1Edit.InputType = Android.Text.InputTypes.ClassText;
            Lot2Edit.InputType = Android.Text.InputTypes.ClassText;
            LocationEdit.InputType = Android.Text.InputTypes.ClassText |Android.Text.InputTypes.TextVariationEmailAddress;
            // Handlers are wired only after every FindViewById above has run, because
            // SetEventHandler uses these fields.
            SetEventHandler();
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(StdLocationImageView, StdLocationTextView, 3);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);
            DispLabel();
            // An int extra of 1 turns on continuous mode. In that mode, Regist on the article step
            // starts a new slip instead of closing the screen, and Back on the article step is
            // labelled as the menu.
            onlyDetailInput = Intent.GetIntExtra(Intent_OnlyDetailInput, 0) == 1;
        }

        /// <summary>
        /// Wires the text and editor events of the five edit boxes, plus every button and the
        /// header scroll view, to the dispatcher and the click handlers.
        /// </summary>
        private void SetEventHandler()
        {
            int[] TextBoxResIds = { Resource.Id.ArticleEdit, Resource.Id.Lot1Edit, Resource.Id.Lot2Edit, Resource.Id.LocationEdit, Resource.Id.QuantityEdit };
            foreach (int resId in TextBoxResIds)
            {
                FindViewById<EditText>(resId).TextChanged += (sender, e) => 
                {
                    // Text changes made while a dispatch is running, such as boxes cleared by an
                    // Operation method, do not start a second dispatch.
                    if (!isActivityStatusUpdate) ActivityStatusUpdate(EL_TEXT_CHANGE);
                };

                FindViewById<EditText>(resId).EditorAction += (sender, e) =>
                {
                    // IME Next or Done, or the terminal's ENT key, confirms the current step.
                    // Other editor actions are marked unhandled so the default behaviour goes on.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Next || e.ActionId == Android.Views.InputMethods.ImeAction.Done
                        || Services.BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else e.Handled = false;
                    // Every editor action resets the auto-logout timer, whether or not it
                    // confirmed the step.
                    updateAutoLogoutTimer(sender, e);
                };
            }
            ArticleScanButton.Click += new EventHandler(ScanButton_Clicked);
            Lot1ScanButton.Click += new EventHandler(ScanButton_Clicked);
            Lot2ScanButton.Click += new EventHandler(ScanButton_Clicked);
            LocationScanButton.Click += new EventHandler(ScanButton_Clicked);
            QuantityScanButton.Click += new EventHandler(ScanButton_Clicked);
            StockStatusChangeButton.Click += new EventHandler(StockStatusChangeButton_Clicked);
            StockStatusSpinner.Click += new EventHandler(StockStatus_ShowList);
            BackImageView.Click += new EventHandler(BackButton_Clicked);
            BackTextView.Click += new EventHandler(BackButton_Clicked);
            SwitchImageView.Click += new EventHandler(SwitchButton_Clicked);
            SwitchTextView.Click += new EventHandler(SwitchButton_Clicked);
            StdLocationImageView.Click += new EventHandler(StdLocationButton_Clicked);
            StdLocationTextView.Click += new EventHandler(StdLocationButton_Clicked);
            SkipImageView.Click += new EventHandler(SkipButton_Clicked);
            SkipTextView.Click += new EventHandler(SkipButton_Clicked);
            // Touching the header area hides the soft keyboard.
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            HideKeyboard(ArticleEdit);
        }

        /// <summary>
        /// バーコードの入力値チェック 
        /// </summary>
        /// <param name="inputData"></param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            try
            {
                // Empty input throws a message. The catch below clears the article and puts focus
                // back on the article box.
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }
                // Beeps OK only when the scanned flag is not set.
                if (!scanned) DeviceService.Instance.BeepOK();
                // ArticleInputAsync looks up the article in the current input mode and then calls
                // back with success. On failure the article is cleared and the step stays on
                // article entry.
                await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                {
                    if (!result)
                    {
                        ArticleDispClear();
                        ArticleEdit.RequestFocus();
                        return;
                    }
                    else if (!TransitionKeyCodeInput() && resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                    {
                        string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                        if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                        {
                            ArticleNameLabel.SetMinLines(4);
                            ArticleNameLabel.SetMaxLines(4); //商品名エリアを4行へ拡大
                            ArticleImage.Visibility = ViewStates.Visible; //「商品画像」の出力を指示
                        }
                        else
                        {
                            ArticleImage.Visibility = ViewStates.Gone; //「商品画像」を消去
                            ArticleImage.SetImageDrawable(null);
                        }
                        // ArticleCodeInputSearch decides which value goes where: the article code
                        // in the box and the barcode in the small label, or the other way round.
                        // DispArticle applies the same rule.
                        if (helper.SystemSettings.ArticleCodeInputSearch)
                        {
                            ArticleDispLabel.Text = ArticleEdit.Text = GetArticleCode();
                            ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
                        }
                        else
                        {
                            ArticleDispLabel.Text = ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                            ArticleCodeLabel.Text = GetArticleCode();
                        }

                        if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                        {
                            AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                            AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                        }
                        ArticleUnitLabel.Text = resultDetail.Article.Unit;

                        // With pictures shown, the image is loaded. Otherwise the name text is
                        // set.
                        if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                        {
                            SetArticleImage(ArticleImage, url);
                        }
                        else
                        {
                            SetArticleName();             //商品名の出力を指示
                        }

                        // バーコードによる数量入力判定処理を追加
                        if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                        {
                            labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }

                        // Next step: a QR or GS1 code already fills both lots, so the flow goes to
                        // location or stock status. Otherwise it goes to the first of lot 1, lot 2
                        // or location in use, and stock status if none is in use.
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        { //ロット情報をqrcodeから入力するとき
                            Lot1Edit.Text = resultDetail.Lot;
                            Lot2Edit.Text = resultDetail.Lot2;

                            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                LocationInputActivation();
                            }
                            else
                            {
                                StockStatusInputActivation();
                            }
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1InputActivation();
                        }
                        else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else
                        {
                            StockStatusInputActivation();
                        }
                    }
                    // Passes true to isEnabledNextEvent once the callback finishes, whether the
                    // lookup succeeded or not.
                    isEnabledNextEvent(true);
                });

            }
            catch (Exception ex)
            {
                ArticleDispClear();
                ArticleEdit.RequestFocus();
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// ロット①の入力値チェック
        /// </summary>
        /// <param name="inputData"></param>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            try
            {
                // Lot1Input checks and splits the input. The success callback gets lot 1, lot 2
                // and whether the input was a full GS1 string. The second callback clears the box
                // and puts focus back.
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    if (!scanned) DeviceService.Instance.BeepOK();
                    Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;
                    // A full GS1 string also fills lot 2. A quantity inside it moves into the
                    // lot-input pre-fill text and the detail's quantity goes back to 0, as the
                    // article barcode quantity does.
                    if (isGS1Input)
                    {//GS1128をそのまま入力したならば、分割後のデータを格納。
                        Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                        if (resultDetail.Quantity != 0)
                        { // labelPackageQuantityStringLotInputに初期値をセットすることで引き続き数量不足分を商品の定数単位×包装数で入力できるようにした。
                            labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }
                    }
                    // Tells the caller whether lot 2 is already filled, so Lot1InputOperation can
                    // skip the lot 2 step.
                    afterInput(isGS1Input);
                },() => {
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
               });
            }
            catch(Exception ex)
            {
                // Clears the box and refocuses, then rethrows so the caller's handler shows the
                // error and no step change happens.
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// ロット②の入力値チェック
        /// </summary>
        /// <param name="inputData"></param>
        private void Lot2InputProcess(string inputData,string bartype, Action afterInput)
        {
            try
            {
                // Lot2Input checks the value. On success it is written to the box, the label and
                // the detail, and afterInput picks the next step.
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!scanned) DeviceService.Instance.BeepOK();
                    Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot;
                    afterInput();
                });
            }
            catch(Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                throw ex;
            }
        }

        //ロケーションの入力値チェック
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                // On success the location code is written to the box, the label and the detail. An
                // exception is rethrown, so the StockStatusInputActivation each caller runs next
                // is skipped and the caller's catch shows the error.
                LocationInput(inputData, bartype, (location) =>
                {
                    if (!scanned) DeviceService.Instance.BeepOK();
                    LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                });
            }
            catch(Exception ex)
            {
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();
                throw ex;
            }
        }

        //在庫状態の入力値チェック
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                // The picker index selects the status. Both the shown name and the stored code
                // come from the same list entry.
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue; //対象値を結果ファイルへ出力するようにセット。
                // Confirming dispatches EL_INPUT_COMP while on the stock status step, which moves
                // on to quantity through StockStatusInputOperation.
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex) { ExceptionHandling(ex, false); }
        }

        //在庫数の入力値チェック
        private void QuantityInputProcess(string inputData, string bartype)
        {
            bool isError = false;
            try
            {
                // Empty quantity only beeps NG and leaves the step unchanged.
                if (string.IsNullOrEmpty(inputData))
                {
                    DeviceService.Instance.BeepNG();
                    return;
                }
                Quantity inQty = 0;
                // inQty is read after QuantityInput returns, so only a callback made during that
                // call changes it. Otherwise 0 is stored.
                QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });
                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();
                resultDetail.Quantity = inQty;
                // A successful quantity sends the line at once. No further confirmation follows.
                AddDetail();
            }
            catch (Exception ex)
            {
                if (!isError) QuantitySetFocus(QuantityEdit);
                throw ex;
            }
        }

        /// <summary>
        /// 明細を追加する
        /// </summary>
        private void AddDetail()
        {
            try
            {
                // AddDetail sends the current detail to the server, resets all per-line state and
                // goes back to article entry.
                var slipDetail = resultDetail as ResultSlipDetail;
                Quantity inQty = 0;
                // Parses QuantityEdit again with no barcode type. QuantityInputProcess has just
                // written the parsed value into that box.
                QuantityInput(QuantityEdit.Text, "", (qty) =>
                {
                    inQty = qty;
                });
                slipDetail.Quantity = inQty;

                // ワークファイルへ出力
                ShipmentResultSlip slip = ZSAPIAccess.Shipment_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
                slip.SlipType = ShipmentResultSlipType.Return;
                var customerCode = Intent.GetStringExtra(Intent_CustomerCode);
                if (!string.IsNullOrEmpty(customerCode))
                {
                    slip.Customer.CustomerCode.CodeValue = customerCode;
                }
                // The first line takes the token from the server's slip, the part after the second
                // '&'. Later lines send "subscription&account&token" so the server adds them to
                // the same slip. With token T, the string is, for example, "S&A&T".
                if (!string.IsNullOrEmpty(token))
                {
                    string registToken = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
                    slip.RegistToken = registToken;
                }
                else
                {
                    var registTokenSplits = slip.RegistToken.Split('&');
                    token = registTokenSplits[2];
                }
                // Detail numbers start at 1: the first line sent gets count + 1 = 1. count goes up
                // only after the server call returns, so a failed send leaves the number unchanged
                // for the retry.
                slipDetail.DetailNo = count+ 1;
                ZSAPIAccess.Shipment_ResultAddDetail_Mobile(helper.LoginStatus, slip, slipDetail);

                count++;
                // The counter shows three digits and stops at 999. For example, 7 shows as "007"
                // and 1200 as "999".
                int counterNum = Math.Min(count, 999);
                CounterLabel.Text = counterNum.ToString("000");

                // The location is cloned before the detail is replaced. Under ContinuedEntry the
                // next line starts with it, and locationCodeDefault keeps it for the location box.
                var locationPrev = resultDetail.Location.Clone() as Location;
                resultDetail = new ResultSlipDetail();

                switch (helper.SystemSettings.HT_LocationDefault)
                {
                    //　登録操作時、ロケーション表示が『スキャン毎に更新』の場合のみ退避を行う。
                    case HT_LocationDefault.ContinuedEntry:
                        resultDetail.Location = locationPrev;
                        locationCodeDefault = locationPrev.Code.CodeValue;
                        break;
                    default:
                        break;
                }
                // Every input box and the article display are cleared for the next line.
                ArticleDispClear();
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                LocationEdit.Text = "";
                StockStatusSpinner.Text = "";
                QuantityEdit.Text = "";

                isEnabledNextEvent(true);
                DeviceService.Instance.BeepLineEntry();
                // activityStatus is still QuantityInput here, so this EL_REGIST reaches
                // QuantityInputOperation, which goes back to article entry.
                ActivityStatusUpdate(EL_REGIST);
            }
            catch(Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            // Hides the soft keyboard before the base class starts the camera scan.
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        /// <summary>
        /// The switch button does something different on each step. On the article step it cycles
        /// the input mode. On lot or location steps it opens the stock browser. On stock status it
        /// opens the list. On quantity it opens the quantity helper.
        /// </summary>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input ||
                     activityStatus == ActivityStatus.Lot2Input ||
                     activityStatus == ActivityStatus.LocationInput)
            {
                DeviceService.Instance.BeepOK();
                // The stock browser gets the warehouse and the current article through the shared
                // DataStore. Its choice returns through DataStore["Q_Stock"] and is handled in
                // OnActivityResult under StockBrowse.
                Intent intent = new Intent(this, typeof(StockDetailActivity));
                Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int)RequestCode.StockBrowse);
                OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            { //入力切替（QuantityInput）
              //補助入力画面を開く条件を設定する
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// On lot steps this sends EL_ASSIST, which opens the date helper. On the location step the
        /// same event fills in the article's standard location. EnableControls shows the button
        /// only when one of these applies.
        /// </summary>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.Lot1Input ||
                activityStatus == ActivityStatus.Lot2Input ||
                activityStatus == ActivityStatus.LocationInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            string keyCode = EL_SKIP;
            // On the article step this button is captioned Regist and commits the slip. On other
            // steps it skips the field.
            if (activityStatus == ActivityStatus.ArticleInput) keyCode = EL_REGIST;
            ActivityStatusUpdate(keyCode);
        }

        /// <summary>
        /// ファンクションボタン・テキスト入力処理
        /// </summary>
        /// <param name="element"></param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag blocks TextChanged re-entry while an Operation method runs. A nested
                // dispatch, such as the one AddDetail makes, sets it back to false when that inner
                // call finishes.
                isActivityStatusUpdate = true;
                // Every UI event ends up here. The current step alone chooses which Operation
                // method handles the event string.
                switch (activityStatus)
                {
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case ActivityStatus.Lot1Input:
                        Lot1InputOperation(element);
                        break;
                    case ActivityStatus.Lot2Input:
                        Lot2InputOperation(element);
                        break;
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    case ActivityStatus.StockStatusInput:
                        StockStatusInputOperation(element);
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            { ExceptionHandling(ex); }
            finally { isActivityStatusUpdate = false; }
        }

        private void ArticleInputOperation(String element)
        {
            try
            {
                // Confirm, Skip and Regist are gated by isEnabledNextEvent and are ignored when it
                // returns false.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                { //確定、スキップ操作の場合登録チェックを行う。
                    if (!isEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        // On devices without a scanner, the scan button shows only while the
                        // article box is empty.
                        if (DeviceHasScanner) break;
                        ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "", false);
                        break;
                    case EL_INPUT_SCAN:
                        ArticleInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text, "");
                        break;

                    // Moves to the next article input mode, converting to the shared type and
                    // back, and refreshes the mode label.
                    case EL_INPUT_CHANGE:
                        //入力方法を切り替え
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        ArticleInputActivation();
                        break;

                    // Commits all lines already sent. Normal mode then closes the screen.
                    // Continuous mode resets the token, counter, kept location, detail and input
                    // mode, so the next line starts a new slip.
                    case EL_REGIST:
                        RegistHT();
                        DeviceService.Instance.BeepRegist();
                        if (!onlyDetailInput)
                        {
                            Finish();
                        }
                        else
                        { //連続入力
                            resultDetail = new ResultSlipDetail();
                            token = "";
                            locationCodeDefault = "";
                            count = 0;
                            CounterLabel.Text = count.ToString("000");
                            ArticleDispClear();
                            articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.Code : CommonInfo.InputMode.Upsert;
                            ArticleInputActivation();
                        }
                        break;

                    // With lines already sent, Back first shows a warning. Its callback keeps the
                    // user on article entry. With no lines, the screen simply closes.
                    case EL_BACK:
                        if (count > 0)
                        {
                            ShowWarningDispose(() =>
                            {
                                ArticleInputActivation();
                            });
                        }
                        else
                        { //メニュー画面
                            Finish();
                        }
                        break;
                }
            }
            catch (Exception ex)
            { ExceptionHandling(ex); }
        }

        private void Lot1InputOperation(string element)
        {
            // Confirm and Skip are ignored when isEnabledNextEvent returns false. Scan and assist
            // events are not gated here.
            if (element == EL_INPUT_COMP || element == EL_SKIP)
            { //確定、スキップ操作の場合登録チェックを行う。
                if (!isEnabledNextEvent())
                {
                    return;
                }
            }

            // Chooses the lot value by event. Confirm and assist read the box, scan uses the
            // scanned data and its barcode type, and Skip clears the box and sends an empty value.
            // Lot1InputProcess then checks the value and moves on.
            Action<string> commonProcess = (el) =>
            {
                string data = "";
                string bartype = "";
                if (el == EL_INPUT_COMP || el == EL_ASSIST)
                { //確定または補助入力で指定された値を退避する
                    data = Lot1Edit.Text;
                }
                else if (el == EL_INPUT_SCAN)
                {
                    data = scanData; //バーコードから読み取った値を退避する
                    bartype = barcordType;
                }
                else if (el == EL_SKIP)
                { //スキップ押下時は空文字列を退避する
                    Lot1Edit.Text = "";
                }
                Lot1InputProcess(data, bartype, (isLot2Input) =>
                {
                    // A GS1 lot already filled lot 2, so the lot 2 step is skipped. Otherwise the
                    // next used step among lot 2 and location is chosen, then stock status.
                    if (!isLot2Input && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        Lot2InputActivation();
                        return;
                    }
                    else if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                });
            };

            switch (element)
            {
                case EL_TEXT_CHANGE:
                    if (DeviceHasScanner) break;
                    Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == "", false);
                    break;
                case EL_INPUT_SCAN:
                    commonProcess(element);
                    break;

                case EL_INPUT_COMP:
                    commonProcess(element);
                    break;

                case EL_SKIP:
                    commonProcess(element);
                    break;

                // Opens the date helper with the lot 1 date format. The lot value is read from
                // Lot1Edit only after the helper's callback, and errors there are handled inside
                // the callback because the dispatcher's try has already exited.
                case EL_ASSIST:
                    DeviceService.Instance.BeepOK();
                    HideKeyboard(Lot1Edit);
                    LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                    { //lot1
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    });
                    break;

                // Back from lot 1 clears the lot and the article and returns to article entry.
                case EL_BACK:
                    Lot1Edit.Text = "";
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
            }
        }

        private void Lot2InputOperation(string element)
        {
            if (element == EL_INPUT_COMP || element == EL_SKIP)
            { //確定、スキップ操作の場合登録チェックを行う。
                if (!isEnabledNextEvent())
                {
                    return;
                }
            }

            // Same value choice as the lot 1 step, for the lot 2 box. Afterwards the flow goes to
            // location if it is used, otherwise to stock status.
            Action<string> commonProcess = (el) =>
            {
                string data = "";
                string bartype = "";
                if (el == EL_INPUT_COMP || el == EL_ASSIST)
                { //確定または補助入力で指定された値を退避する
                    data = Lot2Edit.Text;
                }
                else if (el == EL_INPUT_SCAN)
                {
                    data = scanData; //バーコードから読み取った値を退避する
                    bartype = barcordType;
                }
                else if (el == EL_SKIP)
                { //スキップ指示時は空文字列を退避する
                    Lot2Edit.Text = "";
                }
                Lot2InputProcess(data, bartype, () =>
                {
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        StockStatusInputActivation();
                    }
                });
            };


            switch (element)
            {
                case EL_TEXT_CHANGE:
                    if (DeviceHasScanner) break;
                    Lot2ScanButton.Visibility = getVisibility(Lot2Edit.Text == "", false);
                    break;
                case EL_INPUT_SCAN:
                    commonProcess(element);
                    break;

                case EL_INPUT_COMP:
                    commonProcess(element);
                    break;

                case EL_SKIP:
                    commonProcess(element);
                    break;

                // Date helper for lot 2, with the lot 2 format. Errors inside the callback are
                // handled there.
                case EL_ASSIST:
                    DeviceService.Instance.BeepOK();
                    HideKeyboard(Lot2Edit);
                    LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () => { //lot2
                        try
                        {
                            commonProcess(element);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHandling(ex);
                        }
                    });
                    break;

                // Back goes to lot 1 when it is used, clearing it. Otherwise it clears the article
                // and goes back to article entry.
                case EL_BACK:
                    Lot2Edit.Text = "";
                    if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        Lot1Edit.Text = "";
                        Lot1InputActivation();
                        break;
                    }
                    ArticleDispClear();
                    ArticleInputActivation();
                    break;
            }
        }

        private void LocationInputOperation(string element)
        {
            try
            {
                // Confirm and Skip are ignored when isEnabledNextEvent returns false.
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                { //確定、スキップ操作の場合登録チェックを行う。
                    if (!isEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "", false);
                        break;
                    case EL_INPUT_SCAN:
                        LocationInputProcess(scanData, barcordType);
                        StockStatusInputActivation();
                        break;

                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");
                        StockStatusInputActivation();
                        break;

                    // Fills in the article's standard location. EnableControls offers this action
                    // only when that location has a code.
                    case EL_ASSIST:
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        StockStatusInputActivation();
                        break;

                    // Skip under ContinuedEntry keeps the previous line's location. Otherwise it
                    // sends an empty location. Either value still goes through
                    // LocationInputProcess.
                    case EL_SKIP:
                        switch (helper.SystemSettings.HT_LocationDefault)
                        {
                            //　登録操作時、ロケーション表示が『スキャン毎に更新』の場合のみ退避された状態を継続する。
                            case HT_LocationDefault.ContinuedEntry:
                                LocationEdit.Text = locationCodeDefault;
                                break;
                                //　その他の場合は空に変更する。
                            default:
                                LocationEdit.Text = "";
                                break;
                        }
                        LocationInputProcess(LocationEdit.Text, "");
                        StockStatusInputActivation();
                        break;

                    // Back runs in priority order. A QR or GS1 article resets to article entry.
                    // Lot 2 comes back unless lot 1 was read as GS1-128, which filled lot 2 as
                    // well. Then lot 1 comes back, and finally the article.
                    case EL_BACK:
                        LocationEdit.Text = "";

                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        { //【データ取込機能】
                          //QR，GS1のロット情報から取得するとき
                          //リセット
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                            break;
                        }
                        else if (Lot1BarType != ((Int32)CommonInfo.BarcodeType.GS1128Format) && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();   
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            { ExceptionHandling(ex); }
        }

        private void StockStatusInputOperation(string element)
        {
            if (element == EL_SKIP)
            { //スキップ操作の場合登録チェックを行う。
                // Only Skip is gated here. Confirm comes from the picker, which has already set
                // the value.
                if (!isEnabledNextEvent()) return;
            }

            try
            {
                switch (element)
                {
                    case EL_INPUT_COMP:
                        QuantityInputActivation();
                        break;

                    // Skip takes the first entry of the stock status list.
                    case EL_SKIP:
                        DeviceService.Instance.BeepOK();
                        StockStatusPicker_Completed(0);
                        break;

                    // Back clears the stock status, with isLoad set false around the reset. It
                    // then steps back: location if used, otherwise the QR/GS1, lot 2, lot 1 and
                    // article chain used by the location step.
                    case EL_BACK:
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;
                        if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            LocationInputActivation();
                        }
                        else if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {// ロット情報をqrcodeから入力するとき
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != ((Int32)CommonInfo.BarcodeType.GS1128Format) && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2Edit.Text = "";
                            Lot2InputActivation();
                        }
                        else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            Lot1InputActivation();
                        }
                        else
                        {
                            ArticleDispClear();
                            ArticleInputActivation();
                        }
                        break;
                }
            }
            catch (Exception ex)
            { ExceptionHandling(ex); }
        }

        private void QuantityInputOperation(string element)
        {
            try
            {
                // Confirm, Skip and assist are ignored when isEnabledNextEvent returns false.
                if (element == EL_INPUT_COMP || element == EL_SKIP || element== EL_ASSIST)
                { //確定、スキップ操作の場合入力内容をチェックする。
                    if (!isEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "", false);
                        break;
                    case EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;

                    // Opens the quantity helper with the article's packaged quantity. The total it
                    // returns is handled in OnActivityResult under QuantityInput.
                    case EL_ASSIST:
                        Intent intent = new Intent(this, typeof(QuantityInputActivity));
                        intent.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(intent, (int)RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;

                    // Back clears the quantity and puts the stock status back to the first list
                    // entry with code "00". StockStatusInputActivation sets the same defaults.
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        resultDetail.Quantity = 0;
                        resultDetail.StockStatus.Code.CodeValue = "00";
                        StockStatusSpinner.Text = stockStatusList[0].Name;
                        StockStatusInputActivation();
                        break;

                    // Reached through the nested dispatch at the end of AddDetail. It starts the
                    // next line at article entry.
                    case EL_REGIST:
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            { ExceptionHandling(ex); }
        }

        /// <summary>
        /// Second set of quantity-step actions. Back refocuses the quantity box with the cursor at
        /// the end, confirm sends the line through AddDetail, and Regist returns to article entry.
        /// Add and overwrite events are gated by isEnabledNextEvent.
        /// </summary>
        private void StockQuantityCheckOperation(string element)
        {
            if (element == EL_QUANTITY_ADD || element == EL_QUANTITY_OVERWRITE)
            {
                if (!isEnabledNextEvent()) return;
            }

            try
            {
                switch (element)
                {
                    case EL_BACK:
                        activityStatus = ActivityStatus.QuantityInput;
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        EnableControls(activityStatus);
                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);
                        break;

                    case EL_INPUT_COMP:
                        DeviceService.Instance.BeepOK();
                        AddDetail();
                        ArticleInputActivation();
                        break;

                    case EL_REGIST:
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            { ExceptionHandling(ex); }
        }

        private void ArticleInputActivation()
        {
            // The status is set before EnableControls, which bases all visibility on it. The name
            // area goes back to two lines, since the four-line layout applies only while an image
            // is shown.
            activityStatus = ActivityStatus.ArticleInput;
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }

        private void Lot1InputActivation()
        {
            // Entering lot 1 drops any quantity left from an earlier GS1 lot read.
            labelPackageQuantityStringLotInput = "";
            activityStatus = ActivityStatus.Lot1Input;
            SetFocusAndHydeKeyboard(Lot1Edit);
            EnableControls(activityStatus);
        }

        private void Lot2InputActivation()
        {
            activityStatus = ActivityStatus.Lot2Input;  //lot2モードへ
            SetFocusAndHydeKeyboard(Lot2Edit);
            EnableControls(activityStatus);
        }

        private void LocationInputActivation()
        {
            // The location box is pre-filled with the kept location under ContinuedEntry,
            // otherwise emptied. The cursor goes to the end so the user can append to the text or
            // confirm it.
            switch (helper.SystemSettings.HT_LocationDefault)
            {
                   //　登録操作時、ロケーション表示が『スキャン毎に更新』の場合のみ退避された状態を継続する。
                case HT_LocationDefault.ContinuedEntry:
                    LocationEdit.Text = locationCodeDefault;
                    break;
                default:
                    LocationEdit.Text = "";
                    break;
            }
            activityStatus = ActivityStatus.LocationInput; //入力画面 
            SetFocusAndHydeKeyboard(LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            EnableControls(activityStatus);
        }

        private void StockStatusInputActivation()
        {
            activityStatus = ActivityStatus.StockStatusInput;   //入力画面
            // The default status code is written before the list name is shown. Both defaults
            // refer to the first list entry, and Skip and Back use the same entry.
            resultDetail.StockStatus.Code.CodeValue = "00"; //「良品」の在庫状態コードを初期値として表示しておく。
            // stockStatusList is filled on a background task in ActivityInit; it is waited for
            // here, as this index would fail on the list before that task has filled it.
            stockStatusLoad.Wait();
            StockStatusSpinner.Text = stockStatusList[0].Name;
            StockStatusSetFocus();
            EnableControls(activityStatus);
        }
        private void QuantityInputActivation()
        {
            // Pre-fills the quantity from any barcode quantity before the step shows, and selects
            // it all so typing replaces it.
            DispQuantity();
            activityStatus = ActivityStatus.QuantityInput; //入力画面
            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        protected override void AfterScan(string inputData, string barType = "")
        {
            // Stores the scanned text and barcode type, which the step handlers read, then
            // dispatches EL_INPUT_SCAN to the current step.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// 状態の退避
        /// </summary>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // Saves the step, the display texts and the per-slip fields: counter, kept location
            // and token. The article is saved only as its barcode keycode, and only when one is
            // loaded.
            base.SaveInstanceState(savedInstanceState);

            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_Count, count);
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);
            savedInstanceState.PutString(STATE_Token, token);
        }

        /// <summary>
        /// 状態の復帰
        /// </summary>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);
            // Each read falls back to the current value when the key is missing.
            var status = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            var arKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");
            resultDetail = resultDetail ?? new ResultSlipDetail();
            // Display texts restore both the edit boxes and the matching detail fields.
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            count = savedInstanceState.GetInt(STATE_Count, count);
            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);
            token = savedInstanceState.GetString(STATE_Token, token);

            int counterNum = Math.Min(count, 999);
            CounterLabel.Text = counterNum.ToString("000");

            // The article is looked up again from its keycode only when the saved step is past
            // article entry, so that step's display can be redrawn.
            if (status != ActivityStatus.ArticleInput)
            {
                SetArticleSelectFix(arKeycode);
                DispArticle();

                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string url = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && url != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4); //商品名エリアを4行へ拡大
                        ArticleImage.Visibility = ViewStates.Visible; //「商品画像」の出力を指示
                        SetArticleImage(ArticleImage, url);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone; //「商品画像」を消去
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();             //「商品名」の出力を指示
                    }

                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // Re-enters the saved step through its Activation method. That step's defaults apply
            // again: location gets its default text, stock status gets its first entry, and
            // quantity gets its barcode pre-fill.
            switch (status)
            {
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();
                    break;
                case ActivityStatus.Lot1Input:
                    Lot1InputActivation();
                    break;
                case ActivityStatus.Lot2Input:
                    Lot2InputActivation();
                    break;
                case ActivityStatus.LocationInput:
                    LocationInputActivation();
                    break;
                case ActivityStatus.StockStatusInput:
                    StockStatusInputActivation();
                    break;
                case ActivityStatus.QuantityInput:
                    QuantityInputActivation();
                    break;
            }
        }

        /// <summary>
        /// 商品名セット
        /// </summary>
        protected override void SetArticleName()
        {

            // Uses the short or combined name. Nothing is written when no article is loaded.
            if (resultDetail.Article != null)
            {
                ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            }
        }


        /// <summary>
        /// 例外のハンドリング。
        /// </summary>
        /// <param name="ex"></param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // The error text comes from GetErrorMessage when it recognises the exception.
            // Otherwise the inner exception's message is used, or the exception's own. ErrInfo
            // swaps known messages for localized text.
            string title = "エラー";
            string errMessage = "";
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }
            //多言語化対応
            var errinfo = new ErrInfo();
            var eMsg = ErrInfo.Code(errMessage);
            if (eMsg != ErrInfo.ErrCode.None)
            {
                errMessage = errinfo.Message(eMsg);
            }

            // No dialog is shown once the screen is finishing or destroyed.
            if (this == null || this.IsDestroyed || this.IsFinishing) return;

            ShowErrorMessage(title, errMessage, () =>
            {
                // Two fixed login-session messages close this screen and open the logout screen.
                // Other errors close the screen only when closePage is true.
                if (errMessage.Contains("複数同時にログインすることはできません。")
                    || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                }
                else if (closePage)
                {
                    Finish();
                }
            });
        }

        protected override void RegistHT()
        {
            // Commits the slip with the same "subscription&account&token" string the detail calls
            // used.
            string registToken = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
            ZSAPIAccess.Shipment_ResultAdd_Mobile(helper.LoginStatus, registToken);
        }

        /// <summary>
        /// hotkeyの押下イベント処理
        /// </summary>
        /// <param name="keyCode">押下したキーコード</param>
        /// <param name="e">条件イベント</param>
        /// <returns></returns>
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the footer buttons Back, Switch, StdLocation and Skip. Each key is
            // reported as handled even when its button is hidden, so it does nothing else.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible) BackImageView.PerformClick();
                    return true;
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible) SwitchImageView.PerformClick();
                    return true;
                case Keycode.F3:
                    if (StdLocationImageView.Visibility == ViewStates.Visible) StdLocationImageView.PerformClick();
                    return true;
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible) SkipImageView.PerformClick();
                    return true;
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }


        /// <summary>
        /// ラベルの表示
        /// </summary>
        private void DispLabel()
        {
            // Sets the field titles from ItemName and hides the rows for location and lots that
            // the settings do not use. EnableControls changes these rows only when they are used,
            // so they stay hidden.
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];

            if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
            }
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1TitleLabel.Visibility = ViewStates.Gone;
                Lot1DispLabel.Visibility = ViewStates.Gone;
                Lot1Edit.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
            }
            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2TitleLabel.Visibility = ViewStates.Gone;
                Lot2DispLabel.Visibility = ViewStates.Gone;
                Lot2Edit.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Reads resultDetail.Article without a null check, so it must follow a successful article
        /// load.
        /// </summary>
        private void DispArticle()
        {
             //　品目情報を表示
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                ArticleEdit.Text = GetArticleCode();
                ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
            }
            else
            {
                ArticleEdit.Text = resultDetail.Article.Barcode.CodeValue;
                ArticleCodeLabel.Text = GetArticleCode();
            }
            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        /// <summary>
        /// Clears the article, its display, both quantity pre-fill texts, the ITF/JAN data and the
        /// notice. The code label gets a full-width space.
        /// </summary>
        private void ArticleDispClear()
        {
            resultDetail.Article = null;
            ArticleEdit.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            ArticleInputITFJANbowlData = "";
            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Hides the soft keyboard first, so the status controls are not lost under it when focus
        /// moves to them.
        /// </summary>
        private void StockStatusSetFocus()
        {
            //一旦キーボードを落としてぬ（キーボードをだしたままだと、これからポインタを当てるコントロールが消えてしまうため）
            if (this.CurrentFocus != null)
            {
                Android.Views.InputMethods.InputMethodManager imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(InputMethodService);
                imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            }

            StockStatusSpinner.Visibility = ViewStates.Visible; //表示
            StockStatusChangeButton.Visibility = ViewStates.Visible; //表示
            // With a hardware keyboard, focus moves through RequestFocusFromTouch. Otherwise plain
            // RequestFocus is used.
            if (DeviceHasHardwareKeyboard)
            {
                StockStatusChangeButton.RequestFocusFromTouch(); //在庫状態切替ボタンコントロールへポインタを当てる

            }
            else
            {
                StockStatusChangeButton.RequestFocus(); //在庫状態切替ボタンコントロールへポインタを当てる

            }
        }

        private void DispQuantity()
        {
            // A quantity from the lot read wins over one from the article barcode. For example, an
            // article label giving "10" and a GS1 lot giving "4" pre-fill "4".
            QuantityEdit.Text = !string.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString;
        }

        /// <summary>
        /// 各コントロールの表示状態を設定する。
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private void EnableControls(ActivityStatus status)
        {
            // Copies each box into its display label first, so values stay visible once a box is
            // hidden for the step change.
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            StockStatusDispLabel.Text = StockStatusSpinner.Text;
            //　数量入力状態
            if (!string.IsNullOrEmpty(QuantityEdit.Text))
            {
                // Quantity text is parsed as a decimal and redrawn through Quantity's formatting.
                // Text that fails to parse shows as 0.
                decimal quantityNum = 0;
                decimal.TryParse(QuantityEdit.Text, out quantityNum);
                var quantityValue = (Quantity)quantityNum;
                QuantityDispLabel.Text = quantityValue.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            // スキャンボタン
            if (DeviceHasScanner)
            {
                ArticleScanButton.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
                QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput,false);
                Lot1ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot1Input, false);
                Lot2ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot2Input, false);
                LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
                QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);
            }


            // コード表示
            if (helper.SystemSettings.DisplayArticleCode)
            {
                // With code display on, the code label shows at every step except article entry.
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);
            }
            else
            {
                // With code display off, the code label still shows after article entry when
                // ITF/JAN data is held.
                if (ArticleInputITFJANbowlData != ""){
                   // 【データ取込機能】maxcode13桁使用中は、コード表示なしでもコードは表示する
                   ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);
                }
                else {
                   ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);
            }

            // 入力モード
            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);

            // BACK
            if (onlyDetailInput && status == ActivityStatus.ArticleInput)
            {
                BackTextView.Text = "メニュー";
            }
            else
            {
                BackTextView.Text = "戻る";
            }

            // REGIST・SKIP
            if (status == ActivityStatus.ArticleInput)
            {
                SkipTextView.Text = "登録";
            }
            else
            {
                SkipTextView.Text = "SKIP";
            }
            if (status == ActivityStatus.ArticleInput)
            {
                SkipImageView.SetImageResource(Resource.Drawable.regist);
            }
            else
            {
                SkipImageView.SetImageResource(Resource.Drawable.skip);
            }

            // SWITCH
            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.change);
            // The switch button shows on article entry as input switch. Lot and location steps
            // turn it into the stock browser, stock status into the change button, and quantity
            // into the helper.
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput,true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            if (status == ActivityStatus.Lot1Input || status == ActivityStatus.Lot2Input
                || status == ActivityStatus.LocationInput)
            {
                SwitchTextView.Text = "在庫";
                SwitchImageView.SetImageResource(Resource.Drawable.zaiko);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.StockStatusInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.system);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }
            if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.hojo);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            // ロット日付入力ヘルプボタン
            if ((status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1)
                || (status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2))
            {
                StdLocationTextView.Text = "日付入力";
                StdLocationImageView.SetImageResource(Resource.Drawable.lotdate);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            // 推奨ロケーション機能使用可？
            else if (status == ActivityStatus.LocationInput && !string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                StdLocationTextView.Text = "推奨ロケ";
                StdLocationImageView.SetImageResource(Resource.Drawable.suisho);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                StdLocationImageView.Visibility = StdLocationTextView.Visibility = getVisibility(false, true);
            }

            // 変更ボタン
            StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput, false);

            // スキップボタン
            if ((status == ActivityStatus.ArticleInput && count > 0)
                || (status != ActivityStatus.ArticleInput && status != ActivityStatus.QuantityInput))
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }

            // 入力コントロール
            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input);
            }

            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input);
            }

            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput);
                LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput);
            }

            StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
            StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput);

            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput);

        }

        /// <summary>
        /// Tells the scanner which field the current step fills. Article entry depends on the input
        /// mode. Stock status has no target and returns 0.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int targetItem = 0;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if (articleInputMode == CommonInfo.InputMode.ProductsLists) { targetItem = (int)CommonInfo.ScannerTargetItem.ArticleName; }
                    else if (articleInputMode == CommonInfo.InputMode.Code) { targetItem = (int)CommonInfo.ScannerTargetItem.ArticleCode; }
                    else { targetItem = (int)CommonInfo.ScannerTargetItem.Keycode; }
                    break;
                case ActivityStatus.Lot1Input:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Lot1;
                    break;
                case ActivityStatus.Lot2Input:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Lot2;
                    break;
                case ActivityStatus.LocationInput:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Location;
                    break;
                case ActivityStatus.QuantityInput:
                    targetItem = (int)CommonInfo.ScannerTargetItem.Quantity;
                    break;
                default:
                    break;
            }
            return targetItem;
        }
    }
}
