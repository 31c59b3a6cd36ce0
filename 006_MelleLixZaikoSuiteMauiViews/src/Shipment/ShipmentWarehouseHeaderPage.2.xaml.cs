using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.DTO;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

/// <summary>
/// 倉庫出荷指示書選択画面
/// </summary>
public partial class ShipmentWarehouseHeaderPage : ContentPage, IBasePage
{
    private void background_Tapped(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        Grid? grid = null;
        Border? border = null;
        switch (pageStatus)
        {
            case PageStatus.WarehouseSelect:
                grid = DetailGrid1;
                border = WarehouseChangeButton;
                break;
            case PageStatus.WorkNoInput:
                grid = AddGrid1;
                border = WorkNoScanButton;
                break;
            case PageStatus.OriginalNoInput:
                grid = AddGrid2;
                border = OriginalNoScanButton;
                break;
            case PageStatus.OutlineInput:
                grid = AddGrid3;
                border = OutlineScanButton;
                break;
            // The confirm view has no scan area, so grid stays null and the tap does nothing more.
            case PageStatus.HeaderConfirm:
                break;
        }
        if (grid != null && border != null)
        {
            /* タッチ範囲を広げるため、大きめの矩形をタッチ範囲とする */
            double gap = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");
            // Taps are measured against the grid of the current state, and the enlarged rectangle
            // uses the border's position in that grid.
            var position = e.GetPosition(grid);
            Rect? bound = null;
            // A hidden button yields no bound, so the tap falls through to the confirm check.
            if (border.IsVisible)
            {
                // The button bounds grow by the margin style on every side. For example, a gap of
                // 8 around a 40×40 button gives a 56×56 hit area.
                bound = new Rect(border.Bounds.X - gap, border.Bounds.Y - gap,
                               border.Width + gap * 2, border.Height + gap * 2);
            }
            if (position.HasValue && bound.HasValue && bound.Value.Contains(position.Value.X, position.Value.Y))
            {
                // In warehouse selection the enlarged area opens the warehouse list. In the input
                // states it opens the scanner.
                if (pageStatus == PageStatus.WarehouseSelect) WarehoseList_Show();
                else ScanButton_Clicked(sender, e);
                return;
            }
            /* いずれかの入力が完了している場合に確定へボタンアクティブにする */
            if (pageStatus != PageStatus.HeaderConfirm && vcHelper.IsEnabledNextEvent(false)) HeaderConfirmActivation();
        }
    }

    private void Spinner_Click(object sender, EventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        WarehoseList_Show();
    }

    private async void WarehoseList_Show()
    {
        var strList = new List<string>();
        strList.AddRange(warehouseList.Select(w => w.ToString()));

        var selected = await DisplayActionSheet("出荷先を選択してください", "キャンセル", null, strList.ToArray());
        // Cancel leaves the warehouse and state unchanged.
        if (selected != null && selected != "キャンセル")
        {
            // Entries are matched by their display text, so when two warehouses show the same text
            // the first one is chosen.
            warehouse = warehouseList.FirstOrDefault(w => w.ToString() == selected);
            WarehouseSpinner.Text = warehouse.ToString();
            // Choosing a warehouse is handled like an entered value: it marks a change and moves
            // to the next field.
            PageStatusUpdate("EL_InputCompleted");
        }
    }

