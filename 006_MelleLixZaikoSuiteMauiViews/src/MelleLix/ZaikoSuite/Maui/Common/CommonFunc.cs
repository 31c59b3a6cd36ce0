/*
 * Static helpers for a handheld inventory app that turn scanned text into article searches. Scans
 * are classified into the integer BARCORD_TYPE codes, either from the text itself or from a
 * scanner symbol letter or an AIM identifier. Product-tag QR, GS1 element strings and original
 * labels are split into a QrGs1Data (barcode, lot1, lot2, quantity). GetArticleInputData wraps
 * that in an ArticleInputData whose ArticleInputMode matches the cases GetArticle switches on.
 * Other helpers decide lot and location use from SystemSettings and the login warehouse, check
 * picks against slip details, look up partners, cut Shift_JIS byte substrings and map footer menu
 * types to icons. The class holds no fields; GetArticle writes the "Q_Article" entry of
 * CommonViewModel.Instance.MasterListOfDict.
 */
using Android.Util;
using MelleLix.ZaikoSuite.DataModel.Authorization;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.LabelPublication;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DataModel.Stock;
using MelleLix.ZaikoSuite.Framework;
using MelleLix.ZaikoSuite.Framework.Definition;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace MelleLix.ZaikoSuite.Maui.Common;

public class CommonFunc
{
    /// <summary>全角スペース（表示欄を空けておく文字）</summary>
    public const string ZENKAKU_SPACE = "　";

    /// <summary>
    /// Integer barcode type codes used across the class. Most are single powers of two, but
    /// EAN128_LOTNONE, ORGLBL_LOTUSE and ORGLBL_LOTNONE are not. Every test in this class compares
    /// them with == or a switch case, never as bit masks, so a new code only has to be distinct
    /// from the others.
    /// </summary>
    public const int BARCORD_TYPE_UNKNOWN = 0;
    public const int BARCORD_TYPE_NW7 = 1;
    public const int BARCORD_TYPE_CODE39 = 2;
    public const int BARCORD_TYPE_UPC_A = 4;
    public const int BARCORD_TYPE_UPC_E = 8;
    public const int BARCORD_TYPE_JAN_EAN13 = 16;
    public const int BARCORD_TYPE_JAN_EAN8 = 32;
    public const int BARCORD_TYPE_ITF = 64;
    public const int BARCORD_TYPE_STF = 128;
    public const int BARCORD_TYPE_CODE128 = 256;
    public const int BARCORD_TYPE_CODE93 = 512;
    public const int BARCORD_TYPE_QR = 4096;
    public const int BARCORD_TYPE_RSS = 8192;
    public const int BARCORD_TYPE_EAN128 = 16384;
    /// <summary>
    /// Set only by GetArticleInputData, when a GS1 scan parses but yields neither lot1 nor lot2.
    /// </summary>
    public const int BARCORD_TYPE_EAN128_LOTNONE = 16385;
    public const int BARCORD_TYPE_OTHER = 32768;
    /// <summary>
    /// ORGLBL_LOTUSE and ORGLBL_LOTNONE are chosen by getOriginalLabel from whether the settings
    /// configure a lot position for original labels.
    /// </summary>
    public const int BARCORD_TYPE_ORGLBL_LOTUSE = 4369;
    public const int BARCORD_TYPE_ORGLBL_LOTNONE = 4370;

    /// <summary>
    /// Display names for symbologies, kept apart from the integer codes above; nothing in this
    /// class converts between the two sets.
    /// </summary>
    public const string BARCORD_TYPE_CODE128_STRING = "Code128";
    public const string BARCORD_TYPE_CODE39_STRING = "Code39";
    public const string BARCORD_TYPE_CODE93_STRING = "Code93";
    public const string BARCORD_TYPE_Codabar_STRING = "CodaBar";
    public const string BARCORD_TYPE_DataMatrix_STRING = "DataMatrix";
    public const string BARCORD_TYPE_JAN_EAN13_STRING = "Ean13";
    public const string BARCORD_TYPE_JAN_EAN8_STRING = "Ean8";
    public const string BARCORD_TYPE_ITF_STRING = "Itf";
    public const string BARCORD_TYPE_QR_STRING = "QRCode";
    public const string BARCORD_TYPE_UPCA_STRING = "Upca";
    public const string BARCORD_TYPE_UPCE_STRING = "Upce";
    public const string BARCORD_TYPE_PDF417_STRING = "Pdf417";
    public const string BARCORD_TYPE_AztecCode_STRING = "Aztec";
    public const string BARCORD_TYPE_EAN128_STRING = "GS1-128 (EAN 128)";
    public const string BARCORD_TYPE_GS1DataBar_Omnidirectional_STRING = "GS1 DataBar Omnidirectional";
    public const string BARCORD_TYPE_GS1DataBar_Limited_STRING = "GS1 DataBar Limited";
    public const string BARCORD_TYPE_GS1DataBar_Expanded_STRING = "GS1 DataBar Expanded";
    public const string BARCORD_TYPE_CompositeCCA_STRING = "Composite CC-A";
    public const string BARCORD_TYPE_CompositeCCB_STRING = "Composite CC-B";
    public const string BARCORD_TYPE_TLC39_STRING = "TLC 39";
    public const string BARCORD_TYPE_TriopticCode39_STRING = "Trioptic";
    public const string BARCORD_TYPE_Industrial2Of5_STRING = "Industrial 25";
    public const string BARCORD_TYPE_ISBT_STRING = "ISBT 128";
    public const string BARCORD_TYPE_UPCE1_STRING = "UPC-E1";
    public const string BARCORD_TYPE_CODE11_STRING = "Code 11";
    public const string BARCORD_TYPE_MSI_STRING = "MSI";
    public const string BARCORD_TYPE_MicroQR_STRING = "MicroQR";
    public const string BARCORD_TYPE_MaxiCode_STRING = "MaxiCode";

    // 製品タグQRの項目位置
    public const int QR_INDEX_CLASS = 0;
    public const int QR_INDEX_KEYCODE = 1;
    public const int QR_INDEX_ARTICLE_CODE = 2;
    public const int QR_INDEX_ARTICLE_NAME = 3;
    public const int QR_INDEX_LOT1 = 4;
    public const int QR_INDEX_LOT2 = 5;
    public const int QR_INDEX_UNIT = 6;
    /// <summary>
    /// GetQrData splits with a limit of eight, so this last field also receives any further commas
    /// in the text.
    /// </summary>
    public const int QR_INDEX_PACKAGED_QUANTITY = 7;

    /// <summary>
    /// Formats the time elapsed since the given time against AzureEnv.Now. Days and hours appear
    /// only when positive, and minutes always appear, so a gap of one day and five minutes gives
    /// "1日と5分前". A time later than AzureEnv.Now gives negative components: days and hours then drop
    /// out and minutes print with a minus sign.
    /// </summary>
    public static string TimeAgo(DateTime time)
    {
        string text = "";
        TimeSpan span = AzureEnv.Now - time;
        if (span.Days > 0)
            text = span.Days.ToString() + "日と";
        if (span.Hours > 0)
            text = text + span.Hours.ToString() + "時間";
        text = text + span.Minutes.ToString() + "分前";
        return text;
    }

