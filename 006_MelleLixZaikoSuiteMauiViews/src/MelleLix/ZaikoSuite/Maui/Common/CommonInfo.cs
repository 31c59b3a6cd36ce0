/*
 * Collects the shared values the MAUI views read through the CommonInfo type name: colors for
 * function keys and screen areas, identifiers for the common search screens, key strings for
 * stored settings, size and length limits, key names, printer model names and two small nested
 * data holders. There are no methods, so nothing here runs in any order. Most members are const
 * and fixed at compile time. The four function-key Color fields and the four hex color strings at
 * the end are static fields instead, so any code can reassign them at run time and every later
 * reader sees the new value.
 */
using System.Collections.Generic;
using MelleLix.ZaikoSuite.DataModel.Master;

namespace MelleLix.ZaikoSuite.Maui.Common
{
    /// <summary>
    /// Every member is static or const or a nested type, so callers never need an instance; the
    /// nested classes are written as CommonInfo.MessageInfo and CommonInfo.ParingPrinterInfo.
    /// </summary>
    public class CommonInfo
    {
        /// <summary>
        /// Built with Color.FromRgb from 0–255 red, green and blue parts when the type is first
        /// initialized, rather than kept as hex text like the const colors below, so these can be
        /// handed straight to MAUI color properties.
        /// </summary>
        public static Microsoft.Maui.Graphics.Color BhtF1KeyColor = Microsoft.Maui.Graphics.Color.FromRgb(73, 119, 226);
        public static Microsoft.Maui.Graphics.Color BhtF2KeyColor = Microsoft.Maui.Graphics.Color.FromRgb(255, 135, 70);
        public static Microsoft.Maui.Graphics.Color BhtF3KeyColor = Microsoft.Maui.Graphics.Color.FromRgb(171, 231, 105);
        public static Microsoft.Maui.Graphics.Color BhtF4KeyColor = Microsoft.Maui.Graphics.Color.FromRgb(244, 248, 107);

        public const string MD_CUSTOM_NAME = "";
        public const string MD_CUSTOM_NAME_SHORT = "";
        /// <summary>
        /// Screen colors are kept as #RRGGBB hex text, so a consumer must turn them into a color
        /// before use; the menu title and the function title share the same value.
        /// </summary>
        public const string BGCOLOR_MENU_TITLE = "#FFB000"; // メニュー画面ーのタイトル表示色
        public const string BGCOLOR_FUNC_TITLE = "#FFB000"; // ファンクション画面ーのタイトル表示色
        public const string BGCOLOR_INFO_TITLE = "#1E90FF"; // ファンクション画面ーの通知表示色
        public const string BGCOLOR_ERR_TITLE = "#FF0000"; // ファンクション画面ーのエラー表示色
        public const string BGCOLOR_FOOTER = "#1E90FF"; // ファンクション画面ーのガイド表示色
        /// <summary>
        /// The indication and temporary indication backgrounds differ only in their green and blue
        /// parts, which keeps temporary data visibly apart while staying light.
        /// </summary>
        public const string BGCOLOR_INDICATION = "#DCDCDC"; // 指示データ表示色
        public const string BGCOLOR_TEMP_INDICATION = "#DCFFE8"; // 仮指示データ表示色
        public const string BGCOLOR_BROWSE = "#DCDCDC"; // 指示データ選択表示色
        /// <summary>
        /// Two selection colors exist: BGCOLOR_BROWSE is the same gray as BGCOLOR_INDICATION, while
        /// BGCOLOR_BROWSE2 gives a contrasting one.
        /// </summary>
        public const string BGCOLOR_BROWSE2 = "#FA8072"; // 指示データ選択表示色
        public const string BGCOLOR_EDITION = "#00A0E9"; // 移動編集表示色
        
        /// <summary>
        /// Same value as BGCOLOR_ERR_TITLE, but meant for error text rather than a background.
        /// </summary>
        public const string FGCOLOR_ERR = "#FF0000"; // エラー文字表示色

        // 共通選択種別
        public const string Q_Article = "Q_Article"; // 品目検索
        /// <summary>
        /// Each search-type identifier has a value equal to its own constant name, so a value read
        /// back maps straight to the constant that produced it.
        /// </summary>
        public const string Q_Warehouse = "Q_Warehouse"; // 倉庫検索
        public const string Q_Supplier = "Q_Supplier"; // 仕入先検索
        public const string Q_Customer = "Q_Customer"; // 納品先検索
        public const string Q_Receiver = "Q_Receiver"; // 発送先検索
        public const string Q_Stock = "Q_Stock"; // 在庫検索（品目選択）
        /// <summary>
        /// Shares the stock search with Q_Stock; the two values differ only in the trailing 2, so a
        /// comparison must match the whole string.
        /// </summary>
        public const string Q_Stock2 = "Q_Stock2"; // 在庫検索（ケース選択）
        public const string Q_ArrivalSlip = "Q_ArrivalSlip"; // 入荷伝票検索
        public const string Q_ShipmentSlip = "Q_ShipmentSlip"; // 出荷伝票検索
        public const string Q_TransferSlip = "Q_TransferSlip"; // 移動伝票検索

