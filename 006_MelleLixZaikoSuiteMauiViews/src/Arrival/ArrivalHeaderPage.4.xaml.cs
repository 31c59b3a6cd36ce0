using MelleLix.ZaikoSuite.Code;
using MelleLix.ZaikoSuite.Code.Common;
using MelleLix.ZaikoSuite.Code.DAC.PrinterDAC;
using MelleLix.ZaikoSuite.Code.DAC.SCommon;
using MelleLix.ZaikoSuite.Code.DAC.SProgress;
using MelleLix.ZaikoSuite.DataModel.ZDO;
using MelleLix.ZaikoSuite.Maui.BizLogic;
using MelleLix.ZaikoSuite.Maui.BizLogic.DAC.Common;
using MelleLix.ZaikoSuite.Maui.Message;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Util;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Android.Widget;
using Microsoft.Maui;
using static MelleLix.ZaikoSuite.Code.DataModel;
using MelleLix.ZaikoSuite.Code.Common.ApplicationSettings;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalHeaderPage : ContentPage, IBasePage
{
    #region 列挙型
    /// <summary>
    /// Chooses how the page opens: a fresh receipt header, or editing an existing receipt.
    /// </summary>
    public enum Mode
    {
        Normal,
        Edit
    }

    /// <summary>
    /// Input steps of the header entry, in the order staff fill them: supplier, work number,
    /// original number, outline, then confirmation.
    /// </summary>
    private enum PageStatus
    {
        SupplierInput,
        WorkNoInput,
        OriginalNoInput,
        OutlineInput,
        HeaderConfirm
    }
    #endregion
}
