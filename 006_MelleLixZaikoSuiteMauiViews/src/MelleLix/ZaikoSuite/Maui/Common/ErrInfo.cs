/*
 * Turns error-code names carried as exception text into a display message in two steps. The static
 * Code parses the trimmed text back into an ErrCode, and the instance Message looks that code up
 * in a shared read-only dictionary. Text that is not exactly a member name becomes code 0, and
 * code 0 has no dictionary entry, so free-text messages end up as an empty string. Every nonzero
 * ErrCode currently has an entry. BarType only names barcode kinds, and neither method uses it.
 */
namespace MelleLix.ZaikoSuite.Maui.Common;

/// <summary>
/// エラーコードと表示メッセージの対応。
/// 画面はエラーコード名を例外メッセージとして投げ（new Exception(ErrCode.X.ToString())）、
/// ExceptionHandling で Code() によりコードへ戻して Message() の文言を表示する。
/// </summary>
public class ErrInfo
{
    /// <summary>
    /// エラーコード。
    /// 0 はコードに当たらないメッセージ（呼び出し元により NoError / NO_ERROR / E_OK / OK / None / NONE / INIT / UNKNOWN と書かれる）。
    /// </summary>
    public enum ErrCode
    {
        /// <summary>
        /// All eight zero-valued names are aliases of one value. Code accepts any of them and
        /// returns 0, but calling ToString on 0 yields just one of the names, and .NET does not
        /// guarantee which, so these names are equal only as values.
        /// </summary>
        NoError = 0,
        NO_ERROR = NoError,
        E_OK = NoError,
        OK = NoError,
        None = NoError,
        NONE = NoError,
        INIT = NoError,
        UNKNOWN = NoError,

        // ログイン
        LOGIN = 1,
        IP_FILTER_LIMIT,
        NO_LICENSE,
        WAREHOUSE_NOT_REGISTERED,

        // マスタ
        NO_MASTER_ARTICLE,
        NO_MASTER_LOCATION,
        NO_MASTER_SUPPLIER,
        NO_MASTER_CUSTOMER,
        NO_MASTER_RECEIVER,
        NO_MASTER_INITIAL_SUPPLIER,
        NO_MASTER_INITIAL_CUSTOMER,

        // 照合
        UNMATCH_ARTICLE,
        UNMATCH_ARTICLE2,
        UNMATCH_ARTICLE_OR_LOCATION,
        UNMATCH_LOT1,
        UNMATCH_LOT2,
        UNMATCH_LOCATION,
        UNMATCH_STOCKSTATUS,
        UNMATCH_BIGGER_QUANTITY,
        UNMATCH_SMALLER_QUANTITY,

        // 伝票
        NO_ARRIVAL_INSPECTION_SLIP,
        NO_ARRIVAL_INDICATION_SLIP_ALREADY,
        NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY,
        ARRIVAL_INSPECTION_SLIP_MULTIPLEX,
        NO_SHIPMENT_INSPECTION_SLIP,
        NO_SHIPMENT_INDICATION_SLIP_ALREADY,
        NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY,
        SHIPMENT_INDICATION_SLIP_ALREADY_COMPLETE,
        SHIPMENT_INSPECTION_SLIP_MULTIPLEX,
        NO_SHIPMENT_RESERVATION_SLIP,
        NO_SHIPMENT_RESERVATION_SLIP_ALREADY,
        NO_ALL_SHIPMENT_RESERVATION_SLIP,
        SHIPMENT_RESERVATION_SLIP_MULTIPLEX,
        NO_SHIPMENT_RESULT_SLIP,

        // 在庫・数量
        STOCK_QUANTITY_MINUS,
        SELECT_STOCK_QUANTITY_MINUS,
        QUANTITY_MINUS,
        SAME_LOCATION,
        SAME_STOCKSTATUS,
        NO_HIT_STOCK,
        NO_HIT_LOT_EDIT_MODE,

        // ロット・ロケーション
        SPECIFY_LOT1,
        SPECIFY_LOT2,
        NOT_SPECIFY_LOT1,
        NOT_SPECIFY_LOT2,
        NOT_INPUT_LOT1,
        NOT_INPUT_LOT2,
        NOT_USE_LOC_DATA,
        NOT_USE_LOT_DATA,

        // 倉庫
        NOT_SELECTED_WAREHOUSE,
        NOT_SELECTED_SHIPMENT_WAREHOUSE,
        SINGLE_WAREHOUSE_S,
        SINGLE_WAREHOUSE_N,
        UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE,

        // 印刷
        NO_PRINTER_SETTING,
        NO_PRODUCTLABEL_TEMPLATE_SETTING,

        // 読み取り・入力
        INVALID_DATE_FORMAT,
        BARCODE_LENGTH_OVER,
        READ_GS1,
        READ_QR_OTHER,

        // その他
        RELATED_CUSTOMER_ERROR,
        TEMP_TABLE_ERROR,
    }