        public const string EXEC_MSG_LOGOUT = "ログアウトしています"; // ログアウトサイン

        public const string MSG_REGISTERED = "登録済み"; // 当日登録件数表示の$$$後の文言
        public const string MSG_SLIP_REGISTERED = "本伝票は登録済みです"; // 伝票登録済であるメッセージ

        public const string HALF_SPACE = " "; // 半角スペース

        /// <summary>
        /// Stored-value key for the last noticed date; it is lowerCamel text, unlike the PascalCase
        /// settings keys that follow.
        /// </summary>
        public const string LAST_NOTICED_DATE = "lastNoticedDate";

        // Settings Key
        /// <summary>接続中のプリンター名</summary>
        public const string SETTINGS_PRINTER_NAME = "PrinterName";
        /// <summary>接続中のプリンターのMacアドレス</summary>
        public const string SETTINGS_PRINTER_MACADDRESS = "PrinterMacAddress";
        /// <summary>サーバー接続先</summary>
        public const string SETTINGS_SEREVER_ADDRESS = "ServerAddress";
        /// <summary>パッケージ化数量有効(0:無効)</summary>
        public const string SETTINGS_QRLABEL_PRINT_PACKAGED_QTY = "QRLabelPrintPackagedQuantity";
        /// <summary>仕入先初期値</summary>
        public const string SETTINGS_INISIAL_SUPPLIER_CODE = "InitialSupplierCode";
        /// <summary>納品先初期値</summary>
        public const string SETTINGS_INISIAL_CUSTOMER_CODE = "InitialCustomerCode";
        /// <summary>入出庫ロケ位置項目初期値</summary>
        public const string SETTINGS_INISIAL_LOCATION_SETTING = "InitialLocationSetting";
        /// <summary>ネットワーク認証用アカウント</summary>
        public const string SETTINGS_NETWORKCREDENTIAL_USERNAME = "NetworkCredentialUserName";
        /// <summary>ネットワーク認証用パスワード</summary>
        public const string SETTINGS_NETWORKCREDENTIAL_PASSWORD = "NetworkCredentialPassword";
        /// <summary>ドメイン名（グループポリシー名）</summary>
        public const string SETTINGS_NETWORKCREDENTIAL_DOMAINNAME = "NetworkCredentialDomainName";
        /// <summary>スキャナーライト(0:OFF)</summary>
        public const string SETTINGS_SCANNER_LIGHT_SWITCH = "ScannerLightSwitch";
        /// <summary>ログインバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_LOGIN = "ScannerForLogin";
        /// <summary>キーコードバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_KEYCODE = "ScannerForKeycode";
        /// <summary>品目CDバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_ARTICLE_CODE = "ScannerForArticleCode";
        /// <summary>品目名称バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_ARTICLE_NAME = "ScannerForArticleName";
        /// <summary>ロットNo.①バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_LOT1 = "ScannerForLot1";
        /// <summary>ロットNo.②バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_LOT2 = "ScannerForLot2";
        /// <summary>ロケーションバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_LOCATION = "ScannerForLocation";
        /// <summary>数量バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_QUANTITY = "ScannerForQuantity";
        /// <summary>仕入先CDバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_SUPPLIER_CODE = "ScannerForSuppier";
        /// <summary>仕入先名称バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_SUPPLIER_NAME = "ScannerForSupplierName";
        /// <summary>納品先CDバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_CUSTOMER_CODE = "ScannerForCustomer";
        /// <summary>納品先名称バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_CUSTOMER_NAME = "ScannerForCustomerName";
        /// <summary>発送先CDバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_RECEIVER_CODE = "ScannerForReceiver";
        /// <summary>発送先名称バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_RECEIVER_NAME = "ScannerForReceiverName";
        /// <summary>入荷指示伝票NOバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_ARRIVAL_INDICATION_SLIPNO = "ScannerForArrivalIndicationSlipNo";
        /// <summary>入荷指示原番バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_ARRIVAL_ORIGINALNO = "ScannerForArrivalOriginalNo";
        /// <summary>入荷指示管理NOバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_ARRIVAL_WORKNO = "ScannerForArrivalWorkNo";
        /// <summary>出荷指示伝票NOバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_SHIPMENT_INDICATION_SLIPNO = "ScannerForShipmentIndicationSlipNo";
        /// <summary>出荷指示原番バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_SHIPMENT_ORIGINALNO = "ScannerForShipmentOriginalNo";
        /// <summary>出荷実績伝票NOバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_SHIPMENT_RESULT_SLIPNO = "ScannerForShipmentResultSlipNo";
        /// <summary>出荷指示管理NOバーコード</summary>
        public const string SETTINGS_SCANNER_FOR_SHIPMENT_WORKNO = "ScannerForShipmentWorkNo";
        /// <summary>摘要バーコード</summary>
        public const string SETTINGS_SCANNER_FOR_OUTLINE = "ScannerForOutline";
        public const string SETTINGS_SCANNER_FOR_BARCODE_READING = "ScannerForBarcodeReading";
        /// <summary>
        /// The string value, not the constant name, identifies the stored entry, so a constant can
        /// be renamed freely but changing its text stops earlier stored values from being found.
        /// </summary>
        public const string SETTINGS_LOGIN_GROUP_ID = "LoginGroupID"; // 最終ログインに使用したグループ
        public const string SETTINGS_LOGIN_ACCOUNT_ID = "LoginAccountID"; // 最終ログインに使用アカウントコード
        /// <summary>
        /// Display-item keys follow the pattern SettingsDisplayItem + slip kind + field: arrival
        /// return, arrival result and shipment warehouse each have work no, original no and
        /// outline, and shipment return and shipment result also have a receiver code.
        /// </summary>
        public const string SETTINGS_DISPLAY_ITEM_ARRIVAL_RETURN_WORK_NO = "SettingsDisplayItemArrivalReturnWorkNo"; // 入荷返品管理No有効
        public const string SETTINGS_DISPLAY_ITEM_ARRIVAL_RETURN_ORIGINAL_NO = "SettingsDisplayItemArrivalReturnOriginalNo"; // 入荷返品原No有効
        public const string SETTINGS_DISPLAY_ITEM_ARRIVAL_RETURN_OUTLINE = "SettingsDisplayItemArrivalReturnOutline"; // 入荷返品摘要有効
        public const string SETTINGS_DISPLAY_ITEM_ARRIVAL_RESULT_WORK_NO = "SettingsDisplayItemArrivalResultWorkNo"; // 入荷実績管理No有効
        public const string SETTINGS_DISPLAY_ITEM_ARRIVAL_RESULT_ORIGINAL_NO = "SettingsDisplayItemArrivalResultOriginalNo"; // 入荷実績原No有効
        public const string SETTINGS_DISPLAY_ITEM_ARRIVAL_RESULT_OUTLINE = "SettingsDisplayItemArrivalResultOutline"; // 入荷実績摘要有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RETURN_RECEIVER_CODE = "SettingsDisplayItemShipmentReturnReceiverCode"; // 出荷返品発送先有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RETURN_WORK_NO = "SettingsDisplayItemShipmentReturnWorkNo"; // 出荷返品管理No有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RETURN_ORIGINAL_NO = "SettingsDisplayItemShipmentReturnOriginalNo"; // 出荷返品原No有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RETURN_OUTLINE = "SettingsDisplayItemShipmentReturnOutline"; // 出荷返品摘要有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RESULT_RECEIVER_CODE = "SettingsDisplayItemShipmentResultReceiverCode"; // 出荷実績発送先有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RESULT_WORK_NO = "SettingsDisplayItemShipmentResultWorkNo"; // 出荷実績管理No有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RESULT_ORIGINAL_NO = "SettingsDisplayItemShipmentResultOriginalNo"; // 出荷実績原No有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_RESULT_OUTLINE = "SettingsDisplayItemShipmentResultOutline"; // 出荷実績摘要有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_WAREHOUSE_WORK_NO = "SettingsDisplayItemShipmentWarehouseWorkNo"; // 出荷倉出管理No有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_WAREHOUSE_ORIGINAL_NO = "SettingsDisplayItemShipmentWarehouseOriginalNo"; // 出荷倉出原No有効
        public const string SETTINGS_DISPLAY_ITEM_SHIPMENT_WAREHOUSE_OUTLINE = "SettingsDisplayItemShipmentWarehouseOutline"; // 出荷倉出摘要有効
        /// <summary>
        /// Both label keys hold what was chosen in the previous QR label run; the second holds a
        /// list index, not a quantity.
        /// </summary>
        public const string SETTINGS_LABEL_LAYOUT_NAME = "LabelLayoutName"; // QRラベル発行で使用した前回のレイアウト
        public const string SETTINGS_LABEL_PACKAGED_QUANTITY_DEFAULT_INDEX = "LabelPackageQuantityDefaultIndex"; // QRラベル発行で使用した前回のパッケージ化数量

