using MelleLix.ZaikoSuite.Maui.Converters;
using MelleLix.ZaikoSuite.Maui.DataModel;
using MelleLix.ZaikoSuite.Maui.Extensions;
using MelleLix.ZaikoSuite.Maui.Resources.Strings;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using Microsoft.Maui.Layouts;
using BrineTro.Utilities;
using BrineTro.Utilities.Maui;
using BrineTro.Utilities.Maui.ViewModels;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Resources.ScreenCenter;
using MelleLix.ZaikoSuite.Maui.Resources.Values;
using Java.Net;
using MelleLix.ZSWeb.Models;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;
using ZSDataModel = DataModel.DataModel1;

/// <summary>
/// 入荷検品者入力画面のコードビハインド
/// </summary>
public partial class ArrivalInspectionHeaderPage : ContentPage, IBasePage
{
    /// <summary>
    /// このページでの原番の検索タイプです
    /// </summary>
    private enum OriginalNoSearchType
    {
        /// <summary>
        /// 完全一致です
        /// </summary>
        Equal,
        /// <summary>
        /// 先頭のゼロを除いて一致です
        /// </summary>
        TrimPreviousZero
    }

    /// <summary>
    /// このページのステータスです
    /// </summary>
    private enum PageStatus
    {
        /// <summary>
        /// 入数未入力の状態です
        /// </summary>
        IndicationNoInput,
        /// <summary>
        /// 入数選択状態の状態です
        /// </summary>
        IndicationSelect,
        /// <summary>
        /// 入数確定状態の状態です
        /// </summary>
        IndicationConfirm
    }
}