    /// <summary>
    /// 読み取ったバーコードの種別（値は CommonFunc.BARCORD_TYPE_* と同じ）
    /// </summary>
    public enum BarType
    {
        /// <summary>
        /// LOT_CONTINUED is a literal 1, while the rest take CommonFunc constants. JAN13 and EAN13,
        /// JAN8 and EAN8, and ITF14 and ITF16 share values pairwise, so a BarType value cannot tell
        /// the two members of a pair apart.
        /// </summary>
        LOT_CONTINUED = 1,
        JAN13 = CommonFunc.BARCORD_TYPE_JAN_EAN13,
        EAN13 = CommonFunc.BARCORD_TYPE_JAN_EAN13,
        JAN8 = CommonFunc.BARCORD_TYPE_JAN_EAN8,
        EAN8 = CommonFunc.BARCORD_TYPE_JAN_EAN8,
        ITF14 = CommonFunc.BARCORD_TYPE_ITF,
        ITF16 = CommonFunc.BARCORD_TYPE_ITF,
        GS1_DATABAR = CommonFunc.BARCORD_TYPE_RSS,
    }

    /// <summary>
    /// Built once when the type is first used and shared by all ErrInfo instances. The collection
    /// initializer calls Add, so listing the same code twice throws while the type initializes, and
    /// every later use of ErrInfo then fails. A code added to ErrCode without an entry here makes
    /// Message return an empty string.
    /// </summary>
    private static readonly Dictionary<ErrCode, string> messages = new Dictionary<ErrCode, string>
    {
        { ErrCode.LOGIN, "グループID、アカウントID、パスワードを確認してください。\n" },
        { ErrCode.IP_FILTER_LIMIT, "接続元のIPアドレスからはログインできません。\n" },
        { ErrCode.NO_LICENSE, "ライセンスが不足しています。システム管理者へ問合せてください。" },
        { ErrCode.WAREHOUSE_NOT_REGISTERED, "倉庫が登録されていません。" },

        { ErrCode.NO_MASTER_ARTICLE, "この品目は登録されていません。" },
        { ErrCode.NO_MASTER_LOCATION, "このロケーションは登録されていません。" },
        { ErrCode.NO_MASTER_SUPPLIER, "この仕入先は登録されていません。" },
        { ErrCode.NO_MASTER_CUSTOMER, "この出荷先は登録されていません。" },
        { ErrCode.NO_MASTER_RECEIVER, "この納品先は登録されていません。" },
        { ErrCode.NO_MASTER_INITIAL_SUPPLIER, "初期値の仕入先は登録されていません。" },
        { ErrCode.NO_MASTER_INITIAL_CUSTOMER, "初期値の出荷先は登録されていません。" },

        { ErrCode.UNMATCH_ARTICLE, "誤品です。" },
        { ErrCode.UNMATCH_ARTICLE2, "品目が指示にありません。" },
        { ErrCode.UNMATCH_ARTICLE_OR_LOCATION, "品目またはロケーションが指示と一致しません。" },
        { ErrCode.UNMATCH_LOT1, "誤ロットです。(ロット１)" },
        { ErrCode.UNMATCH_LOT2, "誤ロットです。(ロット２)" },
        { ErrCode.UNMATCH_LOCATION, "誤ロケーションです。" },
        { ErrCode.UNMATCH_STOCKSTATUS, "在庫状態が異なります。" },
        { ErrCode.UNMATCH_BIGGER_QUANTITY, "予定数を超えています。" },
        { ErrCode.UNMATCH_SMALLER_QUANTITY, "予定数に足りません。" },

        { ErrCode.NO_ARRIVAL_INSPECTION_SLIP, "該当する入荷予定伝票がありません。" },
        { ErrCode.NO_ARRIVAL_INDICATION_SLIP_ALREADY, "この入荷予定伝票は検品済みです。" },
        { ErrCode.NO_ARRIVAL_INDICATION_SLIP_DETAIL_ALREADY, "未検品の明細がありません。" },
        { ErrCode.ARRIVAL_INSPECTION_SLIP_MULTIPLEX, "該当する入荷予定伝票が複数あります。" },
        { ErrCode.NO_SHIPMENT_INSPECTION_SLIP, "該当する出荷指示伝票がありません。" },
        { ErrCode.NO_SHIPMENT_INDICATION_SLIP_ALREADY, "この出荷指示伝票は検品済みです。" },
        { ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY, "未検品の明細がありません。" },
        { ErrCode.SHIPMENT_INDICATION_SLIP_ALREADY_COMPLETE, "この出荷指示伝票は出荷完了しています。" },
        { ErrCode.SHIPMENT_INSPECTION_SLIP_MULTIPLEX, "該当する出荷指示伝票が複数あります。" },
        { ErrCode.NO_SHIPMENT_RESERVATION_SLIP, "該当する引当伝票がありません。" },
        { ErrCode.NO_SHIPMENT_RESERVATION_SLIP_ALREADY, "この引当伝票は検品済みです。" },
        { ErrCode.NO_ALL_SHIPMENT_RESERVATION_SLIP, "全数引当されていない伝票は検品できません。" },
        { ErrCode.SHIPMENT_RESERVATION_SLIP_MULTIPLEX, "該当する引当伝票が複数あります。" },
        { ErrCode.NO_SHIPMENT_RESULT_SLIP, "該当する出荷伝票がありません。" },

        { ErrCode.STOCK_QUANTITY_MINUS, "在庫がマイナスになります。" },
        { ErrCode.SELECT_STOCK_QUANTITY_MINUS, "選択した在庫の数量を超えています。" },
        { ErrCode.QUANTITY_MINUS, "数量にマイナスは指定できません。有効な値を入力してください。" },
        { ErrCode.SAME_LOCATION, "移動元と移動先のロケーションが同じです。" },
        { ErrCode.SAME_STOCKSTATUS, "変更前と変更後の在庫状態が同じです。" },
        { ErrCode.NO_HIT_STOCK, "在庫がありません。" },
        { ErrCode.NO_HIT_LOT_EDIT_MODE, "修正中の明細とロットが一致する在庫がありません。" },

        { ErrCode.SPECIFY_LOT1, "ロット１を指定してください。" },
        { ErrCode.SPECIFY_LOT2, "ロット２を指定してください。" },
        { ErrCode.NOT_SPECIFY_LOT1, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
        { ErrCode.NOT_SPECIFY_LOT2, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
        { ErrCode.NOT_INPUT_LOT1, "ロット１に対する入力がありません。" },
        { ErrCode.NOT_INPUT_LOT2, "ロット２に対する入力がありません。" },
        { ErrCode.NOT_USE_LOC_DATA, "ロケーションを使用しない設定です。" },
        { ErrCode.NOT_USE_LOT_DATA, "ロットを使用しない設定です。" },

        { ErrCode.NOT_SELECTED_WAREHOUSE, "倉庫が選択されていません。" },
        { ErrCode.NOT_SELECTED_SHIPMENT_WAREHOUSE, "出荷先の倉庫が選択されていません。" },
        { ErrCode.SINGLE_WAREHOUSE_S, "倉庫が１つのため倉庫間出荷はできません。" },
        { ErrCode.SINGLE_WAREHOUSE_N, "倉庫が１つのため倉庫間入荷はできません。" },
        { ErrCode.UNAUTHORIZED_REGIST_SHIPMENT_WAREHOUSE, "出荷先の倉庫へ登録する権限がありません。" },

        { ErrCode.NO_PRINTER_SETTING, "プリンターが設定されていません。" },
        { ErrCode.NO_PRODUCTLABEL_TEMPLATE_SETTING, "現品票のレイアウトが設定されていません。" },

        { ErrCode.INVALID_DATE_FORMAT, "日付の形式が正しくありません。" },
        { ErrCode.BARCODE_LENGTH_OVER, "入力された品目情報が長すぎます。" },
        { ErrCode.READ_GS1, "GS1バーコードは読み取れません。" },
        { ErrCode.READ_QR_OTHER, "このQRコードは読み取れません。" },

        { ErrCode.RELATED_CUSTOMER_ERROR, "出荷先と納品先の組み合わせが正しくありません。" },
        { ErrCode.TEMP_TABLE_ERROR, "一時データの処理に失敗しました。もう一度実行してください。" },
    };

    /// <summary>
    /// エラーコードの表示メッセージを返す
    /// </summary>
    /// <param name="code">エラーコード</param>
    /// <returns>メッセージ(定義がなければ空文字)</returns>
    public string Message(ErrCode code)
    {
        // Works for any code. Message(ErrCode.NO_HIT_STOCK) gives "在庫がありません。", while
        // Message(ErrCode.OK), like any code without an entry, gives "" instead of throwing.
        return messages.TryGetValue(code, out var message) ? message : "";
    }

    /// <summary>
    /// メッセージがエラーコード名であればそのコードを返す
    /// </summary>
    /// <param name="message">例外メッセージ</param>
    /// <returns>エラーコード(コード名でなければ NoError)</returns>
    public static ErrCode Code(string message)
    {
        // Null is treated as empty and surrounding whitespace is ignored, so " SAME_LOCATION"
        // followed by a line break still resolves to SAME_LOCATION.
        var name = (message ?? "").Trim();
        // 数字だけの文字列も Enum.TryParse は通すので、名前として定義されているものだけを受ける
        if (Array.IndexOf(Enum.GetNames(typeof(ErrCode)), name) >= 0)
        {
            // This cannot fail, because the name was just found; an alias such as "OK" returns the
            // shared value 0.
            return (ErrCode)Enum.Parse(typeof(ErrCode), name);
        }
        // Free text, numeric strings and unknown names all end here.
        return ErrCode.NoError;
    }
}
