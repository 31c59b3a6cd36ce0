using System;
using Newtonsoft.Json;

namespace MelleLix.ZaikoSuite.DataModel.Master
{
    using MelleLix.ZaikoSuite.DataModel.Code;
    using MelleLix.ZaikoSuite.DataModel.Common;

    /// <summary>
    /// 品目<br />
    /// 品目はバーコード（キーコード）で識別されます。
    /// </summary>
    public class Article : Master
    {
        /// <summary>
        /// 品名1の最大長
        /// </summary>
        public const int MAX_LENGTH_NAME1 = 40;

        /// <summary>
        /// 品目バーコード（キーコード）を取得、または設定します。
        /// </summary>
        public ArticleBarcode Barcode { get; set; } = new ArticleBarcode();

        /// <summary>
        /// コード（品目バーコード）を取得、または設定します。
        /// </summary>
        [JsonIgnore]
        public override Code Code
        {
            get => Barcode;
            set => Barcode = value as ArticleBarcode ?? (value == null ? null : new ArticleBarcode(value.CodeValue));
        }

        /// <summary>
        /// 品番を取得、または設定します。
        /// </summary>
        public ArticleCode ArticleCode { get; set; } = new ArticleCode();

        /// <summary>
        /// 品目分類を取得、または設定します。
        /// </summary>
        public ArticleCategory ArticleCategory { get; set; } = new ArticleCategory();

        /// <summary>
        /// 品名（品番と品名を結合したもの）を取得、または設定します。
        /// </summary>
        public string CombinedName { get; set; } = "";

        /// <summary>
        /// 略称（なければ品名）を取得、または設定します。
        /// </summary>
        public string ShortNameOrCombinedName { get; set; } = "";

        /// <summary>
        /// 単位を取得、または設定します。
        /// </summary>
        public string Unit { get; set; } = "";

        /// <summary>
        /// 入数を取得、または設定します。
        /// </summary>
        public Quantity PackagedQuantity { get; set; }

        /// <summary>
        /// 数量を取得、または設定します。
        /// </summary>
        public Quantity Quantity { get; set; }

        /// <summary>
        /// 発注点を取得、または設定します。
        /// </summary>
        public Quantity OrderPoint { get; set; }

        /// <summary>
        /// ITFコード1を取得、または設定します。
        /// </summary>
        public ITFCode ITFCode1 { get; set; } = new ITFCode();

        /// <summary>
        /// ITFコード2を取得、または設定します。
        /// </summary>
        public ITFCode ITFCode2 { get; set; } = new ITFCode();

        /// <summary>
        /// ITFコード3を取得、または設定します。
        /// </summary>
        public ITFCode ITFCode3 { get; set; } = new ITFCode();

        /// <summary>
        /// ITFコード1の入数を取得、または設定します。
        /// </summary>
        public Quantity ITFPackagedQuantity1 { get; set; }

        /// <summary>
        /// ITFコード2の入数を取得、または設定します。
        /// </summary>
        public Quantity ITFPackagedQuantity2 { get; set; }

        /// <summary>
        /// ITFコード3の入数を取得、または設定します。
        /// </summary>
        public Quantity ITFPackagedQuantity3 { get; set; }

        /// <summary>
        /// JANボールコード1を取得、または設定します。
        /// </summary>
        public JANbowlCode JANbowlCode1 { get; set; } = new JANbowlCode();

        /// <summary>
        /// JANボールコード2を取得、または設定します。
        /// </summary>
        public JANbowlCode JANbowlCode2 { get; set; } = new JANbowlCode();

        /// <summary>
        /// JANボールコード3を取得、または設定します。
        /// </summary>
        public JANbowlCode JANbowlCode3 { get; set; } = new JANbowlCode();

        /// <summary>
        /// JANボールコード1の入数を取得、または設定します。
        /// </summary>
        public Quantity JANbowlPackagedQuantity1 { get; set; }

        /// <summary>
        /// JANボールコード2の入数を取得、または設定します。
        /// </summary>
        public Quantity JANbowlPackagedQuantity2 { get; set; }

        /// <summary>
        /// JANボールコード3の入数を取得、または設定します。
        /// </summary>
        public Quantity JANbowlPackagedQuantity3 { get; set; }

        /// <summary>
        /// ロット1の入力必須区分を取得、または設定します。
        /// </summary>
        public RequiredFlag Lot1Required { get; set; }

        /// <summary>
        /// ロット2の入力必須区分を取得、または設定します。
        /// </summary>
        public RequiredFlag Lot2Required { get; set; }

        /// <summary>
        /// 標準ロケーションを取得、または設定します。
        /// </summary>
        public Location StandardLocation { get; set; }

        /// <summary>
        /// 共通の注意メッセージを取得、または設定します。
        /// </summary>
        public string AttentionMessageCommon { get; set; } = "";

        /// <summary>
        /// 入荷時の注意メッセージを取得、または設定します。
        /// </summary>
        public string AttentionMessageArrival { get; set; } = "";

        /// <summary>
        /// 出荷時の注意メッセージを取得、または設定します。
        /// </summary>
        public string AttentionMessageShipment { get; set; } = "";

        /// <summary>
        /// 追加の値（ロット1・ロット2の順）を取得、または設定します。
        /// </summary>
        public string[] ExtraValues { get; set; }

        /// <summary>
        /// サムネイル画像のURLを取得、または設定します。
        /// </summary>
        public string ThumbnailImageUrl { get; set; } = "";

        /// <summary>
        /// サムネイル画像のURL（エンコード済み）を取得、または設定します。
        /// </summary>
        public string ThumbnailImageUrlEncording { get; set; }

        /// <summary>
        /// 画像1のURLを取得、または設定します。
        /// </summary>
        public string Image1Url { get; set; } = "";

        /// <summary>
        /// 画像1のURL（エンコード済み）を取得、または設定します。
        /// </summary>
        public string Image1UrlEncording { get; set; }

        /// <summary>
        /// 画像2のURLを取得、または設定します。
        /// </summary>
        public string Image2Url { get; set; } = "";

        /// <summary>
        /// 画像2のURL（エンコード済み）を取得、または設定します。
        /// </summary>
        public string Image2UrlEncording { get; set; }

        /// <summary>
        /// 画像3のURLを取得、または設定します。
        /// </summary>
        public string Image3Url { get; set; } = "";

        /// <summary>
        /// 画像3のURL（エンコード済み）を取得、または設定します。
        /// </summary>
        public string Image3UrlEncording { get; set; }

        /// <summary>
        /// 表示に使う品目画像のURLを返します。エンコード済みのURLを優先し、サムネイル、画像1〜3の順に探します。
        /// </summary>
        /// <returns>画像のURL。画像がなければ空文字</returns>
        public string GetArticleImageURL()
        {
            string[] candidates =
            {
                ThumbnailImageUrlEncording, ThumbnailImageUrl,
                Image1UrlEncording, Image1Url,
                Image2UrlEncording, Image2Url,
                Image3UrlEncording, Image3Url,
            };
            foreach (string url in candidates)
            {
                if (!string.IsNullOrEmpty(url)) return url;
            }
            return "";
        }
    }
}
