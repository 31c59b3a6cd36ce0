using System;
using System.Collections.Generic;
using MauiErrInfo = MelleLix.ZaikoSuite.Maui.Common.ErrInfo;

namespace MelleLix.ZaikoSuite.Xamarin.Common
{
    /// <summary>
    /// MAUI 版のエラーコードと Xamarin版のエラーコード(ErrInfo.ErrCode)の対応.ToXamarin()
    /// MAUI 版 CommonFunc の照合(CheckInputArticle / CheckInputLocation)は MAUI 版のコード名を例外メッセージとして投げるので、
    /// 画面の ExceptionHandling は、その例外を同じ意味の Xamarin版のコード名にしてから読む。
    /// </summary>
    public static class ErrCodeMapping
    {
        /// <summary>
        /// MAUI 版の照合のエラーコードごとの、同じ意味の Xamarin版のエラーコード
        /// </summary>
        private static readonly Dictionary<MauiErrInfo.ErrCode, ErrInfo.ErrCode> codes = new Dictionary<MauiErrInfo.ErrCode, ErrInfo.ErrCode>
        {
            { MauiErrInfo.ErrCode.UNMATCH_ARTICLE, ErrInfo.ErrCode.ErrNoData },                                  // 品目が指示にない
            { MauiErrInfo.ErrCode.UNMATCH_ARTICLE2, ErrInfo.ErrCode.ErrMismatchItem },                           // 指示明細と違う品目(誤品)
            { MauiErrInfo.ErrCode.UNMATCH_ARTICLE_OR_LOCATION, ErrInfo.ErrCode.ErrNotInIndication },             // 品目とロケーションの組が指示にない
            { MauiErrInfo.ErrCode.UNMATCH_LOCATION, ErrInfo.ErrCode.ErrMismatchLocation },                       // 指示明細と違うロケーション
            { MauiErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY, ErrInfo.ErrCode.ErrShortage },     // 品目の指示明細に残数がない
        };

        /// <summary>
        /// 例外メッセージが MAUI 版の照合のエラーコード名なら、同じ意味の Xamarin版のエラーコード名の例外にします。
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>Xamarin版のエラーコード名の例外(対応がなければ ex のまま)</returns>
        public static Exception ToXamarin(this Exception ex)
        {
            return codes.TryGetValue(MauiErrInfo.Code(ex.Message), out var code) ? new Exception(code.ToString()) : ex;
        }
    }
}