    /// <summary>
    /// タッチからアクションを起動
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Warehouse_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        // Reactivation is skipped while the control already has focus, so repeated taps do not
        // restart focus handling.
        if (!WarehouseSpinner.IsFocused) WarehouseSelectActivation();
    }

    private void WorkNo_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        // Taps on a field that has not been added are ignored.
        if (!AddGrid1.IsVisible) return;
        if (!WorkNoEntry.IsFocused) WorkNoInputActivation();
    }

    private void OriginalNo_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        if (!AddGrid2.IsVisible) return;
        if (!OriginalNoEntry.IsFocused) OriginalNoInputActivation();
    }

    private void Outline_Click(object sender, TappedEventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        if (!AddGrid3.IsVisible) return;
        if (!OutlineEditor.IsFocused) OutlineInputActivation();
    }

    /// <summary>
    /// 明細エリアのボタンの有効無効を設定する
    /// </summary>
    /// <param name="isEnabled"></param>
    private void TransitionButtonEnabled(bool isEnabled = true)
    {
        // Each button and its label are switched together so the whole tap target is enabled or
        // disabled.
        BackButton.IsEnabled = isEnabled;
        BackLabel.IsEnabled = isEnabled;
        SwitchButton.IsEnabled = isEnabled;
        SwitchLabel.IsEnabled = isEnabled;
        SkipButton.IsEnabled = isEnabled;
        SkipLabel.IsEnabled = isEnabled;
        FixButton.IsEnabled = isEnabled;
        FixLabel.IsEnabled = isEnabled;
    }

    private void WorkNoInputProcess(string inputData, string barType)
    {
        try
        {
            // スキャンまたはエンターキー入力時
            if (!string.IsNullOrEmpty(inputData))
            {
                // Non-empty input is stored in the slip before the control is updated, so the
                // entry always shows the stored value.
                slip.WorkNo = inputData;
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                WorkNoEntry.Text = slip.WorkNo;
                WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                // Only a non-empty value marks a change. An empty entry clears the field and moves
                // on.
                isChange = true;
            }
            // Clear入力時
            else
            {
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                // Empty input wipes the slip value, the entry and the display label together.
                WorkNoDispClear();
            }
            // The move to the next field happens before the confirm-button refresh, so the refresh
            // sees the new state.
            NextActivation(PageStatus.WorkNoInput);
            // 確定ボタン制御
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception ex)
        {
            // 画面項目を初期化して再表示
            WorkNoDispClear();
            WorkNoInputActivation();
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    private void OriginalNoInputProcess(string inputData, string barType)
    {
        try
        {
            // 入力データが存在する場合
            if (!string.IsNullOrEmpty(inputData))
            {
                slip.OriginalNo = inputData;
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OriginalNoEntry.Text = slip.OriginalNo;
                OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                isChange = true;
            }
            // Clear入力時
            else
            {
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OriginalNoDispClear();
            }
            NextActivation(PageStatus.OriginalNoInput);
            // 確定ボタン制御
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception ex)
        {
            // 画面項目を初期化して再表示
            OriginalNoDispClear();
            OriginalNoInputActivation();
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    private void OutlineInputProcess(string inputData, string barType)
    {
        try
        {
            // スキャンまたはエンターキー入力時
            if (!string.IsNullOrEmpty(inputData))
            {
                slip.Outline = inputData;
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OutlineEditor.Text = slip.Outline;
                OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                isChange = true;
            }
            // Clear入力時
            else
            {
                // スキャンではない場合、OKビープ音を鳴らす
                if (!vcHelper.scanned)
                {
                    vmodel.BeepOK();
                }
                OutlineDispClear();
            }
            NextActivation(PageStatus.OutlineInput);
            // 確定ボタン制御
            vcHelper.IsEnabledNextEvent(true);
        }
        catch (Exception ex)
        {
            // 画面項目を初期化して再表示
            OutlineDispClear();
            OutlineInputActivation();
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// Enterキー入力時
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OutlineEditor_TextChanged(object sender, TextChangedEventArgs e)
    {
        Editor editor = sender as Editor;
        if (!vcHelper.isPageStatusUpdate)
        {
            PageStatusUpdate("EL_TextChange");
        }
        // A newline in the outline counts as Enter. It is stripped first, which raises TextChanged
        // again, and that second pass finds no newline.
        if (editor.Text.Contains(Environment.NewLine))
        {
            editor.Text = editor.Text.Replace(Environment.NewLine, "");
            // Completion is posted back to the main thread, so it runs after the current
            // TextChanged and any update in progress have returned and the flag is clear.
            Task.Run(() =>
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PageStatusUpdate("EL_InputCompleted");
                });
            });
        }
    }

    #region 共通イベント
    /// <summary>
    /// 戻るキーの制御
    /// </summary>
    /// <returns></returns>
    protected override bool OnBackButtonPressed()
    {
        // The hardware back key is always consumed. Leaving the page only goes through BackButton,
        // where the unsaved-change check runs.
        return true;
    }

    /// <summary>
    /// 戻るボタンタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void BackButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_InputChange");
    }

    /// <summary>
    /// 飛ばすボタンタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void SkipButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Skip");
    }

    /// <summary>
    /// 確定ボタンタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void FixButton_Clicked(object sender, EventArgs e)
    {
        PageStatusUpdate("EL_Register");
    }

    /// <summary>
    /// スキャンボタンのタップイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ScanButton_Clicked(object sender, EventArgs e)
    {
        /* キーボードが表示されている場合は非表示にする */
        if (GetCurrentEntry() is InputView v) v.HideSoftInputAsync(CancellationToken.None);
        vcHelper.ShowScannerPage(false);
    }
    #endregion

    #region 画面イベント
    /// <summary>
    /// [最上部][＋追加]ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void AddButton_Clicked(object sender, EventArgs e)
    {
        Button selectButton = sender as Button;
        // These strings must match the CommandParameter values set on the add buttons.
        switch (selectButton.CommandParameter)
        {
            case "AddButton1":
                // The field becomes visible before activation so NextActivation and the tap
                // handlers treat it as added.
                AddGrid1.IsVisible = true;
                WorkNoInputActivation();
                break;
            case "AddButton2":
                AddGrid2.IsVisible = true;
                OriginalNoInputActivation();
                break;
            case "AddButton3":
                AddGrid3.IsVisible = true;
                OutlineInputActivation();
                break;
        }
        // Buttons are redrawn after the visibility change so they reflect which fields are added.
        ButtonRedraw();
    }

    /// <summary>
    /// [最上部][×削除]ボタンイベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RemoveButton_Clicked(object sender, EventArgs e)
    {
        ImageButton selectButton = sender as ImageButton;
        bool isDataMatch = false;
        Action okAction = null;
        switch (selectButton.CommandParameter)
        {
            case "WorkNoRemoveButton":
                // Confirmation is asked only when the display label has text. Otherwise the field
                // is removed at once.
                if (WorkNoDisplayLabel.Text != "") isDataMatch = true;
                okAction = () =>
                {
                    AddGrid1.IsVisible = false;
                    WorkNoDispClear();
                };
                break;
            case "OriginalNoRemoveButton":
                if (OriginalNoDisplayLabel.Text != "") isDataMatch = true;
                okAction = () =>
                {
                    AddGrid2.IsVisible = false;
                    OriginalNoDispClear();
                };
                break;
            case "OutlineRemoveButton":
                if (OutlineDisplayLabel.Text != "") isDataMatch = true;
                okAction = () =>
                {
                    AddGrid3.IsVisible = false;
                    OutlineDispClear();
                };
                break;
        }
        // 表示値が入力されている場合は、確認メッセージを出す
        if (isDataMatch)
        {
            vcHelper.ShowWarningMessage("確認", "入力内容がクリアされます。\nよろしいですか？"
            , () =>
            {
                // [OK] 追加を閉じて画面項目を初期化する
                okAction.Invoke();
                HeaderConfirmActivation();
                ButtonRedraw();
            }
            , () => { }/* [NG] 何も処理しない */
            , "はい", "いいえ");
        }
        else
        {
            okAction.Invoke();
            HeaderConfirmActivation();
            ButtonRedraw();
        }
    }
    #endregion

    #region 画面遷移
    /// <summary>
    /// ページステータスを更新し、要素ごとの処理を行う
    /// </summary>
    public void PageStatusUpdate(string element = "")
    {
        try
        {/* 処理実行中は再帰的に呼び出されない */
            // The flag stays set for the whole dispatch. OutlineEditor_TextChanged reads it, so
            // text changes raised by code inside an update are not turned into another
            // EL_TextChange update.
            vcHelper.isPageStatusUpdate = true;
            switch (pageStatus)
            {
                case PageStatus.WarehouseSelect:
                    WarehouseSelectOperation(element);
                    break;
                case PageStatus.WorkNoInput:
                    WorkNoInputOperation(element);
                    break;
                case PageStatus.OriginalNoInput:
                    OriginalNoInputOperation(element);
                    break;
                case PageStatus.OutlineInput:
                    OutlineInputOperation(element);
                    break;
                case PageStatus.HeaderConfirm:
                    HeaderConfirmOperation(element);
                    break;
            }
        }
        catch (Exception ex)
        {
            vcHelper.ExceptionHandling(ex);
        }
        finally
        {
            AutoLogoutManager.UpdateAutoLogoutTimer();
            // This runs in finally so the flag is always cleared and the auto-logout timer is
            // always restarted, even when an operation throws. Otherwise a single failure would
            // leave later text changes ignored.
            vcHelper.isPageStatusUpdate = false;
        }
    }

    /// <summary>
    /// 倉庫選択画面（初期画面）への遷移
    /// </summary>
    private void WarehouseSelectActivation()
    {
        pageStatus = PageStatus.WarehouseSelect;
        EnableControls(pageStatus);
        WarehouseSetFocus();
    }

    /// <summary>
    /// 作業No入力画面への遷移
    /// </summary>
    private void WorkNoInputActivation()
    {
        pageStatus = PageStatus.WorkNoInput;
        EnableControls(pageStatus);
        // Focus and cursor are set on the main thread because they touch controls. The state
        // change itself happens at once.
        Task.Run(async () =>
        {
            await Task.Delay(100); // 文字が入力されている場合にカーソルの位置が最初に化けるため0.1秒待つ
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(WorkNoEntry);// フォーカス
                // The cursor goes after the last character so new text is appended. This relies on
                // Text being non-null.
                WorkNoEntry.CursorPosition = WorkNoEntry.Text.Length; // カーソルを最後尾にする
            });
        });
    }

    /// <summary>
    /// 原票No入力画面への遷移
    /// </summary>
    private void OriginalNoInputActivation()
    {
        pageStatus = PageStatus.OriginalNoInput;
        EnableControls(pageStatus);
        Task.Run(async () =>
        {
            await Task.Delay(100); // 文字が入力されている場合にカーソルの位置が最初に化けるため0.1秒待つ
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(OriginalNoEntry);// フォーカス
                OriginalNoEntry.CursorPosition = OriginalNoEntry.Text.Length; // カーソルを最後尾にする
            });
        });
    }

    /// <summary>
    /// 概要入力画面への遷移
    /// </summary>
    private void OutlineInputActivation()
    {
        pageStatus = PageStatus.OutlineInput;
        EnableControls(pageStatus);
        Task.Run(async () =>
        {
            await Task.Delay(100); // 文字が入力されている場合にカーソルの位置が最初に化けるため0.1秒待つ
            MainThread.BeginInvokeOnMainThread(() =>
            {
                ps.SetFocusAndHydeKeyboard(OutlineEditor);// フォーカス
                OutlineEditor.CursorPosition = OutlineEditor.Text.Length; // カーソルを最後尾にする
            });
        });
    }

    /// <summary>
    /// 確定表示
    /// </summary>
    private void HeaderConfirmActivation()
    {
        pageStatus = PageStatus.HeaderConfirm;
        // The confirm view does not set focus; EnableControls decides what can be touched there.
        EnableControls(pageStatus);
    }

    /// <summary>
    /// 倉庫選択画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void WarehouseSelectOperation(string Element)
    {
        try
        {
            // Only these four elements are gated by IsEnabledNextEvent. EL_TextChange and
            // EL_InputScan always go through.
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力完了 */
                case "EL_InputCompleted":
                    isChange = true;
                    NextActivation(PageStatus.WarehouseSelect);
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.WarehouseSelect);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    // isChange is set by any stored entry or warehouse choice. Clearing a field
                    // does not reset it, so a cleared form still asks before leaving.
                    if (isChange)
                    {
                        // The second callback runs when the user declines, and it re-enters the
                        // same state so focus returns to the field.
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, WarehouseSelectActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 作業No入力画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void WorkNoInputOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力時 */
                case "EL_TextChange":
                    // When scan buttons are turned off, visibility is left alone. Otherwise the
                    // scan button shows only while the entry is empty.
                    if (vmodel.ScanButtonOff) break;
                    WorkNoScanButton.IsVisible = (WorkNoEntry.Text == "");
                    break;
                /* スキャン入力 */
                case "EL_InputScan":
                    // Scanned data and its barcode type come from the scanner page through
                    // vcHelper.
                    WorkNoInputProcess(inputData: vcHelper.scanData, barType: vcHelper.barcodeType);
                    break;
                /* 入力完了 */
                case "EL_InputCompleted":
                    WorkNoInputProcess(inputData: WorkNoEntry.Text, barType: "");
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    // The keyboard is hidden before moving on, because the next state may not take
                    // focus.
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.WorkNoInput, true);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, WorkNoInputActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 原票No入力画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void OriginalNoInputOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力時 */
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    OriginalNoScanButton.IsVisible = (OriginalNoEntry.Text == "");
                    break;
                /* スキャン入力 */
                case "EL_InputScan":
                    OriginalNoInputProcess(inputData: vcHelper.scanData, barType: vcHelper.barcodeType);
                    break;
                /* 入力完了 */
                case "EL_InputCompleted":
                    OriginalNoInputProcess(inputData: OriginalNoEntry.Text, barType: "");
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.OriginalNoInput, true);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, OriginalNoInputActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 概要入力画面表示時のイベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void OutlineInputOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Skip" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 入力時 */
                case "EL_TextChange":
                    if (vmodel.ScanButtonOff) break;
                    OutlineScanButton.IsVisible = (OutlineEditor.Text == "");
                    break;
                /* スキャン入力 */
                case "EL_InputScan":
                    OutlineInputProcess(inputData: vcHelper.scanData, barType: vcHelper.barcodeType);
                    break;
                /* 入力完了 */
                case "EL_InputCompleted":
                    OutlineInputProcess(inputData: OutlineEditor.Text, barType: "");
                    break;
                /* 飛ばすボタン*/
                case "EL_Skip":
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    NextActivation(PageStatus.OutlineInput, true);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, OutlineInputActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 出荷指示書の表示イベントを制御する。
    /// ブザー音を踏まえると下記Resultパターンをとる。
    /// ・[処理成功] ブザーは処理ごとに制御する
    /// ・[処理失敗] ブザーは処理ごとに制御する
    /// </summary>
    /// <param name="Element"></param>
    private void HeaderConfirmOperation(string Element)
    {
        try
        {
            // 条件付き処理中止
            if (Element == "EL_InputCompleted" || Element == "EL_Register" || Element == "EL_Back")
            {
                if (!vcHelper.IsEnabledNextEvent())
                {
                    return;
                }
            }
            switch (Element)
            {
                /* 飛ばすボタン*/
                case "EL_Skip":
                    // OKビープ音を鳴らす
                    vmodel.BeepOK();
                    // Skip from the confirm view restarts the cycle at warehouse selection.
                    NextActivation(PageStatus.HeaderConfirm);
                    break;
                /* 確定ボタン */
                case "EL_Register":
                    TransitionActivity();
                    break;
                /* 戻るボタン */
                case "EL_Back":
                    if (isChange)
                    {
                        vcHelper.ShowWarningDispose(() =>
                        {
                            PopAsync();
                        }, HeaderConfirmActivation);
                    }
                    else
                    {
                        PopAsync();
                    }
                    break;
            }
        }
        catch (Exception ex)
        {
            // 処理失敗のエラー音とアラートメッセージを表示
            vcHelper.ExceptionHandling(ex);
        }
    }

    /// <summary>
    /// 入力項目の入力完了後、自動的に次の入力画面へ遷移する
    /// </summary>
    /// <param name="status"></param>
    /// <param name="isSkip"></param>
    private void NextActivation(PageStatus status, bool isSkip = false)
    {
        // Fields are visited in a fixed order: warehouse, work number, original number, outline.
        // Only added (visible) fields are included. For example, with only the work number and
        // outline added, completing the work number goes straight to the outline.
        switch (status)
        {
            case PageStatus.WarehouseSelect:
                if (AddGrid1.IsVisible)
                {
                    // 作業No入力へ遷移
                    WorkNoInputActivation();
                }
                else if (AddGrid2.IsVisible)
                {
                    // 原票No入力へ遷移
                    OriginalNoInputActivation();
                }
                else if (AddGrid3.IsVisible)
                {
                    // 概要入力へ遷移
                    OutlineInputActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.WorkNoInput:
                if (AddGrid2.IsVisible)
                {
                    // 原票No入力へ遷移
                    OriginalNoInputActivation();
                }
                else if (AddGrid3.IsVisible)
                {
                    // 概要入力へ遷移
                    OutlineInputActivation();
                }
                else if (isSkip)
                {
                    WarehouseSelectActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    WorkNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.OriginalNoInput:
                if (AddGrid3.IsVisible)
                {
                    // 概要入力へ遷移
                    OutlineInputActivation();
                }
                else if (isSkip)
                {
                    WarehouseSelectActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    OriginalNoEntry.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.OutlineInput:
                // The outline is always the last field, so only skip or completion decide where to
                // go.
                if (isSkip)
                {
                    WarehouseSelectActivation();
                }
                else
                {
                    // キーボードを非表示にする
                    OutlineEditor.HideSoftInputAsync(CancellationToken.None);
                    // 確定表示へ遷移
                    HeaderConfirmActivation();
                }
                break;
            case PageStatus.HeaderConfirm:
                WarehouseSelectActivation();
                break;
        }
    }
    #endregion

    #region Method
    /// <summary>
    /// 作業No入力内容の初期化
    /// </summary>
    private void WorkNoDispClear()
    {
        slip.WorkNo = "";
        WorkNoEntry.Text = "";
        // The label is set to a full-width space rather than left empty.
        WorkNoDisplayLabel.Text = "　";
    }

    /// <summary>
    /// 原票No表示内容の初期化
    /// </summary>
    private void OriginalNoDispClear()
    {
        slip.OriginalNo = "";
        OriginalNoEntry.Text = "";
        OriginalNoDisplayLabel.Text = "　";
    }

    /// <summary>
    /// 概要表示内容の初期化
    /// </summary>
    private void OutlineDispClear()
    {
        slip.Outline = "";
        OutlineEditor.Text = "";
        OutlineDisplayLabel.Text = "　";
    }
    #endregion
}
