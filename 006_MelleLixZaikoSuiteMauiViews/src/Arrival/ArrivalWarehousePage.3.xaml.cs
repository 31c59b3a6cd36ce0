using MelleLix.ZaikoSuite.Maui.UIControls;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival;

public partial class ArrivalWarehousePage : ContentPage, IBasePage
{
	/// <summary>
	/// Tracks the page's two steps: entering the slip number, then confirming it.
	/// </summary>
	private enum PageStatus
	{
		/// <summary>
        /// 伝票番号入力中
        /// </summary>
        SlipNoInput = 0,

        /// <summary>
        /// 伝票番号確認中
        /// </summary>
        SlipConfirm = 1,
	}
}
