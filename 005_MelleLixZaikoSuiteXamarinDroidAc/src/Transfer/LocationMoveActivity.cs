using Android.App;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AlertDialog = Android.App.AlertDialog;
using Exception = System.Exception;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Stock;

using System.Threading.Tasks;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using Android.Runtime;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Transfer
{
    /// <summary>
    /// Locked to portrait, and the soft keyboard starts hidden; the step methods move focus
    /// explicitly as each step is activated.
    /// </summary>
    [Android.App.Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation=ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class LocationMoveActivity : AbstractActivity
    {
        /// <summary>
        /// The step order only matters through SaveInstanceState and LoadInstanceState, which store
        /// the step as its integer value; inserting or reordering values changes which step a saved
        /// bundle resumes.
        /// </summary>
        private enum ActivityStatus { ArticleInput, Lot1Input, Lot2Input, LocationSourceInput, LocationDestinationInput, StockStatusInput, QuantityInput, StockQuantityCheck };
        /// <summary>
        /// Only the *Activation methods, the posted quantity callback in OnActivityResult and the
        /// Back case of StockQuantityCheckOperation change this value. ActivityInit moves it to
        /// ArticleInput before any user input arrives, so the initial value is never used for
        /// dispatch.
        /// </summary>
        private ActivityStatus activityStatus = ActivityStatus.LocationSourceInput;

        private string labelPackageQuantityString = "";				// 数量框内包装単位数量[数量強制入力]時
        private string labelPackageQuantityStringLotInput = "";	// 数量框内包装単位数量[LOT入力後]時
        private string stockQuantityString = "";					// 数量框内包装単位数量[在庫数量画面からの参照]時
        /// <summary>
        /// Filled by AddDetail only when HT_LocationDefault is ContinuedEntry, then put back into
        /// LocationEdit by LocationInputActivation and by the SKIP path. RegistHT clears it.
        /// </summary>
        private string locationCodeDefault = "";					// ロケーションのデフォルト値
        /// <summary>
        /// The destination counterpart of locationCodeDefault. It follows the same rule: AddDetail
        /// sets it under ContinuedEntry, LocationDestinationInputActivation and SKIP reuse it, and
        /// RegistHT clears it.
        /// </summary>
        private string destLocationCodeDefault = "";					// ロケーションのデフォルト値
        /// <summary>
        /// Fetched once on a background task in ActivityInit. SearchStock clones every entry from
        /// it into stockStatusList when the stock search yields no usable status. If the fetch has
        /// not finished or has failed, the list is still empty at that point.
        /// </summary>
        private List<StockStatus> stockStatusAllObjectList = new List<StockStatus>();

        /// <summary>
        /// Number of lines posted by AddDetail since the last RegistHT. It supplies DetailNo (count
        /// + 1) and the three-digit counter label, decides whether Back asks for confirmation, and
        /// decides whether the register button is shown on the article step.
        /// </summary>
        private Int32 count;
        /// <summary>
        /// Empty until the first AddDetail copies the third '&amp;'-separated field of the slip's
        /// RegistToken into it. Later lines and RegistHT reuse it, so all lines go under one token.
        /// RegistHT resets it to empty.
        /// </summary>
        private string token = "";


        /// <summary>
        /// View references are bound in SetControls and must not be touched before it runs. Each
        /// input row has an Edit and a DispLabel; EnableControls shows the Edit only for the active
        /// step and the label for every other step.
        /// </summary>
        TextView CounterLabel;
        ScrollView HeaderScrollView;
        TextView ArticleTitleLabel;
        EditText ArticleEdit;
        MultilineTextView ArticleDispLabel;
        TextView ArticleInputModeLabel;
        TextView ArticleInputModeDammyLabel;
        MultilineTextView ArticleCodeLabel;
        MultilineTextView ArticleNameLabel;
        TextView ArticleUnitLabel;
        ImageView ArticleImage;
        TextView Lot1TitleLabel;
        EditText Lot1Edit;
        MultilineTextView Lot1DispLabel;
        TextView Lot2TitleLabel;
        EditText Lot2Edit;
        MultilineTextView Lot2DispLabel;
        TextView LocationTitleLabel;
        EditText LocationEdit;
        TextView LocationDispLabel;
        TextView DestLocationTitleLabel;
        EditText DestLocationEdit;
        TextView DestLocationDispLabel;
        TextView StockStatusTitleLabel;
        EditText StockStatusSpinner;
        TextView StockStatusDispLabel;
        ImageButton StockStatusChangeButton;
        TextView QuantityTitleLabel;
        EditText QuantityEdit;
        TextView QuantityDispLabel;
        TextView StockMinusLabel;
        ImageButton LocationScanButton;
        ImageButton DestLocationScanButton;
        ImageButton ArticleScanButton;
        ImageButton Lot1ScanButton;
        ImageButton Lot2ScanButton;
        ImageButton QuantityScanButton;
        ImageView BackImageView;
        TextView BackTextView;
        ImageView SwitchImageView;
        TextView SwitchTextView;
        ImageView StdLocationImageView;
        TextView StdLocationTextView;
        ImageView SkipImageView;
        TextView SkipTextView;
        TextView SkipTextView2;
        MultilineTextView AttentionMessageCommonTextView;

        /// <summary>
        /// Handles the three child-activity results this screen starts: article selection, stock
        /// browse and quantity assist. Any exception raised here, including the same-location error
        /// thrown on purpose, is shown through ExceptionHandling without closing the page.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Without system settings none of the branches below can run, because each of them
                // reads helper.SystemSettings.
                if (helper.SystemSettings == null) return;

                // Request codes that are not listed in the switch fall through with no effect.
                RequestCode eRequestCode = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (eRequestCode)
                {
                    // The article is loaded only when the result is Ok and carries a key code.
                    // After loading, the next step is chosen with the same rules
                    // ArticleInputProcess uses after typed or scanned input.
                    case RequestCode.ArticleSelect:
                        if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_Keycode))
                        {
                            SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));
                            DispArticle();

                            // The "[CRLF]" markers in the attention message become real line
                            // breaks; for example "Fragile[CRLF]Keep dry" is shown on two lines.
                            if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                            {
                                AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                                AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                            }

                            if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                            {
                                string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                                if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                                {
									// When a picture is shown, the name label is widened to four
									// lines. ArticleInputActivation sets it back to two lines when
									// the flow returns to the article step.
									ArticleNameLabel.SetMinLines(4);
									ArticleNameLabel.SetMaxLines(4);
                                    ArticleImage.Visibility = ViewStates.Visible;
                                    SetArticleImage(ArticleImage, imageURL);
                                }
                                else
                                {
                                    ArticleImage.Visibility = ViewStates.Gone;
                                    ArticleImage.SetImageDrawable(null);
                                    SetArticleName();
                                }
                            }

                            // QR or GS1 input already supplies both lots, so the lot steps are
                            // skipped and the stock search runs at once. Otherwise the first lot
                            // step in use is opened, or the search runs directly when neither lot
                            // is used.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                SearchStock();
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2InputActivation();
                            }
                            else
                            {
                                SearchStock();
                            }
                            // The shared selection list is cleared once the selection has been
                            // used, so the next article search starts without it.
                            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_List"] = null;

                            // 入力モードが品目キーワードの場合は、品目コードまたは品目名の入力モードに切り替え
                            if (articleInputMode == CommonInfo.InputMode.Keyword)
                            {
                                // Keyword mode does not outlive one selection. The mode returns to
                                // the default chosen by ArticleCodeInputSearch, using the same
                                // rule as ActivityInit and RegistHT.
                                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleKeyCode;
                            }
                        }
                        break;

                    // The picked stock comes through the shared DataStore, not through intent
                    // extras, and resultCode is not checked. A missing stock, or one whose article
                    // barcode is empty, leaves the screen as it was.
                    case RequestCode.StockBrowse:
                        MelleLix.ZaikoSuite.DataModel.Stock.Stock st = MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Stock"] as MelleLix.ZaikoSuite.DataModel.Stock.Stock;
                        if (st != null && st.Article.Barcode.CodeValue != "")
                        {
                            // On the destination step a browsed stock supplies only the
                            // destination location. The rule that it must differ from the source
                            // matches LocationDestinationInputProcess.
                            if (activityStatus == ActivityStatus.LocationDestinationInput)
                            {
                                // 移動先ロケを入力していて、参照したロケが移動元と同じ場合はエラー
                                if (resultDetail.Location.Code.CodeValue == st.Location.Code.CodeValue)
                                {
                                    // The step moves back to source input before the throw, so the
                                    // user is already on that step when the error dialog appears.
                                    DestLocationEdit.Text = "";
                                    LocationInputActivation();
                                    ErrInfo.ErrCode err = ErrInfo.ErrCode.ERR_MOVE_LOCATION_ARE_SAME;
                                    throw new Exception(err.ToString());
                                }
                                else
                                {
                                    // The chained assignment writes the same code into the
                                    // destination edit and into the detail's ChangedLocation.
                                    DestLocationEdit.Text =
                                        ((TransferSlipDetail) resultDetail).ChangedLocation.Code.CodeValue =
                                            st.Location.Code.CodeValue;
                                }
                                QuantityInputActivation();
                            }
                            else
                            {
                                // On the lot or source steps, a browsed stock fills the lots,
                                // status, source location and available quantity in one go, then
                                // jumps straight to destination input.
                                if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    Lot1Edit.Text = resultDetail.Lot = st.Lot;
                                }
                                if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                                {
                                    Lot2Edit.Text = resultDetail.Lot2 = st.Lot2;
                                }
                                // SearchStock(false) rebuilds stockStatusList without changing
                                // step. It runs before the status is set from the picked stock
                                // because it sets the first candidate itself, and the picked
                                // stock's status must overwrite that.
                                SearchStock(false);
                                StockStatusSpinner.Text = st.Status.Name;
                                resultDetail.StockStatus.Code.CodeValue = st.Status.Code.CodeValue;
                                LocationEdit.Text = resultDetail.Location.Code.CodeValue = st.Location.Code.CodeValue;
                                // stockQuantityString has top priority in DispQuantity, so the
                                // quantity box opens prefilled with the picked stock's available
                                // quantity.
                                stockQuantityString = st.UnreservedQuantity.ToStringHT(); // 引当可能数量
                                LocationDestinationInputActivation();
                            }
                        }
                        break;
                    case RequestCode.QuantityInput:
                        // With a hardware keyboard, the quantity step is activated first and the
                        // returned total is then written and fully selected, so the next key press
                        // replaces it.
                        if (DeviceHasHardwareKeyboard)
                        {
                            QuantityInputActivation();
                            if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_TotalQuantity))
                            {
                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                            }
                        }
                        else
                        {
                            // Without a hardware keyboard, the update waits about 100 ms and is
                            // posted through a Handler created on the UI thread, so the view
                            // changes run there. In this branch the step is set directly and is
                            // only changed when the result is Ok.
                            var handler = new Handler();
                            try
                            {
                                Task.Run(async () =>
                                {
                                    await Task.Delay(100);
                                    handler.Post(() =>
                                    {
                                        if (resultCode == Android.App.Result.Ok && data.HasExtra(Intent_TotalQuantity))
                                        {
                                            try
                                            {
                                                activityStatus = ActivityStatus.QuantityInput;
                                                QuantitySetFocus(QuantityEdit);
                                                EnableControls(activityStatus);
                                                QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
                                                QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
                                            }
                                            catch (Exception ex)
                                            {
                                                ExceptionHandling(ex, false);
                                            }
                                        }
                                    });
                                });
                            }
                            catch (Java.IO.IOException e)
                            {
                                // This catch only covers starting the task. Errors inside the
                                // posted callback go to the inner catch and then to
                                // ExceptionHandling.
                                e.PrintStackTrace();
                            }
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Does nothing when no article is loaded, so the name label keeps its previous text.
        /// </summary>
        protected override void SetArticleName()
        {
            if (resultDetail.Article != null) ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
        }

        /// <summary>
        /// Sets up fixed label line counts and input types, opens the article step in the default
        /// input mode, starts the background status fetch, and creates an empty TransferSlipDetail
        /// for the first line.
        /// </summary>
        protected override void ActivityInit()
        {
            base.ActivityInit();
            ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);
            ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
            ArticleUnitLabel.SetMinLines(1);
            ArticleUnitLabel.SetMaxLines(1);
            ArticleImage.Visibility = ViewStates.Gone;
            Lot1Edit.InputType = InputTypes.ClassText;
            Lot2Edit.InputType = InputTypes.ClassText;
            LocationEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;


            try
            {
                articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleKeyCode;
                ArticleInputActivation();

                // Runs the fetch off the UI thread. A failure is marshalled back with
                // RunOnUiThread and shown with closePage true, which closes the screen.
                Task.Run(() =>
                {
                    try
                    {
                        stockStatusAllObjectList = ZSAPIAccess.StockStatus_GetList(helper.LoginStatus, false);
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() => ExceptionHandling(ex, true));
                    }
                });
                resultDetail = new TransferSlipDetail();
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// Inflates the layout and binds every view field, hooks the handlers, and then hides
        /// unused lot rows through DispLabel. Every other method in the screen relies on these
        /// fields being bound first.
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.LocationMove);

            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);
            CounterLabel =  FindViewById<TextView>(Resource.Id.CounterLabel);
            ArticleTitleLabel =	FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
            ArticleEdit =  FindViewById<EditText>(Resource.Id.ArticleEdit);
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
            LocationTitleLabel =	FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            LocationEdit =  FindViewById<EditText>(Resource.Id.LocationEdit);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);
            DestLocationTitleLabel =	FindViewById<TextView>(Resource.Id.DestLocationTitleLabel);
            DestLocationEdit =  FindViewById<EditText>(Resource.Id.DestLocationEdit);
            DestLocationDispLabel =  FindViewById<TextView>(Resource.Id.DestLocationDispLabel);
            StockStatusTitleLabel = FindViewById<TextView>(Resource.Id.StockStatusTitleLabel);
            StockStatusSpinner = FindViewById<EditText>(Resource.Id.StockStatusSpinner);
            StockStatusDispLabel = FindViewById<TextView>(Resource.Id.StockStatusDispLabel);
            StockStatusChangeButton = FindViewById<ImageButton>(Resource.Id.StockStatusChange);
            QuantityTitleLabel =	FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
            QuantityEdit =  FindViewById<EditText>(Resource.Id.QuantityEdit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);
            StockMinusLabel = FindViewById<TextView>(Resource.Id.StockMinusLabel);
            ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
            Lot1ScanButton = FindViewById<ImageButton>(Resource.Id.Lot1ScanButton);
            Lot2ScanButton = FindViewById<ImageButton>(Resource.Id.Lot2ScanButton);
            LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanButton);
            DestLocationScanButton = FindViewById<ImageButton>(Resource.Id.DestLocationScanButton);
            QuantityScanButton = FindViewById<ImageButton>(Resource.Id.QuantityScanButton);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            StdLocationImageView = FindViewById<ImageView>(Resource.Id.StdLocationImageView);
            StdLocationTextView = FindViewById<TextView>(Resource.Id.StdLocationTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);
            SkipTextView2 = FindViewById<TextView>(Resource.Id.SkipTextView2);
            AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);

            // Only one of the code label and the dummy label stays in the layout, depending on
            // DisplayArticleCode. EnableControls later switches their visibility per step.
            if (!helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
            }

            SetEventHandler();

            // フッターメニューのタップ時の背景色を変更させる
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(
                SwitchImageView,
                SwitchTextView,
                2);
            SetFooterMenuBackColor(
                StdLocationImageView,
                StdLocationTextView,
                3);
            SetFooterMenuBackColor(
                SkipImageView,
                SkipTextView,
                4);

            if (DeviceHasHardwareKeyboard)
            {
                // The hidden SkipTextView2 receives ENT only on hardware-keyboard devices. ENT
                // acts as Continue only in the StockQuantityCheck step, and other key events are
                // marked unhandled so they keep their default behaviour.
                SkipTextView2.EditorAction += delegate(object s, TextView.EditorActionEventArgs e)
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.StockQuantityCheck) SkipButton_Clicked(s, e);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            DispLabel();
        }

        private void SetEventHandler()
        {
            // All six input edits share one pair of handlers, so every edit reports into
            // ActivityStatusUpdate in the same way.
            int[] ArticleEditTextIds = new int[]
            {
                Resource.Id.ArticleEdit,
                Resource.Id.Lot1Edit,
                Resource.Id.Lot2Edit,
                Resource.Id.LocationEdit,
                Resource.Id.DestLocationEdit,
                Resource.Id.QuantityEdit
            };

            foreach (int id in ArticleEditTextIds)
            {
                FindViewById<EditText>(id).TextChanged += delegate
                {
                    // isActivityStatusUpdate is true while ActivityStatusUpdate is running. Text
                    // changes made by the step methods themselves, such as clearing fields,
                    // therefore do not re-enter the dispatcher.
                    if (isActivityStatusUpdate) return;

                    ActivityStatusUpdate(EL_TEXT_CHANGE);
                };

                FindViewById<EditText>(id).EditorAction += delegate (object sender, TextView.EditorActionEventArgs e) {

                    // Done, Next or an ENT key counts as completing the field. Any other action is
                    // marked unhandled and reaches the view normally.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Done ||
                        e.ActionId == Android.Views.InputMethods.ImeAction.Next ||
                        BhtKey.IsENTKeyEvent(e.Event)) 
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }

                    // The auto-logout timer is refreshed on every editor action, including actions
                    // this handler ignores.
                    this.updateAutoLogoutTimer(sender, e);


                };
            }

            // Every scan button goes to the overridden ScanButton_Clicked, which hides the
            // keyboard before handing over to the base implementation.
            ArticleScanButton.Click += new EventHandler(ScanButton_Clicked);
            Lot1ScanButton.Click += new EventHandler(ScanButton_Clicked);
            Lot2ScanButton.Click += new EventHandler(ScanButton_Clicked);
            LocationScanButton.Click += new EventHandler(ScanButton_Clicked);
            DestLocationScanButton.Click += new EventHandler(ScanButton_Clicked);
            QuantityScanButton.Click += new EventHandler(ScanButton_Clicked);
            StockStatusChangeButton.Click += new EventHandler(StockStatusChangeButton_Clicked);
            StockStatusSpinner.Click += new EventHandler(StockStatus_ShowList);

            // Both the icon and the caption of each footer item are clickable. OnKeyDown maps
            // F1–F4 onto the icons.
            BackImageView.Click += new EventHandler(BackButton_Clicked);
            BackTextView.Click += new EventHandler(BackButton_Clicked);
            SwitchImageView.Click += new EventHandler(SwitchButton_Clicked);
            SwitchTextView.Click += new EventHandler(SwitchButton_Clicked);
            StdLocationImageView.Click += new EventHandler(StdLocationButton_Clicked);
            StdLocationTextView.Click += new EventHandler(StdLocationButton_Clicked);
            SkipImageView.Click += new EventHandler(SkipButton_Clicked);
            SkipTextView.Click += new EventHandler(SkipButton_Clicked);
            // Touching the header scroll area hides the keyboard opened for the article edit.
            HeaderScrollView.Touch += new EventHandler<View.TouchEventArgs>(HeaderScrollView_Touch);
        }

        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // 品目エディットテキストに入力フォーカスがある場合、キーボードを隠す
            HideKeyboard(ArticleEdit);
        }

        /// <summary>
        /// 品目入力の処理
        /// </summary>
        /// <param name="inputData">入力データ</param>
        private async void ArticleInputProcess(string inputData, string bartype)
        {
            // Empty input throws, and the local catch clears the article and refocuses the edit,
            // as it does for any failure before the lookup callback runs. The method is async
            // void, so errors in this method are only seen by this catch.
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    throw new Exception("品目を入力して下さい");
                }
                // The confirmation beep is played only for typed input, not for scans.
                if(!scanned) Droid.Services.DeviceService.Instance.BeepOK();

                // The callback receives false when the lookup fails; the article area is then
                // cleared and the edit refocused. On success, TransitionKeyCodeInput can end the
                // flow before any display or step change.
                await ArticleInputAsync(inputData, articleInputMode, bartype, (result) =>
                {
                    if (result == false) 
                    {
                        ArticleDispClear();
                        ArticleEdit.RequestFocus();
                        return;
                    }

                    if (!TransitionKeyCodeInput())
                    {
                        if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                        {

                            string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                            {
                                ArticleNameLabel.SetMinLines(4);
                                ArticleNameLabel.SetMaxLines(4);
                                ArticleImage.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                ArticleImage.Visibility = ViewStates.Gone;
                                ArticleImage.SetImageDrawable(null);
                            }
                            // ArticleCodeInputSearch decides which value goes into the edit and
                            // which into the code label. DispArticle uses the same rule.
                            if (helper.SystemSettings.ArticleCodeInputSearch)
                            {
                                // 入力と画面表示が異なる場合がある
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
                            if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                            {
                                SetArticleImage(ArticleImage, imageURL);
                            }
                            else
                            {
                                SetArticleName();
                            }

                            // A quantity carried by a label-quantity barcode becomes only a
                            // prefill. It is stored as text and resultDetail.Quantity is reset, so
                            // nothing is committed. For example, a barcode carrying 12 leaves
                            // labelPackageQuantityString as "12" and Quantity as 0, and
                            // DispQuantity later shows "12" if no higher-priority value exists.
                            if (CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
                            {
                                labelPackageQuantityString = resultDetail.Quantity.ToStringHT();
                                resultDetail.Quantity = 0;
                            }

                            // The next step is chosen the same way as after an article selection:
                            // QR or GS1 goes straight to the stock search; otherwise the first lot
                            // step in use opens, or the search runs when no lot is used.
                            if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                            {
                                Lot1Edit.Text = resultDetail.Lot;
                                Lot2Edit.Text = resultDetail.Lot2;
                                SearchStock();
                            }
                            else if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot1InputActivation();
                            }
                            else if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                            {
                                Lot2InputActivation();
                            }
                            else
                            {
                                SearchStock();
                            }
                        }
                    }
                    // Re-enables event processing that ArticleInputOperation switched off with
                    // isEnabledNextEvent(false) before calling this method.
                    isEnabledNextEvent(true);
                });
            }
            catch (Exception ex)
            {
                // Any failure leaves no half-loaded article behind and puts focus back on the
                // article edit.
                ArticleDispClear();
                ArticleEdit.RequestFocus();
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Lot1Input calls back with lot 1, lot 2 and whether the input was GS1. A GS1 input fills
        /// lot 2 as well and moves any carried quantity into labelPackageQuantityStringLotInput.
        /// afterInput receives the GS1 flag so the caller can skip the lot 2 step. The second
        /// callback handles rejection by clearing and refocusing the edit.
        /// </summary>
        private void Lot1InputProcess(string inputData, string bartype, Action<bool> afterInput)
        {
            try
            {
                Lot1Input(inputData, bartype, (lot1, lot2, isGS1Input) =>
                {
                    if(!scanned) Droid.Services.DeviceService.Instance.BeepOK();
                    Lot1DispLabel.Text = Lot1Edit.Text = resultDetail.Lot = lot1;

                    if (isGS1Input)
                    {
                        Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot2;
                        if (resultDetail.Quantity != 0)
                        {
                            labelPackageQuantityStringLotInput = resultDetail.Quantity.ToStringHT();
                            resultDetail.Quantity = 0;
                        }
                    }
                    afterInput(isGS1Input);
                }, () => {
                    Lot1Edit.Text = "";
                    Lot1Edit.RequestFocus();
                });
            }
            catch (Exception ex)
            {
                Lot1Edit.Text = "";
                Lot1Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// Stores lot 2 in the edit, the display label and resultDetail, then continues through
        /// afterInput. An exception clears and refocuses the edit before it is rethrown to the
        /// caller's handler.
        /// </summary>
        private void Lot2InputProcess(string inputData, string bartype, Action afterInput)
        {
            try
            {
                Lot2Input(inputData, bartype, (lot) =>
                {
                    if (!scanned) Droid.Services.DeviceService.Instance.BeepOK();
                    Lot2DispLabel.Text = Lot2Edit.Text = resultDetail.Lot2 = lot;
                    afterInput();
                });
            }
            catch (Exception ex)
            {
                Lot2Edit.Text = "";
                Lot2Edit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// Stores the validated source location code. If LocationInput throws, the exception
        /// reaches LocationInputOperation, so the destination activation that follows the call is
        /// skipped and the user stays on the source step.
        /// </summary>
        private void LocationInputProcess(string inputData, string bartype)
        {
            try
            {
                LocationInput(inputData, bartype, (location) =>
                {
                    if (!scanned) Droid.Services.DeviceService.Instance.BeepOK();
                    LocationDispLabel.Text = LocationEdit.Text = resultDetail.Location.Code.CodeValue = location.Code.CodeValue;
                });
            }
            catch (Exception ex)
            {
                LocationEdit.Text = "";
                LocationEdit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// The destination is compared with the source already stored in resultDetail. For example,
        /// source A-01 and destination A-01 throw ERR_MOVE_LOCATION_ARE_SAME. The catch recognises
        /// that code by its message, sends the user back to source input, and rethrows so the error
        /// is shown.
        /// </summary>
        private void LocationDestinationInputProcess(string inputData, string bartype)
        {
            try
            {
                LocationInput(inputData , bartype, (location) => 
                {
                    if (resultDetail.Location.Code.CodeValue == location.Code.CodeValue)
                        throw new Exception(ErrInfo.ErrCode.ERR_MOVE_LOCATION_ARE_SAME.ToString());
                    if(!scanned) Droid.Services.DeviceService.Instance.BeepOK();
                    DestLocationDispLabel.Text = DestLocationEdit.Text = ((TransferSlipDetail)resultDetail).ChangedLocation.Code.CodeValue = location.Code.CodeValue;
                });
            }
            catch (Exception ex)
            {
                DestLocationEdit.Text = "";
                if (ex.Message == ErrInfo.ErrCode.ERR_MOVE_LOCATION_ARE_SAME.ToString())
                    LocationInputActivation();
                else
                    DestLocationEdit.RequestFocus();
                throw ex;
            }
        }

        /// <summary>
        /// Indexes into stockStatusList, so the index must be within that list; a bad index is
        /// caught and shown. Dispatching EL_INPUT_COMP while on the status step moves on to source
        /// location input.
        /// </summary>
        protected override void StockStatusPicker_Completed(int stockStatusIndex)
        {
            try
            {
                StockStatusSpinner.Text = stockStatusList[stockStatusIndex].Name;
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[stockStatusIndex].Code.CodeValue;
                ActivityStatusUpdate(EL_INPUT_COMP);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Empty input only beeps NG and stays on the quantity step. inQty keeps 0 if QuantityInput
        /// does not call back. The parsed quantity is stored before CommonFunc.CheckStockMinus
        /// reads resultDetail.
        /// </summary>
        private void QuantityInputProcess(string inputData, string bartype)
        {
            bool error = false;
            try
            {
                if (string.IsNullOrEmpty(inputData))
                {
                    Droid.Services.DeviceService.Instance.BeepNG();
                    return;
                }
                Quantity inQty = 0;

                QuantityInput(inputData, bartype, (qty) =>
                {
                    inQty = qty;
                });

                QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();
                resultDetail.Quantity = inQty;


                // When the check returns true, the line is not posted yet. The keyboard is hidden
                // and the screen waits in StockQuantityCheck for Continue, which posts the line
                // through AddDetail.
                if (CommonFunc.CheckStockMinus(helper.LoginStatus, resultDetail, helper.SystemSettings))
                {
                    if(!scanned) Droid.Services.DeviceService.Instance.BeepOK();
                    if (this.CurrentFocus != null)
                    {
                        var imm = (Android.Views.InputMethods.InputMethodManager)this.GetSystemService(Android.Content.Context.InputMethodService);
                        imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                    }
                    StockQuantityCheckActivation();
                }
                else
                {
                    AddDetail();
                }

            }
            catch (Exception ex)
            {
                if (!error) QuantitySetFocus(QuantityEdit);
                throw ex;
            }
        }

        /// <summary>
        /// Posts the current line as one detail of an ArticleToArticle slip. The quantity is parsed
        /// again from QuantityEdit, so the posted value is whatever the box holds when the user
        /// confirms.
        /// </summary>
        private void AddDetail()
        {

            try
            {
                TransferSlipDetail d = resultDetail as TransferSlipDetail;
                Quantity inQty = 0;

                QuantityInput(QuantityEdit.Text, "", (qty) =>
                {
                    inQty = qty;
                });

                d.Quantity = inQty;
                // A fresh initial slip is requested for every line. On the first line the token is
                // taken from the slip's RegistToken; on later lines RegistToken is overwritten
                // with subscription ID, account ID and the stored token, so every line joins the
                // same batch.
                TransferSlip slip = ZSAPIAccess.Transfer_GetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
                slip.SlipType = TransferSlipType.ArticleToArticle;
                
                if (!string.IsNullOrEmpty(token))
                {
                    String WorkerID = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
                    slip.RegistToken = WorkerID;
                }
                else
                {
                    // Takes the third '&'-separated field; for a RegistToken of "S1&U1&T9" the
                    // stored token becomes "T9".
                    string[] st = slip.RegistToken.Split('&');
                    token = st[2];
                }

                // DetailNo
                d.DetailNo = count + 1;

                // DetailNo is count + 1, and count grows only after the post succeeds. With count
                // 2 the detail is numbered 3 and count becomes 3; a failed post leaves count and
                // the numbering unchanged.
                ZSAPIAccess.Transfer_ResultAddDetail_Mobile(helper.LoginStatus, slip, d);
                count++;


                // カウンター
                Int32 countDispVal = Math.Min(count, 999);
                // The counter shows at most 999 in three digits: count 7 shows "007", and count
                // 1234 shows "999".
                CounterLabel.Text = countDispVal.ToString("000");

                //移動先ロケを設定
                Location location = d.Location.Clone() as Location;
                // The locations are cloned before resultDetail is replaced. Under ContinuedEntry
                // their codes are kept in the two default fields, which the location steps reuse
                // for the next line.
                Location destLocation = d.ChangedLocation.Clone() as Location;

                resultDetail = new TransferSlipDetail();
                if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                {
                    d.Location = location;
                    d.ChangedLocation = destLocation;
                    locationCodeDefault = location.Code.CodeValue;
                    destLocationCodeDefault = destLocation.Code.CodeValue;
                }
                // Clears every field for the next line. ArticleDispClear also drops all three
                // quantity prefill strings.
                ArticleDispClear();
                Lot1Edit.Text = "";
                Lot2Edit.Text = "";
                StockStatusSpinner.Text = "";
                LocationEdit.Text = "";
                DestLocationEdit.Text = "";
                QuantityEdit.Text = "";
                isEnabledNextEvent(true);

                Droid.Services.DeviceService.Instance.BeepLineEntry();

                // EL_REGIST reaches the handler of the step the screen is still in, QuantityInput
                // or StockQuantityCheck. Both handlers map it to ArticleInputActivation.
                ActivityStatusUpdate(EL_REGIST);
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// Hides the keyboard first so it does not stay over the scan UI started by the base
        /// handler.
        /// </summary>
        protected override void ScanButton_Clicked(object sender, EventArgs e)
        {
            HideKeyboard(ArticleEdit);
            base.ScanButton_Clicked(sender, e);
        }

        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The second footer button changes meaning with the step: it cycles the input mode on
            // the article step, opens stock browsing on lot and location steps, opens the status
            // list on the status step, and opens quantity assist on the quantity step.
            // EnableControls sets the matching caption and icon.
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.Lot1Input
                     || activityStatus == ActivityStatus.Lot2Input
                     || activityStatus == ActivityStatus.LocationSourceInput
                     || activityStatus == ActivityStatus.LocationDestinationInput)
            {
                // 品目入力以外で [切替] ボタンをタップすると在庫一覧へ

                DeviceService.Instance.BeepOK();
                // Stock browsing runs in Select mode when a destination is being chosen and in
                // SelectIncludeQuantity mode otherwise. Warehouse and article go through the
                // shared DataStore, and the result is handled in OnActivityResult under
                // StockBrowse.
                Intent intent = new Intent(this, typeof(StockDetailActivity))
                    .PutExtra(Intent_Mode, activityStatus == ActivityStatus.LocationDestinationInput ? (int)StockDetailActivity.Mode.Select : (int)StockDetailActivity.Mode.SelectIncludeQuantity);
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Warehouse"] = helper.LoginStatus.Warehouse;
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Article"] = resultDetail.Article;
                StartActivityForResult(intent, (int) RequestCode.StockBrowse);
                OverridePendingTransition(0, 0);
            }
            else if (activityStatus == ActivityStatus.StockStatusInput)
            {
                StockStatus_ShowList(sender, e);
            }
            else if (activityStatus == ActivityStatus.QuantityInput)
            {
                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        /// <summary>
        /// EL_ASSIST opens the date picker on lot steps and applies the article's standard location
        /// on location steps. EnableControls shows the button only when one of these applies.
        /// </summary>
        private void StdLocationButton_Clicked(object sender, EventArgs e)
        {
            if (activityStatus == ActivityStatus.Lot1Input
                || activityStatus == ActivityStatus.Lot2Input
                || activityStatus == ActivityStatus.LocationSourceInput
                || activityStatus == ActivityStatus.LocationDestinationInput)
            {
                // ロット1,ロット2, 移動元,移動先で [推奨ロケ] ボタンをタップしたらロケ完了をキック

                ActivityStatusUpdate(EL_ASSIST);
            }
        }

        private void BackButton_Clicked(object sender, EventArgs e)
        {
            ActivityStatusUpdate(EL_BACK);
        }

        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // Skip becomes Register on the article step and Continue on the stock-check step,
            // matching the captions EnableControls sets.
            string el = EL_SKIP;
            if (activityStatus == ActivityStatus.ArticleInput)
            {
                // 品目入力で[登録]
                el = EL_REGIST;
            }
            else if (activityStatus == ActivityStatus.StockQuantityCheck)
            {
                // 在庫数量確認画面で[続行]
                el = EL_INPUT_COMP;
            }
            ActivityStatusUpdate(el);
        }

        #region 各画面処理
        /// <summary>
        /// Central dispatcher for all input elements. The flag set here suppresses TextChanged
        /// re-entry until the finally block clears it, even when a handler throws.
        /// </summary>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // A nested call, such as AddDetail dispatching EL_REGIST, sets the flag to false
                // in its own finally block before the outer call finishes.
                isActivityStatusUpdate = true;

                switch (activityStatus)
                {
                    case ActivityStatus.ArticleInput:   // 品目入力
                        ArticleInputOperation(element);
                        break;

                    case ActivityStatus.Lot1Input:   // ロット１入力
                        Lot1InputOperation(element);
                        break;

                    case ActivityStatus.Lot2Input:   // ロット２入力
                        Lot2InputOperation(element);
                        break;

                    case ActivityStatus.LocationSourceInput:  // 移動元ロケ入力
                        LocationInputOperation(element);
                        break;

                    case ActivityStatus.LocationDestinationInput:  // 移動先ロケ入力
                        LocationDestinationInputOperation(element);
                        break;

                    case ActivityStatus.StockStatusInput:   // 状態入力
                        StockStatusInputOperation(element);
                        break;

                    case ActivityStatus.QuantityInput:  // 数量入力
                        QuantityInputOperation(element);
                        break;

                    case ActivityStatus.StockQuantityCheck: // 在庫数量チェック
                        StockQuantityCheckOperation(element);
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        // 品目入力
        private void ArticleInputOperation(String element)
        {
            // Handles the article step: toggles the scan button while typing, runs lookups for
            // scans and completions, cycles the input mode, registers, or leaves the screen.
            try
            {
                // 連打による多重処理の可能性があるため、要素がエンターの場合は制御開始。
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
                {
                    // Completion-type elements are dropped while isEnabledNextEvent(false) refuses
                    // them, so fast repeated presses start only one lookup.
                    if (!isEnabledNextEvent(false)) return;
                }

                switch (element)
                { 
                    case EL_TEXT_CHANGE:
                        // On devices with a hardware scanner the scan button stays hidden;
                        // otherwise it is shown only while the edit is empty.
                        if (DeviceHasScanner) break;
                        ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        ArticleInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:
                        ArticleInputProcess(ArticleEdit.Text ,"");
                        break;

                    case EL_INPUT_CHANGE:
                        // The mode is converted to the Maui enum to get the next mode and then
                        // converted back.
                        articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode).ToXamarin();
                        DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
                        ArticleInputActivation();
                        break;

                    case EL_REGIST:
                        // RegistHT commits all posted lines. If it throws, the beep and the return
                        // to the article step are skipped and the error is shown.
                        RegistHT();
                        DeviceService.Instance.BeepRegist();
                        ArticleInputActivation();
                        break;

                    case EL_BACK:
                        // With unregistered lines, Back asks for confirmation and stays on the
                        // article step. With none, it closes the screen.
                        if (count > 0)
                        {
                            ShowWarningDispose(ArticleInputActivation);
                        }
                        else
                        {
                            Finish();
                        }
                        break;
                }
            }

            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }


        // ロット１入力
        private void Lot1InputOperation(String element)
        {
            try
            {
                // 連打による多重処理の可能性があるため、要素がエンターの場合は制御開始。
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }

                // Picks the value to validate based on the element: the edit text for completion
                // or date assist, the scan data and barcode type for a scan, and an empty string
                // for SKIP. After lot 1, the lot 2 step opens only when lot 2 is used and GS1 did
                // not already fill it; otherwise the stock search runs.
                Action<string> commonProcess = (String el) => 
                {
                    String inputValue = "";
                    String barType = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputValue = Lot1Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputValue = scanData;
                        barType = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {   // スキップの場合はnullで処理をさせる。
                        Lot1Edit.Text = "";
                    }
                    Lot1InputProcess(inputValue, barType, (isGS1Input) =>
                    {
                        if (!isGS1Input && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot2InputActivation();
                        }
                        else
                        {
                            SearchStock();
                        }
                    });
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        Lot1ScanButton.Visibility = getVisibility(Lot1Edit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;

                    case EL_ASSIST:
                        Droid.Services.DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot1Edit);
                        // The date picker calls back later, outside this method's try block, so
                        // the callback needs its own catch.
                        LotDateSelect(Lot1Edit, helper.SystemSettings.DateFormatingLot1, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case EL_BACK:
                        // Going back from lot 1 drops the article as well and returns to the
                        // article step.
                        Lot1Edit.Text = "";
                        ArticleDispClear();
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        // ロット２入力
        private void Lot2InputOperation(String element)
        {
            // Handles the lot 2 step like lot 1, except that a completed lot 2 always leads
            // straight to the stock search.
            try
            {
                // 連打による多重処理の可能性があるため、要素がエンターの場合は制御開始。
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }

                Action<string> commonProcess = (String el) => 
                {
                    String inputValue = "";
                    String barType = "";
                    if (el == EL_INPUT_COMP || el == EL_ASSIST)
                    {
                        inputValue = Lot2Edit.Text;
                    }
                    else if (el == EL_INPUT_SCAN)
                    {
                        inputValue = scanData;
                        barType = barcordType;
                    }
                    else if (el == EL_SKIP)
                    {   // スキップの場合はnullで処理をさせる。
                        Lot2Edit.Text = "";
                    }
                    Lot2InputProcess(inputValue, barType, () =>
                    {
                        SearchStock();
                    });
                };

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        Lot2ScanButton.Visibility = getVisibility(Lot2Edit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                    case EL_INPUT_COMP:
                    case EL_SKIP:
                        commonProcess(element);
                        break;

                    case EL_ASSIST:
                        Droid.Services.DeviceService.Instance.BeepOK();
                        HideKeyboard(Lot2Edit);
                        LotDateSelect(Lot2Edit, helper.SystemSettings.DateFormatingLot2, () =>
                        {
                            try
                            {
                                commonProcess(element);
                            }
                            catch (Exception ex)
                            {
                                ExceptionHandling(ex, false);
                            }
                        });
                        break;

                    case EL_BACK:
                        Lot2Edit.Text = "";
                        // Back returns to lot 1 when lot 1 is used, clearing it; otherwise it
                        // drops the article and returns to the article step.
                        if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
                        {
                            Lot1Edit.Text = "";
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
            {
                ExceptionHandling(ex, false);
            }
        }

        // 状態入力
        private void StockStatusInputOperation(String element)
        {
            // 連打による多重処理の可能性があるため、SKIPの場合は制御開始。
            if (element == EL_SKIP && !isEnabledNextEvent(false)) return;

            // Handles the stock status step. Completion moves on to source location, SKIP takes
            // the first status in the list, and Back returns to whichever earlier step supplied
            // the lots.
            try
            {
                switch (element)
                {
                    case EL_INPUT_COMP:
                        LocationInputActivation();
                        break;

                    case EL_SKIP:
                        DeviceService.Instance.BeepOK();
                        // Choosing index 0 goes through StockStatusPicker_Completed. That call
                        // dispatches EL_INPUT_COMP, which on this step opens source location
                        // input.
                        StockStatusPicker_Completed(0);
                        break;

                    case EL_BACK:
                        // The selected status is cleared while isLoad is false, and isLoad is set
                        // back to true afterwards.
                        isLoad = false;
                        StockStatusSpinner.Text = "";
                        resultDetail.StockStatus.Code.CodeValue = "";
                        isLoad = true;
                        // Back target: the article step when the lots came from a QR or GS1
                        // article barcode; lot 2 when lot 1 was not an EAN128 no-lot barcode and
                        // lot 2 is used; lot 1 when it is used, clearing both lots; otherwise the
                        // article step.
                        if (CommonFunc.IsQRorGS1Input(ArticleBarType))
                        {
                            ArticleDispClear();
                            Lot1Edit.Text = "";
                            Lot2Edit.Text = "";
                            ArticleInputActivation();
                        }
                        else if (Lot1BarType != CommonFunc.BARCORD_TYPE_EAN128_LOTNONE && CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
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
            {
                ExceptionHandling(ex, false);
            }
        }

        // 移動元ロケ入力
        private void LocationInputOperation(String element)
        {
            // On each input path LocationInputProcess runs before the destination step opens. If
            // it throws, the step does not advance.
            try
            {
                // 連打による多重処理の可能性があるため、要素がエンターの場合は制御開始。
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }

                switch (element)
                { 
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        LocationInputProcess(scanData, barcordType);
                        LocationDestinationInputActivation();
                        break;

                    case EL_INPUT_COMP:
                        LocationInputProcess(LocationEdit.Text, "");
                        LocationDestinationInputActivation();
                        break;

                    case EL_ASSIST:
                        // The assist path validates the article's standard location as if it had
                        // been typed.
                        LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        LocationDestinationInputActivation();
                        break;

                    case EL_SKIP:
                        // SKIP reuses the last source location under ContinuedEntry; otherwise it
                        // submits an empty code, and LocationInput decides whether that is
                        // accepted.
                        if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry){
                            LocationEdit.Text = locationCodeDefault;
                        }else{
                            LocationEdit.Text = "";
                        }
                        LocationInputProcess(LocationEdit.Text, "");
                        LocationDestinationInputActivation();
                        break;

                    case EL_BACK:
                        // Going back re-enters the status step, which resets the status to the
                        // first entry of stockStatusList.
                        LocationEdit.Text = "";
                        StockStatusInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        // 移動先ロケ入力
        private void LocationDestinationInputOperation(String element)
        {
            // Handles the destination step the same way as the source step, with the same-location
            // rule applied inside LocationDestinationInputProcess.
            try
            {
                // 連打による多重処理の可能性があるため、要素がエンターの場合は制御開始。
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false)) return;
                }

                switch (element)
                { 
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        DestLocationScanButton.Visibility = getVisibility(DestLocationEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        // If the destination is rejected, for example because it equals the
                        // source, QuantityInputActivation is skipped because the process call has
                        // already thrown.
                        LocationDestinationInputProcess(scanData, barcordType);
                        QuantityInputActivation();
                        break;

                    case EL_INPUT_COMP:
                        LocationDestinationInputProcess(DestLocationEdit.Text, "");
                        QuantityInputActivation();
                        break;

                    case EL_ASSIST:
                        LocationDestinationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
                        QuantityInputActivation();
                        break;

                    case EL_SKIP:
                        // Under ContinuedEntry, SKIP reuses the last destination; otherwise it
                        // submits an empty code.
                        if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
                        {
                            DestLocationEdit.Text = destLocationCodeDefault;
                        }
                        else
                        {
                            DestLocationEdit.Text = "";
                        }
                        LocationDestinationInputProcess(DestLocationEdit.Text, "");
                        QuantityInputActivation();
                        break;

                    case EL_BACK:
                        // Back leads to LocationInputActivation, which refills the source edit
                        // with the remembered default or clears it.
                        DestLocationEdit.Text = "";
                        LocationInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        // 数量入力
        // 主な入力はリーダーのためソフトキーボードアクション未対応
        private void QuantityInputOperation(String element)
        {
            // Handles the quantity step. EL_ASSIST is also gated here because it opens a child
            // activity.
            try
            {
                // 連打による多重処理の可能性があるため、要素がエンターの場合は制御開始。
                if (element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
                {
                    if (!isEnabledNextEvent(false)) return;
                }

                switch (element)
                { 
                    case EL_TEXT_CHANGE:
                        if (DeviceHasScanner) break;
                        QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "");
                        break;

                    case EL_INPUT_SCAN:
                        QuantityInputProcess(scanData, barcordType);
                        break;

                    case EL_INPUT_COMP:
                        QuantityInputProcess(QuantityEdit.Text, "");
                        break;

                    case EL_ASSIST:
                        // Opens quantity assist with the article's packaged quantity. The returned
                        // total is applied in OnActivityResult under QuantityInput.
                        Intent i = new Intent(this, typeof(QuantityInputActivity));
                        i.PutExtra(Intent_PackagedQuantity, resultDetail.Article.PackagedQuantity.ToString());
                        StartActivityForResult(i, (int)RequestCode.QuantityInput);
                        OverridePendingTransition(0, 0);
                        break;

                    case EL_BACK:
                        // Going back clears both the box and the stored quantity before returning
                        // to destination input.
                        QuantityEdit.Text = "";
                        resultDetail.Quantity = 0;
                        LocationDestinationInputActivation();
                        break;

                    // Reached from AddDetail after a line is posted without the stock check.
                    case EL_REGIST:
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }

        // 在庫数量確認
        // 主な入力はリーダーのためソフトキーボードアクション未対応
        private void StockQuantityCheckOperation(String element)
        {
            // 連打による多重処理の可能性があるため、一部要素の場合は制御開始。
            if (element == EL_QUANTITY_ADD || element == EL_QUANTITY_OVERWRITE)
            {
                // Handles the confirmation step shown when CommonFunc.CheckStockMinus returned
                // true. Back returns to quantity input, and Continue posts the line.
                if (!isEnabledNextEvent(false)) return;
            }

            try
            {
                switch (element)
                { 
                    // Back sets the quantity step directly instead of calling
                    // QuantityInputActivation, so the box is not refilled by DispQuantity and
                    // stays empty.
                    case EL_BACK:
                        QuantityEdit.Text = "";
                        activityStatus = ActivityStatus.QuantityInput;
                        SetFocusAndHydeKeyboard(QuantityEdit);
                        EnableControls(activityStatus);
                        QuantityEdit.SetSelection(QuantityEdit.Text.Length);
                        break;

                    // Continue posts the line. AddDetail already dispatches EL_REGIST, which also
                    // returns to the article step, so the explicit activation that follows repeats
                    // it.
                    case EL_INPUT_COMP:
                        AddDetail();
                        ArticleInputActivation();
                        break;

                    case EL_REGIST:
                        ArticleInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, false);
            }
        }
        #endregion 各画面処理

        #region 画面遷移アクション
        // 品目入力
        private void ArticleInputActivation()
        {
            activityStatus = ActivityStatus.ArticleInput;

            // Focus moves to the article edit before EnableControls updates the rows.
            SetFocusAndHydeKeyboard(ArticleEdit);
            EnableControls(activityStatus);

            // Undoes the four-line name layout used when an article picture is shown.
            ArticleNameLabel.SetMinLines(2);
            ArticleNameLabel.SetMaxLines(2);

            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
        }

        // ロット１入力アクテイベーション
        private void Lot1InputActivation()
        {
            //  先にEnableControlsを実施すると手入力できない為
            labelPackageQuantityStringLotInput = "";
            // The lot-input quantity is cleared here so that a GS1 quantity from an earlier
            // attempt cannot prefill this line.
            activityStatus = ActivityStatus.Lot1Input;
            SetFocusAndHydeKeyboard(Lot1Edit);
            EnableControls(activityStatus);
        }

        // ロット２入力アクテイベーション
        private void Lot2InputActivation()
        {
            activityStatus = ActivityStatus.Lot2Input;
            SetFocusAndHydeKeyboard(Lot2Edit);
            EnableControls(activityStatus);
        }

        // 状態入力アクテイベーション
        private void StockStatusInputActivation()
        {
            // stockStatusList must hold at least one entry here. Every entry into this step
            // selects the first status again.
            activityStatus = ActivityStatus.StockStatusInput;
            resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
            StockStatusSpinner.Text = stockStatusList[0].Name;

            StockStatusSetFocus();
            EnableControls(activityStatus);
        }

        // 移動元ロケ入力アクテイベーション
        private void LocationInputActivation()
        {
            // The edit is refilled with the remembered source under ContinuedEntry or cleared, and
            // the cursor is put at the end so a scan or typing appends.
            if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                LocationEdit.Text = locationCodeDefault;
            }else{
                LocationEdit.Text = "";
            }

            activityStatus = ActivityStatus.LocationSourceInput;
            SetFocusAndHydeKeyboard(LocationEdit);
            LocationEdit.SetSelection(LocationEdit.Text.Length);
            EnableControls(activityStatus);
        }

        // 移動先ロケ入力アクテイベーション
        private void LocationDestinationInputActivation()
        {
            // Same prefill rule as the source step, using destLocationCodeDefault.
            if (helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
            {
                DestLocationEdit.Text = destLocationCodeDefault;
            }
            else
            {
                DestLocationEdit.Text = "";
            }

            activityStatus = ActivityStatus.LocationDestinationInput;
            SetFocusAndHydeKeyboard(DestLocationEdit);
            DestLocationEdit.SetSelection(DestLocationEdit.Text.Length);
            EnableControls(activityStatus);
        }

        // 数量入力アクテイベーション
        private void QuantityInputActivation()
        {
            // 状態が未入力の場合は、先頭の状態を設定。
            if (resultDetail.StockStatus.Code.CodeValue == "")
            {
                // A line that never chose a status gets code "00" and the name of the first list
                // entry before the quantity is entered.
                resultDetail.StockStatus.Code.CodeValue = "00";
                StockStatusSpinner.Text = stockStatusList[0].Name;
            }

            // The quantity box is prefilled by DispQuantity and fully selected, so a new entry
            // replaces the suggestion.
            DispQuantity();
            activityStatus = ActivityStatus.QuantityInput;
            QuantitySetFocus(QuantityEdit);
            EnableControls(activityStatus);
            QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
        }

        // 在庫数量チェック
        private void StockQuantityCheckActivation()
        {
            // The edit focus is not moved. The scroll is posted so it runs after the layout
            // change, and on hardware-keyboard devices focus goes to SkipTextView2 so ENT triggers
            // Continue.
            activityStatus = ActivityStatus.StockQuantityCheck;
            EnableControls(activityStatus);

            // 画面下端までスクロールさせる
            HeaderScrollView.Post(() =>
            {
                HeaderScrollView.FullScroll(FocusSearchDirection.Down);
                if (DeviceHasHardwareKeyboard)
                {
                    SkipTextView2.RequestFocusFromTouch();
                }
            });
        }
        #endregion 画面遷移アクション

        /// <summary>
        /// Stores the scan and its barcode type in the shared fields read by the step handlers,
        /// then lets the current step process them as EL_INPUT_SCAN.
        /// </summary>
        protected  override void AfterScan(string inputData, string barType = "")
        {
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// インスタンスの保存
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            // The status list is flattened into two parallel string lists, codes and names. The
            // article is saved only as its key code, and only when one is loaded. The quantity is
            // saved from its display label, not from the edit.
            base.SaveInstanceState(savedInstanceState);

            // 状態
            stockStatusCodeList = new List<string>();
            stockStatusNameList = new List<string>();
            foreach (StockStatus stockStatus in stockStatusList)
            {
                stockStatusCodeList.Add(stockStatus.Code.CodeValue);
                stockStatusNameList.Add(stockStatus.Name);
            }
            savedInstanceState.PutStringArrayList(STATE_StockStatusCodeList, stockStatusCodeList);
            savedInstanceState.PutStringArrayList(STATE_StockStatusNameList, stockStatusNameList);

            // 品目
            if (resultDetail.Article != null)
            {
                savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
            }

            // その他Text
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
            savedInstanceState.PutString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            savedInstanceState.PutString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);
            savedInstanceState.PutString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            savedInstanceState.PutString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            savedInstanceState.PutString(STATE_StockQuantityString, stockQuantityString);
            savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
            savedInstanceState.PutInt(STATE_Count, count);
            savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);
            savedInstanceState.PutString(STATE_Token, token);
            savedInstanceState.PutString(STATE_DestLocationCodeDefault, destLocationCodeDefault);
            savedInstanceState.PutString(STATE_DestLocationDispLabel, DestLocationDispLabel.Text);
        }

        /// <summary>
        /// インスタンスの復元
        /// </summary>
        /// <param name="savedInstanceState"></param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // 状態
            stockStatusList = new List<StockStatus>();
            // The code and name lists must be the same length, because entry i of each is paired
            // back into one StockStatus below.
            stockStatusCodeList = savedInstanceState.GetStringArrayList(STATE_StockStatusCodeList).ToList();
            stockStatusNameList = savedInstanceState.GetStringArrayList(STATE_StockStatusNameList).ToList();

            // その他
            ActivityStatus tmpActivityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            String tmpArticleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

            // resultDetail may not exist yet when the state is restored, so a new detail is
            // created before any field is written.
            resultDetail = resultDetail ?? new TransferSlipDetail();
            // Each value falls back to the current label text when the bundle has no entry for it.
            resultDetail.Lot = Lot1Edit.Text = savedInstanceState.GetString(STATE_Lot1DispLabel, Lot1DispLabel.Text);
            resultDetail.Lot2 = Lot2Edit.Text = savedInstanceState.GetString(STATE_Lot2DispLabel, Lot2DispLabel.Text);
            resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
            StockStatusSpinner.Text = savedInstanceState.GetString(STATE_StockStatusDispLabel, StockStatusDispLabel.Text);
            resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
            ((TransferSlipDetail) resultDetail).ChangedLocation.Code.CodeValue = DestLocationEdit.Text = savedInstanceState.GetString(STATE_DestLocationDispLabel, DestLocationDispLabel.Text);
            labelPackageQuantityString = savedInstanceState.GetString(STATE_LabelPackageQuantity, labelPackageQuantityString);
            labelPackageQuantityStringLotInput = savedInstanceState.GetString(STATE_LabelPackageQuantityLotInput, labelPackageQuantityStringLotInput);
            stockQuantityString = savedInstanceState.GetString(STATE_StockQuantityString, stockQuantityString);
            count = savedInstanceState.GetInt(STATE_Count, count);
            locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);
            destLocationCodeDefault = savedInstanceState.GetString(STATE_DestLocationCodeDefault, destLocationCodeDefault);
            token = savedInstanceState.GetString(STATE_Token, token);

            if (stockStatusCodeList.Count > 0)
            {
                for (int i = 0; i < stockStatusCodeList.Count; i++)
                {
                    StockStatus stockStatus = new StockStatus();
                    stockStatus.Code.CodeValue = stockStatusCodeList[i];
                    stockStatus.Name = stockStatusNameList[i];
                    stockStatusList.Add(stockStatus);
                }
            }

            // カウンター
            Int32 countDispVal = Math.Min(count, 999);
            CounterLabel.Text = countDispVal.ToString("000");

            // The article is reloaded from its key code only when the saved step is past article
            // input. The display is then rebuilt with the same picture and attention-message rules
            // used after a selection.
            if (tmpActivityStatus != ActivityStatus.ArticleInput)
            {
                SetArticleSelectFix(tmpArticleKeycode);
                DispArticle();
                if (resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
                {
                    string imageURL = CommonFunc.GetArticleImageURL(resultDetail.Article);
                    if (helper.SystemSettings.SearchConditionShowPicture && imageURL != "")
                    {
                        ArticleNameLabel.SetMinLines(4);
                        ArticleNameLabel.SetMaxLines(4);
                        ArticleImage.Visibility = ViewStates.Visible;
                        SetArticleImage(ArticleImage, imageURL);
                    }
                    else
                    {
                        ArticleImage.Visibility = ViewStates.Gone;
                        ArticleImage.SetImageDrawable(null);
                        SetArticleName();
                    }
                    if (helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
                    {
                        AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", System.Environment.NewLine);
                        AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
                    }
                }
            }

            // Resumes by calling the step's normal activation. Activations apply their own
            // defaults: the location steps refill their edit from the remembered default or clear
            // it, and the status step selects the first status again.
            switch (tmpActivityStatus)
            {
                case ActivityStatus.ArticleInput:
                    ArticleInputActivation();
                    break;

                case ActivityStatus.Lot1Input:   // ロット１入力
                    Lot1InputActivation();
                    break;

                case ActivityStatus.Lot2Input:   // ロット２入力
                    Lot2InputActivation();
                    break;

                case ActivityStatus.LocationSourceInput:  // 移動元ロケ入力
                    LocationInputActivation();
                    break;

                case ActivityStatus.LocationDestinationInput:  // 移動先ロケ入力
                    LocationDestinationInputActivation();
                    break;

                case ActivityStatus.StockStatusInput:   // 状態入力
                    StockStatusInputActivation();
                    break;

                case ActivityStatus.QuantityInput:  // 数量入力
                    QuantityInputActivation();
                    break;

                // The stock-check step is rebuilt in three moves: the quantity step is activated,
                // the saved quantity is put back into the box, and the check step is entered on
                // top of it.
                case ActivityStatus.StockQuantityCheck: // 在庫数量チェック
                    QuantityInputActivation();
                    QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);
                    StockQuantityCheckActivation();
                    break;
                default:
                    break;
            }
        }

        // 画面が落ちた場合の例外処理
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {

            // Resolves the text to show. GetErrorMessage is tried first; otherwise the inner
            // exception's message is preferred to the outer one.
            string caption = "エラー";
            string errMessage = "";
            if(!GetErrorMessage(ex, ref caption, ref errMessage)) {
                errMessage =  (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo err = new ErrInfo();
            // Messages that are ErrInfo code names, such as ERR_MOVE_LOCATION_ARE_SAME thrown by
            // this screen, are replaced with the message ErrInfo provides for that code.
            ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);
            if (errCode != ErrInfo.ErrCode.None)
            {
                errMessage = err.Message(errCode);
            }

            ShowErrorMessage(caption, errMessage, () => {
                // After the dialog is closed, the two session-conflict messages end this screen
                // and open the logout screen. Any other error closes the screen only when
                // closePage is true.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    Finish();
                    Intent intent = new Intent(this, typeof(MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login.LogoutActivity));
                    StartActivity(intent);
                }
                else
                {
                    if (closePage) Finish();
                }
            });
        }

        // 確定処理
        protected override void RegistHT()
        {
            string registToken = helper.LoginStatus.Subscription.ID + "&" + helper.LoginStatus.Account.ID.CodeValue + "&" + token;
            // Commits all lines posted under the batch key of subscription ID, account ID and
            // token. If this call throws, none of the resets below run and the counter still shows
            // the unregistered lines.
            ZSAPIAccess.Transfer_ResultAdd_Mobile(helper.LoginStatus, registToken);

            // 結果
            resultDetail = new TransferSlipDetail();
            // Resets the line state, token, remembered locations and counter, so the next
            // AddDetail starts a new batch with DetailNo 1 and the label reads "000".
            token = "";
            locationCodeDefault = "";
            destLocationCodeDefault = "";

            // カウンター
            count = 0;
            CounterLabel.Text = count.ToString("000");

            // 品目情報クリア
            ArticleDispClear();
            articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleKeyCode;
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1–F4 click the footer icons, but only while those icons are visible, and the key is
            // then reported as handled. Other keys go to the base class.
            switch (keyCode)
            {
                // 戻る
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible) BackImageView.PerformClick();
                    break;
                // 切替
                case Keycode.F2:
                    if(SwitchImageView.Visibility == ViewStates.Visible) SwitchImageView.PerformClick();
                    break;
                // 推奨ロケ
                case Keycode.F3:
                    if (StdLocationImageView.Visibility == ViewStates.Visible) StdLocationImageView.PerformClick();
                    break;
                // SKIP
                case Keycode.F4:
                    if (SkipImageView.Visibility == ViewStates.Visible) SkipImageView.PerformClick();
                    break;
                // Only keys not mapped to a footer item reach the base handler.
                default:   
                    return base.OnKeyDown(keyCode, e);
            }
            return true;
        }


        #region common Func
        /// <summary>
        /// ラベルの初期化
        /// </summary>
        private void DispLabel()
        {
            // Sets the row titles from ItemName and removes the whole lot row when that lot is not
            // used. EnableControls only toggles lot rows that are in use, so these rows stay
            // hidden.
            ArticleTitleLabel.Text = ItemName.Instance[Items.Article];
            Lot1TitleLabel.Text = ItemName.Instance[Items.Lot];
            Lot2TitleLabel.Text = ItemName.Instance[Items.Lot2];
            if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot1TitleLabel.Visibility =
                    Lot1DispLabel.Visibility =
                        Lot1Edit.Visibility =
                            Lot1ScanButton.Visibility = ViewStates.Gone;
            }

            if (!CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                Lot2TitleLabel.Visibility =
                    Lot2DispLabel.Visibility =
                        Lot2Edit.Visibility =
                            Lot2ScanButton.Visibility = ViewStates.Gone;
            }
        }

        // 品目入力に使用するインスタンスを初期化
        private void DispArticle()
        {
            // Requires resultDetail.Article to be set. ArticleCodeInputSearch decides whether the
            // edit shows GetArticleCode() or the barcode, and the code label shows the other
            // value.
            if (helper.SystemSettings.ArticleCodeInputSearch)
            {
                // 入力と画面表示が異なる場合がある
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

        // 品目入力インスタンスを初期化
        private void ArticleDispClear()
        {
            // Drops the article and every quantity prefill source, so the next line cannot inherit
            // a quantity from this one.
            resultDetail.Article = null;
            ArticleEdit.Text = "";
            ArticleCodeLabel.Text = "　";
            ArticleNameLabel.Text = "";
            ArticleUnitLabel.Text = "";
            ArticleImage.Visibility = ViewStates.Gone;
            ArticleImage.SetImageDrawable(null);
            labelPackageQuantityString = "";
            labelPackageQuantityStringLotInput = "";
            stockQuantityString = "";
            ArticleInputITFJANbowlData = "";

            AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
        }

        // 状態入力項目のフォーカス
        private void StockStatusSetFocus()
        {
            // The status step uses a list instead of typing, so the keyboard is hidden and focus
            // goes to the change button. Hardware-keyboard devices use RequestFocusFromTouch.
            if (this.CurrentFocus != null)
            {
                var imm = (Android.Views.InputMethods.InputMethodManager)this.GetSystemService(Android.Content.Context.InputMethodService);
                imm.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            }

            StockStatusSpinner.Visibility = ViewStates.Visible;
            StockStatusChangeButton.Visibility = ViewStates.Visible;
            if (DeviceHasHardwareKeyboard)
            {
                StockStatusChangeButton.RequestFocusFromTouch();
            }
            else
            {
                StockStatusChangeButton.RequestFocus();
            }
        }

        /// <summary>
        /// Priority order: the browsed stock quantity, then the quantity from a GS1 lot, then the
        /// article label quantity. For example, with stock "5", lot "" and label "12", the box
        /// shows "5".
        /// </summary>
        private void DispQuantity()
        {
            QuantityEdit.Text = !String.IsNullOrEmpty(stockQuantityString)
                ? stockQuantityString
                : (!String.IsNullOrEmpty(labelPackageQuantityStringLotInput) ? labelPackageQuantityStringLotInput : labelPackageQuantityString);
        }

        // Activityの状態を元にコントロールを制御する
        private void EnableControls(ActivityStatus status)
        {

            // Copies each edit into its display label first, so inactive rows show the latest
            // values. A non-numeric quantity parses as 0 before it is formatted through Quantity.
            ArticleDispLabel.Text = ArticleEdit.Text;
            Lot1DispLabel.Text = Lot1Edit.Text;
            Lot2DispLabel.Text = Lot2Edit.Text;
            LocationDispLabel.Text = LocationEdit.Text;
            DestLocationDispLabel.Text = DestLocationEdit.Text;
            StockStatusDispLabel.Text = StockStatusSpinner.Text;
            if (!string.IsNullOrEmpty(QuantityEdit.Text))
            {
                Decimal decQuantity;
                Decimal.TryParse(QuantityEdit.Text, out decQuantity);
                Quantity quantity = decQuantity;
                QuantityDispLabel.Text = quantity.ToString();
            }
            else
            {
                QuantityDispLabel.Text = QuantityEdit.Text;
            }

            // Devices with a hardware scanner never show scan buttons. Other devices show only the
            // button of the active step.
            if (DeviceHasScanner)
            {
                ArticleScanButton.Visibility = ViewStates.Gone;
                Lot1ScanButton.Visibility = ViewStates.Gone;
                Lot2ScanButton.Visibility = ViewStates.Gone;
                LocationScanButton.Visibility = ViewStates.Gone;
                DestLocationScanButton.Visibility = ViewStates.Gone;
                QuantityScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                Lot1ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot2ScanButton.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationSourceInput);
                DestLocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationDestinationInput);
                QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            }

            // When the article code is not displayed, the code label still appears after the
            // article step once ArticleInputITFJANbowlData holds a value.
            if(helper.SystemSettings.DisplayArticleCode)
            {
                ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            else
            {// ITF-14をすでに読み込んでいる場合は表示するとしないと画面が表示されているにもかかわらず更新されない(補助コントロールに影響が出てくる可能性あり)
                if(ArticleInputITFJANbowlData != "")
                { // ITFを表示する為には前提条件となる
                    ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
                }else{
                    ArticleCodeLabel.Visibility = ViewStates.Gone;
                }
                ArticleInputModeDammyLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
                ArticleNameLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
            }
            ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            StockMinusLabel.Visibility = getVisibility(status == ActivityStatus.StockQuantityCheck);
            StockMinusLabel.Text = "在庫マイナス！";

            // The footer captions follow the step: Back becomes Menu on the article step, and Skip
            // becomes Register on the article step or Continue on the stock-check step.
            BackTextView.Text = status != ActivityStatus.ArticleInput ? "戻る" : "メニュー";

            if (status == ActivityStatus.ArticleInput)
            {
                SkipTextView.Text = "登録";
            }
            else if (status == ActivityStatus.StockQuantityCheck)
            {
                SkipTextView.Text = "続行";
            }
            else
            {
                SkipTextView.Text = "SKIP";
            }

            if (status == ActivityStatus.ArticleInput)
            {
                SkipImageView.SetImageResource(Resource.Drawable.Button_Resist);
            }
            else
            {
                SkipImageView.SetImageResource(Resource.Drawable.Button_SkipS);
            }

            SwitchTextView.Text = "入力切替";
            SwitchImageView.SetImageResource(Resource.Drawable.Button_InputSwitch);
            // These lines set the default Switch button for the article step; the blocks below
            // override caption, icon and visibility for the lot, location, status and quantity
            // steps.
            SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
            SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);

            if (status == ActivityStatus.Lot1Input || status == ActivityStatus.Lot2Input
                          || status == ActivityStatus.LocationSourceInput
                          || status == ActivityStatus.LocationDestinationInput)
            {
                SwitchTextView.Text = "在庫";
                SwitchImageView.SetImageResource(Resource.Drawable.Button_Stock);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            if (status == ActivityStatus.StockStatusInput)
            {
                SwitchTextView.Text = "変更";
                SwitchImageView.SetImageResource(Resource.Drawable.Button_Change);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            if (status == ActivityStatus.QuantityInput)
            {
                SwitchTextView.Text = "補助";
                SwitchImageView.SetImageResource(Resource.Drawable.Button_Assist);
                SwitchImageView.Visibility = ViewStates.Visible;
                SwitchTextView.Visibility = ViewStates.Visible;
            }

            //日付入力ヘルパーが使用以下の文を有効にする
            if (status == ActivityStatus.Lot1Input && helper.SystemSettings.UseDateInputHelperForLot1 ||
                status == ActivityStatus.Lot2Input && helper.SystemSettings.UseDateInputHelperForLot2)
            {
                StdLocationTextView.Text = "日付入力";
                StdLocationImageView.SetImageResource(Resource.Drawable.Button_StdLoc);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else if ((status == ActivityStatus.LocationSourceInput || status == ActivityStatus.LocationDestinationInput)
                && !string.IsNullOrEmpty(resultDetail.Article.StandardLocation?.Code.CodeValue))
            {
                // On location steps this reads resultDetail.Article, so an article must be loaded
                // before those steps are entered.
                StdLocationTextView.Text = "推奨ロケ";
                StdLocationImageView.SetImageResource(Resource.Drawable.Button_StdLoc);
                StdLocationImageView.Visibility = ViewStates.Visible;
                StdLocationTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                StdLocationImageView.Visibility = StdLocationTextView.Visibility = getVisibility(false, true);
            }

            StockStatusChangeButton.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);

            // Skip is hidden on the article step while no lines are posted, because there is
            // nothing to register, and it is always hidden on the quantity step.
            if (status == ActivityStatus.ArticleInput && count <= 0 ||
                status == ActivityStatus.QuantityInput)
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
            }
            else
            {
                SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
            }

            ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput);
            ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput);
           // Visibleな時にEditが存在しない制御を作ることができない。
            if (CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)) {
                // Only rows for lots in use are toggled, so rows hidden by DispLabel stay hidden.
                Lot1Edit.Visibility = getVisibility(status == ActivityStatus.Lot1Input);
                Lot1DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot1Input);
            }
            if (CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)) {
                Lot2Edit.Visibility = getVisibility(status == ActivityStatus.Lot2Input);
                Lot2DispLabel.Visibility = getVisibility(status != ActivityStatus.Lot2Input);
            }
            LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationSourceInput);
            LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationSourceInput);
            DestLocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationDestinationInput);
            DestLocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationDestinationInput);
            //Visibleな時にEditが存在しない制御を作ることができない。
            StockStatusSpinner.Visibility = getVisibility(status == ActivityStatus.StockStatusInput);
            StockStatusDispLabel.Visibility = getVisibility(status != ActivityStatus.StockStatusInput);
            QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput);
            QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput);

            // SkipTextView2 は見えなくても入力した時に誤動作しないように明示的に制御
            if (DeviceHasHardwareKeyboard)
            {
                // SkipTextView2 can take focus only in the stock-check step, so a stray ENT in
                // another step cannot trigger Continue.
                SkipTextView2.Focusable = SkipTextView2.FocusableInTouchMode =
                    status == ActivityStatus.StockQuantityCheck;
            }
        }
        #endregion common Func

        /// <summary>
        /// Tells the scanner which item the current step expects. The status and stock-check steps
        /// return NONE.
        /// </summary>
        protected override int getScannerTargetItem()
        {
            int ret = (int)CommonInfo.ScannerTargetItem.NONE;
            switch (activityStatus)
            {
                case ActivityStatus.ArticleInput:
                    if(articleInputMode == CommonInfo.InputMode.Keyword)
                    {
                        ret = (int)CommonInfo.ScannerTargetItem.ArticleCode;
                    }
                    else if(articleInputMode == CommonInfo.InputMode.Name)
                    {
                        ret = (int)CommonInfo.ScannerTargetItem.ArticleName;
                    }
                    else                     
                    {
                        ret = (int)CommonInfo.ScannerTargetItem.Keycode;
                    }
                    break;
                case ActivityStatus.Lot1Input:                    
                    ret = (int)CommonInfo.ScannerTargetItem.Lot1;
                    break;
                case ActivityStatus.Lot2Input:                    
                    ret = (int)CommonInfo.ScannerTargetItem.Lot2;
                    break;
                case ActivityStatus.LocationSourceInput:                    
                case ActivityStatus.LocationDestinationInput:    
                    ret = (int)CommonInfo.ScannerTargetItem.Location;
                    break;
                case ActivityStatus.QuantityInput:
                    ret = (int)CommonInfo.ScannerTargetItem.Quantity;
                    break;
                
            }

            return ret;                         
        }

        // 入力完了時に品目で在庫を検索し、状態・ロケーションの候補を検索後ロケーション入力へ
        private void SearchStock(bool isActivation = true)
        {
            // 品目で在庫を検索し、状態・ロケーションの候補を検索
            StockSearchCondition cond = new StockSearchCondition();
            // The stock search uses the warehouse and article barcode, adding each lot only when
            // the warehouse uses it.
            cond.Warehouse = helper.LoginStatus.Warehouse;
            cond.ArticleBarcodeEqual = resultDetail.Article.Barcode;
            if(CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings)){
                cond.Lot1Equal = resultDetail.Lot;
            }
            if(CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings)){
                cond.Lot2Equal = resultDetail.Lot2;
            }
            StockSearchResult r = ZSAPIAccess.Stock_Search(helper.LoginStatus, cond);
            // 検索結果のユニークな StockStatus のみ残す
            stockStatusList = new List<StockStatus>();
            foreach (MelleLix.ZaikoSuite.DataModel.Stock.Stock stock in r.Results)
            {
                // Only the first occurrence of each status code is kept.
                if (stockStatusList.FindAll(x => x.Code.CodeValue == stock.Status.Code.CodeValue).Count >= 1)
                    continue;

                // A stock whose lot differs from the entered lot is also left out when that lot is
                // in use. For example, with entered lot L1, results (L1, A), (L2, B) and (L1, A)
                // give the list [A].
                if (!(CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && stock.Lot != resultDetail.Lot))
                    if (!(CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && stock.Lot2 != resultDetail.Lot2))
                        stockStatusList.Add(stock.Status);
            }

            // 候補がある時は 候補の先頭をセットした状態で移動元ロケ入力へ
            if (stockStatusList.Count >= 1)
            {
                // When candidates exist, the first one is preselected and the status step is
                // skipped, going straight to source location input.
                resultDetail.StockStatus.Code.CodeValue = stockStatusList[0].Code.CodeValue;
                StockStatusSpinner.Text = stockStatusList[0].Name;
                if (isActivation)
                {
                    LocationInputActivation();
                }
            }
            // ない場合は全状態のリストを作成し、状態入力へ
            else
            {
                // With no candidates, every status is offered and the status step opens. When
                // isActivation is false, as in the StockBrowse result path, only the list is
                // rebuilt and the step does not change.
                stockStatusAllObjectList.ForEach(s => stockStatusList.Add(s.Clone() as StockStatus));
                if (isActivation)
                {
                    StockStatusInputActivation();
                }
            }
        }
    }
}
