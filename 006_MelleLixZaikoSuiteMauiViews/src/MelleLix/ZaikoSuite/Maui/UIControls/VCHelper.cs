/*
 * Acts as the per-page input helper that a ContentPage creates and keeps for its lifetime. Scans
 * arrive from the camera scanner page or KeyRecv, are normalized by symbology and settings into
 * the public scan fields, and are pushed to the page through IBasePage.PageStatusUpdate with one
 * of the EL_* keys. The location, article, lot, quantity and partner helpers validate text, query
 * master data through CommonFunc and ZSAPIAccess, and write results into resultDetail or the
 * shared view model before calling back through Action delegates. Name searches run off the UI
 * thread under a progress popup, and selection pages report back through their Disappearing
 * handlers. Failures are thrown as exceptions whose message is usually an ErrCode name, which
 * ExceptionHandling turns into a popup, while static tick timestamps throttle repeated events
 * across every instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Views;
using FFImageLoading;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.Views.Arrival;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;
using MelleLix.ZaikoSuite.Maui.Views.Login;
using MelleLix.ZaikoSuite.Maui.Views.Scanner;
using MelleLix.ZaikoSuite.Maui.Views.Shipment;
using MelleLix.ZaikoSuite.Maui.Views.UIControls;
using Microsoft.Extensions.DependencyInjection;
using static MelleLix.ZaikoSuite.Maui.Common.CommonFunc;

namespace MelleLix.ZaikoSuite.Maui.UIControls;

public partial class VCHelper : IDisposable
{
    /// <summary>
    /// The page that owns this helper. Its Navigation and popups are used for every dialog, and the
    /// input helpers test it for IBasePage, IArticleInputPage, ILotInputPage and the inspection
    /// page types to hand work over to it.
    /// </summary>
    private ContentPage owner;
    /// <summary>
    /// Created in the constructor and used for keyboard switching, the loading indicator, the lot
    /// date picker and focus handling.
    /// </summary>
    public PlatformService PService = null;
    /// <summary>
    /// The shared CommonViewModel singleton. It supplies settings, login status, scan results,
    /// beeps and the partner search dictionary, so state written here is visible to every page.
    /// </summary>
    private CommonViewModel vmodel;
    /// <summary>
    /// When true, a pack-code match (ITF, JANbowl or GS1) also copies the pack quantity into
    /// resultDetail.Quantity, but only while that quantity is still 0.
    /// </summary>
    public bool isQuantityCountUpPage = false;      //数量入力複数回可能
    /// <summary>
    /// True only during the synchronous PageStatusUpdate(EL_INPUT_SCAN) call made by setData and
    /// KeyRecv, so the page can tell a scan from typed input inside that call.
    /// </summary>
    public bool scanned = false;
    /// <summary>
    /// Holds the last scanned or key-received text after normalization. The selection handlers also
    /// overwrite it with the code or barcode the user picked.
    /// </summary>
    public string scanData = "";
    /// <summary>
    /// The symbology name reported by the camera scanner. KeyRecv sets it to "", which
    /// CheckBarcodeTypeWithGS1 treats as a request to detect the type from the text itself.
    /// </summary>
    public string barcodeType = "";
    public string scanDevice = "";
    private string recvData = "";
    public string ScannerBarcodeSetting = "";
    public SlipNo slipNo = null;
    /// <summary>
    /// The detail record that the article, lot and quantity helpers fill in. The page must assign
    /// it before calling ArticleInputAsync, Lot1Input, Lot2Input, LotArrivalDateAutoInput or
    /// GetArticleCode, because all of them dereference it.
    /// </summary>
    public SlipDetail resultDetail = null;
    public List<StockStatus> stockStatusList = new List<StockStatus>();
    /// <summary>
    /// TransitionKeyCodeInput reads this field. In ArticleName mode a single search hit still opens
    /// the picker, whereas in other modes only two or more hits do.
    /// </summary>
    public InputMode articleInputMode = InputMode.ArticleCode;
    public Location lastLocation = null;
    public int counterValue = 0;
    /// <summary>
    /// The partner selection handlers reset this to false after a pick.
    /// </summary>
    public bool isLoad = false;
    /// <summary>
    /// The numeric barcode type decided by the last ArticleInputAsync call. TransitionKeyCodeInput
    /// and getGs1LotData read it later to decide on pack-quantity handling and GS1 lot parsing.
    /// </summary>
    public int ArticleBarType = 0;
    /// <summary>
    /// Returns 0 both before any search and after Dispose, because both leave the list null.
    /// </summary>
    public int ArticleSearchCount
    {
        get { return ArticleSearchList == null ? 0 : ArticleSearchList.Count; }
    }
    /// <summary>
    /// The result of the last article lookup. It is kept so that the picker decision in
    /// TransitionKeyCodeInput can count the hits.
    /// </summary>
    public List<Article> ArticleSearchList = null;
    /// <summary>
    /// Set by Lot1Input to the detected type of the lot input. It is overwritten with
    /// BARCORD_TYPE_EAN128_LOTNONE when a GS1 lot was extracted.
    /// </summary>
    public int Lot1BarType = 0;
    public string labelPackageQuantityString = "";
    public string labelPackageQuantityStringLotInput = "";
	/// <summary>
	/// The ITF, JANbowl or GS1 code through which the article was entered, or "" otherwise.
	/// GetArticleCode prefers it over the article code, and TransitionKeyCodeInput matches the pack
	/// codes against it.
	/// </summary>
	public string ArticleInputITFJANbowlData = "";
    public bool reqMemoryWarningDisplay = false;

    //キー定義
    /// <summary>更新なし</summary>
    public const string EL_SKIP = "EL_Skip";

    /// <summary>戻る時の値</summary>
    public const string EL_BACK = "EL_Back";
    /// <summary>メニューの値</summary>
    public const string EL_MENU = "EL_Menu";
    /// <summary>テキスト変更時</summary>
    public const string EL_TEXT_CHANGE = "EL_TextChange";
    /// <summary>入力完了</summary>
    public const string EL_INPUT_COMP = "EL_InputCompleted";
    /// <summary>入力定型化時</summary>
    public const string EL_INPUT_CHANGE = "EL_InputChange";
    /// <summary>入力補助時</summary>
    public const string EL_ASSIST = "EL_Assist";
    /// <summary>荷主設定</summary>
    public const string EL_NINUSHI_CHANGE = "EL_NinushiChange";
    /// <summary>倉庫設定(倉庫選択)</summary>
    public const string EL_WAREHOUSE_SELECT = "EL_WarehouseSelect";
    /// <summary>倉庫設定(倉庫変更)</summary>
    public const string EL_WAREHOUSE_CHANGE = "EL_WarehouseChange";
    /// <summary>ログアウト</summary>
    public const string EL_LOGOUT = "EL_Logout";
    /// <summary>在庫状態変更</summary>
    public const string EL_STOCK_STATUS_CHANGE = "EL_StockStatusChange";
    /// <summary>入力に対するスキャン時</summary>
    public const string EL_INPUT_SCAN = "EL_InputScan";

    /// <summary>品目選択</summary>
    public const string EL_ARTICLE_SELECT = "EL_Article_Select";
    /// <summary>仕入先選択</summary>
    public const string EL_SUPPLIER_SELECT = "EL_Supplier_Select";
    /// <summary>得意先選択</summary>
    public const string EL_CUSTOMER_SELECT = "EL_Customer_Select";
    /// <summary>納品先選択</summary>
    public const string EL_RECEIVER_SELECT = "EL_Receiver_Select";
    public const string EL_CONTINUES = "EL_Continues";

    /// <summary>変更（減らすなど）</summary>
    public const string EL_INDICATION_CHANGE = "EL_IndicationChange";
    /// <summary>上書き</summary>
    public const string EL_QUANTITY_OVERWRITE = "EL_QuantityOverWrite";
    /// <summary>加算</summary>
    public const string EL_QUANTITY_ADD = "EL_QuantityAdd";
    /// <summary>在庫呼び出し</summary>
    public const string EL_STOCK_CALL = "EL_StockCall";
    /// <summary>明細追加</summary>
    public const string EL_ADD_DETAIL = "EL_AddDetail";
    /// <summary>登録</summary>
    public const string EL_REGISTER = "EL_Register";
    /// <summary>削除</summary>
    public const string EL_DELETE = "EL_Delete";
    /// <summary>次へ</summary>
    public const string EL_NEXT = "EL_Next";
    /// <summary>前へ</summary>
    public const string EL_PREV = "EL_Prev";
    /// <summary>OK</summary>
    public const string EL_YES = "EL_Yes";
    /// <summary>NG</summary>
    public const string EL_NO = "EL_No";
    /// <summary>スリープ</summary>
    public const string EL_IDLE = "EL_Idle";

    //呼出しでのみ使用している
    public const string EL_SETTINGS = "EL_Settings";

    public bool isPageStatusUpdate = false;

    /// <summary>
    /// The constructor only binds the page, the shared view model and a new PlatformService. The
    /// auto-logout timer starts later, in ViewLoaded.
    /// </summary>
    public VCHelper(ContentPage owner)
    {
        this.owner = owner;
        vmodel = CommonViewModel.Instance;
        PService = new PlatformService();
    }

    /// <summary>
    /// Viewがロードされたら呼び出し
    /// </summary>
    public void ViewLoaded()
    {
        // Falls back to 1 when SystemSettings has not been loaded yet, so the timer always gets a
        // value.
        int second = 1;
        if (vmodel.SystemSettings != null)
        {
            second = vmodel.SystemSettings.AutoLogoutTime;
        }
        // The timer is attached to owner.Content, so the page content must already be set when
        // ViewLoaded runs.
        AutoLogoutManager.SetAutoLogoutTimer(owner.Content, second);
    }

    /// <summary>
    /// Viewがアンロードされたら呼び出し
    /// </summary>
    public void ViewUnloaded()
    {
        // After this call resultDetail, slipNo, lastLocation and both lists are null. The input
        // helpers must not be used on this instance again unless those fields are reassigned.
        Dispose();
    }

    /// <summary>
    /// バーコードスキャナ画面を表示する
    /// </summary>
    /// <param name="isAllSymbol">ループQR読み後の商品コードスキャンで指定する</param>
    public async void ShowScannerPage(bool isAllSymbol = false)
    {
        // The camera throttle rejects a second open within 2000 ms of the previous attempt.
        // OnPageResult clears the timestamp when the scanner page returns, so an immediate reopen
        // after a scan is allowed.
        if (!IsEnabledNextEventForCamera())
        {
            return;
        }

        //カメラスキャナーの場合スキャン対象バーコードがあれば渡す
        ScannerTargetItem ScannerTargetItem = ScannerTargetItem.Default;
        // Pages implementing IBasePage may narrow the target symbologies.
        if(owner is IBasePage)
        {
            ScannerTargetItem = (owner as IBasePage).GetScannerTargetItem();
        }
        BarcodeScannerPage page = new BarcodeScannerPage(ScannerTargetItem, isAllSymbol);
        //シンボルを取得した場合の処理
        page.OnScanResultHandler = () =>
        {
            string data = vmodel.ScannedData;
            string bctype = vmodel.BarcodeType;

            setData(data, bctype, isAllSymbol);
        };
        // Resets the camera throttle when the scanner page reports its result.
        page.OnPageResult = ClearOldEventTimeForCamera;

        await owner.Navigation.PushAsync(page, false);
    }

    /// <summary>
    /// Adjusts the scanned text for Code39, Upca and CodaBar according to the system settings, and
    /// isAllSymbol skips all three adjustments. Example: Upca "012345678905" (12 characters)
    /// becomes "0012345678905" when UPCAAddLeadingZero is on, and CodaBar "A12345B" becomes "12345"
    /// when start/stop output is off.
    /// </summary>
    private void setData(string data, string bctype, bool isAllSymbol = false)
    {
        if (bctype == "Code39" &&
            vmodel.SystemSettings != null &&
            vmodel.SystemSettings.Code39EnableCheckDigit &&
            !isAllSymbol)
        {
            // A failed check digit gives a long NG beep and returns without notifying the page, so
            // scanData keeps its previous value.
            if (!CommonFunc.ValidateCode39CheckDigit(data))
            {
                vmodel.BeepNGLong();
                return;
            }

            if (vmodel.SystemSettings.Code39SuppressCheckDigit)
            {
                // The check digit is dropped only after it has been validated, by removing the
                // last character.
                data = data.Substring(0, data.Length - 1);
            }
        }
        else if (bctype == "Upca")
        {
            if (data.Length == 12 &&
                vmodel.SystemSettings != null &&
                vmodel.SystemSettings.UPCAAddLeadingZero &&
                !isAllSymbol)
            {
                data = "0" + data;
            }
        }
        else if (bctype == "CodaBar")
        {
            // The Length > 2 guard keeps Substring's length positive. For example, "A1B" becomes
            // "1", while a two-character scan is left as it is.
            if (vmodel.SystemSettings != null &&
                vmodel.SystemSettings.CodabarOutputStartStopCharacter == false &&
                data.Length > 2 &&
                !isAllSymbol)
            {
                data = data.Substring(1, data.Length - 2);
            }
        }

        // The fields are set before the call so that the page can read them during
        // PageStatusUpdate. scanned is reset straight afterwards, so the page must read it inside
        // that call.
        scanData = data;
        barcodeType = bctype;
        scanned = true;
        (owner as IBasePage)?.PageStatusUpdate(EL_INPUT_SCAN);
        scanned = false;
    }


    /// <summary>
    /// フッターメニューごとに背景色を変更する
    /// </summary>
    /// <param name="imageButton"></param>
    /// <param name="label"></param>
    /// <param name="index"></param>
    public void SetFooterMenuBackColor(ImageButton imageButton, Label label, int index = 0)
    {
        // A null color leaves the existing backgrounds untouched.
        Color color = vmodel.GetFooterMenuColor(index);
        if (color != null)
        {
            imageButton.BackgroundColor = color;
            label.BackgroundColor = color;
        } 
    }

    /// <summary>
    /// 棚番入力
    /// </summary>
    /// <param name="inputData">入力された棚番</param>
    /// <param name="barType">スキャンの場合にスキャンされたバーコード種別</param>
    /// <param name="setData">実行後の処理</param>
    /// <param name="checkMaster">trueの場合、棚番がマスタに登録されていると棚番マスタのオブジェクトを、登録されていない場合は null が返る</param>
    public void LocationInput(string inputData, string barType, Action<Location> setData, bool checkMaster = true, WarehouseCode warehouseCode = null)
    {
        // Null becomes "", so the checks below always get a string.
        inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

        string chkLocation = inputData;
        ErrInfo.ErrCode errCode;
        // Uses the GS1-checking variant. On failure the thrown message is the ErrCode name, which
        // ExceptionHandling later maps back to text through ErrInfo.Code.
        if (!CheckBarcodeType(chkLocation, barType, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        //QR コードの場合
        if (CommonFunc.GetBarcordType(inputData, false) == CommonFunc.BARCORD_TYPE_QR)
        {
            // Extracts the code tagged "L" from the QR text and validates it by building a
            // LocationCode. When no code comes back, the raw QR text is looked up instead.
            string code = GetQrDataMaster(inputData, "L", (string code) =>
            {
                new LocationCode(code).Validate();
            });
            chkLocation = code != null ? code : inputData;
        }

        Location location = new Location();
        //マスタ存在チェック
        if (checkMaster)
        {
            // An explicit warehouseCode overrides the login warehouse for the lookup.
            location = ZSAPIAccess.Location_Select(vmodel.LoginStatus, warehouseCode != null ? warehouseCode : vmodel.LoginStatus.Warehouse.Code as WarehouseCode, new LocationCode(chkLocation));
            if (location == null)
            {
                // An unknown location throws NO_MASTER_LOCATION and setData is never called.
                throw new Exception(ErrInfo.ErrCode.NO_MASTER_LOCATION.ToString());
            }
        }
        else
        {
            // Without the master check the result is a new Location with only
            // LocationCode.CodeValue filled in.
            location.LocationCode.CodeValue = chkLocation;
        }
        // setData runs synchronously and only on success. Every failure reaches the caller as an
        // exception.
        setData(location);
    }


    /// <summary>
    /// バーコード種類チェック
    /// </summary>
    /// <param name="query">入力結果</param>
    /// <param name="barType">スキャンの場合にスキャンされたバーコード種別</param>
    /// <param name="errCode">エラー場合のエラーコード</param>
    /// <returns>false: 入力データの最大長チェックエラー</returns>
    public bool CheckBarcodeType(string query, string barType, out ErrInfo.ErrCode errCode)
    {
        // The two public entry points differ only in the checkGS1 flag: true here, and false for
        // lots.
        return CheckBarcodeTypeWithGS1(query, barType, true, out errCode);
    }

    public bool CheckBarcodeTypeForLot(string query, string barType, out ErrInfo.ErrCode errCode)
    {
        return CheckBarcodeTypeWithGS1(query, barType, false, out errCode);
    }

    private bool CheckBarcodeTypeWithGS1(string query, string barType, bool checkGS1, out ErrInfo.ErrCode errCode)
    {
        //バーコード種別を取得
        int bcType;
        // An empty barType means the text was typed or key-received, so the type is detected from
        // the text. Otherwise the camera's symbology name is mapped, and that mapping may rewrite
        // query through ref.
        if (barType == "")
        {
            bcType = CommonFunc.GetBarcordType(query, false);
        }
        else
        {
            bcType = GetBarcordTypeiOS(barType, ref query);
        }
        return CommonFunc.CheckGS1orQrCode(query, bcType, checkGS1, out errCode);
    }

    /// <summary>
    /// Maps a camera symbology name to the numeric CommonFunc type. Names not listed, such as
    /// "Code93" or "CodaBar", return 0, while GetBarcordTypeForReading also maps those two.
    /// </summary>
    public int GetBarcordTypeiOS(string barType, ref string query)
    {
        int bcType = 0;
        switch (barType)
        {
            case "Code39": bcType = CommonFunc.BARCORD_TYPE_CODE39; break;
            case "Ean8": bcType = CommonFunc.BARCORD_TYPE_JAN_EAN8; break;
            case "Ean13": bcType = CommonFunc.BARCORD_TYPE_JAN_EAN13; break;
            case "Code128":
                {
                    bcType = CommonFunc.BARCORD_TYPE_CODE128;
                    // A Code128 scan with the "]C1" prefix is reclassified as EAN128 only when
                    // DisplayITF is on and the rest of the text matches one of the two GS1-128
                    // patterns. Example: "]C1xyz" becomes "xyz" only if a matcher accepts "xyz".
                    // SystemSettings is dereferenced here without a null check.
                    if (vmodel.SystemSettings.DisplayITF && query.StartsWith("]C1") && query.Length > 3)
                    {
                        string chk = query.Substring(3);
                        if (ProductTag.MatchesGS1_128(chk) || ProductTag.MatchesGS1_128_2(chk))
                        {
                            query = chk;
                            bcType = CommonFunc.BARCORD_TYPE_EAN128;
                        }
                    }
                    break;
                }
            case "Itf": bcType = CommonFunc.BARCORD_TYPE_ITF; break;
            case "QRCode": bcType = CommonFunc.BARCORD_TYPE_QR; break;
            // All four GS1 names share the EAN128 type.
            case "GS1-128 (EAN 128)": case "GS1 DataBar Expanded": case "GS1 DataBar Limited": case "GS1 DataBar Omnidirectional": bcType = CommonFunc.BARCORD_TYPE_EAN128; break;
            case "Upca": bcType = CommonFunc.BARCORD_TYPE_UPC_A; break;
            case "Upce": case "UPC-E1": bcType = CommonFunc.BARCORD_TYPE_UPC_E; break;
        }

        return bcType;
    }

    /// <summary>
    /// Same mapping as GetBarcordTypeiOS, with Code93 and CodaBar added. Its "]C1" handling does
    /// not depend on DisplayITF.
    /// </summary>
    public int GetBarcordTypeForReading(string barType, ref string query)
    {
        int bcType = 0;
        switch (barType)
        {
            case "Code39": bcType = CommonFunc.BARCORD_TYPE_CODE39; break;
            case "Code93": bcType = CommonFunc.BARCORD_TYPE_CODE93; break;
            case "Ean8": bcType = CommonFunc.BARCORD_TYPE_JAN_EAN8; break;
            case "Ean13": bcType = CommonFunc.BARCORD_TYPE_JAN_EAN13; break;
            case "Code128":
                {
                    bcType = CommonFunc.BARCORD_TYPE_CODE128;
                    if (query.StartsWith("]C1") && query.Length > 3)
                    {
                        string chk = query.Substring(3);
                        if (ProductTag.MatchesGS1_128(chk) || ProductTag.MatchesGS1_128_2(chk))
                        {
                            query = chk;
                            bcType = CommonFunc.BARCORD_TYPE_EAN128;
                        }
                    }
                    break;
                }
            case "Itf": bcType = CommonFunc.BARCORD_TYPE_ITF; break;
            case "QRCode": bcType = CommonFunc.BARCORD_TYPE_QR; break;
            case "GS1-128 (EAN 128)": case "GS1 DataBar Expanded": case "GS1 DataBar Limited": case "GS1 DataBar Omnidirectional": bcType = CommonFunc.BARCORD_TYPE_EAN128; break;
            case "Upca": bcType = CommonFunc.BARCORD_TYPE_UPC_A; break;
            case "Upce": case "UPC-E1": bcType = CommonFunc.BARCORD_TYPE_UPC_E; break;
            case "CodaBar": bcType = CommonFunc.BARCORD_TYPE_NW7; break;
        }

        return bcType;
    }

    /// <summary>
    /// 品目入力
    /// </summary>
    /// <param name="data">入力された品目データ</param>
    /// <param name="inputMode">入力モード</param>
    /// <param name="barType">スキャンの場合にスキャンされたバーコード種別</param>
    /// <param name="afterInput">入力処理実行後処理</param>
    public void ArticleInputAsync(string data, InputMode inputMode, string barType, Action<bool> afterInput)
    {
        //バーコード種別を取得
        int bcType = 0;
        // With no symbology name, bcType stays 0 and GetArticleInputData decides the type from the
        // text.
        if (barType != "")
        {
            bcType = GetBarcordTypeiOS(barType, ref data);
        }

        if (inputMode == InputMode.ArticleName)
        {
            // Tabs are turned into spaces only for name searches. A null or empty name becomes "".
            data = string.IsNullOrEmpty(data) ? "" : data.Replace("\t", " ");  //入力データに含まれるタブ文字をスペースに変換する
        }

        //入力データを判定し、入力結果が品目コードの場合はarticle_Selectを実行
        //入力結果が名称の場合はarticle_Searchを実行
        //入力結果がQRコードの場合はArticle_Selectを実行
        //checkGS1がtrueの場合GS1チェックを行う
        CommonFunc.ArticleInputData inputData = CommonFunc.GetArticleInputData(data, inputMode, bcType, vmodel.SystemSettings);

        // Stored for the later picker decision in TransitionKeyCodeInput and for GS1 lot parsing.
        ArticleBarType = inputData.BarcodeType;
        // A name search runs on a worker thread under a progress popup. afterInput(true) runs only
        // after success, and on failure afterInput is never called and the error is shown on the
        // main thread.
        if (inputData.ArticleInputMode == InputMode.ArticleName)
        {
            ShowProgressPopup("検索処理中", "しばらくお待ちください。", () =>
            {
                ArticleKeyCodeInputProcessSub(inputData.InputData.barcode, InputMode.ArticleName);
            },
            () =>
            {
                afterInput(true);
            },
            (Exception ex) =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    ExceptionHandling(ex);
                });
            }
            );
        }
        else
        {
            // A page implementing IArticleInputPage takes over both paths. Otherwise this helper's
            // own implementations run.
            if (owner is IArticleInputPage)
            {
                // Label-quantity barcodes go through the lot and quantity chain, and the callback
                // gets true or false. Plain codes call afterInput(true) after a synchronous
                // lookup, and a failed lookup throws to the caller without calling afterInput.
                if (IsLabelQuantityBarcodeType(ArticleBarType))
                {
                    ((IArticleInputPage)owner).SetQrGs1Data(inputData.InputData, inputData.ArticleInputMode, inputData.UseLot, result => afterInput(result));
                }
                else
                {
                    ((IArticleInputPage)owner).ArticleKeyCodeInputProcessSub(inputData.InputData.barcode, inputData.ArticleInputMode);
                    afterInput(true);
                }
            }
            else
            {
                if (IsLabelQuantityBarcodeType(ArticleBarType))
                {
                    setQrGs1Data(inputData.InputData, inputData.ArticleInputMode, inputData.UseLot, result => afterInput(result));
                }
                else
                {
                    ArticleKeyCodeInputProcessSub(inputData.InputData.barcode, inputData.ArticleInputMode);
                    afterInput(true);
                }
            }
        }

    }

    /// <summary>
    /// Looks up the article by the parsed barcode, then validates lot1 and lot2 in turn through
    /// nested LotInputSub callbacks, then quantity and pack quantity. Exceptions raised inside the
    /// callbacks report false and show the error. Exceptions raised before the first callback, such
    /// as an unknown article, propagate to the caller.
    /// </summary>
    private void setQrGs1Data(QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
        //品目入力画面対応
        List<Article> list = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);

        ArticleSearchList = list;

        // No hit leaves a blank Article on resultDetail before throwing NO_MASTER_ARTICLE.
        if (list.Count == 0)
        {
            resultDetail.Article = new Article();
            throw new Exception(ErrInfo.ErrCode.NO_MASTER_ARTICLE.ToString());
        }
        else if (list.Count == 1)
        {
            resultDetail.Article = list[0];
        }
        else
        {
            // Several hits leave a blank Article, so its lot requirements and pack codes are used
            // below until the picker replaces it.
            resultDetail.Article = new Article();
        }


        string chkLot = qrGs1Data.lot1 ?? "";
        string chkLot2 = qrGs1Data.lot2 ?? "";
        // Lot requirements come from the chosen Article, and a null Article counts as NotRequired.
        var chkLotRequired = resultDetail.Article?.Lot1Required ?? RequiredFlag.NotRequired;
        var chkLot2Required = resultDetail.Article?.Lot2Required ?? RequiredFlag.NotRequired;
        // A GS1 label whose lot fields are both exactly "" skips the requirement check even when
        // the article requires lots. A null lot field does not trigger this exemption.
        if (inputMode == InputMode.GS1 && qrGs1Data.lot1 == "" && qrGs1Data.lot2 == "")
        {
            chkLot2Required = chkLotRequired = RequiredFlag.NotRequired;
        }
        // Lot2 is processed only after lot1 is accepted. If LotInputSub asks the user to choose a
        // date format, the rest runs later on the main thread, and a cancel means neither
        // afterSetData nor any error happens.
        LotInputSub(LotID.Lot1, chkLot, "", chkLotRequired, lot1 =>
        {
            try
            {
                LotInputSub(LotID.Lot2, chkLot2, "", chkLot2Required, lot2 =>
                {
                    try
                    {
                        resultDetail.Lot = lot1;
                        resultDetail.Lot2 = lot2;

                        //数量入力の変換と小数チェック
                        decimal.TryParse(qrGs1Data.quantity, out var decimalValue);
                        DecimalCheck(decimalValue);
                        resultDetail.Quantity = decimalValue;

                        // For GS1 input the barcode is compared with ITFCode1 to ITFCode3 in
                        // order, and the first match sets PackagedQuantity. Example: matching
                        // ITFCode2 with ITFPackagedQuantity2 = 12 on a count-up page with quantity
                        // 0 gives Quantity 12.
                        if(inputMode == InputMode.GS1)
                        {
                            ArticleInputITFJANbowlData = qrGs1Data.barcode;
                            if (resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;

                                if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                                {
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
                                }
                            }
                            else if (resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;

                                if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                                {
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
                                }
                            }
                            else if (resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
                            {
                                resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;

                                if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                                {
                                    resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
                                }
                            }
                        }
                        else
                        {
                            ArticleInputITFJANbowlData = "";
                        }
                        

                        // Reports success only after both lots, the quantity and the pack data are
                        // all set.
                        afterSetData(true);
                    }
                    catch (Exception lot2Exp)
                    {
                        // The caller learns of the failure first, and then the error popup is
                        // shown.
                        afterSetData(false);
                        ExceptionHandling(lot2Exp);
                    }
                });
            }
            catch (Exception lot1Exp)
            {
                afterSetData(false);
                ExceptionHandling(lot1Exp);
            }

        });
    }

    /// <summary>品目コード直入力後の処理」</summary>
    /// <param name="inputData"></param>
    /// <param name="inputMode"></param>
    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
        //フォーカスが移動したタイミングでマスタ存在チェック
        int maxLength = 32;
        if (inputMode == InputMode.ArticleCode)
        {
            maxLength = 50;
        }
        else if (inputMode == InputMode.ArticleName)
        {
            //nameは最大５０バイト（全角２５文字まで）
            maxLength = Article.MAX_LENGTH_NAME1;
        }
        else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
            maxLength = 50;
        }
        if (inputData.Length > maxLength)
        {
            throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
        }

        //品目名称検索で検索件数が複数件の場合は、候補表示させるために一時的に検索結果をフィールドに保持
        List<Article> list = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);
        // The list is stored even when it is empty, so ArticleSearchCount is 0 after a miss.
        ArticleSearchList = list;

        if (list.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.NO_MASTER_ARTICLE.ToString());
        }
        //ITFコード
        if (inputMode == InputMode.ITF || inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
            ArticleInputITFJANbowlData = inputData;
        }
        else
        {
            ArticleInputITFJANbowlData = "";
        }

        // Only a single hit sets resultDetail.Article. With several hits the Article is left
        // unchanged, and the choice is made through the picker in TransitionKeyCodeInput.
        if (list.Count == 1)
        {
            resultDetail.Article = list[0];

            //ITFコードの場合、数量の上書き
            if (inputMode == InputMode.ITF)
            {
                if (resultDetail.Article.ITFCode1 == inputData)
                {
                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
                    if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                    {
                        resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
                    }
                }
                else if (resultDetail.Article.ITFCode2 == inputData)
                {
                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
                    if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                    {
                        resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
                    }
                }
                else if (resultDetail.Article.ITFCode3 == inputData)
                {
                    resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
                    if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                    {
                        resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
                    }
                }
            }
            //JANbowlコードの場合、数量の上書き
            else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
            {
                if (resultDetail.Article.JANbowlCode1 == inputData)
                {
                    resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
                    if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                    {
                        resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity1;
                    }
                }
                else if (resultDetail.Article.JANbowlCode2 == inputData)
                {
                    resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
                    if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                    {
                        resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity2;
                    }
                }
                else if (resultDetail.Article.JANbowlCode3 == inputData)
                {
                    resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
                    if (isQuantityCountUpPage && resultDetail.Quantity == 0)
                    {
                        resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity3;
                    }
                }
                else
                {
                    ArticleInputITFJANbowlData = "";
                }
            }
        }
    }

    /// <summary>
    /// Returns the pack code used for entry, or else the article's code. An empty result becomes a
    /// single space, so callers never get "".
    /// </summary>
    public string GetArticleCode()
    {
        string code = ArticleInputITFJANbowlData != "" ? ArticleInputITFJANbowlData : resultDetail.Article.ArticleCode.CodeValue;

        if (code == "")
        {
            code = " ";
        }

        return code;
    }


    /// <summary>QR/GS1の場合または入力データなしの場合は、次フィールドに遷移する</summary>
    /// <returns>true:次画面へ遷移</returns>
    public bool TransitionKeyCodeInput()
    {
        // The picker is considered only when the entry was not QR/GS1 or the article has no
        // barcode. It then opens for two or more hits, or for exactly one hit in name mode.
        bool rtn = false;
        if (CommonFunc.IsQRorGS1Input(ArticleBarType) == false || string.IsNullOrEmpty(resultDetail.Article.Barcode.CodeValue))
        {

            if (ArticleSearchCount > 1 || (articleInputMode == InputMode.ArticleName && ArticleSearchCount == 1))
            {
                // Navigation is queued on the main thread and the method returns true right away.
                // The choice arrives later through the Disappearing handler.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => {
                    var page = new ArticleSelectPage();
                    await owner.Navigation.PushAsync(page, false);
                    // The handler is attached after PushAsync completes. It ignores the event
                    // during auto logout or when nothing was selected.
                    page.Disappearing += (sender, e) =>
                    {
                        if (AutoLogoutManager.IsAutoLogOut) return;

                        Article selectedArticle = page.SelectedArticle;
                        if (selectedArticle == null) return;

                        // The picked article is fetched again by its barcode to get the full
                        // record.
                        resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, selectedArticle.Barcode, vmodel.SystemSettings);

						if (vmodel.SystemSettings.DisplayITF)
						{
							// With DisplayITF on and the entry type being one of these numeric
							// type codes, the ITF pack quantity is reapplied by comparing the
							// three ITF codes with the remembered entry code.
							if (ArticleBarType == 64 || 
								ArticleBarType == 16384 || 
								ArticleBarType == CommonFunc.BARCORD_TYPE_EAN128_LOTNONE || 
								ArticleBarType == 8192)
							{
								if (resultDetail.Article.ITFCode1 == ArticleInputITFJANbowlData)
								{
									resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity1;
									if (isQuantityCountUpPage && resultDetail.Quantity == 0)
									{
										resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity1;
									}
								}
								else if (resultDetail.Article.ITFCode2 == ArticleInputITFJANbowlData)
								{
									resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity2;
									if (isQuantityCountUpPage && resultDetail.Quantity == 0)
									{
										resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity2;
									}
								}
								else if (resultDetail.Article.ITFCode3 == ArticleInputITFJANbowlData)
								{
									resultDetail.Article.PackagedQuantity = resultDetail.Article.ITFPackagedQuantity3;
									if (isQuantityCountUpPage && resultDetail.Quantity == 0)
									{
										resultDetail.Quantity = resultDetail.Article.ITFPackagedQuantity3;
									}
								}
							}
						}
						if (vmodel.SystemSettings.DisplayJANbowl)
						{
							// With DisplayJANbowl on and one of these type codes, the JANbowl
							// slots are checked the same way, and no match clears the remembered
							// code.
							if (ArticleBarType == 32 || ArticleBarType == 16 || ArticleBarType == 4 || ArticleBarType == 8)
							{
								if (resultDetail.Article.JANbowlCode1 == ArticleInputITFJANbowlData)
								{
									resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity1;
									if (isQuantityCountUpPage && resultDetail.Quantity == 0)
									{
										resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity1;
									}
								}
								else if (resultDetail.Article.JANbowlCode2 == ArticleInputITFJANbowlData)
								{
									resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity2;
									if (isQuantityCountUpPage && resultDetail.Quantity == 0)
									{
										resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity2;
									}
								}
								else if (resultDetail.Article.JANbowlCode3 == ArticleInputITFJANbowlData)
								{
									resultDetail.Article.PackagedQuantity = resultDetail.Article.JANbowlPackagedQuantity3;
									if (isQuantityCountUpPage && resultDetail.Quantity == 0)
									{
										resultDetail.Quantity = resultDetail.Article.JANbowlPackagedQuantity3;
									}
								}
								else
								{
									ArticleInputITFJANbowlData = "";
								}
							}
						}

						// The page receives the picked article's barcode in scanData along with
						// EL_ARTICLE_SELECT.
						scanData = selectedArticle.Barcode.CodeValue;
                        (owner as IBasePage)?.PageStatusUpdate(EL_ARTICLE_SELECT);
                    };
                });
                // True means the picker was scheduled, not that an article was chosen.
                rtn = true;
            }
        }
        return rtn;
    }
      
    /// <summary>入力補助キーで設定された入力モードを画面に表示する</summary>
    /// <param name="inputMode"></param>
    /// <param name="inputModeLabel"></param>
    /// <param name="inputEntry"></param>
    public void DisplayInputMode(InputMode inputMode, Label inputModeLabel, Entry inputEntry)
    {
        // Only KeyCode, ArticleCode and ArticleName change the label. Any other mode leaves the
        // previous text.
        if (inputMode == InputMode.KeyCode)
        {
            inputModeLabel.Text = "(" + ItemName.Instance[Items.BarCode] + ")";
        }
        else if (inputMode == InputMode.ArticleCode)
        {
            inputModeLabel.Text = "(" + ItemName.Instance[Items.ArticleCode] + ")";
        }
        else if (inputMode == InputMode.ArticleName)
        {
            inputModeLabel.Text = "(品目名)";
        }
        if (inputEntry != null)
        {
            inputEntry.IsVisible = true;

            if (inputMode == InputMode.ArticleName)
            {
                // Name mode uses the default keyboard. Code modes use the platform article
                // keyboard when AndroidHalfWidthCharacterArticle is set, and the Email keyboard
                // otherwise.
                PService.SetDefaultKeyboard(inputEntry);
            }
            else
            {
                if (vmodel.SystemSettings.AndroidHalfWidthCharacterArticle)
                {
                    PService.SetArticleKeyboard(inputEntry);
                }
                else
                {
                    inputEntry.Keyboard = Keyboard.Email;
                }
            }
        }
    }

    public void GetCashImage(List<string> urlList)
    {
        // The FFImageLoading IImageService is resolved from the app's service container, and
        // LoadUrl is called once for each URL. An empty list does nothing.
        var imageService = App.Current.Handler.MauiContext.Services.GetRequiredService<IImageService>();
        foreach (var url in urlList)
        {
            imageService.LoadUrl(url);
        }
    }


    /// <summary>ロット1入力</summary>
    /// <param name="inputData">バーコードの場合はバーコード、それ以外は入力データ</param>
    /// <param name="barType">スキャンの場合にスキャンされたバーコード種別</param>
    /// <param name="setData">実行後の処理</param>
    /// <param name="afterError">エラー後の処理</param>
    public void Lot1Input(string inputData, string barType, Action<string, string, bool> setData, Action afterError)
    {
        // Null becomes "". Lot1Input then validates the text, detects its type and tries a GS1
        // parse. A parsed lot1 leads to the GS1 path covering lot1, lot2 and quantity, and
        // anything else is handled as a plain lot1.
        inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (inputData != null && !CheckBarcodeTypeForLot(inputData, barType, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        //バーコード種別を取得
        int bcType = 0;
        // A scanned symbology name is mapped. Typed text is classified by GetBarcordType, honoring
        // AutoBarcodeTypeJudgement.
        if (barType != "")
        {
            bcType = GetBarcordTypeiOS(barType, ref inputData);
        }
        else
        {
            bcType = GetBarcordType(inputData, vmodel.SystemSettings.AutoBarcodeTypeJudgement);
        }

        Lot1BarType = bcType;
        QrGs1Data qrGs1Data = new QrGs1Data();
        // A page implementing ILotInputPage supplies its own GS1 parsing. Otherwise getGs1LotData
        // below is used.
        if (owner is ILotInputPage)
        {
            qrGs1Data = (owner as ILotInputPage).getGs1LotData(inputData, bcType);
        }
        else
        {
            //入力データをGS1に変換し、入力データがGS1の場合は各値を画面にセットするのでここで処理終了
            qrGs1Data = getGs1LotData(inputData, bcType);
        }

        // The GS1 path runs only when the parse produced lot1 text, and it marks Lot1BarType
        // accordingly.
        if (qrGs1Data.lot1 != "")
        {
            Lot1BarType = CommonFunc.BARCORD_TYPE_EAN128_LOTNONE;
            LotInputSub(LotID.Lot1, qrGs1Data.lot1, "", resultDetail.Article.Lot1Required, lot1 =>
            {
                try
                {
                    LotInputSub(LotID.Lot2, qrGs1Data.lot2, "", resultDetail.Article.Lot2Required, lot2 =>
                    {
                        try
                        {
                            ResultSlipDetail resultSlipDetail = new ResultSlipDetail
                            {
                                Lot = lot1,
                                Lot2 = lot2,
                                //数量入力の変換と小数チェック
                                Quantity = decimal.TryParse(qrGs1Data.quantity ?? "", out var decimalValue) ? decimalValue : 0
                            };
                            // resultDetail.Quantity receives the label quantity, or 0 when it is
                            // absent or unparseable, before setData reports lot1, lot2 and true.
                            DecimalCheck(decimalValue);
                            resultDetail.Quantity = decimalValue;

                            setData.Invoke(lot1, lot2, true);
                        }
                        catch (Exception lot2Exp)
                        {
                            // afterError runs before the popup so that the page can reset its
                            // fields.
                            afterError();
                            ExceptionHandling(lot2Exp);
                        }
                    });
                }
                catch (Exception lot1Exp)
                {
                    afterError();
                    ExceptionHandling(lot1Exp);
                }
            });
        }
        else
        {
            //ロット１入力
            LotInputSub(LotID.Lot1, inputData, barType, resultDetail.Article.Lot1Required, lot1 =>
            {
                ResultSlipDetail resultSlipDetail = new ResultSlipDetail
                {
                    Lot = lot1,
                };
                setData.Invoke(lot1, "", false);
            });
        }
    }

    public QrGs1Data getGs1LotData(string inputData, int barcodeType)
    {
        QrGs1Data qrGs1Data = new QrGs1Data();

        // Parses only when the text is non-blank, DisplayITF is on and the article was entered
        // with type BARCORD_TYPE_EAN128_LOTNONE. In every other case a new QrGs1Data comes back.
        if (inputData.Trim() != "" && vmodel.SystemSettings.DisplayITF && ArticleBarType == CommonFunc.BARCORD_TYPE_EAN128_LOTNONE)
        {
            // Even within those conditions, only these two numeric type codes are parsed, and only
            // when the text starts with "17". Anything else returns the empty result.
            if (barcodeType == 16384 || barcodeType == 8192)
            {
                //先頭が"17"の場合、ITF14-ECではないためGS1_128の入力とみなす
                if (inputData.StartsWith("17"))
                {
                    qrGs1Data = GetEAN128Data(inputData);
                }
            }
        }

        return qrGs1Data;
    }

    /// <summary>ロット２入力</summary>
    /// <param name="inputData">キーボードによる入力操作の場合はテキスト、バーコード読取の場合はバーコード</param>
    /// <param name="barType">スキャンの場合にスキャンされたバーコード種別</param>
    /// <param name="setData">入力処理実行後処理</param>
    public void Lot2Input(string inputData, string barType, Action<string> setData)
    {
        // Lot2 input has no GS1 parsing. It checks the barcode type and then validates against the
        // article's Lot2Required.
        inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (inputData != null && !CheckBarcodeTypeForLot(inputData, barType, out errCode))
        {
            throw new Exception(errCode.ToString());
        }
        LotInputSub(LotID.Lot2, inputData, barType, resultDetail.Article.Lot2Required, lot2 =>
        {
            ResultSlipDetail resultSlipDetail = new ResultSlipDetail
            {
                Lot2 = lot2,
            };
            setData.Invoke(lot2);
        });
    }

    /// <summary>
    /// This is the shared lot validator. It calls setData at most once: immediately, later after a
    /// date-format choice, or never on cancel. It can return before setData has run.
    /// </summary>
    public void LotInputSub(LotID lotID, string inputData, string bartype, RequiredFlag requiredFlag, Action<string> setData)
    {
        DateFormatingType dateFormatingType =
            lotID == LotID.Lot1 ? vmodel.SystemSettings.DateFormatingLot1 : vmodel.SystemSettings.DateFormatingLot2;

        DatePurposeType datePurposeType =
            lotID == LotID.Lot1 ? vmodel.SystemSettings.DatePurposeLot1 : vmodel.SystemSettings.DatePurposeLot2;

        //ロット２は日付使用目的が入荷予定日の場合、和暦/世界暦変換の戻り値チェック有無を入荷予定日使用とする
        AddDateType chkDate = datePurposeType == DatePurposeType.ArrivalPlanDate ? AddDateType.Before : AddDateType.None;

        inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (inputData != null && !CheckBarcodeTypeForLot(inputData, bartype, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        //入力データのバーコード文字をロットへ渡す場合は、終端コードを入力ロットから削除する
        string chklot = CommonFunc.RemoveGS(inputData);

        // The required check applies only when this lot is in use for the login warehouse under
        // the current settings.
        if ((lotID == LotID.Lot1 && UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)) ||
            (lotID == LotID.Lot2 && UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings)))
        {
            bool isNeedCheckLot = true;

            // On the three inspection pages, a blank entry is allowed when the target detail
            // already has this lot and the matching blank-enter setting is on. Arrival uses the
            // AI* settings, and the two shipment pages share the EnableBlankEnter* settings.
            if (owner is ArrivalInspectionPage)
            {
                IndicationSlipDetail indicationTarget = (owner as ArrivalInspectionPage).GetTargetIndicationDetail();
                if ((lotID == LotID.Lot1 && !string.IsNullOrEmpty(indicationTarget?.Lot) && vmodel.SystemSettings.AIEnableBlankEnterLot1) ||
                    (lotID == LotID.Lot2 && !string.IsNullOrEmpty(indicationTarget?.Lot2) && vmodel.SystemSettings.AIEnableBlankEnterLot2))
                {
                    isNeedCheckLot = false;
                }
            }
            else if (owner is ShipmentInspectionPage)
            {
                IndicationSlipDetail indicationTarget = (owner as ShipmentInspectionPage).GetTargetIndicationDetail();
                if ((lotID == LotID.Lot1 && !string.IsNullOrEmpty(indicationTarget?.Lot) && vmodel.SystemSettings.EnableBlankEnterLot1) ||
                    (lotID == LotID.Lot2 && !string.IsNullOrEmpty(indicationTarget?.Lot2) && vmodel.SystemSettings.EnableBlankEnterLot2))
                {
                    isNeedCheckLot = false;
                }
            }
            else if (owner is ShipmentReservationInspectionPage)
            {
                ReservationSlipDetail reservationTarget = (owner as ShipmentReservationInspectionPage).GetTargetReservationDetail();
                if ((lotID == LotID.Lot1 && !string.IsNullOrEmpty(reservationTarget?.Lot) && vmodel.SystemSettings.EnableBlankEnterLot1) ||
                    (lotID == LotID.Lot2 && !string.IsNullOrEmpty(reservationTarget?.Lot2) && vmodel.SystemSettings.EnableBlankEnterLot2))
                {
                    isNeedCheckLot = false;
                }
            }

            if (isNeedCheckLot)
            {
                // CheckLotInputRequired returns "" when the lot is acceptable. Any other text is
                // thrown as the error message.
                string checkLotFormat = CommonFunc.CheckLotInputRequired(requiredFlag, chklot, lotID);
                if (checkLotFormat != "")
                {
                    throw new Exception(checkLotFormat);
                }
            }
        }

        //和暦/世界暦の変換
        List<string> resultList = null; //世界暦の場合、必ず結果が一つ戻る
        // Date conversion happens only for non-blank, non-optional lots whose format is a date
        // format. Anything else is passed through unchanged.
        if (chklot.Trim() != "" &&
            requiredFlag != RequiredFlag.NotRequired &&
            DataModel.Common.DateTimeParser.Instance.IsDateFormating(dateFormatingType))
        {
            resultList = DataModel.Common.DateTimeParser.Instance.DateFormating(chklot, dateFormatingType, chkDate);

            // One candidate is accepted at once. Several candidates beep and offer an action sheet
            // on the main thread, and zero candidates throw INVALID_DATE_FORMAT.
            if (resultList.Count == 1)
            {
                chklot = resultList[0];
                setData(chklot);
            }
            else if (resultList.Count > 1)
            {
                vmodel.BeepNG();
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    string ret = await owner.DisplayActionSheet("日付形式を選択", "キャンセル", null, resultList.ToArray());
                    if (ret != null && ret != "キャンセル")
                    {
                        chklot = ret; ;
                        setData(chklot);
                    }
                });
            }
            else
            {
                throw new System.ApplicationException(ErrInfo.ErrCode.INVALID_DATE_FORMAT.ToString());
            }
        }
        else
        {
            setData(chklot);
        }

    }

    /// <summary>
    /// 起算日設定呼び出し
    /// </summary>
    /// <param name="inputText">日付を表示している入力欄</param>
    /// <param name="dateType">デフォルトカレンダーで表示している文字列の種別</param>
    /// <param name="afterInput">入力処理実行後処理</param>
    public void LotDateSelect(Entry inputText, DateFormatingType dateType, Action afterInput)
    {
        // Opens the platform date picker seeded with the entry's current text. The picked text is
        // written back before afterInput runs.
        PService.LotDateSelectDisplay(inputText.Text, dateType, resultDate =>
        {
            inputText.Text = resultDate;
            afterInput.Invoke();
        });
    }

    public bool LotArrivalDateAutoInput(int lotID, Entry entry = null, GrayDisplayEditor display = null)
    {
        // Only lot IDs 1 and 2 are valid. Any other ID returns false without changing anything.
        if (lotID != 1 && lotID != 2)
            return false;
        var use = lotID == 1 ? UseLot1(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings) : UseLot2(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings);
        var dateFormatingType =
            lotID == 1 ? vmodel.SystemSettings.DateFormatingLot1 : vmodel.SystemSettings.DateFormatingLot2;
        var purposeType = lotID == 1 ? vmodel.SystemSettings.DatePurposeLot1 : vmodel.SystemSettings.DatePurposeLot2;
        // Fills in today's date only when the lot is in use and its purpose is ArrivalDate, and
        // returns true. The date is written to the optional entry, the optional display and
        // resultDetail.
        if (use && purposeType == DatePurposeType.ArrivalDate)
        {
            // For YearMonth2 the article's extra value for this lot is parsed as a full date. A
            // non-empty value that yields no result switches the format to year-month, giving
            // "yyyy/MM" instead of "yyyy/MM/dd".
            if (dateFormatingType == DateFormatingType.YearMonth2)
            {
                //和暦変換する場合、「年月日」もしくは「年月」で変換が可能か判定
                //「年月日」で変換できない値の場合は「年月」に変更する
                dateFormatingType = DateFormatingType.YearMonthDay1;

                // A null ExtraValues, or one shorter than lotID, yields "", which keeps the
                // full-date format.
                string buf = (resultDetail.Article.ExtraValues?.Length >= lotID) ? resultDetail.Article.ExtraValues[lotID - 1] : "";
                if (!string.IsNullOrEmpty(buf) &&
                    DataModel.Common.DateTimeParser.Instance.DateFormating(buf, dateFormatingType, AddDateType.None).Count == 0)
                {
                    dateFormatingType = DateFormatingType.YearMonth1;
                }
            }

            var today = AzureEnv.Today;
            var date = today.ToString(dateFormatingType == DateFormatingType.YearMonth1 ? "yyyy/MM" : "yyyy/MM/dd");
            if (entry is not null)
                entry.Text = date;
            if (display is not null)
                display.Text = date;
            switch (lotID)
            {
                case 1:
                    resultDetail.Lot = date;
                    break;
                case 2:
                    resultDetail.Lot2 = date;
                    break;
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds four columns alternating auto and star. The star columns are split 7:3 when decimals
    /// are enabled and 6:4 otherwise.
    /// </summary>
    public void SetQuantityAndUnitColumn(Grid QuantityGrid)
    {
        if (vmodel.SystemSettings.DecimalEnabled)
        {
            QuantityGrid.ColumnDefinitions = new()
            {
                new() { Width = GridLength.Auto },
                new() { Width = new GridLength(7, GridUnitType.Star) },
                new() { Width = GridLength.Auto },
                new() { Width = new GridLength(3, GridUnitType.Star) },
            };
        }
        else
        {
            QuantityGrid.ColumnDefinitions = new()
            {
                new() { Width = GridLength.Auto },
                new() { Width = new GridLength(6, GridUnitType.Star) },
                new() { Width = GridLength.Auto },
                new() { Width = new GridLength(4, GridUnitType.Star) },
            };
        }
    }

    /// <summary>
    /// 数量のフォーカスセット
    /// </summary>
    /// <param name="entry"></param>
    public void QuantitySetFocus(Entry entry)
    {
        // When QuantitySoftwareKeyOff is set, the entry gets focus without the on-screen keyboard
        // appearing.
        if (vmodel.QuantitySoftwareKeyOff)
        {
            PService.SetFocusAndHydeKeyboard(entry);
        }
        else
        {
            entry.Focus();
        }
    }



    /// <summary>
    /// 数量の入力
    /// </summary>
    /// <param name="inputData"></param>
    /// <param name="setData"></param>
    public void QuantityInput(string inputData, string bartype, Action<decimal> setData)
    {
        // Checks run in order: barcode type with GS1, parse, decimal rules, then sign. Example: ""
        // fails the parse, "1.5" fails DecimalCheck when decimals are off, and "-3" throws
        // QUANTITY_MINUS.
        inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (inputData != null && !CheckBarcodeType(inputData, bartype, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        decimal bufdec;
        // decimal.TryParse uses the current culture's number format.
        if (!decimal.TryParse(inputData, out bufdec))
        {
            throw new Exception("数量を入力してください。");
        }
        DecimalCheck(bufdec);

        if (bufdec < 0)
        {
            throw new Exception(ErrInfo.ErrCode.QUANTITY_MINUS.ToString());
        }

        setData(bufdec);
    }

    public decimal DecimalParse(string s)
    {
        // Returns 0 for null or unparseable text instead of throwing.
        if (!decimal.TryParse(s, out var value))
            value = 0;
        return value;
    }
    public void DecimalCheck(decimal value)
    {
        // When decimals are disabled, any fractional part is rejected.
        if (!vmodel.SystemSettings.DecimalEnabled && value != decimal.Truncate(value))
        {
            throw new Exception("数量が小数を含んでいます。整数値を指定してください。");
        }
        if (vmodel.SystemSettings.DecimalEnabled)
        {
            int digits = vmodel.SystemSettings.DecimalDigits;
            // Scales by 10^DecimalDigits and rejects any remainder. Example: with 2 digits, 1.25 ×
            // 100 = 125 passes, while 1.255 × 100 = 125.5 throws, and the message cites 3 digits.
            decimal buf = (decimal)Math.Pow(10, digits);
            if (value * buf != decimal.Truncate(value * buf))
            {
                throw new Exception("数量に小数" + (digits + 1).ToString() + "桁以上を指定することはできません。");
            }
        }
    }

    /// <summary>
    /// Checks the type, extracts a "P"-tagged code from a QR, then searches by name in the
    /// background or synchronously in other modes. The hits land in
    /// vmodel.MasterListOfDict["Q_Supplier"] for TransitionSupplierInput.
    /// </summary>
    public void SupplierInputAsync(string inputData, PartnerInputMode inputMode, string barType, Action<bool> afterInput)
    {
        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (!CheckBarcodeType(inputData, barType, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        if (CommonFunc.GetBarcordType(inputData, false) == CommonFunc.BARCORD_TYPE_QR)
        {
            string code = GetQrDataMaster(inputData, "P", (string code) =>
            {
                new SupplierCode(code).Validate();
            });
            inputData = code != null ? code : inputData;
        }

        if (inputMode == PartnerInputMode.Name)
        {
            ShowProgressPopup("検索処理中", "しばらくお待ちください。", () =>
            {
                SupplierCodeInputProcessSub(inputData, PartnerInputMode.Name);
            },
            () =>
            {
                afterInput(true);
            },
            (Exception ex) =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    ExceptionHandling(ex);
                });
            }
            );
        }
        else
        {
            SupplierCodeInputProcessSub(inputData, inputMode);
            afterInput(true);
        }
    }

    /// <summary>
    /// Same flow as the supplier version, using the "C" tag, CustomerCode validation and the
    /// "Q_Customer" key.
    /// </summary>
    public void CustomerInputAsync(string inputData, PartnerInputMode inputMode, string barType, Action<bool> afterInput)
    {
        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (!CheckBarcodeType(inputData, barType, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        if (CommonFunc.GetBarcordType(inputData, false) == CommonFunc.BARCORD_TYPE_QR)
        {
            string code = GetQrDataMaster(inputData, "C", (string code) =>
            {
                new CustomerCode(code).Validate();
            });
            inputData = code != null ? code : inputData;
        }

        if (inputMode == PartnerInputMode.Name)
        {
            ShowProgressPopup("検索処理中", "しばらくお待ちください。", () =>
            {
                CustomerCodeInputProcessSub(inputData, PartnerInputMode.Name);
            },
            () =>
            {
                afterInput(true);
            },
            (Exception ex) =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    ExceptionHandling(ex);
                });
            }
            );
        }
        else
        {
            CustomerCodeInputProcessSub(inputData, inputMode);
            afterInput(true);
        }
    }

    /// <summary>
    /// Same flow as the supplier version, using the "D" tag, ReceiverCode validation and the
    /// "Q_Receiver" key.
    /// </summary>
    public void ReceiverInputAsync(string inputData, PartnerInputMode inputMode, string barType, Action<bool> afterInput)
    {
        //バーコード種類チェック（※スキャン結果以外の場合は、入力データに取得する最長より大きい値が入力されていた場合はエラー）
        ErrInfo.ErrCode errCode;
        if (!CheckBarcodeType(inputData, barType, out errCode))
        {
            throw new Exception(errCode.ToString());
        }

        if (CommonFunc.GetBarcordType(inputData, false) == CommonFunc.BARCORD_TYPE_QR)
        {
            string code = GetQrDataMaster(inputData, "D", (string code) =>
            {
                new ReceiverCode(code).Validate();
            });
            inputData = code != null ? code : inputData;
        }

        if (inputMode == PartnerInputMode.Name)
        {
            ShowProgressPopup("検索処理中", "しばらくお待ちください。", () =>
            {
                ReceiverCodeInputProcessSub(inputData, PartnerInputMode.Name);
            },
            () =>
            {
                afterInput(true);
            },
            (Exception ex) =>
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                {
                    ExceptionHandling(ex);
                });
            }
            );
        }
        else
        {
            ReceiverCodeInputProcessSub(inputData, inputMode);
            afterInput(true);
        }
    }

    private void SupplierCodeInputProcessSub(string inputData, PartnerInputMode inputMode)
    {
        //仕入先検索
        List<Supplier> list = CommonFunc.GetSupplier(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);

        // No hit throws. A hit replaces the previous list under the key, stored as List<Master>.
        if (list.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.NO_MASTER_SUPPLIER.ToString());
        }

        vmodel.MasterListOfDict["Q_Supplier"] = list.ToList<Master>();
    }

    private void CustomerCodeInputProcessSub(string inputData, PartnerInputMode inputMode)
    {
        //得意先検索
        List<Customer> list = CommonFunc.GetCustomer(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);

        if (list.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.NO_MASTER_CUSTOMER.ToString());
        }

        vmodel.MasterListOfDict["Q_Customer"] = list.ToList<Master>();
    }

    private void ReceiverCodeInputProcessSub(string inputData, PartnerInputMode inputMode)
    {
        //納入先検索
        List<Receiver> list = CommonFunc.GetReceiver(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);

        if (list.Count == 0)
        {
            throw new Exception(ErrInfo.ErrCode.NO_MASTER_RECEIVER.ToString());
        }

        vmodel.MasterListOfDict["Q_Receiver"] = list.ToList<Master>();
    }

    /// <summary>
    /// Returns the API's result for the exact code unchanged. The three *SelectFix methods differ
    /// only in the master type.
    /// </summary>
    public Supplier SetSupplierSelectFix(string code)
    {
        return ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(code));
    }
    public Customer SetCustomerSelectFix(string code)
    {
        return ZSAPIAccess.Customer_Select(vmodel.LoginStatus, new CustomerCode(code));
    }
    public Receiver SetReceiverSelectFix(string code)
    {
        return ZSAPIAccess.Receiver_Select(vmodel.LoginStatus, new ReceiverCode(code));
    }

    /// <summary>QR/GS1の場合または入力データなしの場合は、次フィールドに遷移する</summary>
    /// <returns>true:次画面へ遷移</returns>
    public bool TransitionSupplierInput(PartnerInputMode inputMode, ArrivalResultSlip slip)
    {
        bool rtn = false;

        // The picker opens only in Name mode with at least one stored hit. NameRegist mode and
        // code modes return false.
        if (inputMode != PartnerInputMode.NameRegist)
        {
            if (inputMode == PartnerInputMode.Name && vmodel.MasterListOfDict["Q_Supplier"] != null) 
            {
                //名称で検索した場合は選択肢表示
                List<Supplier> partnerList = vmodel.MasterListOfDict["Q_Supplier"].Select(x => x as Supplier).ToList();

                if (inputMode == PartnerInputMode.Name && partnerList.Count >= 1)
                {
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => {
                        var page = new PartnerSelectPage(PartnerSelectPage.Mode.Supplier);
                        await owner.Navigation.PushAsync(page, false);
                        // The pick is written into the slip and its code into scanData, and then
                        // the page is notified with EL_SUPPLIER_SELECT.
                        page.Disappearing += (sender, e) =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut) return;
                            Partner selectedSupplier = page.SelectedPartner;
                            if (selectedSupplier == null) return;

                            slip.Supplier = selectedSupplier as Supplier;

                            scanData = selectedSupplier.Code.CodeValue;
                            (owner as IBasePage)?.PageStatusUpdate(EL_SUPPLIER_SELECT);
                            isLoad = false; //再度ピッカーで再描画させて先頭の項目がこの名称になるのを防ぐ
                        };
                    });
                    rtn = true;
                }
            }
        }

        return rtn;
    }

    /// <summary>QR/GS1の場合または入力データなしの場合は、次フィールドに遷移する</summary>
    /// <returns>true:次画面へ遷移</returns>
    public bool TransitionCustomerInput(PartnerInputMode inputMode, ShipmentResultSlip slip)
    {
        bool rtn = false;

        if (inputMode != PartnerInputMode.NameRegist)
        {
            // The customer variant reads the list through TryGetValue, whereas the supplier and
            // receiver variants use the indexer.
            if (inputMode == PartnerInputMode.Name && vmodel.MasterListOfDict.TryGetValue("Q_Customer", out List<Master> masterList))
            {
                List<Customer> partnerList = masterList.Select(x => x as Customer).ToList();

                if (inputMode == PartnerInputMode.Name && partnerList.Count >= 1)
                {
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var page = new PartnerSelectPage(PartnerSelectPage.Mode.Customer);
                        await owner.Navigation.PushAsync(page, false);
                        page.Disappearing += (sender, e) =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut) return;
                            Partner selectedCustomer = page.SelectedPartner;
                            if (selectedCustomer == null) return;

                            // The selected partner is cast to Customer before it is stored in the
                            // slip.
                            slip.Customer = selectedCustomer as Customer;

                            scanData = selectedCustomer.Code.CodeValue;
                            (owner as IBasePage)?.PageStatusUpdate(EL_CUSTOMER_SELECT);
                            isLoad = false;
                        };
                    });
                    rtn = true;
                }
            }
        }

        return rtn;
    }

    /// <summary>QR/GS1の場合または入力データなしの場合は、次フィールドに遷移する</summary>
    /// <returns>true:次画面へ遷移</returns>
    public bool TransitionReceiverInput(PartnerInputMode inputMode, ShipmentResultSlip slip)
    {
        bool rtn = false;

        if (inputMode != PartnerInputMode.NameRegist)
        {
            if (inputMode == PartnerInputMode.Name && vmodel.MasterListOfDict["Q_Receiver"] != null)
            {
                //名称で検索した場合は選択肢表示
                List<Receiver> receiverList = vmodel.MasterListOfDict["Q_Receiver"].Select(x => x as Receiver).ToList();

                if (inputMode == PartnerInputMode.Name && receiverList.Count >= 1)
                {
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => {
                        var page = new PartnerSelectPage(PartnerSelectPage.Mode.Receiver);
                        await owner.Navigation.PushAsync(page, false);
                        page.Disappearing += (sender, e) =>
                        {
                            if (AutoLogoutManager.IsAutoLogOut) return;
                            Partner selectedReceiver = page.SelectedPartner;
                            if (selectedReceiver == null) return;

                            // Same write-back as the supplier version, using the slip's Receiver
                            // and EL_RECEIVER_SELECT.
                            slip.Receiver = selectedReceiver as Receiver;

                            scanData = selectedReceiver.Code.CodeValue;
                            (owner as IBasePage)?.PageStatusUpdate(EL_RECEIVER_SELECT);
                            isLoad = false;  //再度ピッカーで再描画させて先頭の項目がこの名称になるのを防ぐ
                        };
                    });
                    rtn = true;
                }
            }
        }

        return rtn;
    }

    public void DisplayPartnerInputMode(PartnerInputMode inputMode, Label inputModeLabel, Entry inputEntry)
    {
        // The label shows name search, name entry or code search. Code mode gets the Email
        // keyboard, and the other modes get the default keyboard.
        if (inputMode == PartnerInputMode.Name)
        {
            inputModeLabel.Text = "(名称検索)";
        }
        else if (inputMode == PartnerInputMode.NameRegist)
        {
            inputModeLabel.Text = "(名称の入力)";
            
        }
        else
        {
            inputModeLabel.Text = "(コード検索)";
        }
        if (inputEntry != null)
        {
            inputEntry.IsVisible = true;
            if (inputMode == PartnerInputMode.Code)
            {
                inputEntry.Keyboard = Keyboard.Email;
            }
            else
            {
                PService.SetDefaultKeyboard(inputEntry);
            }

        }
    }

    /// <summary>
    /// 例外処理
    /// </summary>
    /// <param name="ex"></param>
    /// <param name="afterAction"></param>
    public void ExceptionHandling(Exception ex, Action afterAction = null)
    {
        string msgTitle = "エラー";

        // VCHelper.GetErrorMessage を使用して個別メッセージの取得を試行する
        string message = "";
        // Network and timeout cases get their own title and text. Otherwise the inner exception's
        // message is preferred over the outer one.
        if (!GetErrorMessage(ex, ref msgTitle, ref message))
        {
            message = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + message;
        }

        // Messages that are ErrCode names, such as those the helpers throw, are replaced with
        // ErrInfo's text. Example: NO_MASTER_ARTICLE becomes the registered message for that code.
        ErrInfo.ErrCode code = ErrInfo.Code(message);
        if (code != ErrInfo.ErrCode.NoError)
        {
            ErrInfo errInfo = new ErrInfo();
            message = errInfo.Message(code);

        }
        ShowErrorMessage(msgTitle, message, async () =>
        {
            // After the popup closes, either of the two session messages pushes LogoutPage and
            // skips afterAction.
            if (message.Contains("複数同時にログインすることはできません。") || message.Contains("他の端末からログアウトされた可能性があります。"))
            {
                await owner.Navigation.PushAsync(new LogoutPage(), false);
            }
            else
            {
                afterAction?.Invoke();
            }
        });
    }

    /// <summary>
    /// 発生した例外を判定して、個別の処理を行う (この関数から直接メッセージ表示を行わない)
    /// </summary>
    /// <param name="ex">発生した例外</param>
    /// <param name="errTitle">個別のメッセージタイトル</param>
    /// <param name="errMessage">個別のメッセージ内容</param>
    /// <returns>
    /// true : 個別のメッセージの表示が必要
    /// false: 個別のメッセージの表示が不要
    /// </returns>
    public bool GetErrorMessage(Exception ex, ref string errTitle, ref string errMessage)
    {
        bool ret = false;

        // An HttpRequestException that wraps an InvalidOperationException, or any exception that
        // wraps an HttpRequestException, counts as a connection failure.
        if ((ex is HttpRequestException && ex.InnerException is InvalidOperationException) ||
            ex.InnerException is HttpRequestException)
        {
            // 通信に失敗
            // （HttpRequestException）
            errTitle = "通信エラー";
            errMessage = "インターネット接続に問題がないか確認してください。";
            ret = true;
        }
        else if (ex is OperationCanceledException || ex.InnerException is OperationCanceledException)
        {
            errTitle = "通信タイムアウト";
            errMessage = "インターネット接続に問題がないか確認してください。\r\n" +
                "接続に問題ない状況で、繰り返しタイムアウトが発生する場合は、システム管理者へ問合せてください。";
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// The caller resumes at the first await. okAction runs after the popup is dismissed, and its
    /// exceptions go to ExceptionHandling.
    /// </summary>
    public async void ShowComfirmMessage(string title, string message, Action okAction)
    {
        vmodel.BeepNG();
        MessagePopup popUp = new MessagePopup(title, message);
        await owner.ShowPopupAsync(popUp);
        try
        {
            okAction();
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    public async void ShowErrorMessage(string title, string message, Action okAction)
    {
        vmodel.BeepNG();
        MessagePopup popUp = new MessagePopup(title, message);
        await owner.ShowPopupAsync(popUp);
        // Unlike the other popup helpers, okAction runs here without a surrounding try/catch.
        okAction();
    }
    public async void ShowMessageNoBeep(string title, string message, Action okAction)  
    {
        MessagePopup popUp = new MessagePopup(title, message);
        await owner.ShowPopupAsync(popUp);
        try
        {
            okAction();
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// Returns once the notice page is pushed. The OK and cancel handlers run later, when the
    /// notice page calls them.
    /// </summary>
    public async void ShowWarningMessageNotice(string title, string message, Action okAction, Action cancelAction)
    {
        vmodel.BeepNG();
        MessageNoticePage messageNotice = new MessageNoticePage(MessageNoticePage.MessageNoticeType.Info, title, message, true);
        messageNotice.OnNoticeOkHandler = okAction;
        messageNotice.OnNoticeCancelHandler = cancelAction;
        await owner.Navigation.PushAsync(messageNotice, false);
    }

    public async void ShowWarningMessage(string title, string message, Action okAction, Action cancelAction, string accept = "はい", string cancel = "いいえ")
    {
        vmodel.BeepNG();
        bool answer = false;
        MessagePopup popUp = new MessagePopup(title, message, accept, cancel);
        // Any popup result that is not a bool, such as a dismissal without a choice, counts as
        // cancel.
        if (await owner.ShowPopupAsync(popUp) is bool a)
        {
            answer = a;
        }
        try
        {
            if (answer)
            {
                okAction();
            }
            else
            {
                cancelAction();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    public async void ShowWarningDispose(Action okAction, Action cancelAction, bool isHeader = false)
    {
        vmodel.BeepNG();
        bool answer = false;
        string strTitle = "警告";
        // isHeader selects the header-data wording. Otherwise the generic unsaved-data text is
        // used.
        string strMsg = isHeader ? "入力中のヘッダ情報があります。\r\n破棄しますか？" : "入力中のデータがあります。\r\n破棄しますか？";
        MessagePopup popUp = new MessagePopup(strTitle, strMsg, "はい", "いいえ");
        if (await owner.ShowPopupAsync(popUp) is bool a)
        {
            answer = a;
        }
        try
        {
            if (answer)
            {
                okAction();
            }
            else
            {
                cancelAction();
            }
        }
        catch (Exception ex)
        {
            ExceptionHandling(ex);
        }
    }

    public async void ShowCompleteMessage(string title, string message, Action okAction)
    {

        vmodel.BeepComplete();

        //上記のエラー音になる条件以外でもNGがあるので、別画面に分けない
        MessageNoticePage messageNotice = new MessageNoticePage(MessageNoticePage.MessageNoticeType.Complete, title, message);
        messageNotice.OnNoticeOkHandler = okAction;
        await owner.Navigation.PushAsync(messageNotice, false);
    }

    public async void ShowCompleteMessage2(string title, string message, SlipNo slipNo, Action okAction)
    {

        vmodel.BeepComplete();

        //上記のエラー音になる条件以外でもNGがあるので、別画面に分けない
        MessageNoticePage messageNotice = new MessageNoticePage(MessageNoticePage.MessageNoticeType.CompleteWithArrival, title, message, false, slipNo);
        messageNotice.OnNoticeOkHandler = okAction;
        await owner.Navigation.PushAsync(messageNotice, false);
    }

    public async void ShowInspectionErrorMessage(string title, string message, Action okAction)
    {

        // Uses the inspection-error beep instead of the generic NG beep.
        vmodel.BeepInspectionError();

        //上記のエラー音になる条件以外でもNGがあるので、別画面に分けない
        MessageNoticePage messageNotice = new MessageNoticePage(MessageNoticePage.MessageNoticeType.Error, title, message);
        messageNotice.OnNoticeOkHandler = okAction;
        await owner.Navigation.PushAsync(messageNotice, false);
    }

   
    public async void ShowStockMinusMessage(string title, Action okAction, Action cancelAction)
    {

        vmodel.BeepNG();

        // Uses the StockMinus layout of MessageNoticePage2 with both OK and cancel handlers.
        MessageNoticePage2 messageNotice = new MessageNoticePage2(MessageNoticePage2.MessageNoticeType.StockMinus, title,
            true);
        messageNotice.OnNoticeOkHandler = okAction;
        messageNotice.OnNoticeCancelHandler = cancelAction;

        await owner.Navigation.PushAsync(messageNotice, false);
    }

    
    /// <summary>
    /// 処理中ポップアップを出して処理を実行する（処理後の処理なし）
    /// </summary>
    public void ShowProgressPopup(string title, string message, Action action, Action<Exception> exceptionAction)
    {
        // Passes a no-op afterProgressAction, so only the action and error paths matter.
        ShowProgressPopup(title, message, action, () => { }, exceptionAction);
    }

    /// <summary>
    /// 画面遷移を省略するときの読み込み中表示（インジケーター）
    /// </summary>
    public void ShowSkipLoading()
    {
        PService.ShowIndicator(owner);
    }

    public async void ShowProgressPopup(string title, string message, Action action, Action afterProgressAction, Action<Exception> exceptionAction)
    {
        ProgressPopup popup = new ProgressPopup(title, message);
        // The popup task is discarded, so the work starts at once. action runs on the thread pool
        // through Task.Run and must not touch UI objects.
        _ = owner.ShowPopupAsync(popup);
        try
        {
            await Task.Run(() =>
            {
                action();
            });
            // After the await the code resumes on the caller's context, where the popup is closed
            // before afterProgressAction. An exception from either goes to exceptionAction after
            // the popup is closed.
            popup.ClosePopUp();
            afterProgressAction();
        }
        catch (Exception ex)
        {
            popup.ClosePopUp();
            exceptionAction(ex);
        }
    }

    /// <summary>
    /// 直近にスキャンした時間からスキャンイベントを使用する時間を取得する
    /// 設定時間内で続けて実行した場合は、途中のスキャンイベントを使用しない。
    /// </summary>
    /// <param name="noCheck"></param>
    /// <returns></returns>
    public bool IsEnabledNextEvent(bool noCheck = false)
    {
        // Ticks are 100 ns, so 500 ms gives 5,000,000 ticks. If a main-thread API call started
        // since the last check, the window becomes max(duration + half the window, window).
        // Example: a 1.2 s call gives 14,500,000 ticks.
        bool ret = true;
        long now = DateTime.Now.Ticks;
        if (noCheck == false)
        {
            //押下間隔チェック
            long span = now - mOldEventTime;
            long buf = EVENT_DELAY_ms * 10000;

            //直前にAPIの実行をしている場合は、時間間隔を調整
            if (lastApiStartTime < ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime)
            {
                lastApiStartTime = ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime;

                buf = Math.Max(ZSAPIAccess.TimeOfInvokeAPIOnMainThread.Span.Ticks + buf / 2, buf);
            }

            if (span < buf)
            {
                ret = false;
            }
        }
        else
        {
            // noCheck always allows the event and only records the latest API start time.
            lastApiStartTime = ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime;
        }
        // The timestamp updates even when the event is rejected, so rapid repeated presses keep
        // extending the block.
        mOldEventTime = now;

        return ret;
    }

    /// <summary>
    /// 直近にスキャンした時間からスキャンイベントを使用する時間を取得する(登録ボタン用)
    /// </summary>
    /// <param name="noCheck"></param>
    /// <returns></returns>
    public bool IsEnabledNextEventForRegister(bool noCheck = false)
    {
        // Same logic as IsEnabledNextEvent, with a 2000 ms base window and its own separate state.
        bool ret = true;
        long now = DateTime.Now.Ticks;
        if (noCheck == false)
        {
            //押下間隔チェック
            long span = now - mOldEventTimeForRegister;
            long buf = EVENT_DELAY_msForRegister * 10000;

            //直前にAPIの実行をしている場合は、時間間隔を調整
            if (lastApiStartTimeForRegister < ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime)
            {
                lastApiStartTimeForRegister = ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime;

                buf = Math.Max(ZSAPIAccess.TimeOfInvokeAPIOnMainThread.Span.Ticks + buf / 2, buf);
            }

            if (span < buf)
            {
                ret = false;
            }
        }
        else
        {
            lastApiStartTimeForRegister = ZSAPIAccess.TimeOfInvokeAPIOnMainThread.StartTime;
        }
        mOldEventTimeForRegister = now;

        return ret;
    }

    /// <summary>
    /// These fields are static, so the throttles are shared by every helper. A press on one page
    /// counts against the next page's check.
    /// </summary>
    private static long EVENT_DELAY_ms = 500;
    private static long mOldEventTime = 0;
    private static DateTime lastApiStartTime = DateTime.MinValue;
    private static long EVENT_DELAY_msForRegister = 2000;
    private static long mOldEventTimeForRegister = 0;
    private static DateTime lastApiStartTimeForRegister = DateTime.MinValue;
    private static long EVENT_DELAY_msForMessageNotice = 2000;
    private static long mOldEventTimeForMessageNotice = 0;
    private static long EVENT_DELAY_msForCamera = 2000;
    private static long mOldEventTimeForCamera = 0;

    public bool IsEnabledNextEventForMessageNotice()
    {
        // A fixed 2000 ms window with no adjustment for API calls, and the timestamp is recorded
        // on every call.
        bool ret = true;
        long now = DateTime.Now.Ticks;

        long span = now - mOldEventTimeForMessageNotice;
        long buf = EVENT_DELAY_msForMessageNotice * 10000;

        if (span < buf)
        {
            ret = false;
        }
        mOldEventTimeForMessageNotice = now;

        return ret;
    }

    public bool IsEnabledNextEventForCamera()
    {
        // Same fixed 2000 ms rule for opening the camera, using its own timestamp.
        bool ret = true;
        long now = DateTime.Now.Ticks;

        long span = now - mOldEventTimeForCamera;
        long buf = EVENT_DELAY_msForCamera * 10000;

        if (span < buf)
        {
            ret = false;
        }
        mOldEventTimeForCamera = now;

        return ret;
    }

    //カメラ呼び出し画面から戻ったタイミングでカメラ用イベントの経過時間を初期化しておく
    public void ClearOldEventTimeForCamera()
    {
        // Zero makes the next elapsed span exceed any window, so the next camera open is allowed.
        mOldEventTimeForCamera = 0;
    }

    #region IDisposable Support
    private bool disposedValue = false;

    /// <summary>
    /// References are cleared only on the explicit path. The finalizer path just marks the helper
    /// as disposed, and any later call does nothing.
    /// </summary>
    private void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                slipNo = null;
                resultDetail = null;
                lastLocation = null;
                stockStatusList = null;
                ArticleSearchList = null;
            }

            disposedValue = true;
        }
    }

    ~VCHelper()
    {
        // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
        Dispose(false);
    }

    // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
    public void Dispose()
    {
        // Clears the state and then forces a full garbage collection on every page unload.
        Dispose(true);
        GC.Collect();
    }
    #endregion

    public void KeyRecv(string receivedKeyData)
    {
        // Key-received text is delivered like a scan, but barcodeType is set to "" and no
        // symbology adjustment is made, so later checks detect the type from the text.
        scanData = receivedKeyData;
        barcodeType = "";
        scanned = true;
        (owner as IBasePage)?.PageStatusUpdate(EL_INPUT_SCAN);
        scanned = false;
    }



}
