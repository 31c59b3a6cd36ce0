/*
 * Holds the enums and symbol-name constants that the Xamarin screens share for article input mode,
 * beep sound, partner input, scanner frame, scan target and the kinds of bar code read. Most enums
 * rely on implicit numbering, so inserting a member renumbers every member after it. BarcordFlg
 * uses explicit bit values, and BarcodeType borrows one of them.
 */
namespace MelleLix.ZaikoSuite.Xamarin.Common
{
    /// <summary>
    /// Xamarin版の画面で使う区分値
    /// 定数・MessageInfo など MAUI 版と同じものは MelleLix.ZaikoSuite.Maui.Common.CommonInfo を使う。
    /// </summary>
    public class CommonInfo
    {
        /// <summary>
        /// 品目の入力モード
        /// MAUI 版 CommonFunc の品目検索・入力モード切替には InputModeMapping で同じ意味の MAUI 版 InputMode にして渡す。
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// Only the first five members have explicit values and the rest continue from 4, so
            /// Keycode is 5, Code is 6 and the last member, JANbowl_JANCode, is 47.
            /// </summary>
            ArticleKeyCode = 0,
            ArticleCode = 1,
            ArticleName = 2,
            GS1 = 3,
            ITF = 4,
            Keycode,
            Code,
            Name,
            Search,
            Keyword,
            Keyin,
            Scan,
            Standard,
            Inquiry,
            Upsert,
            QR,
            Article,
            ArticleCodeName,
            ArticleScan,
            ArticleBarcode,
            Barcode,
            BarcodePlural,
            NamePlural,
            ItbBarcode,
            ContpackBarcode,
            CodeInputAlloweBarcode,
            ManualArticleId,
            OtherCode,
            ProductsLists,
            WarehouseLabelCode,
            CompleteJANCode,
            SupplierJan,
            ITFCode,
            ITFcodeInput,
            ITFplural,
            ITFNoAndPackagedQty,
            ITFJAN_BarCord,
            ITFJANbow,
            ITFJANbowlNo1,
            ITFJANbowlNo2,
            QrGs1ITFCode,
            JANITF,
            JANbowl,
            JANbowlCode,
            JANbowlcodeInput,
            JANbowlPlural,
            JANbowl_ITFCode,
            JANbowl_JANCode,
        }

        /// <summary>
        /// 効果音の種類
        /// </summary>
        public enum BeepType
        {
            /// <summary>
            /// Mute is 0, which is also the default value of a BeepType.
            /// </summary>
            Mute,
            ShortBeep1,
            ShortBeep2,
            ShortBeep3,
            LongBeep1,
            ErrorShortBeep1,
            ErrorLongBeep1,
            ErrorLongBeep3,
            /// <summary>カメラスキャナーの読取り(音なし、読取り後の画面が鳴らす)</summary>
            Result,
        }

        /// <summary>
        /// 取引先入力モード
        /// </summary>
        public enum PartnerInputMode
        {
            /// <summary>
            /// Code is 0, so an unset PartnerInputMode reads as Code.
            /// </summary>
            Code,
            Name,
            Query,
            UnRegisteredCustomer,
        }

        /// <summary>
        /// カメラスキャナーの読取枠
        /// </summary>
        public enum ScannerType
        {
            /// <summary>
            /// Normal is 0 and therefore the default frame when no ScannerType has been set.
            /// </summary>
            Normal,
            Narrow_1D_And_BarCode_2D,
            Narrow_2D,
            Square_2D,
        }

        /// <summary>
        /// スキャン対象項目(読取枠の設定を項目ごとに保存する)
        /// </summary>
        public enum ScannerTargetItem
        {
            /// <summary>
            /// NONE is 0, so an unset target reads as NONE; each other member names a field whose
            /// scanner frame setting is kept separately.
            /// </summary>
            NONE,
            Login,
            Keycode,
            ArticleCode,
            ArticleName,
            Lot1,
            Lot2,
            Location,
            Quantity,
            Suppier,
            Customer,
            ArrivalIndicationSlipNo,
            ArrivalOriginalNo,
            ShipmentIndicationSlipNo,
            ShipmentOriginalNo,
            ShipmentResultSlipNo,
            SlipNo,
            SlipOriginalNo,
        }

        /// <summary>
        /// 読み取ったバーコードの種類(フラグ値は MAUI 版 CommonFunc.BARCORD_TYPE_* と同じ)
        /// </summary>
        public enum BarcordFlg
        {
            /// <summary>
            /// The single-bit values can be OR-combined into a set of kinds, for example EAN13 |
            /// JAN8 is 0x30, and None, 0, is the empty set.
            /// </summary>
            None = 0,
            CODE39 = 0x02,
            UPC_A = 0x04,
            UPC_E = 0x08,
            EAN13 = 0x10,
            JAN8 = 0x20,
            ITF = 0x40,
            CODE128 = 0x100,
            QR = 0x1000,
            GS1_DataBar = 0x2000,
            GS1_128 = 0x4000,
            /// <summary>ロット付きGS1ラベル(原票ラベル)</summary>
            Lot = 0x1111,
        }

        /// <summary>
        /// ロット1に読んだバーコードの種類
        /// </summary>
        public enum BarcodeType
        {
            /// <summary>
            /// Shares the value 0x4000 with BarcordFlg.GS1_128, so casting between the two enums
            /// keeps the meaning.
            /// </summary>
            GS1128Format = BarcordFlg.GS1_128,
        }

        /// <summary>
        /// カメラスキャナーが返すシンボル名
        /// </summary>
        public static class BarType
        {
            /// <summary>
            /// Compared with the symbol name that the camera scanner reports, so each string must
            /// match that spelling exactly, spaces and parentheses included; Jan8 holds EAN-8 and
            /// Jan holds EAN-13.
            /// </summary>
            public const string Jan8 = "EAN-8";
            public const string Jan = "EAN-13";
            public const string UpcA = "UPC-A";
            public const string UpcE = "UPC-E";
            public const string UpcE1 = "UPC-E1";
            public const string Code39 = "Code 39";
            public const string Code128 = "Code 128";
            public const string Interleaved25 = "Interleaved 25";
            public const string Gs1128 = "GS1-128 (EAN 128)";
            public const string GS1DataBarExpanded = "GS1 DataBar Expanded";
            public const string GS1DataBarLimited = "GS1 DataBar Limited";
            public const string GS1DataBarOmnidirectional = "GS1 DataBar Omnidirectional";
            public const string QrCode = "QrCode";
        }
    }
}