        /// <summary>伝票/登録メニューの箱数入力最大桁数</summary>
        public const int MAX_HT_BOX_QUANTITY_LENGTH = 5;

        /// <summary>検索時取得件数</summary>
        public const int RESULT_COUNT_MAX = 30;

        /// <summary>
        /// Stock searches fetch up to 300 rows, ten times the general limit of 30. With a first
        /// display of 20 rows growing by 50 per scroll, the counts run 20, 70, 120, 170, 220, 270,
        /// 320, so six scroll steps show all 300.
        /// </summary>
        public const int STOCK_RESULT_COUNT_MAX = 300;

        /// <summary>検索時の表示件数初期値</summary>
        public const int SEARCH_RESULT_START_DISPLAY_COUNT = 20;

        /// <summary>検索時の表示件数増加値</summary>
        public const int SEARCH_RESULT_SCROLL_DISPLAY_COUNT = 50;

        /// <summary>当日登録/登録メッセへ表示する最大件数</summary>
        public const int REG_COUNT_MAX = 999;

        /// <summary>QR読込文字数最大</summary>
        public const int QR_READ_LENGTH_MAX = 1187;

        /// <summary>タイムアウトエラーの設定値</summary>
        public const int TIMEOUT_MILISECONDS = 15000;

        /// <summary>
        /// GS1-128の開始コード
        /// </summary>
        public const string GS1_128_START_CODE_ANDROID = "]C1";

