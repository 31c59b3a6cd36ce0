using MelleLix.ZaikoSuite.Maui.Com.BackgroundProcessing;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.UIControls.Buttons.Commands;
using MelleLix.ZaikoSuite.Maui.UIControls.Labels.Commands;
using MelleLix.ZaikoSuite.Maui.UIControls.ListViews.Commands;
using MelleLix.ZaikoSuite.Maui.UIControls.Popup;
using ZaikoSuite.Maui.Services;
using CommunityToolkit.Maui.Core;
using ZSDataModel.Com.Field;
using ZSDataModel.Master;
using Com.MellelixSystem.Utility.Channels;
using Com.MellelixSystem.Utility.Extensions;
using Com.MellelixSystem.Utility.Infra;
using MelleLix.ZaikoSuite.Maui.Com.Events;
using MelleLix.ZaikoSuite.Maui.Com.ViewModels;
using MelleLix.ZaikoSuite.Maui.UIControls.Bindings;
using MelleLix.ZaikoSuite.Maui.UIControls.Buttons;
using MelleLix.ZaikoSuite.Maui.UIControls.Tables;
using Com.MellelixSystem.Utility.Display;
using Com.MellelixSystem.Utility.Input;
using Newtonsoft.Json.Linq;
using Org.Json;
using MelleLix.ZaikoSuite.Maui.Views.Test;
using Microsoft.Extensions.DependencyInjection;
using ZSDataModel.Utility;
using MelleLix.ZaikoSuite.Maui.Com.FileProcessing;
using ZSDataModel.Com.Settings;
using ZSDataModel.Utility.Extensions;
using Resources = ZaikoSuite.Maui.Resources.Strings.Resources;
using Com.MellelixSystem.Utility.Log;
using Plugin.Maui.Audio;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;


public partial class ShipmentHeaderPage : ContentPage, IBasePage
{
	/// <summary>
	/// Which way the screen opens: Normal starts a new shipment header, Edit opens an existing one
	/// for changes.
	/// </summary>
	public enum Mode {
		Normal, Edit
	}

	/// <summary>
	/// The input steps in the order staff move through them, ending with HeaderConfirm once every
	/// field has been entered. Reordering members changes any ordinal comparison or cast that
	/// relies on this sequence.
	/// </summary>
	private enum PageStatus {
		CustomerInput,
		ReceiverInput,
		WorkNoInput,
		OriginalNoInput,
		OutlineInput,
		HeaderConfirm,
	}
}