    /// <summary>
    /// Validates a product-tag QR and returns its eight fields, or null when any check fails. The
    /// fields must start with "S", the key code must pass ArticleBarcode.ValidateCode128 without
    /// throwing, and both lots must be at most 40 characters. The quantity must be empty, or parse
    /// as a decimal that casts to Quantity without throwing. For example, "S,K1,A1,Name,L1,,PCS,12"
    /// passes when K1 validates. A quantity such as "abc" fails TryParse, falls through and returns
    /// null.
    /// </summary>
    public static string[] GetQrData(string qrData)
    {
        // With a limit of 8, Split never returns more than 8 items, so the >= 8 test below means
        // exactly 8, and commas inside the last field survive.
        string[] items = qrData.Split(new char[] { ',' }, 8);
        if (items.Length >= 8 && items[QR_INDEX_CLASS] == "S")
        {
            try
            {
                new ArticleBarcode(items[QR_INDEX_KEYCODE]).ValidateCode128();
            }
            catch (Exception)
            {
                return null;
            }

            // A lot over 40 characters skips the rest and reaches the final return null.
            if (items[QR_INDEX_LOT1].Length <= 40 && items[QR_INDEX_LOT2].Length <= 40)
            {
                if (items[QR_INDEX_PACKAGED_QUANTITY] == "")
                    return items;

                decimal value;
                if (decimal.TryParse(items[QR_INDEX_PACKAGED_QUANTITY], out value))
                {
                    try
                    {
                        // The cast serves only as a range check; the Quantity value itself is
                        // discarded, and a throwing cast rejects the whole tag.
                        Quantity quantity = (Quantity)value;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    return items;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Extracts the code from a master-record QR whose first field is the one-letter id, for
    /// example "W,WH01,Main" with id "W" returns "WH01". The field count comes from the id: three
    /// for C/H/P/R/W, four for D and two for L. The codeCheck callback must throw to reject
    /// items[1]; any exception from it turns into a null result, as does a wrong id or too few
    /// fields.
    /// </summary>
    public static string GetQrDataMaster(string qrData, string id, Action<string> codeCheck)
    {
        int itemCount = 0;
        switch (id)
        {
            case "C":
            case "H":
            case "P":
            case "R":
            case "W":
                itemCount = 3;
                break;
            case "D":
                itemCount = 4;
                break;
            case "L":
                itemCount = 2;
                break;
        }

        // Splitting with the expected count as the limit puts any extra commas into the last
        // field. As a result, Length == itemCount holds whenever the text has at least that many
        // fields.
        string[] items = qrData.Split(new char[] { ',' }, itemCount);
        if (items.Length == itemCount && items[0] == id)
        {
            try
            {
                codeCheck(items[1]);
            }
            catch (Exception)
            {
                return null;
            }
            return items[1];
        }
        return null;
    }

    /// <summary>
    /// Parses a GS1 element string with two-character application identifiers separated by GS
    /// (0x1D). AI 01 takes exactly 14 characters and AI 17 exactly 6. AIs 10 and 21 take up to 20
    /// characters and AI 30 up to 8, each stopping at the next GS. Any other AI is skipped up to
    /// the next GS. Example: "01"+14 digits+"17123456"+"10ABC"+GS+"21X9" gives lot1 "123456" and
    /// lot2 "ABC/X9". Any exception, such as a Substring past the end of truncated input, blanks
    /// all four fields, so partial results are never returned.
    /// </summary>
    public static QrGs1Data GetEAN128Data(string ean128Data)
    {
        const char GS = '\u001D';
        int pos = 0;
        QrGs1Data data = new QrGs1Data();
        try
        {
            while (pos < ean128Data.Length)
            {
                // 区切り文字(GS)を読み飛ばす
                while (pos < ean128Data.Length && ean128Data[pos] == GS)
                    pos++;
                if (pos >= ean128Data.Length)
                    break;

                // Only two-character AIs are recognised. If a single character remains, Substring
                // throws and the catch below clears the result.
                string ai = ean128Data.Substring(pos, 2);
                pos += 2;

                // The end of the current variable-length field is the next GS, or the end of the
                // string. Fixed-length AIs ignore it and advance by their own length, so they need
                // no GS after them.
                int end = ean128Data.IndexOf(GS, pos);
                if (end < 0)
                    end = ean128Data.Length;

                int length;
                switch (ai)
                {
                    case "01":
                        data.barcode = ean128Data.Substring(pos, 14);
                        pos += 14;
                        break;
                    case "17":
                        data.lot1 = ean128Data.Substring(pos, 6);
                        pos += 6;
                        break;
                    case "10":
                        length = Math.Min(end - pos, 20);
                        string lot = ean128Data.Substring(pos, length);
                        // The batch from AI 10 is put in front and the serial from AI 21 is
                        // appended after, so lot2 reads "batch/serial" whichever order the two AIs
                        // arrive in.
                        data.lot2 = data.lot2 != "" ? lot + "/" + data.lot2 : lot;
                        pos += length;
                        break;
                    case "21":
                        length = Math.Min(end - pos, 20);
                        string serial = ean128Data.Substring(pos, length);
                        data.lot2 = data.lot2 != "" ? data.lot2 + "/" + serial : serial;
                        pos += length;
                        break;
                    case "30":
                        length = Math.Min(end - pos, 8);
                        data.quantity = ean128Data.Substring(pos, length);
                        pos += length;
                        break;
                    default:
                        // 対象外のAIは読み飛ばす
                        length = Math.Min(end - pos, 9999);
                        pos += length;
                        break;
                }
            }
        }
        catch
        {
            data.barcode = data.lot1 = data.lot2 = data.quantity = "";
        }
        return data;
    }

    /// <summary>
    /// Computes a modulus-10 check digit with weights 3 and 1 alternating from the rightmost digit.
    /// For example, "123" gives 3×3 + 2×1 + 1×3 = 14, then (10 − 4) % 10 = 6, so the result is "6".
    /// Input that is not one or more ASCII digits, including an empty string, throws
    /// FormatException.
    /// </summary>
    public static string GetModulus10Weight3(string Value)
    {
        if (!Regex.IsMatch(Value, "^[0-9]+$"))
            throw new FormatException();

        int sum = 0;
        for (int i = 0; i < Value.Length; i++)
        {
            sum += int.Parse(Value[Value.Length - 1 - i].ToString()) * (i % 2 == 0 ? 3 : 1);
        }
        // The outer % 10 turns a remainder of 0 into check digit 0 instead of 10.
        sum = (10 - sum % 10) % 10;
        return sum.ToString();
    }

    /// <summary>
    /// Strips every GS (0x1D) character; null is passed back unchanged.
    /// </summary>
    public static string RemoveGS(string data)
    {
        const char GS = (char)29;
        if (data != null)
            return data.Replace(GS.ToString(), "");
        return data;
    }

    /// <summary>
    /// Treats the last character as the check digit and compares it, case-sensitively, with what
    /// Tool.GetModulus43 returns for the rest. An empty string throws from Substring.
    /// </summary>
    public static bool ValidateCode39CheckDigit(string code39ReadData)
    {
        string body = code39ReadData.Substring(0, code39ReadData.Length - 1);
        string checkDigit = code39ReadData.Substring(code39ReadData.Length - 1, 1);
        string expected = Tool.GetModulus43(body);
        return checkDigit == expected;
    }

    /// <summary>
    /// Parses an original-label scan with ProductTag.ParseOriginalLabel into a QrGs1Data, which
    /// stays all blank when nothing parses. The uselot out-value is decided from the settings
    /// alone, before parsing, and is set even when parsing fails. For the fixed-length format, a
    /// nonzero head position for lot1 or lot2 counts as using lots; for the variable-length format,
    /// a nonzero item position does.
    /// </summary>
    public static QrGs1Data GetOriginalLabelData(string originalLabelData, ref bool uselot, SystemSettings settings)
    {
        QrGs1Data data = new QrGs1Data();
        uselot = settings.OriginalLabelIsFixedLength && (settings.OriginalLabelFixLenLot1HeadPos != 0 || settings.OriginalLabelFixLenLot2HeadPos != 0)
            || !settings.OriginalLabelIsFixedLength && (settings.OriginalLabelVarLenLot1ItemPos != 0 || settings.OriginalLabelVarLenLot2ItemPos != 0);
        try
        {
            ProductTag tag = ProductTag.ParseOriginalLabel(originalLabelData);
            if (tag is not null)
            {
                data.barcode = tag.Article.Barcode.CodeValue;
                data.lot1 = tag.Lot;
                data.lot2 = tag.Lot2;
                data.quantity = tag.Quantity.ToStringHT();
            }
        }
        catch (Exception e)
        {
            if (e.InnerException != null && e.InnerException.Message.Contains("小数点を自動挿入できません"))
                throw e.InnerException;
        }
        return data;
    }

    public static void DebugTrace(string text)
    {
    }

    /// <summary>
    /// Builds a version string from the executing assembly. The minor part is padded to two digits,
    /// and the build part appears only when nonzero. For example, 1.2.3 gives "1.02.3" and 1.2.0
    /// gives "1.02".
    /// </summary>
    public static string GetVersion()
    {
        var version = Assembly.GetExecutingAssembly().GetName().Version;
        string major = version?.Major.ToString();
        string minor = version?.Minor.ToString("00");
        string build = version?.Build != 0 ? "." + version?.Build.ToString() : "";
        return major + "." + minor + build;
    }

    /// <summary>
    /// Returns a new list of system setting key names on each call, so a caller may change its copy
    /// freely.
    /// </summary>
    public static List<string> SystemSettingKeys()
    {
        return new List<string>
        {
            "ShowArrivalResult",
            "ShowArrivalReturn",
            "ShowArrivalInspection",
            "ShowArrivalWarehouse",
            "ShowShipmentResult",
            "ShowShipmentReturn",
            "ShowShipmentInspection",
            "ShowShipmentWarehouse",
            "ShowLocationMove",
            "ShowStockStatusChange",
            "ShowAdjustStock",
            "ShowGeneralChange",
            "ShowStockSee",
            "ShowInventory",
            "ShipmentReservationEnabled",
            "HT_ArrivalResult_UseSupplier",
            "HT_ArrivalReturn_UseSupplier",
            "HT_ShipmentResult_UseCustomer",
            "HT_ShipmentReturn_UseCustomer",
            "HT_UseLot1",
            "HT_UseLot2",
            "HT_UseLocation",
            "InputReceiver",
            "HT_AI_EnableBlankEnterLot1",
            "HT_AI_EnableBlankEnterLot2",
            "EnableBlankEnterLot1",
            "EnableBlankEnterLot2",
            "EnableBlankEnterArticle",
            "EnableBlankEnterLocation",
            "EnableBlankEnterQuantity",
            "StockStateEntrySkip",
            "ArticleCodeInputSearch",
            "DisplayArticleCode",
            "DisplayArticleInputLot",
            "DisplayWarehouseConcurrentRegister",
            "DisplayWarehouseUseItem",
            "ShipmentInspectionAllowExcessQuantity",
            "DecimalEnabled",
            "EnabledGS1",
            "EnabledQRProductTag",
            "EnabledOriginalLabel",
            "HT_AI_AllowShortageQuantity",
            "HT_SI_AllowShortageQuantity",
            "UseDateInputHelper_Lot1",
            "UseDateInputHelper_Lot2",
            "DateFormatingLot1",
            "DateFormatingLot2",
            "DatePurposeLot1",
            "DatePurposeLot2",
            "OriginalLabelIsFixedLength",
            "OriginalLabelFixLenMinLength",
            "OriginalLabelFixLenMaxLength",
            "OriginalLabelFixLenKeyCodeHeadPos",
            "OriginalLabelFixLenKeyCodeTailPos",
            "OriginalLabelFixLenKeycodeTrimHead0",
            "OriginalLabelFixLenLot1HeadPos",
            "OriginalLabelFixLenLot1TailPos",
            "OriginalLabelFixLenLot2HeadPos",
            "OriginalLabelFixLenLot2TailPos",
            "OriginalLabelFixLenQuantityHeadPos",
            "OriginalLabelFixLenQuantityTailPos",
            "OriginalLabelFixLenQuantityDecimalDigits",
            "OriginalLabelVarLenDelimiterChar",
            "OriginalLabelVarLenItemMinCount",
            "OriginalLabelVarLenItemMaxCount",
            "OriginalLabelVarLenKeyCodeItemPos",
            "OriginalLabelVarLenLot1ItemPos",
            "OriginalLabelVarLenLot2ItemPos",
            "OriginalLabelVarLenQuantityItemPos",
            "DecimalDigits",
            "InitialStockStatus",
            "ArrivalResultNormalStockStatusSelectable",
            "ShipmentNormalStockStatusSelectable",
            "HT_LocationDefault",
            "HT_StartKeyOfArrivalInspection",
            "HT_StartKeyOfShipmentInspection",
            "SubscriptionName",
            "SearchConditionShowPicture",
            "ChangeSearchItemAtScanCODE128",
            "ChangeSearchItemAtScanJAN/EAN",
            "ChangeSearchItemAtScanGS1",
            "ChangeSearchItemAtScanITF",
            "UPCAAddLeadingZero",
            "Code39EnableCheckDigit",
            "Code39SuppressCheckDigit",
            "QuantityCountUpArrivalResult",
            "QuantityCountUpShipmentResult",
            "QuantityCountUpShipmentInspection",
            "HT_AttentionMessageCommonEnabled",
            "HT_AttentionMessageArrivalEnabled",
            "HT_AttentionMessageShipmentEnabled",
            "HT_DisplayScanButtonQuantity",
            "AutoBarcodeTypeJudgement",
            "ProductLabelTemplateSettings",
            "AndroidDeviceSettings",
            "DisplayITF",
            "DisplayJANbowl",
            "AutoLogoutTime",
            "CodabarOutputStartStopCharacter",
            "ReadingSymbolQR",
            "ReadingSymbolCODE128",
            "ReadingSymbolJAN",
            "ReadingSymbolITF",
            "ReadingSymbolUPCA",
            "ReadingSymbolUPCE",
            "ReadingSymbolCODE39",
            "ReadingSymbolCODE93",
            "ReadingSymbolCodabar",
            "ShowInventoryLogicalQuantity",
            "AndroidHalfWidthCharacterArticle",
        };
    }

    /// <summary>
    /// Maps one of four exact menu names to its supplier or customer setting flag: both arrival
    /// menus map to the UseSupplier flags and both shipment menus to the UseCustomer flags. Any
    /// other name returns false.
    /// </summary>
    public static bool IsInputHeader(string menuName, SystemSettings settings)
    {
        bool isInputHeader = false;
        switch (menuName)
        {
            case "入荷実績":
                if (settings.HT_ArrivalResult_UseSupplier)
                    isInputHeader = true;
                break;
            case "入荷返品":
                if (settings.HT_ArrivalReturn_UseSupplier)
                    isInputHeader = true;
                break;
            case "出荷実績":
                if (settings.HT_ShipmentResult_UseCustomer)
                    isInputHeader = true;
                break;
            case "出荷返品":
                if (settings.HT_ShipmentReturn_UseCustomer)
                    isInputHeader = true;
                break;
        }
        return isInputHeader;
    }

    /// <summary>
    /// The warehouse can only switch lots off, never on. This needs DisplayWarehouseUseItem set, a
    /// warehouse with a non-empty code and UseLot set to NotUse; otherwise the system-wide
    /// HT_UseLot1 decides. The one warehouse UseLot flag governs both lot1 and lot2.
    /// </summary>
    public static bool UseLot1(Warehouse warehouse, SystemSettings settings)
    {
        if (settings.DisplayWarehouseUseItem && warehouse.Code.CodeValue != "" && warehouse.UseLot == UseFlag.NotUse)
            return false;
        return settings.HT_UseLot1;
    }

    /// <summary>
    /// Same rule as UseLot1, but falls back to HT_UseLot2.
    /// </summary>
    public static bool UseLot2(Warehouse warehouse, SystemSettings settings)
    {
        if (settings.DisplayWarehouseUseItem && warehouse.Code.CodeValue != "" && warehouse.UseLot == UseFlag.NotUse)
            return false;
        return settings.HT_UseLot2;
    }

    /// <summary>
    /// Same rule as UseLot1, but uses the warehouse's UseLocation flag and the system-wide
    /// HT_UseLocation.
    /// </summary>
    public static bool UseLocation(Warehouse warehouse, SystemSettings settings)
    {
        if (settings.DisplayWarehouseUseItem && warehouse.Code.CodeValue != "" && warehouse.UseLocation == UseFlag.NotUse)
            return false;
        return settings.HT_UseLocation;
    }

    /// <summary>
    /// Count-up is allowed when neither lot is used system-wide. Otherwise it is allowed only when
    /// warehouse items are displayed and the warehouse does not use lots. Unlike UseLot1, this does
    /// not check whether the warehouse code is empty.
    /// </summary>
    public static bool IsEnabledQuantityCountUp(Warehouse warehouse, SystemSettings settings)
    {
        if (!settings.HT_UseLot1 && !settings.HT_UseLot2)
            return true;
        return settings.DisplayWarehouseUseItem && warehouse.UseLot == UseFlag.NotUse;
    }

    /// <summary>
    /// Fetches the defined item names from the server and hands the dictionary to the shared
    /// ItemName.Instance, replacing what later lookups through that instance will see.
    /// </summary>
    public static void SetQueryStringFromItemName(LoginStatus loginStatus)
    {
        Dictionary<string, DefinedItemName> itemNames = ZSAPIAccess.Setting_GetItemNames(loginStatus, null);
        ItemName.Instance.SetNames(itemNames);
    }

    /// <summary>
    /// Copies the view's X, Y, Width and Height into a Rect. X and Y are the view's layout position
    /// within its parent.
    /// </summary>
    public static Rect GetRect(View view)
    {
        return new Rect(view.X, view.Y, view.Width, view.Height);
    }

    /// <summary>
    /// Classifies scan text, starting from BARCORD_TYPE_UNKNOWN. A product tag ("S," with at least
    /// 8 comma fields) or a master QR whose prefix matches an exact field count becomes QR. For
    /// example, "W,WH01,Main" has 3 fields and is QR, while "W,WH01" stays UNKNOWN. These counts
    /// are exact, whereas GetQrDataMaster tolerates extra commas in the last field.
    /// </summary>
    public static int GetBarcordType(string query, bool barcordTypeJudgement = false)
    {
        int barcordType = BARCORD_TYPE_UNKNOWN;
        if (query.StartsWith("S,"))
        {
            if (query.Split(',').Length >= 8)
                barcordType = BARCORD_TYPE_QR;
        }
        else if (query.StartsWith("P,") && query.Split(',').Length == 3)
            barcordType = BARCORD_TYPE_QR;
        else if (query.StartsWith("C,") && query.Split(',').Length == 3)
            barcordType = BARCORD_TYPE_QR;
        else if (query.StartsWith("D,") && query.Split(',').Length == 4)
            barcordType = BARCORD_TYPE_QR;
        else if (query.StartsWith("W,") && query.Split(',').Length == 3)
            barcordType = BARCORD_TYPE_QR;
        else if (query.StartsWith("L,") && query.Split(',').Length == 2)
            barcordType = BARCORD_TYPE_QR;
        else if (query.StartsWith("R,") && query.Split(',').Length == 3)
            barcordType = BARCORD_TYPE_QR;
        else if (query.StartsWith("H,") && query.Split(',').Length == 3)
            barcordType = BARCORD_TYPE_QR;

        // With judgement on, the ProductTag pattern checks run after the QR test and override it.
        // GS1-128 wins over JAN, and JAN wins over ITF.
        if (barcordTypeJudgement)
        {
            if (ProductTag.MatchesGS1_128(query) || ProductTag.MatchesGS1_128_2(query))
                barcordType = BARCORD_TYPE_EAN128;
            else if (ProductTag.MatchesJAN(query))
                barcordType = BARCORD_TYPE_JAN_EAN13;
            else if (ProductTag.MatchesITF(query))
                barcordType = BARCORD_TYPE_ITF;
        }
        return barcordType;
    }

    /// <summary>
    /// True for QR, RSS, EAN128 and ORGLBL_LOTUSE. The LOTNONE variants of EAN128 and original
    /// label are excluded here, while IsLabelQuantityBarcodeType includes them.
    /// </summary>
    public static bool IsQRorGS1Input(int barcordType)
    {
        switch (barcordType)
        {
            case BARCORD_TYPE_QR:
            case BARCORD_TYPE_RSS:
            case BARCORD_TYPE_EAN128:
            case BARCORD_TYPE_ORGLBL_LOTUSE:
                return true;
            default:
                return false;
        }
    }

    public static bool IsOrgLblInput(int barcordType)
    {
        return barcordType == BARCORD_TYPE_ORGLBL_LOTUSE || barcordType == BARCORD_TYPE_ORGLBL_LOTNONE;
    }

    /// <summary>
    /// True for every type whose scan can carry a quantity: QR, RSS, both EAN128 codes and both
    /// original-label codes.
    /// </summary>
    public static bool IsLabelQuantityBarcodeType(int barType)
    {
        switch (barType)
        {
            case BARCORD_TYPE_QR:
            case BARCORD_TYPE_ORGLBL_LOTUSE:
            case BARCORD_TYPE_ORGLBL_LOTNONE:
            case BARCORD_TYPE_RSS:
            case BARCORD_TYPE_EAN128:
            case BARCORD_TYPE_EAN128_LOTNONE:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Returns true when the scan raises no error, with errCode left at UNKNOWN. GS1-family types
    /// fail with READ_GS1 only when checkGS1 is set. A QR that parses as a product tag through
    /// GetQrData fails with READ_QR_OTHER, while master QRs and all other types pass.
    /// </summary>
    public static bool CheckGS1orQrCode(string query, int barcodeType, bool checkGS1, out ErrInfo.ErrCode errCode)
    {
        errCode = ErrInfo.ErrCode.UNKNOWN;
        switch (barcodeType)
        {
            case BARCORD_TYPE_RSS:
            case BARCORD_TYPE_EAN128:
            case BARCORD_TYPE_EAN128_LOTNONE:
                if (checkGS1)
                    errCode = ErrInfo.ErrCode.READ_GS1;
                break;
            default:
                if (barcodeType == BARCORD_TYPE_QR && GetQrData(query) != null)
                    errCode = ErrInfo.ErrCode.READ_QR_OTHER;
                break;
        }
        return errCode == ErrInfo.ErrCode.UNKNOWN;
    }

    /// <summary>
    /// Maps a one-letter symbol code from ValderiaSymbol to a barcode type. Null, or text that is
    /// not exactly one character, gives UNKNOWN. So do the letters with no case here: PDF417,
    /// MaxiCode, DataMatrix, COMPOSITE_2D and MSI. UPC-A shares the JAN-13 letter and maps to
    /// JAN_EAN13, and GS1 DataBar maps to EAN128.
    /// </summary>
    public static int GetBarcordTypeValderia(string barType)
    {
        int barcordType = BARCORD_TYPE_UNKNOWN;
        if (barType != null && barType.Length == 1)
        {
            switch (barType)
            {
                case ValderiaSymbol.QR:
                case ValderiaSymbol.QR_NonEdit:
                case ValderiaSymbol.iQR:
                    barcordType = BARCORD_TYPE_QR;
                    break;
                case ValderiaSymbol.JAN13_EAN13_UPCA:
                    barcordType = BARCORD_TYPE_JAN_EAN13;
                    break;
                case ValderiaSymbol.JAN8_EAN8:
                    barcordType = BARCORD_TYPE_JAN_EAN8;
                    break;
                case ValderiaSymbol.UPCE:
                    barcordType = BARCORD_TYPE_UPC_E;
                    break;
                case ValderiaSymbol.ITF:
                    barcordType = BARCORD_TYPE_ITF;
                    break;
                case ValderiaSymbol.STF:
                    barcordType = BARCORD_TYPE_STF;
                    break;
                case ValderiaSymbol.CODABAR_NW7:
                    barcordType = BARCORD_TYPE_NW7;
                    break;
                case ValderiaSymbol.CODE39:
                    barcordType = BARCORD_TYPE_CODE39;
                    break;
                case ValderiaSymbol.CODE93:
                    barcordType = BARCORD_TYPE_CODE93;
                    break;
                case ValderiaSymbol.CODE128:
                    barcordType = BARCORD_TYPE_CODE128;
                    break;
                case ValderiaSymbol.GS1DataBar:
                case ValderiaSymbol.GS1128_EAN128:
                    barcordType = BARCORD_TYPE_EAN128;
                    break;
            }
        }
        return barcordType;
    }

    /// <summary>
    /// Reads a three-character AIM symbology identifier "]" + symbol + modifier; anything else
    /// gives UNKNOWN, and null throws. The modifier matters only for two symbols: "]C1" is EAN128
    /// and any other "]C" is CODE128, while "]E4" is EAN8 and any other "]E" is EAN13. The symbol
    /// letter is case-sensitive, so "]e0" is GS1 DataBar, mapped to EAN128.
    /// </summary>
    public static int GetBarcordTypeAimID(string barType)
    {
        int barcordType = BARCORD_TYPE_UNKNOWN;
        if (barType.Length == 3 && barType[0] == ']')
        {
            switch (barType.Substring(1, 1))
            {
                case AIM_ID.QR:
                    barcordType = BARCORD_TYPE_QR;
                    break;
                case AIM_ID.CODE128:
                    barcordType = barType[2] == '1' ? BARCORD_TYPE_EAN128 : BARCORD_TYPE_CODE128;
                    break;
                case AIM_ID.JAN_EAN:
                    barcordType = barType[2] == '4' ? BARCORD_TYPE_JAN_EAN8 : BARCORD_TYPE_JAN_EAN13;
                    break;
                case AIM_ID.ITF:
                    barcordType = BARCORD_TYPE_ITF;
                    break;
                case AIM_ID.GS1DataBar:
                    barcordType = BARCORD_TYPE_EAN128;
                    break;
                case AIM_ID.CODABAR_NW7:
                    barcordType = BARCORD_TYPE_NW7;
                    break;
                case AIM_ID.CODE39:
                    barcordType = BARCORD_TYPE_CODE39;
                    break;
                case AIM_ID.CODE93:
                    barcordType = BARCORD_TYPE_CODE93;
                    break;
                case AIM_ID.STF:
                    barcordType = BARCORD_TYPE_STF;
                    break;
                case AIM_ID.CODE11:
                case AIM_ID.PDF417:
                case AIM_ID.MSI:
                case AIM_ID.MaxiCode:
                case AIM_ID.TriopticCode39:
                case AIM_ID.DataMatrix:
                case AIM_ID.AztecCode:
                    barcordType = BARCORD_TYPE_OTHER;
                    break;
            }
        }
        return barcordType;
    }

    /// <summary>
    /// Turns raw scan text into search input. An UNKNOWN type is first classified by
    /// GetBarcordType, and null text becomes "". ArticleName mode passes the text through
    /// untouched. Otherwise the type decides the path: a product-tag QR, then an original label,
    /// then a GS1 parse, then a plain code. The search mode may be changed by the
    /// ChangeSearchItemAtScan settings and the JAN-bowl/ITF settings. Paths that fall back to raw
    /// text reset BarcodeType to UNKNOWN, so callers see that no label data was found.
    /// </summary>
    public static ArticleInputData GetArticleInputData(string inputData, InputMode inputMode, int barcodeType, SystemSettings sysSettings)
    {
        if (barcodeType == BARCORD_TYPE_UNKNOWN)
            barcodeType = GetBarcordType(inputData ?? "", sysSettings.AutoBarcodeTypeJudgement);
        inputData = string.IsNullOrEmpty(inputData) ? "" : inputData;

        ArticleInputData result = new ArticleInputData();
        if (inputMode == InputMode.ArticleName)
        {
            result.InputData = new QrGs1Data { barcode = inputData };
            result.ArticleInputMode = inputMode;
            result.BarcodeType = BARCORD_TYPE_UNKNOWN;
            return result;
        }

        result.BarcodeType = barcodeType;
        // Filled by getOriginalLabel and returned only when that call reports a match; otherwise
        // it is discarded.
        ArticleInputData labelData = new ArticleInputData();
        switch (barcodeType)
        {
            case BARCORD_TYPE_QR:
                if (sysSettings.EnabledQRProductTag)
                {
                    // A valid product tag always yields KeyCode mode with UseLot true, even when
                    // both lot fields are empty.
                    string[] qrItems = GetQrData(inputData);
                    if (qrItems != null)
                    {
                        result.InputData = new QrGs1Data
                        {
                            barcode = qrItems[QR_INDEX_KEYCODE],
                            lot1 = qrItems[QR_INDEX_LOT1],
                            lot2 = qrItems[QR_INDEX_LOT2],
                            quantity = qrItems[QR_INDEX_PACKAGED_QUANTITY],
                        };
                        result.ArticleInputMode = InputMode.KeyCode;
                        result.UseLot = true;
                        return result;
                    }
                }
                // A QR that is not a valid product tag, or arrives with product tags disabled, is
                // tried as an original label before falling back to raw text.
                if (getOriginalLabel(inputData, ref labelData, sysSettings))
                    return labelData;

                result.InputData = new QrGs1Data { barcode = inputData };
                result.ArticleInputMode = inputMode;
                result.BarcodeType = BARCORD_TYPE_UNKNOWN;
                return result;

            case BARCORD_TYPE_RSS:
            case BARCORD_TYPE_EAN128:
                if (getOriginalLabel(inputData, ref labelData, sysSettings))
                    return labelData;

                // The GS1 parse here runs only when sysSettings.DisplayITF is set; otherwise GS1
                // scans fall through to raw text with type UNKNOWN.
                if (sysSettings.DisplayITF)
                {
                    result.InputData = GetEAN128Data(inputData);
                    // GetEAN128Data blanks all fields on error, so an empty barcode means no
                    // usable AI 01 and sends the scan to the raw-text fallback.
                    if (!string.IsNullOrEmpty(result.InputData.barcode))
                    {
                        result.ArticleInputMode = InputMode.GS1;
                        if (result.InputData.lot1 != "" || result.InputData.lot2 != "")
                        {
                            result.UseLot = true;
                        }
                        else
                        {
                            result.UseLot = false;
                            result.BarcodeType = BARCORD_TYPE_EAN128_LOTNONE;
                        }

                        // 日付形式のロット1(YYMMDD)を変換する
                        if (result.InputData.lot1 != "" && DateTimeParser.Instance.IsDateFormating(sysSettings.DateFormatingLot1))
                        {
                            QrGs1Data gs1Data = result.InputData;
                            // With a date format configured for lot1, a six-character lot1 ending
                            // in "00" keeps only its first four characters: "123400" becomes
                            // "1234". Any other six-character lot1 gets "20" prepended: "123456"
                            // becomes "20123456". A new QrGs1Data is built rather than the
                            // existing one changed.
                            if (gs1Data.lot1.Length == 6 && gs1Data.lot1.Substring(4, 2) == "00")
                            {
                                result.InputData = new QrGs1Data { barcode = gs1Data.barcode, lot1 = gs1Data.lot1.Substring(0, 4), lot2 = gs1Data.lot2, quantity = gs1Data.quantity };
                            }
                            else if (gs1Data.lot1.Length == 6)
                            {
                                result.InputData = new QrGs1Data { barcode = gs1Data.barcode, lot1 = "20" + gs1Data.lot1, lot2 = gs1Data.lot2, quantity = gs1Data.quantity };
                            }
                        }
                        return result;
                    }
                }

                result.InputData = new QrGs1Data { barcode = inputData };
                result.ArticleInputMode = inputMode;
                result.BarcodeType = BARCORD_TYPE_UNKNOWN;
                return result;

            default:
                if (getOriginalLabel(inputData, ref labelData, sysSettings))
                    return labelData;

                bool isJanEan = barcodeType == BARCORD_TYPE_JAN_EAN8 || barcodeType == BARCORD_TYPE_JAN_EAN13 || barcodeType == BARCORD_TYPE_UPC_A || barcodeType == BARCORD_TYPE_UPC_E;
                InputMode articleInputMode = inputMode;
                // EnableChangeSearchItemAtScan is the master switch. Only CODE128, the JAN/EAN/UPC
                // group and ITF have their own flags, so other types keep the caller's mode. When
                // a flag is set, ArticleCodeInputSearch chooses KeyCode if true and ArticleCode if
                // false.
                if (sysSettings.EnableChangeSearchItemAtScan)
                {
                    bool changeSearchItem = false;
                    if (barcodeType == BARCORD_TYPE_CODE128)
                        changeSearchItem = sysSettings.ChangeSearchItemAtScanCODE128;
                    else if (isJanEan)
                        changeSearchItem = sysSettings.ChangeSearchItemAtScanJanEan;
                    else if (barcodeType == BARCORD_TYPE_ITF)
                        changeSearchItem = sysSettings.ChangeSearchItemAtScanITF;

                    if (changeSearchItem)
                        articleInputMode = sysSettings.ArticleCodeInputSearch ? InputMode.KeyCode : InputMode.ArticleCode;
                }

                // JAN-bowl handling takes priority over ITF. KeyCode becomes JANbowl_KeyCode, and
                // any other mode becomes JANbowl_ArticleCode.
                if (sysSettings.DisplayJANbowl && isJanEan)
                    articleInputMode = articleInputMode == InputMode.KeyCode ? InputMode.JANbowl_KeyCode : InputMode.JANbowl_ArticleCode;
                else if (sysSettings.DisplayITF && barcodeType == BARCORD_TYPE_ITF)
                    articleInputMode = InputMode.ITF;

                result.InputData = new QrGs1Data { barcode = inputData };
                result.ArticleInputMode = articleInputMode;
                return result;
        }
    }

    /// <summary>
    /// Tries the original-label parse only when EnabledOriginalLabel is set. It writes InputData
    /// and UseLot into data even when nothing parses. It reports a match only for a non-empty
    /// barcode, and then sets the ORGLBL type from useLot and the mode from ArticleCodeInputSearch
    /// (true gives ArticleCode). Exceptions rethrown by GetOriginalLabelData pass through.
    /// </summary>
    private static bool getOriginalLabel(string inputData, ref ArticleInputData data, SystemSettings settings)
    {
        bool found = false;
        if (settings.EnabledOriginalLabel)
        {
            bool useLot = false;
            data.InputData = GetOriginalLabelData(inputData, ref useLot, settings);
            data.UseLot = useLot;
            if (!string.IsNullOrEmpty(data.InputData.barcode))
            {
                data.BarcodeType = useLot ? BARCORD_TYPE_ORGLBL_LOTUSE : BARCORD_TYPE_ORGLBL_LOTNONE;
                data.ArticleInputMode = settings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyCode;
                found = true;
            }
        }
        return found;
    }

    /// <summary>
    /// Looks up articles for the given input mode and returns an empty list when nothing is found.
    /// In KeyCode and ArticleCode modes, empty text returns one blank Article. When a search
    /// returns several hits, the list is also stored in CommonViewModel's "Q_Article" entry. A
    /// single hit (except in ArticleName mode) is re-read with Article_Select by its barcode, so it
    /// matches what KeyCode mode returns.
    /// </summary>
    public static List<Article> GetArticle(LoginStatus loginStatus, string articleInfo, InputMode inputMode, SystemSettings setting)
    {
        List<Article> articles = new List<Article>();
        CommonViewModel viewModel = CommonViewModel.Instance;
        // Cleared first so a list from an earlier call cannot outlive a search that finds zero or
        // one article.
        viewModel.MasterListOfDict["Q_Article"] = null;

        switch (inputMode)
        {
            case InputMode.KeyCode:
                if (articleInfo == "")
                {
                    articles.Add(new Article());
                }
                else
                {
                    Article article = ZSAPIAccess.Article_Select(loginStatus, new ArticleBarcode(articleInfo), setting);
                    if (article is not null)
                        articles.Add(article);
                }
                break;

            case InputMode.ArticleCode:
                if (articleInfo == "")
                {
                    articles.Add(new Article());
                }
                else
                {
                    ArticleMasterSearchCondition condition = new ArticleMasterSearchCondition();
                    condition.IsSelectMode = true;
                    // Searches are capped at 31 records; the caller receives whatever
                    // Article_Search returns under that cap.
                    condition.MaxRecordCount = 31;
                    condition.ArticleCodeStart = condition.ArticleCodeEnd = new ArticleCode(articleInfo);
                    ArticleSearchResult searchResult = ZSAPIAccess.Article_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                    {
                        if (searchResult.ResultCount == 1)
                        {
                            Article article = ZSAPIAccess.Article_Select(loginStatus, new ArticleBarcode(searchResult.Results[0].Barcode.CodeValue), setting);
                            articles.Add(article);
                        }
                        else
                        {
                            articles = searchResult.Results;
                            viewModel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
                        }
                    }
                }
                break;

            // Name search is a partial match without IsSelectMode. Every hit, even a single one,
            // goes straight to the result and to "Q_Article", with no Article_Select re-read.
            // Empty text is sent as the name condition instead of returning a blank Article.
            case InputMode.ArticleName:
                {
                    ArticleMasterSearchCondition condition = new ArticleMasterSearchCondition();
                    condition.MaxRecordCount = 31;
                    condition.ArticleName = articleInfo;
                    condition.ArticleNameWordType = InputWordType.PartialMatch;
                    ArticleSearchResult searchResult = ZSAPIAccess.Article_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                    {
                        articles = searchResult.Results;
                        viewModel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
                    }
                    break;
                }

            case InputMode.JANbowl_KeyCode:
            case InputMode.JANbowl_ArticleCode:
                {
                    ArticleMasterSearchCondition condition = new ArticleMasterSearchCondition();
                    condition.IsSelectMode = true;
                    condition.MaxRecordCount = 31;
                    // Sets the flag named for the mode together with either the barcode or the
                    // article code, and puts the same text into all three JANbowl code conditions.
                    // How Article_Search combines them is up to the server.
                    if (inputMode == InputMode.JANbowl_KeyCode)
                    {
                        condition.JANbowlKeyCodeOrSearchFlag = true;
                        condition.BarcodeEqual = new ArticleBarcode(articleInfo);
                    }
                    else
                    {
                        condition.JANbowlArticleCodeOrSearchFlag = true;
                        condition.ArticleCodeStart = condition.ArticleCodeEnd = new ArticleCode(articleInfo);
                    }
                    condition.JANbowlcode1Equal = new JANbowlCode(articleInfo);
                    condition.JANbowlcode2Equal = new JANbowlCode(articleInfo);
                    condition.JANbowlcode3Equal = new JANbowlCode(articleInfo);
                    ArticleSearchResult searchResult = ZSAPIAccess.Article_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                    {
                        if (searchResult.ResultCount == 1)
                        {
                            Article article = ZSAPIAccess.Article_Select(loginStatus, new ArticleBarcode(searchResult.Results[0].Barcode.CodeValue), setting);
                            articles.Add(article);
                        }
                        else
                        {
                            articles = searchResult.Results;
                            viewModel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
                        }
                    }
                    break;
                }

            case InputMode.GS1:
            case InputMode.ITF:
                {
                    ArticleMasterSearchCondition condition = new ArticleMasterSearchCondition();
                    condition.MaxRecordCount = 31;
                    // GS1 and ITF modes put the same text into all three ITF code conditions. For
                    // GS1, that text is the 14-character AI 01 value from GetEAN128Data.
                    condition.ITFcode1Equal = new ITFCode(articleInfo);
                    condition.ITFcode2Equal = new ITFCode(articleInfo);
                    condition.ITFcode3Equal = new ITFCode(articleInfo);
                    ArticleSearchResult searchResult = ZSAPIAccess.Article_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                    {
                        if (searchResult.ResultCount == 1)
                        {
                            Article article = ZSAPIAccess.Article_Select(loginStatus, new ArticleBarcode(searchResult.Results[0].Barcode.CodeValue), setting);
                            articles.Add(article);
                        }
                        else
                        {
                            articles = searchResult.Results;
                            viewModel.MasterListOfDict["Q_Article"] = articles.ToList<Master>();
                        }
                    }
                    break;
                }
        }
        return articles;
    }

    /// <summary>
    /// Supplier lookup by mode. In Code mode, an empty string returns one blank Supplier, and
    /// otherwise Supplier_Select is called, which can leave the list empty. Name mode runs a
    /// partial-match search capped at 31. NameRegist makes no server call and returns one new
    /// Supplier holding only Name1.
    /// </summary>
    public static List<Supplier> GetSupplier(LoginStatus loginStatus, string info, PartnerInputMode inputMode, SystemSettings setting = null)
    {
        List<Supplier> suppliers = new List<Supplier>();
        switch (inputMode)
        {
            case PartnerInputMode.Code:
                if (info == "")
                {
                    suppliers.Add(new Supplier());
                }
                else
                {
                    Supplier supplier = ZSAPIAccess.Supplier_Select(loginStatus, new SupplierCode(info));
                    if (supplier is not null)
                        suppliers.Add(supplier);
                }
                break;

            case PartnerInputMode.Name:
                {
                    SupplierMasterSearchCondition condition = new SupplierMasterSearchCondition();
                    condition.MaxRecordCount = 31;
                    condition.SupplierName = info;
                    condition.SupplierNameWordType = InputWordType.PartialMatch;
                    SupplierSearchResult searchResult = ZSAPIAccess.Supplier_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                        suppliers = searchResult.Results;
                    break;
                }

            case PartnerInputMode.NameRegist:
                {
                    Supplier supplier = new Supplier();
                    supplier.Name1 = info;
                    suppliers.Add(supplier);
                    break;
                }
        }
        return suppliers;
    }

    /// <summary>
    /// Same modes and results as GetSupplier, applied to Customer records.
    /// </summary>
    public static List<Customer> GetCustomer(LoginStatus loginStatus, string info, PartnerInputMode inputMode, SystemSettings setting = null)
    {
        List<Customer> customers = new List<Customer>();
        switch (inputMode)
        {
            case PartnerInputMode.Code:
                if (info == "")
                {
                    customers.Add(new Customer());
                }
                else
                {
                    Customer customer = ZSAPIAccess.Customer_Select(loginStatus, new CustomerCode(info));
                    if (customer is not null)
                        customers.Add(customer);
                }
                break;

            case PartnerInputMode.Name:
                {
                    CustomerMasterSearchCondition condition = new CustomerMasterSearchCondition();
                    condition.MaxRecordCount = 31;
                    condition.CustomerName = info;
                    condition.CustomerNameWordType = InputWordType.PartialMatch;
                    CustomerSearchResult searchResult = ZSAPIAccess.Customer_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                        customers = searchResult.Results;
                    break;
                }

            case PartnerInputMode.NameRegist:
                {
                    Customer customer = new Customer();
                    customer.Name1 = info;
                    customers.Add(customer);
                    break;
                }
        }
        return customers;
    }

    /// <summary>
    /// Same modes and results as GetSupplier, applied to Receiver records.
    /// </summary>
    public static List<Receiver> GetReceiver(LoginStatus loginStatus, string info, PartnerInputMode inputMode, SystemSettings setting = null)
    {
        List<Receiver> receivers = new List<Receiver>();
        switch (inputMode)
        {
            case PartnerInputMode.Code:
                if (info == "")
                {
                    receivers.Add(new Receiver());
                }
                else
                {
                    Receiver receiver = ZSAPIAccess.Receiver_Select(loginStatus, new ReceiverCode(info));
                    if (receiver is not null)
                        receivers.Add(receiver);
                }
                break;

            case PartnerInputMode.Name:
                {
                    ReceiverMasterSearchCondition condition = new ReceiverMasterSearchCondition();
                    condition.MaxRecordCount = 31;
                    condition.ReceiverName = info;
                    condition.ReceiverNameWordType = InputWordType.PartialMatch;
                    ReceiverSearchResult searchResult = ZSAPIAccess.Receiver_Search(loginStatus, condition);
                    if (searchResult is not null && searchResult.ResultCount != 0)
                        receivers = searchResult.Results;
                    break;
                }

            case PartnerInputMode.NameRegist:
                {
                    Receiver receiver = new Receiver();
                    receiver.Name1 = info;
                    receivers.Add(receiver);
                    break;
                }
        }
        return receivers;
    }

    /// <summary>
    /// Gives the next article input mode when the user switches. KeyCode moves to ArticleCode when
    /// article codes are displayed, otherwise to ArticleName. ArticleCode moves back to KeyCode
    /// during inspection, otherwise to ArticleName. ArticleName and every other mode, including the
    /// JAN-bowl, GS1 and ITF modes, move to KeyCode.
    /// </summary>
    public static InputMode NextInputMode(InputMode inputMode, bool displayArticleCode, bool isInspection = false)
    {
        InputMode next = InputMode.KeyCode;
        switch (inputMode)
        {
            case InputMode.KeyCode:
                next = displayArticleCode ? InputMode.ArticleCode : InputMode.ArticleName;
                break;
            case InputMode.ArticleCode:
                next = isInspection ? InputMode.KeyCode : InputMode.ArticleName;
                break;
            case InputMode.ArticleName:
                next = InputMode.KeyCode;
                break;
        }
        return next;
    }

    /// <summary>
    /// Cycles partner input modes Code → Name → NameRegist → Code; any other value goes to Code.
    /// </summary>
    public static PartnerInputMode NextPartnerInputMode(PartnerInputMode inputMode)
    {
        PartnerInputMode next = PartnerInputMode.Code;
        switch (inputMode)
        {
            case PartnerInputMode.Code:
                next = PartnerInputMode.Name;
                break;
            case PartnerInputMode.Name:
                next = PartnerInputMode.NameRegist;
                break;
            case PartnerInputMode.NameRegist:
                next = PartnerInputMode.Code;
                break;
        }
        return next;
    }

    /// <summary>
    /// Picks the first non-empty image in the order Image1, Image2, Image3, thumbnail. The raw URL
    /// is tested, but its Encording variant is returned; with no image set, the result is "".
    /// </summary>
    public static string GetArticleImageURL(Article article)
    {
        string url = "";
        if (article.Image1Url != "")
            url = article.Image1UrlEncording;
        else if (article.Image2Url != "")
            url = article.Image2UrlEncording;
        else if (article.Image3Url != "")
            url = article.Image3UrlEncording;
        else if (article.ThumbnailImageUrl != "")
            url = article.ThumbnailImageUrlEncording;
        return url;
    }

    /// <summary>
    /// Checks a scanned value against the article being inspected. The input is trimmed and
    /// compared case-insensitively with the fields for the mode: barcode, article code, either one
    /// plus the three JANbowl codes, or the three ITF codes for GS1/ITF. ArticleName mode, or any
    /// mode not listed, always gives false. A null input throws at Trim.
    /// </summary>
    public static bool CheckArticleInspectionWorking(string inputBarcode, InputMode inputMode, Article article)
    {
        bool matched = false;
        inputBarcode = inputBarcode.Trim();
        switch (inputMode)
        {
            case InputMode.KeyCode:
                matched = string.Compare(article.Barcode.CodeValue, inputBarcode, true) == 0;
                break;
            case InputMode.ArticleCode:
                matched = string.Compare(article.ArticleCode.CodeValue, inputBarcode, true) == 0;
                break;
            case InputMode.JANbowl_KeyCode:
                matched = string.Compare(article.Barcode.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.JANbowlCode1.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.JANbowlCode2.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.JANbowlCode3.CodeValue, inputBarcode, true) == 0;
                break;
            case InputMode.JANbowl_ArticleCode:
                matched = string.Compare(article.ArticleCode.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.JANbowlCode1.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.JANbowlCode2.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.JANbowlCode3.CodeValue, inputBarcode, true) == 0;
                break;
            case InputMode.GS1:
            case InputMode.ITF:
                matched = string.Compare(article.ITFCode1.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.ITFCode2.CodeValue, inputBarcode, true) == 0
                    || string.Compare(article.ITFCode3.CodeValue, inputBarcode, true) == 0;
                break;
        }
        return matched;
    }

    /// <summary>
    /// Throws RELATED_CUSTOMER_ERROR when the receiver has a code and a linked customer with a
    /// non-empty code that differs from the given customer. A null or blank receiver, or one
    /// without a linked customer, passes. The exception message is the enum member's name.
    /// </summary>
    public static void CheckRelatedCustomer(Customer customer, Receiver receiver)
    {
        if (receiver is not null
            && receiver.Code.CodeValue != ""
            && receiver.Customer is not null
            && receiver.Customer.Code.CodeValue != ""
            && receiver.Customer.Code.CodeValue != customer.Code.CodeValue)
        {
            throw new Exception(ErrInfo.ErrCode.RELATED_CUSTOMER_ERROR.ToString());
        }
    }

    /// <summary>
    /// Asks the server whether taking the quantity would drive stock negative. Lot, lot2 and
    /// location go into the SKU only when UseLot1/UseLot2/UseLocation allow them for the login
    /// warehouse; otherwise those fields keep their new SKU() values. chkQuantity left at
    /// decimal.MinValue means "use detail.Quantity". The unreserved-quantity check runs only in the
    /// Enterprise edition with shipment reservation enabled, and only when the first check found no
    /// shortfall.
    /// </summary>
    public static bool CheckStockMinus(LoginStatus loginStatus, SlipDetail detail, SystemSettings systemSettings, decimal chkQuantity = decimal.MinValue)
    {
        SKU sku = new SKU();
        sku.ArticleBarcode = detail.Article.Barcode;
        if (UseLot1(loginStatus.Warehouse, systemSettings))
            sku.Lot = detail.Lot;
        if (UseLot2(loginStatus.Warehouse, systemSettings))
            sku.Lot2 = detail.Lot2;
        if (UseLocation(loginStatus.Warehouse, systemSettings))
            sku.LocationCode = detail.Location.Code as LocationCode;
        sku.WarehouseCode = loginStatus.Warehouse.Code as WarehouseCode;
        sku.StockStatusCode = detail.StockStatus.Code as StockStatusCode;

        Quantity quantity = detail.Quantity;
        if (chkQuantity != decimal.MinValue)
            quantity = (Quantity)chkQuantity;

        MelleLix.ZaikoSuite.DataModel.Stock.Stock stock = null;
        bool isMinus = ZSAPIAccess.Stock_CheckStockMinusDetail(loginStatus, sku, quantity, false, stock);
        if (!isMinus && ApplicationDefinition.Edition.Type == ApplicationEditionType.Enterprise && systemSettings.ShipmentReservationEnabled)
            isMinus = ZSAPIAccess.Stock_CheckUnreservedQuantityMinus(loginStatus, sku, quantity, false, stock);
        return isMinus;
    }

    /// <summary>
    /// Sorts the slip's details in place by slip number, then location, then detail number. Zone
    /// ordering is off, and an empty location is not replaced by the article's standard location.
    /// The same slip object is returned.
    /// </summary>
    public static ShipmentReservationSlip ShipmentReservation_LocationSort(ShipmentReservationSlip slip)
    {
        slip.Details.Sort(new SlipDetailZoneLocationComparer(false, true, false));
        return slip;
    }

    /// <summary>
    /// Compares location codes case-insensitively. A mismatch throws UNMATCH_LOCATION unless blank
    /// entry is enabled and the entered code is empty. For example, entering "" against "A-01"
    /// passes only when enableBlankEnterLocation is true.
    /// </summary>
    public static void CheckInputLocation(Location location, ReservationSlipDetail targetReservationDetail, bool enableBlankEnterLocation)
    {
        if (string.Compare(location.Code.CodeValue, targetReservationDetail.Location.Code.CodeValue, true) != 0)
        {
            if (!enableBlankEnterLocation || location.Code.CodeValue != "")
                throw new Exception(ErrInfo.ErrCode.UNMATCH_LOCATION.ToString());
        }
    }

    /// <summary>
    /// Same rule as CheckInputLocation, applied to barcodes, with UNMATCH_ARTICLE2. postProcess
    /// runs only when no exception is thrown.
    /// </summary>
    public static void CheckInputArticle(Article article, ReservationSlipDetail targetReservationDetail, bool enableBlankEnterArticle, Action postProcess)
    {
        if (string.Compare(article.Barcode.CodeValue, targetReservationDetail.Article.Barcode.CodeValue, true) != 0)
        {
            if (!enableBlankEnterArticle || article.Barcode.CodeValue != "")
                throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }
        postProcess();
    }

    /// <summary>
    /// For shipment indications, a mismatch with the target detail is raised only when that target
    /// exists, has DetailNo &gt; 0 and has a non-empty barcode. The slip's details for the
    /// article's barcode are then fetched, narrowed by the trimmed location code when one is given.
    /// They are filtered through DetailExtractionKeyCode, whose exceptions skip both the detailList
    /// assignment and postProcess. A null locationCode throws at Trim.
    /// </summary>
    public static void CheckInputArticle(LoginStatus loginStatus, Article article, SlipNo slipNo, IndicationSlipDetail targetIndicationDetail, ref List<ShipmentIndicationSlipDetail> detailList, Action postProcess, bool locationSpecified = false, string locationCode = "")
    {
        if (targetIndicationDetail is not null
            && targetIndicationDetail.DetailNo > 0
            && string.Compare(article.Barcode.CodeValue, targetIndicationDetail.Article.Barcode.CodeValue, true) != 0
            && targetIndicationDetail.Article.Barcode.CodeValue != "")
        {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
        }

        SlipDetailSearchCondition condition = new SlipDetailSearchCondition();
        condition.SlipNo = slipNo.ToString();
        condition.KeyCode = article.Barcode.CodeValue;
        // The server-side location filter applies whenever a code is given. The local filter in
        // DetailExtractionKeyCode applies only when locationSpecified is true.
        if (locationCode.Trim() != "")
            condition.LocationCode = locationCode.Trim();

        List<ShipmentIndicationSlipDetail> details = ZSAPIAccess.ShipmentIndication_SearchDetail2(loginStatus, condition);
        detailList = DetailExtractionKeyCode(details, article.Barcode.CodeValue, locationSpecified, locationCode);
        postProcess();
    }

    /// <summary>
    /// Keeps the details whose barcode matches keyCode case-insensitively. When locationSpecified
    /// is true, a detail must also have an empty location or one matching locationCode
    /// case-insensitively. It throws when nothing matches, or when every match is done or
    /// shortage-done. A single match is returned as is, and at that point it must be undone. With
    /// several matches, only the undone ones are returned: three matches with one done give two
    /// details.
    /// </summary>
    public static List<ShipmentIndicationSlipDetail> DetailExtractionKeyCode(List<ShipmentIndicationSlipDetail> list, string keyCode, bool locationSpecified = false, string locationCode = "")
    {
        List<ShipmentIndicationSlipDetail> matchedDetails = new List<ShipmentIndicationSlipDetail>();
        List<ShipmentIndicationSlipDetail> undoneDetails = new List<ShipmentIndicationSlipDetail>();
        foreach (ShipmentIndicationSlipDetail detail in list)
        {
            if (string.Compare(detail.Article.Barcode.CodeValue, keyCode, true) != 0)
                continue;

            string detailLocationCode = detail.Location.LocationCode.CodeValue;
            if (!locationSpecified || detailLocationCode == "" || string.Compare(detailLocationCode, locationCode, true) == 0)
            {
                matchedDetails.Add(detail);
                if (!detail.IsDone && !detail.IsShortageDone)
                    undoneDetails.Add(detail);
            }
        }

        if (matchedDetails.Count == 0)
        {
            if (locationSpecified)
                throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE_OR_LOCATION.ToString());
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        if (undoneDetails.Count == 0)
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
        if (matchedDetails.Count == 1)
            return matchedDetails;
        return undoneDetails;
    }

    /// <summary>
    /// Matches the model name by prefix against the fixed list, so a longer name that starts with a
    /// listed model also counts. A null modelName throws.
    /// </summary>
    public static bool IsRendatixPrinter(string modelName)
    {
        List<string> models = new List<string>
        {
            "PT-P910BT", "QL-820NWB", "QL-1115NWB", "RJ-2035", "RJ-2050", "RJ-2150", "RJ-3035B", "RJ-3050Ai", "RJ-3150Ai",
            "RJ-3150", "RJ-3230B", "RJ-3250WB", "RJ-4030Ai", "RJ-4230B", "RJ-4250WB", "TD-2135NWB", "TD-4550DNWB",
        };
        return models.FirstOrDefault(p => modelName.StartsWith(p)) != null;
    }

    /// <summary>
    /// Article-level override that can only switch lot1 off. It needs DisplayArticleInputLot set,
    /// an article with a non-empty barcode and Lot1Required set to NotUse. A null article or blank
    /// barcode gives true. System and warehouse settings are not consulted here; ClearUnusedLot
    /// combines both checks.
    /// </summary>
    public static bool ArticleUseLot1(Article article, SystemSettings settings)
    {
        if (settings.DisplayArticleInputLot && !string.IsNullOrEmpty(article?.Barcode?.CodeValue) && article.Lot1Required == RequiredFlag.NotUse)
            return false;
        return true;
    }

    /// <summary>
    /// Same rule as ArticleUseLot1, using Lot2Required.
    /// </summary>
    public static bool ArticleUseLot2(Article article, SystemSettings settings)
    {
        if (settings.DisplayArticleInputLot && !string.IsNullOrEmpty(article?.Barcode?.CodeValue) && article.Lot2Required == RequiredFlag.NotUse)
            return false;
        return true;
    }

    /// <summary>
    /// Returns an ErrInfo.ErrCode member name, or "" when the lot is fine. The name is built from
    /// the numeric LotID, so a value of 2 looks up "NOT_SPECIFY_LOT2" or "SPECIFY_LOT2". Enum.Parse
    /// throws if no member has that name. A required but empty lot and a NotUse but filled lot are
    /// both errors.
    /// </summary>
    public static string CheckLotRequired(RequiredFlag required, string lot, LotID lotID)
    {
        string errCode = "";
        if (required == RequiredFlag.Required && string.IsNullOrEmpty(lot))
            errCode = Enum.Parse(typeof(ErrInfo.ErrCode), $"NOT_SPECIFY_LOT{(int)lotID}").ToString();
        else if (required == RequiredFlag.NotUse && !string.IsNullOrEmpty(lot))
            errCode = Enum.Parse(typeof(ErrInfo.ErrCode), $"SPECIFY_LOT{(int)lotID}").ToString();
        return errCode;
    }

    /// <summary>
    /// Only the required-but-empty case is checked here, producing the NOT_INPUT_LOT member name
    /// for the LotID.
    /// </summary>
    public static string CheckLotInputRequired(RequiredFlag required, string lot, LotID lotID)
    {
        string errCode = "";
        if (required == RequiredFlag.Required && string.IsNullOrEmpty(lot))
            errCode = Enum.Parse(typeof(ErrInfo.ErrCode), $"NOT_INPUT_LOT{(int)lotID}").ToString();
        return errCode;
    }

    /// <summary>
    /// Only the NotUse-but-filled case is checked here, producing the SPECIFY_LOT member name.
    /// </summary>
    public static string CheckLotIndicationRequired(RequiredFlag required, string lot, LotID lotID)
    {
        string errCode = "";
        if (required == RequiredFlag.NotUse && !string.IsNullOrEmpty(lot))
            errCode = Enum.Parse(typeof(ErrInfo.ErrCode), $"SPECIFY_LOT{(int)lotID}").ToString();
        return errCode;
    }

    /// <summary>
    /// Blanks each lot, in place, when either the warehouse/system setting or the article turns it
    /// off.
    /// </summary>
    public static void ClearUnusedLot(SlipDetail slipDetail, Warehouse loginWarehouse, SystemSettings settings)
    {
        if (!UseLot1(loginWarehouse, settings) || !ArticleUseLot1(slipDetail.Article, settings))
            slipDetail.Lot = "";
        if (!UseLot2(loginWarehouse, settings) || !ArticleUseLot2(slipDetail.Article, settings))
            slipDetail.Lot2 = "";
    }

    /// <summary>
    /// Same rule as the SlipDetail overload, applied to scanned QrGs1Data with an explicit article.
    /// </summary>
    public static void ClearUnusedLot(QrGs1Data qrGs1Data, Article article, Warehouse loginWarehouse, SystemSettings settings)
    {
        if (!UseLot1(loginWarehouse, settings) || !ArticleUseLot1(article, settings))
            qrGs1Data.lot1 = "";
        if (!UseLot2(loginWarehouse, settings) || !ArticleUseLot2(article, settings))
            qrGs1Data.lot2 = "";
    }

    /// <summary>
    /// Returns the first byteLength bytes of the string measured in Shift_JIS, through MidB.
    /// </summary>
    public static string LeftB(string target, int byteLength)
    {
        return MidB(target, 0, byteLength);
    }

    /// <summary>
    /// Decodes the Shift_JIS bytes from startIndex to the end. A start inside a double-byte
    /// character decodes whatever bytes remain.
    /// </summary>
    public static string MidB(string target, int startIndex)
    {
        Encoding encoding = Encoding.GetEncoding("Shift_JIS");
        byte[] bytes = encoding.GetBytes(target);
        return encoding.GetString(bytes, startIndex, bytes.Length - startIndex);
    }

    /// <summary>
    /// Cuts byteLength Shift_JIS bytes from startIndex, or takes everything to the end when the
    /// range runs past it. For example, "ABCDE" with start 1 and length 3 gives "BCD".
    /// Encoding.GetEncoding must be able to supply Shift_JIS, or every B-function throws.
    /// </summary>
    public static string MidB(string target, int startIndex, int byteLength)
    {
        Encoding encoding = Encoding.GetEncoding("Shift_JIS");
        byte[] bytes = encoding.GetBytes(target);
        string result = string.Empty;
        if (startIndex + byteLength > bytes.Length)
            result = MidB(target, startIndex);
        else
            result = encoding.GetString(bytes, startIndex, byteLength);

        // 全角文字の途中で切れた場合は末尾を削る
        if (byteLength < encoding.GetBytes(result).Length)
        {
            result = result.Substring(0, result.Length - 1);
            if (byteLength < encoding.GetBytes(result).Length)
                result = result.Substring(0, result.Length - 1);
        }
        return result;
    }

    /// <summary>
    /// Returns the last byteLength Shift_JIS bytes decoded, or the whole string when byteLength
    /// exceeds its byte count. Unlike MidB, a split double-byte character is not trimmed.
    /// </summary>
    public static string RightB(string target, int byteLength)
    {
        Encoding encoding = Encoding.GetEncoding("Shift_JIS");
        byte[] bytes = encoding.GetBytes(target);
        string result = string.Empty;
        if (byteLength > bytes.Length)
            result = target;
        else
            result = encoding.GetString(bytes, bytes.Length - byteLength, byteLength);
        return result;
    }

    /// <summary>
    /// Maps a footer menu type to its image file and label. Several types share an image, and an
    /// unlisted type gives ("", "").
    /// </summary>
    public static (string ImageName, string title) GetFotterImageAndTitle(FooterMenuType footerMenuType)
    {
        string image = "";
        string title = "";
        switch (footerMenuType)
        {
            case FooterMenuType.Skip:
                image = "next.png";
                title = "SKIP";
                break;
            case FooterMenuType.Back:
                image = "back.png";
                title = "戻る";
                break;
            case FooterMenuType.Menu:
                image = "back.png";
                title = "メニュー";
                break;
            case FooterMenuType.InputChange:
                image = "input_switch.png";
                title = "入力切替";
                break;
            case FooterMenuType.StockStatusChange:
                image = "change.png";
                title = "変更";
                break;
            case FooterMenuType.StandardLocation:
                image = "open_in_new.png";
                title = "推奨ロケ";
                break;
            case FooterMenuType.CalendarInput:
                image = "calendar.png";
                title = "日付入力";
                break;
            case FooterMenuType.InputAssist:
                image = "drag_indicator.png";
                title = "補助";
                break;
            case FooterMenuType.PackagedQuantityChange:
                image = "packaged_qty_change.png";
                title = "入数変更";
                break;
            case FooterMenuType.IndicationChange:
                image = "list.png";
                title = "指示変更";
                break;
            case FooterMenuType.QuantityInput:
                image = "add.png";
                title = "数量入力";
                break;
            case FooterMenuType.StockCall:
                image = "search.png";
                title = "在庫";
                break;
            case FooterMenuType.Post:
                image = "confirm.png";
                title = "転記";
                break;
            case FooterMenuType.Fix:
                image = "confirm.png";
                title = "決定";
                break;
            case FooterMenuType.Register:
                image = "confirm.png";
                title = "登録";
                break;
            case FooterMenuType.Overwrite:
                image = "redo.png";
                title = "上書";
                break;
            case FooterMenuType.Addition:
                image = "add.png";
                title = "加算";
                break;
            case FooterMenuType.Clear:
                image = "close.png";
                title = "クリア";
                break;
            case FooterMenuType.LocationSetting:
                image = "redo2.png";
                title = "ロケ入力";
                break;
            case FooterMenuType.Continue:
                image = "next.png";
                title = "続行";
                break;
            case FooterMenuType.Layout:
                image = "change.png";
                title = "レイアウト";
                break;
            case FooterMenuType.PackagedQuantitySetting:
                image = "packaged_qty_change.png";
                title = "入数設定";
                break;
            case FooterMenuType.PackagedQuantitySwitch:
                image = "input_switch.png";
                title = "入数切替";
                break;
            case FooterMenuType.Print:
                image = "print.png";
                title = "発行";
                break;
            case FooterMenuType.Prev:
                image = "arrow_drop_up.png";
                title = "前";
                break;
            case FooterMenuType.Next:
                image = "arrow_drop_down.png";
                title = "次へ";
                break;
            case FooterMenuType.TargetChange:
                image = "input_switch.png";
                title = "対象切替";
                break;
            case FooterMenuType.ListItem:
                image = "search.png";
                title = "一覧";
                break;
            case FooterMenuType.Done:
                image = "confirm.png";
                title = "済";
                break;
            case FooterMenuType.Ok:
                image = "confirm.png";
                title = "OK";
                break;
            case FooterMenuType.CompulsionRegister:
                image = "confirm.png";
                title = "強制登録";
                break;
        }
        return (image, title);
    }

    /// <summary>
    /// Fields default to "" rather than null. Callers compare against "" and IsNullOrEmpty, and
    /// GetEAN128Data builds lot2 by concatenating onto the starting empty string.
    /// </summary>
    public class QrGs1Data
    {
        public string barcode { get; set; } = "";

        public string lot1 { get; set; } = "";

        public string lot2 { get; set; } = "";

        public string quantity { get; set; } = "";
    }

    /// <summary>
    /// One-letter symbol codes read by GetBarcordTypeValderia. Some letters also appear in AIM_ID
    /// with a different meaning: "S" is QR_NonEdit here but STF there, and "M" is CODE39 here but
    /// MSI there. A code must therefore be passed to the mapping that matches its source.
    /// </summary>
    public class ValderiaSymbol
    {
        // 二次元コード
        public const string QR = "Q";                // QRコード（Version1～40）
        public const string QR_NonEdit = "S";        // QRコード（Version1～40）
        public const string iQR = "G";               // iQRコード（Version1～61）
        public const string PDF417 = "Y";            // PDF417
        public const string MaxiCode = "X";          // MaxiCode
        public const string DataMatrix = "Z";        // DataMatrix（ECC200）
        public const string COMPOSITE_2D = "V";      // 複合シンボル
        // 一次元コード
        public const string JAN13_EAN13_UPCA = "A";  // JAN（EAN-13）、UPC-A
        public const string JAN8_EAN8 = "B";         // JAN（EAN-8）
        public const string UPCE = "C";              // UPC-E
        public const string ITF = "I";               // ITF
        public const string STF = "H";               // STF
        public const string CODABAR_NW7 = "N";       // NW-7
        public const string CODE39 = "M";            // CODE39
        public const string CODE93 = "L";            // CODE93
        public const string CODE128 = "K";           // CODE128
        public const string GS1128_EAN128 = "W";     // GS1-128
        public const string MSI = "P";               // MSI                         
        public const string GS1DataBar = "R";        // GS1DataBar
    }
    /// <summary>
    /// Symbol letters found at index 1 of a "]xm" AIM identifier, compared case-sensitively: "e" is
    /// GS1 DataBar while "E" is JAN/EAN, and "d" is Data Matrix.
    /// </summary>
    public class AIM_ID
    {
        public const string QR = "Q";                // QRコード
        public const string CODE128 = "C";           // Code128
        public const string JAN_EAN = "E";           // JAN/EAN
        public const string ITF = "I";               // ITF
        public const string GS1DataBar = "e";        // GS1DataBar
        public const string CODABAR_NW7 = "F";       // NW-7／Codabar
        public const string CODE39 = "A";            // Code39
        public const string CODE93 = "G";            // Code93
        public const string STF = "S";               // STF
        public const string AztecCode = "z";         // Aztec Code
        public const string CODE11 = "H";            // Code11 
        public const string DataMatrix = "d";        // Data Matrix
        public const string PDF417 = "L";            // PDF417
        public const string MaxiCode = "U";          // MaxiCode
        public const string MSI = "M";               // MSI
        public const string TriopticCode39 = "X";    // TriopticCode39
    }

    /// <summary>
    /// Result of GetArticleInputData. InputData starts as an empty QrGs1Data and so is non-null
    /// unless set to null. BarcodeType holds one of the BARCORD_TYPE codes, ArticleInputMode tells
    /// GetArticle which search to run, and UseLot says whether the scan supplied lot data.
    /// </summary>
    public class ArticleInputData
    {
        private CommonFunc.QrGs1Data inputData = new CommonFunc.QrGs1Data();
        
        private int barcodeType;

        private InputMode articleInputMode;

        private bool useLot;

        public CommonFunc.QrGs1Data InputData
        {
            get
            {
                return this.inputData;
            }
            set
            {
                this.inputData = value;
            }
        }

        public int BarcodeType
        {
            get
            {
                return this.barcodeType;
            }
            set
            {
                this.barcodeType = value;
            }
        }

        public InputMode ArticleInputMode
        {
            get
            {
                return this.articleInputMode;
            }
            set
            {
                this.articleInputMode = value;
            }
        }

        public bool UseLot
        {
            get
            {
                return this.useLot;
            }
            set
            {
                this.useLot = value;
            }
        }
    }

    /// <summary>
    /// Orders slip details by SlipNo, then the zone code of the location, then DetailNo. An empty
    /// location is replaced by the article's standard location before zones are compared. A null
    /// argument throws ArgumentException, which List.Sort reports wrapped in
    /// InvalidOperationException.
    /// </summary>
    public class SlipDetailZoneComparer : IComparer<SlipDetail>
    {
        int IComparer<SlipDetail>.Compare(SlipDetail x, SlipDetail y)
        {
            if (x == null || y == null)
            {
                throw new ArgumentException();
            }

            SlipDetail obj1 = x;
            SlipDetail obj2 = y;

            Location location1 = obj1.Location;
            Location location2 = obj2.Location;
            if (location1.Code.CodeValue == "")
                location1 = obj1.Article.StandardLocation;
            if (location2.Code.CodeValue == "")
                location2 = obj2.Article.StandardLocation;

            int num = 0;
            num = obj1.SlipNo.CompareTo(obj2.SlipNo);
            if (num == 0)
                num = location1.Zone.Code.CompareTo(location2.Zone.Code);
            if (num == 0)
                num = obj1.DetailNo.CompareTo(obj2.DetailNo);
            return num;
        }
    }

    /// <summary>
    /// Configurable slip-detail ordering: SlipNo first, then optionally zone, then optionally the
    /// location itself, and DetailNo last as the tiebreak. applyStandardLocation controls whether
    /// an empty location falls back to the article's standard location.
    /// </summary>
    public class SlipDetailZoneLocationComparer : IComparer<SlipDetail>
    {
        private bool sortZone;
        private bool sortLocation;
        private bool applyStandardLocation;

        /// <summary>
        /// The two-argument form keeps the standard-location fallback on.
        /// </summary>
        public SlipDetailZoneLocationComparer(bool SortZone, bool SortLocation) : this(SortZone, SortLocation, true)
        {
        }

        public SlipDetailZoneLocationComparer(bool SortZone, bool SortLocation, bool ApplyStandardLocation)
        {
            this.sortZone = SortZone;
            this.sortLocation = SortLocation;
            this.applyStandardLocation = ApplyStandardLocation;
        }

        int IComparer<SlipDetail>.Compare(SlipDetail x, SlipDetail y)
        {
            if (x == null || y == null)
            {
                throw new ArgumentException();
            }

            SlipDetail obj1 = x;
            SlipDetail obj2 = y;

            Location location1 = obj1.Location;
            Location location2 = obj2.Location;

            if (location1.Code.CodeValue == "" && this.applyStandardLocation)
                location1 = obj1.Article.StandardLocation;
            if (location2.Code.CodeValue == "" && this.applyStandardLocation)
                location2 = obj2.Article.StandardLocation;

            int num = 0;
            num = obj1.SlipNo.CompareTo(obj2.SlipNo);
            if (num == 0 && this.sortZone)
                num = location1.Zone.CompareTo((Master)location2.Zone);
            if (num == 0 && this.sortLocation)
                num = location1.CompareTo((Master)location2);
            if (num == 0)
                num = obj1.DetailNo.CompareTo(obj2.DetailNo);
            return num;
        }
    }
}
