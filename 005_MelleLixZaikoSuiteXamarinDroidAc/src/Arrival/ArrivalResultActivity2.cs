using System;
using System.Linq;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;

using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;

using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    /// <summary>
    /// 入荷実績（数量カウントアップ）画面
    /// ロケーション→品目の順に読み、同じ品目・ロケーションを読むたびに数量を加算して伝票を端末内で組み立てる。
    /// 登録で伝票をまとめて入荷実績に登録する。画面は出荷入力（数量カウントアップ）と同じレイアウトを使う。
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArrivalResultActivity2 : AbstractActivity
    {
        private enum ActivityStatus
        {
            LocationInput,
            ArticleInput,
            QuantityInput,
        }

        /// <summary>1伝票の最大明細数</summary>
        private const int MAX_DETAIL_COUNT = 300;

        private ActivityStatus activityStatus;
        private ArrivalResultSlip arrivalResultSlip = new ArrivalResultSlip();
        private bool onlyDetailInput = false;
        private string locationCodeDefault = "";

        #region "制御変数"

        private TextView CounterLabel;
        private TextView LocationTitleLabel;
        private EditText LocationEdit;
        private TextView LocationDispLabel;
        private EditText ArticleEdit;
        private TextView ArticleInputModeLabel;
        private MultilineTextView ArticleCodeLabel;
        private MultilineTextView ArticleNameLabel;
        private TextView ArticleUnitLabel;
        private EditText QuantityEdit;
        private TextView QuantityDispLabel;
        private TextView TotalQuantityDispLabel;
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView SkipImageView;
        private TextView SkipTextView;

        #endregion

        protected override void SetControls()
        {
            SetContentView(Resource.Layout.fragment_scan_simple_new);

            CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);
            LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
            LocationEdit = FindViewById<EditText>(Resource.Id.LocationEdit);
            LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);
            ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
            ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
            ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
            ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
            ArticleUnitLabel = FindViewById<TextView>(Resource.Id.ArticleUnitLabel);
            QuantityEdit = FindViewById<EditText>(Resource.Id.QuantityEdit);
            QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);
            TotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.TotalQuantityDispLabel);
            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
            SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);

            LocationTitleLabel.Text = ItemName.Instance[Items.Location];
            FindViewById<TextView>(Resource.Id.ArticleTitleLabel).Text = ItemName.Instance[Items.Article];
            FindViewById<TextView>(Resource.Id.QuantityTitleLabel).Text = ItemName.Instance[Items.Quantity];
            BackTextView.Text = "戻る";
            SwitchTextView.Text = "切替";

            // 同時入力数・標準ロケはこの画面では使わない
            foreach (int id in new[] { Resource.Id.TotalQuantityEdit, Resource.Id.TotalQuantityScanButton, Resource.Id.StdLocationImageView, Resource.Id.StdLocationTextView })
            {
                FindViewById(id).Visibility = ViewStates.Gone;
            }

            foreach (EditText edit in new[] { LocationEdit, ArticleEdit, QuantityEdit })
            {
                edit.EditorAction += (sender, e) =>
                {
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                    updateAutoLogoutTimer(sender, e);
                };
            }

            FindViewById<ImageButton>(Resource.Id.LocationScanButton).Click += ScanButton_Clicked;
            FindViewById<ImageButton>(Resource.Id.ArticleScanButton).Click += ScanButton_Clicked;
            FindViewById<ImageButton>(Resource.Id.QuantityScanButton).Click += ScanButton_Clicked;
            BackImageView.Click += (s, e) => ActivityStatusUpdate(EL_BACK);
            BackTextView.Click += (s, e) => ActivityStatusUpdate(EL_BACK);
            SwitchImageView.Click += (s, e) => ActivityStatusUpdate(EL_INPUT_CHANGE);
            SwitchTextView.Click += (s, e) => ActivityStatusUpdate(EL_INPUT_CHANGE);
            SkipImageView.Click += (s, e) => ActivityStatusUpdate(activityStatus == ActivityStatus.ArticleInput ? EL_REGIST : EL_SKIP);
            SkipTextView.Click += (s, e) => ActivityStatusUpdate(activityStatus == ActivityStatus.ArticleInput ? EL_REGIST : EL_SKIP);

            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

            onlyDetailInput = Intent.GetIntExtra(Intent_OnlyDetailInput, 0) == 1;
        }

        protected override void ActivityInit()
        {
            base.ActivityInit();
            articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleKeyCode;
            resultDetail = new ResultSlipDetail();
            StartInput();
        }

        protected override int getScannerTargetItem()
        {
            switch (activityStatus)
            {
                case ActivityStatus.LocationInput:
                    return (int)CommonInfo.ScannerTargetItem.Location;
                case ActivityStatus.QuantityInput:
                    return (int)CommonInfo.ScannerTargetItem.Quantity;
                default:
                    return (int)CommonInfo.ScannerTargetItem.Keycode;
            }
        }

        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                isActivityStatusUpdate = true;
                switch (activityStatus)
                {
                    case ActivityStatus.LocationInput:
                        LocationInputOperation(element);
                        break;
                    case ActivityStatus.ArticleInput:
                        ArticleInputOperation(element);
                        break;
                    case ActivityStatus.QuantityInput:
                        QuantityInputOperation(element);
                        break;
                }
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

        /// <summary>
        /// ロケーション入力時の操作
        /// </summary>
        private void LocationInputOperation(string element)
        {
            switch (element)
            {
                case EL_INPUT_SCAN:
                case EL_INPUT_COMP:
                    string data = element == EL_INPUT_SCAN ? scanData : LocationEdit.Text;
                    LocationInput(data, element == EL_INPUT_SCAN ? barcordType : "", location =>
                    {
                        if (!scanned)
                        {
                            DeviceService.Instance.BeepOK();
                        }
                        resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = LocationEdit.Text = location.Code.CodeValue;
                        locationCodeDefault = location.Code.CodeValue;
                        ArticleInputActivation();
                    });
                    break;
                case EL_BACK:
                    BackOrFinish();
                    break;
            }
        }

        /// <summary>
        /// 品目入力時の操作
        /// 品目が決まると数量1(ラベル数量があればその数量)を同じ品目・ロケーションの明細に加算する。
        /// </summary>
        private async void ArticleInputOperation(string element)
        {
            switch (element)
            {
                case EL_INPUT_SCAN:
                case EL_INPUT_COMP:
                    // async void の例外はアプリを終わらせるため、他の入力画面と同じくここでエラーを表示し品目入力に戻す
                    try
                    {
                        string data = element == EL_INPUT_SCAN ? scanData : ArticleEdit.Text;
                        if (string.IsNullOrEmpty(data))
                        {
                            throw new Exception("品目を入力して下さい");
                        }
                        if (!scanned)
                        {
                            DeviceService.Instance.BeepOK();
                        }
                        await ArticleInputAsync(data, articleInputMode, element == EL_INPUT_SCAN ? barcordType : "", result =>
                        {
                            if (!result || resultDetail.Article == null || resultDetail.Article.Barcode.CodeValue == "")
                            {
                                ArticleInputActivation();
                                return;
                            }
                            DispArticle();
                            Quantity quantity = resultDetail.Quantity != 0 ? resultDetail.Quantity : (Quantity)1;
                            AddDetail(quantity);
                        });
                    }
                    catch (Exception ex)
                    {
                        ArticleInputActivation();
                        ExceptionHandling(ex);
                    }
                    break;
                case EL_INPUT_CHANGE:
                    articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
                    ArticleInputActivation();
                    break;
                case EL_SKIP:
                    QuantityInputActivation();
                    break;
                case EL_REGIST:
                    RegistHT();
                    break;
                case EL_BACK:
                    if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
                    {
                        LocationInputActivation();
                    }
                    else
                    {
                        BackOrFinish();
                    }
                    break;
            }
        }

        /// <summary>
        /// 数量入力時の操作(直前の品目に数量を加算する)
        /// </summary>
        private void QuantityInputOperation(string element)
        {
            switch (element)
            {
                case EL_INPUT_SCAN:
                case EL_INPUT_COMP:
                    string data = element == EL_INPUT_SCAN ? scanData : QuantityEdit.Text;
                    QuantityInput(data, element == EL_INPUT_SCAN ? barcordType : "", qty =>
                    {
                        if (qty <= 0)
                        {
                            throw new Exception("数量に0以下は指定できません。有効な値を入力してください。");
                        }
                        DeviceService.Instance.BeepOK();
                        AddDetail((Quantity)qty);
                    });
                    break;
                case EL_SKIP:
                case EL_BACK:
                    ArticleInputActivation();
                    break;
            }
        }

        /// <summary>
        /// 伝票へ明細を追加(同じ品目・ロケーションは数量を加算)
        /// </summary>
        private void AddDetail(Quantity quantity)
        {
            ResultSlipDetail detail = resultDetail as ResultSlipDetail;
            if (detail.Article == null || detail.Article.Barcode.CodeValue == "")
            {
                throw new Exception("品目を入力して下さい");
            }
            if (detail.Location.Code.CodeValue == "")
            {
                detail.Location.Code.CodeValue = locationCodeDefault;
            }
            detail.StockStatus.Code.CodeValue = helper.SystemSettings.InitialStockStatusCode;    // 状態区分に初期値をセットする

            // 初回は伝票を作成（仕入先はヘッダ画面で選んだもの、明細のみ入力では初期値の仕入先）
            if (arrivalResultSlip.Details.Count == 0)
            {
                string supplierCode = onlyDetailInput
                    ? GetSharedPreferences("pref", Android.Content.FileCreationMode.Private).GetString("InitialSupplierCode", "")
                    : Intent.GetStringExtra(Intent_SupplierCode);
                Supplier supplier = new Supplier();
                if (!string.IsNullOrEmpty(supplierCode))
                {
                    supplier = ZSAPIAccess.Supplier_Select(helper.LoginStatus, new SupplierCode(supplierCode)) ?? throw new Exception("初期値の仕入先は登録されていません。");
                }
                arrivalResultSlip = ZSAPIAccess.Arrival_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
                arrivalResultSlip.SlipType = ArrivalResultSlipType.Result;
                arrivalResultSlip.Supplier = supplier;
            }

            SlipDetail same = arrivalResultSlip.Details.FirstOrDefault(x =>
                string.Compare(x.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 &&
                x.Location.Code.CodeValue == detail.Location.Code.CodeValue);
            if (same != null)
            {
                same.Quantity = (decimal)same.Quantity + (decimal)quantity;
                detail = same as ResultSlipDetail;
            }
            else
            {
                if (arrivalResultSlip.Details.Count >= MAX_DETAIL_COUNT)
                {
                    throw new Exception(string.Format("{0}行超えました。\nこれ以上登録できません。", MAX_DETAIL_COUNT));
                }
                detail.Quantity = quantity;
                detail.DetailNo = arrivalResultSlip.Details.Count == 0 ? 1 : arrivalResultSlip.Details.Max(x => x.DetailNo) + 1;
                arrivalResultSlip.Details.Add(detail);
            }

            QuantityDispLabel.Text = quantity.ToString();
            TotalQuantityDispLabel.Text = detail.Quantity.ToString();
            decimal total = arrivalResultSlip.Details.Sum(x => (decimal)x.Quantity);
            CounterLabel.Text = "合計　" + total.ToString(Quantity.DEFAULT_FORMAT) + "点";

            // 次の明細は同じロケーション・直前の品目を引き継ぐ
            Article article = detail.Article;
            resultDetail = new ResultSlipDetail();
            resultDetail.Location.Code.CodeValue = locationCodeDefault;
            resultDetail.Article = article;
            ArticleInputActivation(false);
        }

        /// <summary>
        /// 伝票を入荷実績に登録
        /// </summary>
        protected override void RegistHT()
        {
            if (arrivalResultSlip.Details.Count == 0)
            {
                throw new Exception("登録する明細がありません。");
            }
            ZSAPIAccess.Arrival_ResultAdd(helper.LoginStatus, arrivalResultSlip);
            DeviceService.Instance.BeepRegist();

            if (onlyDetailInput)
            {
                arrivalResultSlip = new ArrivalResultSlip();
                resultDetail = new ResultSlipDetail();
                CounterLabel.Text = "";
                LocationDispLabel.Text = "";
                QuantityDispLabel.Text = "";
                TotalQuantityDispLabel.Text = "";
                ArticleInputActivation();
                StartInput();
            }
            else
            {
                SetResult(Result.Ok);
                Finish();
            }
        }

        private void StartInput()
        {
            if (CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
            {
                LocationInputActivation();
            }
            else
            {
                LocationTitleLabel.Visibility = ViewStates.Gone;
                LocationEdit.Visibility = ViewStates.Gone;
                LocationDispLabel.Visibility = ViewStates.Gone;
                ArticleInputActivation();
            }
        }

        /// <summary>
        /// 入力中の明細があれば破棄を確認して閉じる
        /// </summary>
        private void BackOrFinish()
        {
            if (arrivalResultSlip.Details.Count > 0)
            {
                ShowWarningDispose(StartInput);
            }
            else
            {
                Finish();
            }
        }

        private void LocationInputActivation()
        {
            activityStatus = ActivityStatus.LocationInput;
            LocationEdit.Text = "";
            LocationEdit.Enabled = true;
            ArticleEdit.Enabled = false;
            QuantityEdit.Enabled = false;
            SetFocusAndHydeKeyboard(LocationEdit);
        }

        private void ArticleInputActivation(bool clearArticle = true)
        {
            activityStatus = ActivityStatus.ArticleInput;
            if (clearArticle)
            {
                ArticleCodeLabel.Text = "";
                ArticleNameLabel.Text = "";
                ArticleUnitLabel.Text = "";
            }
            ArticleEdit.Text = "";
            QuantityEdit.Text = "";
            LocationEdit.Enabled = false;
            ArticleEdit.Enabled = true;
            QuantityEdit.Enabled = false;
            SkipTextView.Text = arrivalResultSlip.Details.Count > 0 ? "登録" : "数量";
            DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
            SetFocusAndHydeKeyboard(ArticleEdit);
        }

        private void QuantityInputActivation()
        {
            if (resultDetail.Article == null || resultDetail.Article.Barcode.CodeValue == "")
            {
                throw new Exception("品目を入力して下さい");
            }
            activityStatus = ActivityStatus.QuantityInput;
            QuantityEdit.Text = "";
            ArticleEdit.Enabled = false;
            QuantityEdit.Enabled = true;
            SkipTextView.Text = "スキップ";
            QuantitySetFocus(QuantityEdit);
        }

        private void DispArticle()
        {
            ArticleCodeLabel.Text = resultDetail.Article.ArticleCode.CodeValue;
            ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
            ArticleUnitLabel.Text = resultDetail.Article.Unit;
        }

        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            string title = "エラー";
            string errMessage = "";
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }
            ErrInfo.ErrCode code = ErrInfo.Code(errMessage);
            if (code != ErrInfo.ErrCode.None)
            {
                errMessage = new ErrInfo().Message(code);
            }
            ShowErrorMessage(title, errMessage, () =>
            {
                if (closePage)
                {
                    Finish();
                }
            });
        }

        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            switch (keyCode)
            {
                case Keycode.F1:
                    BackImageView.PerformClick();
                    return true;
                case Keycode.F2:
                    SwitchImageView.PerformClick();
                    return true;
                case Keycode.F4:
                    SkipImageView.PerformClick();
                    return true;
            }
            return base.OnKeyDown(keyCode, e);
        }
    }
}
