using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// システム設定<br />
    /// サーバーで管理される設定値です。
    /// </summary>
    public class SystemSettings
    {
        /// <summary>
        /// 入荷検品で欠品（数量不足）での完了を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool AIAllowShortageQuantity { get; set; }

        /// <summary>
        /// 入荷検品でロット1の空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool AIEnableBlankEnterLot1 { get; set; }

        /// <summary>
        /// 入荷検品でロット2の空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool AIEnableBlankEnterLot2 { get; set; }

        /// <summary>
        /// Android端末ごとの設定の一覧を取得、または設定します。
        /// </summary>
        public List<AndroidDeviceSetting> AndroidDeviceSettingList { get; set; } = new List<AndroidDeviceSetting>();

        /// <summary>
        /// 品目入力を半角文字に限るかどうかを取得、または設定します。
        /// </summary>
        public bool AndroidHalfWidthCharacterArticle { get; set; }

        /// <summary>
        /// 入荷実績で在庫状態を選択できるかどうかを取得、または設定します。
        /// </summary>
        public bool ArrivalResultNormalStockStatusSelectable { get; set; }

        /// <summary>
        /// 品番入力で品目を検索するかどうかを取得、または設定します。
        /// </summary>
        public bool ArticleCodeInputSearch { get; set; }

        /// <summary>
        /// バーコード種別を自動判定するかどうかを取得、または設定します。
        /// </summary>
        public bool AutoBarcodeTypeJudgement { get; set; }

        /// <summary>
        /// 自動ログアウトまでの時間（分）を取得、または設定します。
        /// </summary>
        public int AutoLogoutTime { get; set; }

        /// <summary>
        /// CODE128の読み取りで検索項目を切り替えるかどうかを取得、または設定します。
        /// </summary>
        public bool ChangeSearchItemAtScanCODE128 { get; set; }

        /// <summary>
        /// ITFの読み取りで検索項目を切り替えるかどうかを取得、または設定します。
        /// </summary>
        public bool ChangeSearchItemAtScanITF { get; set; }

        /// <summary>
        /// JAN/EANの読み取りで検索項目を切り替えるかどうかを取得、または設定します。
        /// </summary>
        public bool ChangeSearchItemAtScanJanEan { get; set; }

        /// <summary>
        /// Codabarのスタート・ストップ文字を出力するかどうかを取得、または設定します。
        /// </summary>
        public bool CodabarOutputStartStopCharacter { get; set; }

        /// <summary>
        /// CODE39のチェックデジットを検査するかどうかを取得、または設定します。
        /// </summary>
        public bool Code39EnableCheckDigit { get; set; }

        /// <summary>
        /// CODE39のチェックデジットを出力しないかどうかを取得、または設定します。
        /// </summary>
        public bool Code39SuppressCheckDigit { get; set; }

        /// <summary>
        /// ロット1の日付書式を取得、または設定します。
        /// </summary>
        public DateFormatingType DateFormatingLot1 { get; set; }

        /// <summary>
        /// ロット2の日付書式を取得、または設定します。
        /// </summary>
        public DateFormatingType DateFormatingLot2 { get; set; }

        /// <summary>
        /// ロット1の日付の用途を取得、または設定します。
        /// </summary>
        public DatePurposeType DatePurposeLot1 { get; set; }

        /// <summary>
        /// ロット2の日付の用途を取得、または設定します。
        /// </summary>
        public DatePurposeType DatePurposeLot2 { get; set; }

        /// <summary>
        /// 数量の小数桁数を取得、または設定します。
        /// </summary>
        public int DecimalDigits { get; set; }

        /// <summary>
        /// 数量に小数を使うかどうかを取得、または設定します。
        /// </summary>
        public bool DecimalEnabled { get; set; }

        /// <summary>
        /// 品番を表示するかどうかを取得、または設定します。
        /// </summary>
        public bool DisplayArticleCode { get; set; }

        /// <summary>
        /// 品目ごとのロット入力区分を使うかどうかを取得、または設定します。
        /// </summary>
        public bool DisplayArticleInputLot { get; set; }

        /// <summary>
        /// ITFコードを使うかどうかを取得、または設定します。
        /// </summary>
        public bool DisplayITF { get; set; }

        /// <summary>
        /// JANボールコードを使うかどうかを取得、または設定します。
        /// </summary>
        public bool DisplayJANbowl { get; set; }

        /// <summary>
        /// 倉庫ごとのロット・ロケーション使用区分を使うかどうかを取得、または設定します。
        /// </summary>
        public bool DisplayWarehouseUseItem { get; set; }

        /// <summary>
        /// 品目の空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool EnableBlankEnterArticle { get; set; }

        /// <summary>
        /// ロケーションの空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool EnableBlankEnterLocation { get; set; }

        /// <summary>
        /// ロット1の空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool EnableBlankEnterLot1 { get; set; }

        /// <summary>
        /// ロット2の空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool EnableBlankEnterLot2 { get; set; }

        /// <summary>
        /// 数量の空入力を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool EnableBlankEnterQuantity { get; set; }

        /// <summary>
        /// 読み取りで検索項目を切り替えるかどうかを取得、または設定します。
        /// </summary>
        public bool EnableChangeSearchItemAtScan { get; set; }

        /// <summary>
        /// 独自ラベルを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool EnabledOriginalLabel { get; set; }

        /// <summary>
        /// QR商品ラベルを使うかどうかを取得、または設定します。
        /// </summary>
        public bool EnabledQRProductTag { get; set; }

        /// <summary>
        /// 入荷実績で仕入先を入力するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_ArrivalResult_UseSupplier { get; set; }

        /// <summary>
        /// 入荷返品で仕入先を入力するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_ArrivalReturn_UseSupplier { get; set; }

        /// <summary>
        /// 入荷時の注意メッセージを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_AttentionMessageArrivalEnabled { get; set; }

        /// <summary>
        /// 共通の注意メッセージを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_AttentionMessageCommonEnabled { get; set; }

        /// <summary>
        /// 出荷時の注意メッセージを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_AttentionMessageShipmentEnabled { get; set; }

        /// <summary>
        /// ハンディのロケーション初期値を取得、または設定します。
        /// </summary>
        public HT_LocationDefault HT_LocationDefault { get; set; }

        /// <summary>
        /// 出荷実績で得意先を入力するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_ShipmentResult_UseCustomer { get; set; }

        /// <summary>
        /// 出荷返品で得意先を入力するかどうかを取得、または設定します。
        /// </summary>
        public bool HT_ShipmentReturn_UseCustomer { get; set; }

        /// <summary>
        /// ロケーションを使うかどうかを取得、または設定します。
        /// </summary>
        public bool HT_UseLocation { get; set; }

        /// <summary>
        /// ロット1を使うかどうかを取得、または設定します。
        /// </summary>
        public bool HT_UseLot1 { get; set; }

        /// <summary>
        /// ロット2を使うかどうかを取得、または設定します。
        /// </summary>
        public bool HT_UseLot2 { get; set; }

        /// <summary>
        /// 在庫状態の初期値（コード）を取得、または設定します。
        /// </summary>
        public string InitialStockStatusCode { get; set; }

        /// <summary>
        /// 検品で合計数量を表示するかどうかを取得、または設定します。
        /// </summary>
        public bool InspectionDisplayTotalQuantity { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のロット1の開始位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenLot1HeadPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のロット2の開始位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenLot2HeadPos { get; set; }

        /// <summary>
        /// 独自ラベルが固定長かどうかを取得、または設定します。
        /// </summary>
        public bool OriginalLabelIsFixedLength { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）のロット1の項目位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelVarLenLot1ItemPos { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）のロット2の項目位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelVarLenLot2ItemPos { get; set; }

        /// <summary>
        /// 商品ラベルのテンプレート設定の一覧を取得、または設定します。
        /// </summary>
        public List<ProductLabelTemplateSetting> ProductLabelTemplateSettingList { get; set; } = new List<ProductLabelTemplateSetting>();

        /// <summary>
        /// 入荷実績で数量をカウントアップ入力するかどうかを取得、または設定します。
        /// </summary>
        public bool QuantityCountUpArrivalResult { get; set; }

        /// <summary>
        /// 出荷検品で数量をカウントアップ入力するかどうかを取得、または設定します。
        /// </summary>
        public bool QuantityCountUpShipmentInspection { get; set; }

        /// <summary>
        /// 出荷実績で数量をカウントアップ入力するかどうかを取得、または設定します。
        /// </summary>
        public bool QuantityCountUpShipmentResult { get; set; }

        /// <summary>
        /// Codabarを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolCodabar { get; set; }

        /// <summary>
        /// CODE128を読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolCODE128 { get; set; }

        /// <summary>
        /// CODE39を読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolCODE39 { get; set; }

        /// <summary>
        /// CODE93を読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolCODE93 { get; set; }

        /// <summary>
        /// ITFを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolITF { get; set; }

        /// <summary>
        /// JANを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolJAN { get; set; }

        /// <summary>
        /// QRを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolQR { get; set; }

        /// <summary>
        /// UPCAを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolUPCA { get; set; }

        /// <summary>
        /// UPCEを読み取るかどうかを取得、または設定します。
        /// </summary>
        public bool ReadingSymbolUPCE { get; set; }

        /// <summary>
        /// 検索結果に画像を表示するかどうかを取得、または設定します。
        /// </summary>
        public bool SearchConditionShowPicture { get; set; }

        /// <summary>
        /// 出荷検品で数量超過を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool ShipmentInspectionAllowExcessQuantity { get; set; }

        /// <summary>
        /// 出荷で在庫状態を選択できるかどうかを取得、または設定します。
        /// </summary>
        public bool ShipmentNormalStockStatusSelectable { get; set; }

        /// <summary>
        /// 出荷引当を使うかどうかを取得、または設定します。
        /// </summary>
        public bool ShipmentReservationEnabled { get; set; }

        /// <summary>
        /// 入荷検品のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowArrivalInspection { get; set; }

        /// <summary>
        /// 入荷実績のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowArrivalResult { get; set; }

        /// <summary>
        /// 入荷返品のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowArrivalReturn { get; set; }

        /// <summary>
        /// 倉庫間入荷のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowArrivalWarehouse { get; set; }

        /// <summary>
        /// 汎用変更のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowGeneralChange { get; set; }

        /// <summary>
        /// 棚卸のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowInventory { get; set; }

        /// <summary>
        /// ロケーション移動のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowLocationMove { get; set; }

        /// <summary>
        /// 出荷検品のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowShipmentInspection { get; set; }

        /// <summary>
        /// 出荷実績のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowShipmentResult { get; set; }

        /// <summary>
        /// 出荷返品のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowShipmentReturn { get; set; }

        /// <summary>
        /// 倉庫間出荷のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowShipmentWarehouse { get; set; }

        /// <summary>
        /// 在庫照会のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowStockSee { get; set; }

        /// <summary>
        /// 在庫状態変更のメニューを表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowStockStatusChange { get; set; }

        /// <summary>
        /// 出荷検品で欠品での完了を許可するかどうかを取得、または設定します。
        /// </summary>
        public bool SIAllowShortageQuantity { get; set; }

        /// <summary>
        /// 入荷検品の開始キーを取得、または設定します。
        /// </summary>
        public InspectionStartKey StartKeyOfArrivalInspection { get; set; }

        /// <summary>
        /// 出荷検品の開始キーを取得、または設定します。
        /// </summary>
        public InspectionStartKey StartKeyOfShipmentInspection { get; set; }

        /// <summary>
        /// 在庫状態の入力を省略するかどうかを取得、または設定します。
        /// </summary>
        public bool StockStateEntrySkip { get; set; }

        /// <summary>
        /// 契約名を取得、または設定します。
        /// </summary>
        public string SubscriptionName { get; set; }

        /// <summary>
        /// UPC-Aの先頭に0を付けるかどうかを取得、または設定します。
        /// </summary>
        public bool UPCAAddLeadingZero { get; set; }

        /// <summary>
        /// ロット1で日付入力補助を使うかどうかを取得、または設定します。
        /// </summary>
        public bool UseDateInputHelperForLot1 { get; set; }

        /// <summary>
        /// ロット2で日付入力補助を使うかどうかを取得、または設定します。
        /// </summary>
        public bool UseDateInputHelperForLot2 { get; set; }

        /// <summary>
        /// ダミー検品の作業者コードを取得、または設定します。
        /// </summary>
        public string DummyInspectionWorkerCode { get; set; }

        /// <summary>
        /// 在庫出庫伝票のラベルを取得、または設定します。
        /// </summary>
        public string LabelOutStockSlip { get; set; } = "";

        /// <summary>
        /// 日次自動採番の品目を検索から除くかどうかを取得、または設定します。
        /// </summary>
        public bool SearchExcludeArticleDailyAutoCode { get; set; }

        /// <summary>
        /// 棚卸で理論在庫数を表示するかどうかを取得、または設定します。
        /// </summary>
        public bool ShowInventoryLogicalQuantity { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）の最小桁数を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenMinLength { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）の最大桁数（0なら制限なし）を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenMaxLength { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のキーコードの開始位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenKeyCodeHeadPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のキーコードの終了位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenKeyCodeTailPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のキーコードの先頭の0を除くかどうかを取得、または設定します。
        /// </summary>
        public bool OriginalLabelFixLenKeycodeTrimHead0 { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のロット1の終了位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenLot1TailPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）のロット2の終了位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenLot2TailPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）の数量の開始位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenQuantityHeadPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）の数量の終了位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenQuantityTailPos { get; set; }

        /// <summary>
        /// 独自ラベル（固定長）の数量の小数桁数を取得、または設定します。
        /// </summary>
        public int OriginalLabelFixLenQuantityDecimalDigits { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）の区切り文字を取得、または設定します。
        /// </summary>
        public string OriginalLabelVarLenDelimiterChar { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）の最小項目数を取得、または設定します。
        /// </summary>
        public int OriginalLabelVarLenItemMinCount { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）の最大項目数（0なら制限なし）を取得、または設定します。
        /// </summary>
        public int OriginalLabelVarLenItemMaxCount { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）のキーコードの項目位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelVarLenKeyCodeItemPos { get; set; }

        /// <summary>
        /// 独自ラベル（可変長）の数量の項目位置を取得、または設定します。
        /// </summary>
        public int OriginalLabelVarLenQuantityItemPos { get; set; }

        /// <summary>
        /// 最後に受信（デシリアライズ）したシステム設定を取得します。独自ラベルの解析に使います。
        /// </summary>
        internal static SystemSettings Received { get; private set; }

        /// <summary>
        /// 受信したシステム設定を記録します。
        /// </summary>
        [OnDeserialized]
        private void onDeserialized(StreamingContext context)
        {
            Received = this;
        }
    }
}