        #region キーコード

        /// <summary>
        /// Key names are plain strings; F1 to F4 share their numbering with the BhtF1KeyColor to
        /// BhtF4KeyColor fields above.
        /// </summary>
        public const string FunctionKey_F1 = "F1";
        public const string FunctionKey_F2 = "F2";
        public const string FunctionKey_F3 = "F3";
        public const string FunctionKey_F4 = "F4";
        /// <summary>
        /// The two direction-pad names complete the six key strings in this region.
        /// </summary>
        public const string FunctionKey_DpadUp = "DpadUp";
        public const string FunctionKey_DpadDown = "DpadDown";

        #endregion

        /// <summary>
        /// Carries a screen title together with the article list that screen works on; both
        /// properties can be set and start as null until assigned.
        /// </summary>
        public class MessageInfo
        {
            /// <summary>処理を行っている画面のTitle名</summary>
            public string title { get; set; }

            /// <summary>利用品目リスト</summary>
            public List<Article> articles { get; set; }
        }

        /// <summary>
        /// Holds a printer's name and MAC address as plain text with no format check; both
        /// properties start as null.
        /// </summary>
        public class ParingPrinterInfo
        {
            /// <summary>機種名</summary>
            public string Name { get; set; }

            /// <summary>MACアドレス</summary>
            public string MacAddress { get; set; }
        }

        #region HyWay
        /// <summary>
        /// Two short query key strings for the HyWay region; only the key names are defined here.
        /// </summary>
        public const string QUERY_HYWAY_GID = "_gi";
        public const string QUERY_HYWAY_SID = "_si";
        #endregion

        // プリンター機種
        public const string PRINTER_PT_P910BT = "PT-P910BT";
        /// <summary>
        /// Seventeen printer model strings are listed, each value being the model text itself,
        /// including suffix letters such as B, Ai, NWB or WB.
        /// </summary>
        public const string PRINTER_QL_820NWB = "QL-820NWB";
        public const string PRINTER_QL_1115NWB = "QL-1115NWB";
        public const string PRINTER_RJ_2035 = "RJ-2035";
        public const string PRINTER_RJ_2050 = "RJ-2050";
        public const string PRINTER_RJ_2150 = "RJ-2150";
        public const string PRINTER_RJ_3035B = "RJ-3035B";
        public const string PRINTER_RJ_3050Ai = "RJ-3050Ai";
        public const string PRINTER_RJ_3150Ai = "RJ-3150Ai";
        public const string PRINTER_RJ_3150 = "RJ-3150";
        public const string PRINTER_RJ_3230B = "RJ-3230B";
        public const string PRINTER_RJ_3250WB = "RJ-3250WB";
        public const string PRINTER_RJ_4030Ai = "RJ-4030Ai";
        public const string PRINTER_RJ_4230B = "RJ-4230B";
        public const string PRINTER_RJ_4250WB = "RJ-4250WB";
        public const string PRINTER_TD_2135NWB = "TD-2135NWB";
        public const string PRINTER_TD_4550DNWB = "TD-4550DNWB";

        /// <summary>
        /// Unlike the const colors above, these hex strings are static fields and can be changed at
        /// run time; Menu_BackColor_Hex has the same value as BGCOLOR_MENU_TITLE, and
        /// Footer_Color_Hex has the value of BGCOLOR_EDITION rather than BGCOLOR_FOOTER.
        /// </summary>
        public static string Warecouse_Color_Hex = "#8EB4E3";      // 倉庫背景色
        public static string Menu_BackColor_Hex = "#FFB000";      // 背景色
        public static string Focused_Color_Hex = "#3DFF3D";      // 背景色
        public static string Footer_Color_Hex = "#00A0E9";      // フッター色
    }
}
