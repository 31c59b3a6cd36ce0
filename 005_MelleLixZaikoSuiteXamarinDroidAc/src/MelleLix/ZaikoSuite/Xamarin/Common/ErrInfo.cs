/*
 * Keeps error reporting name-based: a screen throws an exception whose message is an ErrCode
 * member name, Code turns that text back into the enum, and Message looks up the display text in a
 * static dictionary shared by all instances. Because only names travel through exceptions,
 * renaming a member changes what Code accepts, while adding or reordering members only shifts
 * their implicit numbers. Code is static, but Message needs an ErrInfo instance. Codes from
 * different screens often share the same Japanese text, yet each still needs its own dictionary
 * entry.
 */
using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.Xamarin.Common
{
    /// <summary>
    /// エラーコードと表示メッセージの対応
    /// 画面はエラーコード名を例外メッセージとして投げ、ExceptionHandling で Code() によりコードへ戻して
    /// Message() の文言を表示する。
    /// MAUI 版 CommonFunc の照合が投げる MAUI 版のコード名は、ErrCodeMapping で同じ意味のコード名にしてから読む。
    /// </summary>
    public class ErrInfo
    {
        /// <summary>
        /// エラーコード
        /// None(0) はコードに当たらないメッセージ
        /// </summary>
        public enum ErrCode
        {
            /// <summary>
            /// Code returns None for any text that is not a member name, and None has no dictionary
            /// entry, so Message(None) gives an empty string; None is also default(ErrCode).
            /// </summary>
            None = 0,

            // ログイン
            InvalidLoginInformation,
            /// <summary>
            /// Values are implicit from here on, so InvalidLoginInformation is 1 and
            /// WarehouseDoseNotExist is 2.
            /// </summary>
            WarehouseDoseNotExist,
            ProhibitCommunicate,
            LackOfLicence,
            /// <summary>
            /// S10001 asks for a shipper to be selected, and S10005 repeats the
            /// unregistered-warehouse text of WarehouseDoseNotExist.
            /// </summary>
            S10001,
            S10005,

            // 品目・ロケーション・入力共通
            AlreadyExistenceArticle,
            /// <summary>
            /// Despite the AlreadyExistence names, this member and AlreadyExistenceArticle above
            /// map to texts saying that the location or article is not registered.
            /// </summary>
            AlreadyExistenceLocation,
            FormatErrorArticle,
            DateErrorFormat,
            StockMinusError,
            /// <summary>
            /// NotUseLot1 and NotUseLot2 carry the same two-line lot-setting text as several codes
            /// below, split by a newline inside the message.
            /// </summary>
            NotUseLot1,
            NotUseLot2,
            /// <summary>
            /// READ_GS1 and READ_QR_OTHER report a GS1 bar code or a QR code that cannot be read.
            /// </summary>
            READ_GS1,
            READ_QR_OTHER,

            // 取引先・倉庫
            E014,
            /// <summary>
            /// E014 above and ERR_CODE00009 report an unregistered supplier and an unregistered
            /// delivery destination.
            /// </summary>
            ERR_CODE00009,
            ERR_CODE_WAREHOUSE_NOT_SELECTT,
            ERR_CODE_NO_SLIP_EXISTENCE,
            /// <summary>
            /// NoData66 and ERR20307 share one text about lacking rights to register arrivals at
            /// the destination warehouse.
            /// </summary>
            NoData66,
            NoData77,
            ERR20307,
            ERR20378,
            ERR20400,
            /// <summary>
            /// E_SysError shows the same no-slip-to-modify text as ERR20400.
            /// </summary>
            E_SysError,
            E_061,

            // 入荷検品
            EC010030,
            EC010031,
            EC010034,
            /// <summary>
            /// EC010064 and EC010065 report lot or location instructions in a warehouse set not to
            /// use them, the same texts as ERR_USE_LOT_NO and ERR_USE_LOCATION.
            /// </summary>
            EC010064,
            EC010065,
            /// <summary>
            /// The grs codes cover scanned values during arrival inspection: unregistered or
            /// overlong input, lot settings, wrong location, article or lot, and quantity over
            /// plan.
            /// </summary>
            grs0011,
            grs0012,
            grs0014,
            grs0017,
            grs0018,
            grs0030,
            grs0035,
            grs0054,
            grs0055,
            grs0056,
            grs0058,
            grs0059,
            grs0062,

            // 出荷検品
            ERR_ARTICLE,
            /// <summary>
            /// ERR_ARTICLE_LEN shares its too-long text with grs0014, ErrInputLengthOver and
            /// ERR_14.
            /// </summary>
            ERR_ARTICLE_LEN,
            ERR_QRGS1_ARTICLE,
            ERR_LOT1_NO_ACCEPT,
            ERR_LOT2_NO_ACCEPT,
            ERR_LOCATION,
            ERR_INPUT_ARTICLE,
            ERR_INPUT_LOT1,
            ERR_INPUT_LOT2,
            ERR_INPUT_LOCATION,
            ERR_INPUT_STOCK_STATUS,
            /// <summary>
            /// ERR_ALLOW_EXCEEDED_QUANTITY shares its exceeding-the-planned-quantity text with
            /// ErrAddSlipQuantityOver.
            /// </summary>
            ERR_ALLOW_EXCEEDED_QUANTITY,
            ERR_RESULT,
            ERR_DATA_NOT_FOUND,
            ERR_IS_INDICATION,
            ERR_NO_SLIP,
            ERR_SS_SKIP_FAILURE,
            ERR_NO_MATCHING_INDICATION_SLIP,
            ERR_MANY_MATCHING_INDICATION_SLIP,
            ERR_NO_MATCHING_RESERVATION_SLIP,
            ERR_MANY_MATCHING_RESERVATION_SLIP,
            ERR_NOT_CONCORDESD_ARR_COMP,
            ERR_USE_LOT_NO,
            ERR_USE_LOCATION,

            // 出荷検品(横画面)
            ErrNoData,
            ErrNoMasterInfo,
            ErrInputLengthOver,
            ErrNotUsageMasterInfoLot1,
            ErrNotUsageMasterInfoLot2,
            /// <summary>
            /// ErrMismatchItem, ErrMismatchLocation, ErrNotInIndication, ErrShortage and ErrNoData
            /// are the codes that ErrCodeMapping turns MAUI matching errors into, and ToXamarin
            /// builds its exception message from these names.
            /// </summary>
            ErrMismatchItem,
            ErrMismatchLot1,
            ErrMismatchLot2,
            ErrMismatchLocation,
            ErrMismatchStockStatus,
            ErrNotInIndication,
            ErrAddSlipQuantityOver,
            /// <summary>
            /// For example, a MAUI NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY error becomes
            /// ErrShortage and shows the no-remaining-quantity text.
            /// </summary>
            ErrShortage,
            ErrInspectionDone,
            ErrNoIndicationData,

            // 引当ピッキング
            ERR_14,
            /// <summary>
            /// The picking codes, ERR_ numbers and the ERRCODE_ names, reuse texts from the
            /// inspection groups, such as the overlong-article and lot-setting texts.
            /// </summary>
            ERR_17,
            ERR_18,
            ERR_46,
            ERR_54,
            ERR_55,
            ERR_56,
            ERR_58,
            ERR_59,
            ERR_61,
            ERR_62,
            ERRCODE_targetCommodity_condition_E_DIGITOVER,
            ERRCODE_targetCommodity_residual_E_NOTFOUND,
            ERRCODE_future_endpoint1_E_OUTRANGE,
            ERRCODE_future_endpoint2_E_OUTRANGE,
            ERRCODE_schedule_count_E_OVER,
            ERRCODE_schedule_E_NOTOUT,
            ERRCODE_alert_E_OVERCOME,
            /// <summary>
            /// ERRCODE_alert_E_LOTCLASSOVER shows a wrong-lot text without the lot 1 or lot 2
            /// suffix.
            /// </summary>
            ERRCODE_alert_E_LOTCLASSOVER,

            // 出荷実績
            ERR_0028,

            // 移動・在庫状態変更
            ERR_MOVE_LOCATION_ARE_SAME,
            /// <summary>
            /// Shares the same-location text with ERR_MOVE_LOCATION_ARE_SAME above.
            /// </summary>
            ERROR_AddDataCannotSameLocation,
            ERROR_AddDataCannotSameStockStatus,
            ERROR_TransferShipNotAssignQty,
            /// <summary>
            /// The GNRCHG codes reject a lot or a location with no matching stock, and stock whose
            /// quantity is 0.
            /// </summary>
            GNRCHG_LOT,
            GNRCHG_LOC,
            GNRCHG_QTY0,

            // 在庫参照・棚卸
            NO_STOCK,
            /// <summary>
            /// ERR000012 repeats the unregistered-article text, and EC_520 reports that no
            /// stocktaking is in progress.
            /// </summary>
            ERR000012,
            ERR000073,
            EC_520,

            // 現品票発行
            SE0015,
            /// <summary>
            /// SE0020 and SE0021 reuse the lot-setting texts, and SE0015 above reuses the
            /// unregistered-article text.
            /// </summary>
            SE0020,
            SE0021,
        }

        /// <summary>
        /// エラーコードごとの表示メッセージ
        /// </summary>
        private static readonly Dictionary<ErrCode, string> messages = new Dictionary<ErrCode, string>
        {
            { ErrCode.InvalidLoginInformation, "グループID、ユーザーIDまたはパスワードが正しくありません。" },
            { ErrCode.WarehouseDoseNotExist, "倉庫が登録されていません。" },
            { ErrCode.ProhibitCommunicate, "この端末からの通信は許可されていません。" },
            { ErrCode.LackOfLicence, "利用できるライセンスが不足しています。" },
            { ErrCode.S10001, "荷主を選択してください。" },
            { ErrCode.S10005, "倉庫が登録されていません。" },

            { ErrCode.AlreadyExistenceArticle, "この品目は登録されていません。" },
            { ErrCode.AlreadyExistenceLocation, "このロケーションは登録されていません。" },
            { ErrCode.FormatErrorArticle, "入力された品目情報が不正です。" },
            { ErrCode.DateErrorFormat, "日付の形式が正しくありません。" },
            { ErrCode.StockMinusError, "マイナスの数量は入力できません。" },
            { ErrCode.NotUseLot1, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.NotUseLot2, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
            { ErrCode.READ_GS1, "GS1バーコードは読み取れません。" },
            { ErrCode.READ_QR_OTHER, "このQRコードは読み取れません。" },

            { ErrCode.E014, "この仕入先は登録されていません。" },
            { ErrCode.ERR_CODE00009, "この納品先は登録されていません。" },
            { ErrCode.ERR_CODE_WAREHOUSE_NOT_SELECTT, "倉庫が選択されていません。" },
            { ErrCode.ERR_CODE_NO_SLIP_EXISTENCE, "この伝票は存在しません。" },
            { ErrCode.NoData66, "出荷先倉庫での入荷登録の権限がありません。" },
            { ErrCode.NoData77, "出荷先に選択できる倉庫がありません。" },
            { ErrCode.ERR20307, "出荷先倉庫での入荷登録の権限がありません。" },
            { ErrCode.ERR20378, "倉庫を選択してください。" },
            { ErrCode.ERR20400, "修正する伝票がありません。" },
            { ErrCode.E_SysError, "修正する伝票がありません。" },
            { ErrCode.E_061, "入荷登録する出荷伝票がありません。" },

            { ErrCode.EC010030, "この伝票は登録されていません。" },
            { ErrCode.EC010031, "複数の伝票が存在します。" },
            { ErrCode.EC010034, "この伝票は作業中ではありません。" },
            { ErrCode.EC010064, "ロットを使用しない設定の倉庫にロットの指示があります。" },
            { ErrCode.EC010065, "ロケーションを使用しない設定の倉庫にロケーションの指示があります。" },
            { ErrCode.grs0011, "このロケーションは登録されていません。" },
            { ErrCode.grs0012, "この商品は登録されておりません。" },
            { ErrCode.grs0014, "入力された品目情報が長すぎます。" },
            { ErrCode.grs0017, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.grs0018, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
            { ErrCode.grs0030, "対象データが取得できませんでした。" },
            { ErrCode.grs0035, "対象外の明細です。" },
            { ErrCode.grs0054, "誤ロケーションです。" },
            { ErrCode.grs0055, "誤品目です。" },
            { ErrCode.grs0056, "誤品です。" },
            { ErrCode.grs0058, "誤ロットです。(ロット１)" },
            { ErrCode.grs0059, "誤ロットです。(ロット２)" },
            { ErrCode.grs0062, "予定数を超えています。" },

            { ErrCode.ERR_ARTICLE, "品目が指示にありません。" },
            { ErrCode.ERR_ARTICLE_LEN, "入力された品目情報が長すぎます。" },
            { ErrCode.ERR_QRGS1_ARTICLE, "読み込んだコードの品目は登録されていません。" },
            { ErrCode.ERR_LOT1_NO_ACCEPT, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.ERR_LOT2_NO_ACCEPT, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
            { ErrCode.ERR_LOCATION, "ロケーションが見つかりません。" },
            { ErrCode.ERR_INPUT_ARTICLE, "品目に対する入力がありません。" },
            { ErrCode.ERR_INPUT_LOT1, "ロット１に対する入力がありません。" },
            { ErrCode.ERR_INPUT_LOT2, "ロット２に対する入力がありません。" },
            { ErrCode.ERR_INPUT_LOCATION, "ロケーションに対する入力がありません。" },
            { ErrCode.ERR_INPUT_STOCK_STATUS, "在庫状態に対する入力がありません。" },
            { ErrCode.ERR_ALLOW_EXCEEDED_QUANTITY, "予定数を超えて検品できません。" },
            { ErrCode.ERR_RESULT, "検品指示に対する結果がありません。" },
            { ErrCode.ERR_DATA_NOT_FOUND, "対象データが見つかりません。" },
            { ErrCode.ERR_IS_INDICATION, "この伝票は出荷指示から作成されています。出荷指示で検品してください。" },
            { ErrCode.ERR_NO_SLIP, "伝票が見つかりません。" },
            { ErrCode.ERR_SS_SKIP_FAILURE, "この伝票は検品を開始できる状態ではありません。" },
            { ErrCode.ERR_NO_MATCHING_INDICATION_SLIP, "該当する出荷指示伝票がありません。" },
            { ErrCode.ERR_MANY_MATCHING_INDICATION_SLIP, "該当する出荷指示伝票が複数あります。" },
            { ErrCode.ERR_NO_MATCHING_RESERVATION_SLIP, "該当する引当伝票がありません。" },
            { ErrCode.ERR_MANY_MATCHING_RESERVATION_SLIP, "該当する引当伝票が複数あります。" },
            { ErrCode.ERR_NOT_CONCORDESD_ARR_COMP, "入荷完了していない伝票は検品できません。" },
            { ErrCode.ERR_USE_LOT_NO, "ロットを使用しない設定の倉庫にロットの指示があります。" },
            { ErrCode.ERR_USE_LOCATION, "ロケーションを使用しない設定の倉庫にロケーションの指示があります。" },

            { ErrCode.ErrNoData, "品目が指示にありません。" },
            { ErrCode.ErrNoMasterInfo, "この品目は登録されていません。" },
            { ErrCode.ErrInputLengthOver, "入力された品目情報が長すぎます。" },
            { ErrCode.ErrNotUsageMasterInfoLot1, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.ErrNotUsageMasterInfoLot2, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
            { ErrCode.ErrMismatchItem, "誤品です。" },
            { ErrCode.ErrMismatchLot1, "誤ロットです。(ロット１)" },
            { ErrCode.ErrMismatchLot2, "誤ロットです。(ロット２)" },
            { ErrCode.ErrMismatchLocation, "誤ロケーションです。" },
            { ErrCode.ErrMismatchStockStatus, "在庫状態が異なります。" },
            { ErrCode.ErrNotInIndication, "指示にない明細です。" },
            { ErrCode.ErrAddSlipQuantityOver, "予定数を超えて検品できません。" },
            { ErrCode.ErrShortage, "残数がありません。" },
            { ErrCode.ErrInspectionDone, "検品完了済みです。" },
            { ErrCode.ErrNoIndicationData, "指示データがありません。" },

            { ErrCode.ERR_14, "入力された品目情報が長すぎます。" },
            { ErrCode.ERR_17, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.ERR_18, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
            { ErrCode.ERR_46, "未検品の明細がありません。" },
            { ErrCode.ERR_54, "誤ロケーションです。" },
            { ErrCode.ERR_55, "誤品目です。" },
            { ErrCode.ERR_56, "誤品です。" },
            { ErrCode.ERR_58, "誤ロットです。(ロット１)" },
            { ErrCode.ERR_59, "誤ロットです。(ロット２)" },
            { ErrCode.ERR_61, "予定数に足りません。" },
            { ErrCode.ERR_62, "予定数を超えています。" },
            { ErrCode.ERRCODE_targetCommodity_condition_E_DIGITOVER, "入力された品目情報が長すぎます。" },
            { ErrCode.ERRCODE_targetCommodity_residual_E_NOTFOUND, "誤品です。" },
            { ErrCode.ERRCODE_future_endpoint1_E_OUTRANGE, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.ERRCODE_future_endpoint2_E_OUTRANGE, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
            { ErrCode.ERRCODE_schedule_count_E_OVER, "予定数を超えています。" },
            { ErrCode.ERRCODE_schedule_E_NOTOUT, "未検品の明細がありません。" },
            { ErrCode.ERRCODE_alert_E_OVERCOME, "予定数を超えています。" },
            { ErrCode.ERRCODE_alert_E_LOTCLASSOVER, "誤ロットです。" },

            { ErrCode.ERR_0028, "数量にマイナスは指定できません。有効な値を入力してください。" },

            { ErrCode.ERR_MOVE_LOCATION_ARE_SAME, "移動元と移動先のロケーションが同じです。" },
            { ErrCode.ERROR_AddDataCannotSameLocation, "移動元と移動先のロケーションが同じです。" },
            { ErrCode.ERROR_AddDataCannotSameStockStatus, "変更前と変更後の在庫状態が同じです。" },
            { ErrCode.ERROR_TransferShipNotAssignQty, "入力した数量は指定倉庫の在庫よりも多くの数量です。" },
            { ErrCode.GNRCHG_LOT, "ロットが一致する在庫がありません。" },
            { ErrCode.GNRCHG_LOC, "ロケーションが一致する在庫がありません。" },
            { ErrCode.GNRCHG_QTY0, "在庫数が0の在庫は指定できません。" },

            { ErrCode.NO_STOCK, "在庫がありません。" },
            { ErrCode.ERR000012, "この品目は登録されていません。" },
            { ErrCode.ERR000073, "在庫がありませんでした。" },
            { ErrCode.EC_520, "対象データなし。作業中の棚卸がありません。" },

            { ErrCode.SE0015, "この品目は登録されていません。" },
            { ErrCode.SE0020, "読込データに使用出来ないデータが含まれています。\nロット１の設定がありません。" },
            { ErrCode.SE0021, "読込データに使用出来ないデータが含まれています。\nロット２の設定がありません。" },
        };

        /// <summary>
        /// エラーコードの表示メッセージを返す
        /// </summary>
        /// <param name="code">エラーコード</param>
        /// <returns>メッセージ(定義がなければ空文字)</returns>
        public string Message(ErrCode code)
        {
            // Looks the code up by enum key; None, the one member without an entry, and any value
            // cast from an undefined number both return an empty string instead of throwing.
            return messages.TryGetValue(code, out var message) ? message : "";
        }

        /// <summary>
        /// メッセージがエラーコード名であればそのコードを返す
        /// </summary>
        /// <param name="message">例外メッセージ</param>
        /// <returns>エラーコード(コード名でなければ None)</returns>
        public static ErrCode Code(string message)
        {
            // Null becomes an empty string and surrounding white space is dropped, so "
            // ErrShortage\n" still matches.
            var name = (message ?? "").Trim();
            // 数字だけの文字列もEnum.TryParseは通すので、名前として定義されているものだけを受ける
            if (Array.IndexOf(Enum.GetNames(typeof(ErrCode)), name) >= 0)
            {
                // Parse cannot fail here because the name was just found among the defined names;
                // that match is case-sensitive, so "errshortage" gives None.
                return (ErrCode)Enum.Parse(typeof(ErrCode), name);
            }
            // Reached for null, empty, numeric or unknown text such as "5" or a plain sentence;
            // the caller then gets None, and Message returns an empty string for it.
            return ErrCode.None;
        }
    }
}
