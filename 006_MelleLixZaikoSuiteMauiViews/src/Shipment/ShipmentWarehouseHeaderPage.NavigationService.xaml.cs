/*
 * Code-behind for the shipment warehouse and slip header input screen. The constructor sets up the
 * UI and registers the page with the view-model holder. OnAppearing stores the bound view model,
 * which the work number entry needs before it can open the slip. ReceiveData writes incoming
 * strings into the warehouse entry and removes a trailing receive marker.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using FFImageLoading;
using FFImageLoading.Helpers;
using FFImageLoading.Maui;
using MelleLix.ZaikoSuite.Maui.Common;
using System.Resources;
using MelleLix.ZaikoSuite.Maui.UIControls;
using System;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

/// <summary>
/// 出庫倉庫/伝票情報入力画面
/// </summary>
public partial class ShipmentWarehouseHeaderPage : ContentPage, IBasePage
{
    /// <summary>
    /// Taken from BindingContext in OnAppearing and null until the page first appears, so
    /// completing the work number before then does nothing.
    /// </summary>
    private ShipmentWarehouseHeaderPageViewModel? vm;
    private INavigationService _navigationService;
    private ResourceManager resManager = new ResourceManager(typeof(AppStrings));
    /// <summary>
    /// As an instance field initialized to false, this is still false when the constructor checks
    /// it, so the menu title is set once for each page.
    /// </summary>
    private bool _localize_done = false;

    public enum Mode
    {
        Normal,
        Edit,
    }

    /// <summary>
    /// 出荷時の画面状態
    /// </summary>
    private enum PageStatus
    {
        WarehouseSelect = 0,    // 倉庫選択
        WorkNoInput,            // 作業No.入力
        OriginalNoInput,        // 原票No.入力
        OutlineInput,           // 概要入力
        HeaderConfirm,          // ヘッダー情報確認
    }

    public ShipmentWarehouseHeaderPage(INavigationService navigationService)
    {
        _navigationService = navigationService;
        InitializeComponent();
        ViewModel.Holder.Instance.Register(this);

        if (!_localize_done)
        {
            _localize_done = true;

            MenuButton.Text = resManager.GetString(MainPageViewModel.Const.MENU_TITLE_SHIPMENT_INPUT);
        }

        NavigationPage.SetHasNavigationBar(this, false);

        // Opens the slip only when a warehouse has been entered, and locks the work number entry
        // first so it cannot be edited again.
        this.WorkNoEntry.Completed += (s, e) =>
        {
            if (vm != null)
            {
                if (!string.IsNullOrEmpty(WarehouseEntry.Text))
                {
                    this.WorkNoEntry.ReadOnly = true;
                    vm.openSlip();
                }
            }
        };

        WarehouseEntry.Focused(new CancellationTokenSource());
    }

    public void ReceiveData(string strData)
    {
        bool bQAta = false;
        // Sets bQAta if the current warehouse text contains the string separator; a null text
        // skips the loop.
        for (int i = 0; i < WarehouseEntry.Text?.Length; i++)
        {
            char c = WarehouseEntry.Text[i];
            if (c == ConstantManager.Chars.STRING_SEPARATOR)
            {
                bQAta = true;
                break;
            }
        }
        if (bQAta && WarehouseEntry.Text == null)
        {
            WarehouseEntry.Text = strData;

            var tokenSource = new CancellationTokenSource();
            var timeout = TimeSpan.FromMilliseconds(1000);      // 1秒入力が無かったらタイムアウト
            WarehouseEntry.Focused(tokenSource);
            Task.Delay(timeout, tokenSource.Token).ContinueWith((task) =>
            {
                if (task.IsCompleted && !task.IsCanceled)
                    _ = WarehouseEntry.HideSoftInputAsync(new CancellationToken());
            });
        }
        else
        {
            WarehouseEntry.Text = strData;
        }

        // Text that does not end with the receive marker is shown unchanged, and an empty string
        // also goes here.
        if (strData.Length == 0 || strData.Substring(strData.Length - 1, 1) != Convert.ToString(ConstantManager.Chars.RECEIVE_DATA))
        {
            WarehouseEntry.Text = strData;
        }
        else if (strData.LastIndexOf(ConstantManager.Chars.RECEIVE_DATA) == 0)
        {
            WarehouseEntry.Text = "";
        }
        else
        {
            WarehouseEntry.Text = strData.Substring(0, strData.Length - 1);
            WarehouseEntry.Focused(new CancellationTokenSource());
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        vm = (ShipmentWarehouseHeaderPageViewModel?)this.BindingContext;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }
}
