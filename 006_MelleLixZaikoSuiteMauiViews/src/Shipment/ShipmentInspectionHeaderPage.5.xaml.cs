using CommunityToolkit.Maui.Core.Primitives;
using MelleLix.ZaikoSuite.Maui.Services;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Utils;
using MelleLix.ZaikoSuite.Maui.ViewModels.Shipment;
using ZaikoSuite.DataModel.DataAccess;
using ZaikoSuite.DataModel.DataClass;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionHeaderPage : ContentPage, IBasePage
{
	/// <summary>
	/// How an original number is matched: exactly, or with its leading zeros ignored before
	/// comparing.
	/// </summary>
	private enum OriginalNoSearchType
	{
		Equal = 0,
		TrimPreviousZero = 1,
	}

	/// <summary>
	/// Which stage of instruction-number handling the page is in: still being entered, selected, or
	/// confirmed.
	/// </summary>
	private enum PageStatus
	{
		IndicationNoInput = 0,
		IndicationSelect = 1,
		IndicationConfirm = 2,
	}

	/// <summary>
	/// ヘッダ情報ページ(出荷検品用)
	/// </summary>
	public ShipmentInspectionHeaderPage()
	{
		InitializeComponent();
	}
}
