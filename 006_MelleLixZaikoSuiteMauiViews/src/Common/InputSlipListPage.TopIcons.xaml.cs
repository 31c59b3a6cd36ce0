/*
 * Top-icon handlers for the slip list page: each one gets a first character from the view model,
 * passes it and the first detail row to ChangeTopCode, and receives a target row. If a row comes
 * back, the handler waits about half a second, then selects that row and scrolls it to the top on
 * the UI thread. The three handlers differ only in the flags passed to ChangeTopCode.
 */
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Maui.Views.Common;

public partial class InputSlipListPage : ContentPage, IBasePage
{
    /// <summary>
    /// Handler for the return-to-top icon; it calls ChangeTopCode with both optional flags left at
    /// their defaults.
    /// </summary>
    private async void ReturnTopIcon_Clicked(object? sender, EventArgs e)
    {
        // 先頭文字を取得
        char? first = _viewModel.returnFirstCharacter();
        // No first character means there is nothing to position on, so the handler does nothing.
        if (first is null)
        {
            // 先頭文字が取得出来なかった場合
            return;
        }

        // 最上部に移動
        SlipDetailItem _listTop = ((SlipDetailItem)_viewModel.InputSlips[0]).DetailItems[0];
        // This line needs at least one slip in InputSlips and at least one detail item in that
        // first slip.
        SlipDetailItem? _topRow = await _viewModel.ChangeTopCode((char)first, _listTop);
        // A null row means there is no target, so the selection and scroll are skipped.
        if (_topRow is null)
        {
            return;
        }

        // 先頭のアイテムを選択する（画面下部へスクロールで行数が変更の為、遅延実施）
        Task.Run(async () =>
        {
            // およそ0.5秒遅延
            await Task.Delay(500);
            // The delayed work runs on a pool thread, so the selection and scroll must be sent
            // back to the UI thread. The task is never awaited, so the click handler returns
            // before the scroll happens.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The list may have been cleared during the delay; without a source, the selection
                // and scroll are skipped.
                if (DetailCollectionView.ItemsSource is not null)
                {
                    DetailCollectionView.SelectedItem = _topRow;
                    // ScrollToPosition.Start puts the chosen row at the top of the view, and it
                    // moves there without animation.
                    DetailCollectionView.ScrollTo(_topRow, position: ScrollToPosition.Start, animate: false);
                }
            });
        });
    }

    /// <summary>
    /// アップボタンを押した時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void UpTopIcon_Clicked(object? sender, EventArgs e)
    {
        // 先頭文字を取得
        char? first = _viewModel.returnFirstCharacter();
        if (first is null)
        {
            // 先頭文字が取得出来なかった場合
            return;
        }

        // 最上部に移動
        SlipDetailItem _listTop = ((SlipDetailItem)_viewModel.InputSlips[0]).DetailItems[0];
        // Same flow as the return handler, but the third argument is true.
        SlipDetailItem? _topRow = await _viewModel.ChangeTopCode((char)first, _listTop, true);
        if (_topRow is null)
        {
            return;
        }

        // 先頭のアイテムを選択する（画面下部へスクロールで行数が変更の為、遅延実施）
        Task.Run(async () =>
        {
            // およそ0.5秒遅延
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (DetailCollectionView.ItemsSource is not null)
                {
                    DetailCollectionView.SelectedItem = _topRow;
                    DetailCollectionView.ScrollTo(_topRow, position: ScrollToPosition.Start, animate: false);
                }
            }
            );
        });
    }

    /// <summary>
    /// ダウンボタンを押した時のイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void DownTopIcon_Clicked(object? sender, EventArgs e)
    {
        // 先頭文字を取得
        char? first = _viewModel.returnFirstCharacter();
        if (first is null)
        {
            // 先頭文字が取得出来なかった場合
            return;
        }

        // 最上部に移動
        SlipDetailItem _listTop = ((SlipDetailItem)_viewModel.InputSlips[0]).DetailItems[0];
        // Same flow, but with the third argument false and the fourth true.
        SlipDetailItem? _topRow = await _viewModel.ChangeTopCode((char)first, _listTop, false, true);
        if (_topRow is null)
        {
            return;
        }

        // 先頭のアイテムを選択する（画面下部へスクロールで行数が変更の為、遅延実施）
        Task.Run(async () =>
        {
            // およそ0.5秒遅延
            await Task.Delay(500);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // The same null-source guard as in the other two handlers, checked again after the
                // delay.
                if (DetailCollectionView.ItemsSource is not null)
                {
                    DetailCollectionView.SelectedItem = _topRow;
                    DetailCollectionView.ScrollTo(_topRow, position: ScrollToPosition.Start, animate: false);
                }
            });
        });
    }
}
