using MelleLix.ZaikoSuite.DataModel.Arrival;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Process;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Handlers;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.ViewHelper;
using MelleLix.ZaikoSuite.Maui.ViewModels;
using Microsoft.Maui.Controls.Shapes;
using System.Threading.Tasks;
using System.Timers;
using ZSDataModel.Data;
using ZSDataModel.Graph;

namespace MelleLix.ZaikoSuite.Maui.Views.Arrival
{
    public partial class ArrivalHeaderPage : ContentPage,IBasePage
    {

        //
        // 背景部Tappedイベント
        //
        void background_Tapped(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            // Every tap first hides the soft keyboard of whichever entry is current, before
            // deciding what the tap means.
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            Grid currentGrid = null;
            Border currentScanButton = null;

            switch (pageStatus)
            {
                case PageStatus.SupplierInput:
                    currentGrid = DetailGrid1;
                    currentScanButton = SupplierScanButton;
                    break;
                case PageStatus.WorkNoInput:
                    currentGrid = AddGrid1;
                    currentScanButton = WorkNoScanButton;
                    break;
                case PageStatus.OriginalNoInput:
                    currentGrid = AddGrid2;
                    currentScanButton = OriginalNoScanButton;
                    break;
                case PageStatus.OutlineInput:
                    currentGrid = AddGrid3;
                    currentScanButton = OutlineScanButton;
                    break;
                case PageStatus.HeaderConfirm:
                    break;
            }
            // In HeaderConfirm no grid or scan button is chosen, so a background tap there only
            // hides the keyboard.
            if (currentGrid != null && currentScanButton != null)
            {

                //マージン調整値取得
                var margin = vmodel.GetResourceDictionaryStyles("Control_Margin_Horizontal_Medium");

                //タップ座標の取得
                var point = e.GetPosition(currentGrid);

                //透明ボーダーの座標計算
                Rect? tamakuru_ScanButton_renge = null;
                // A hidden scan button gets no hit area, so taps where it would sit fall through
                // to the confirm logic below.
                if (currentScanButton.IsVisible)
                {
                    // The hit area is the scan button's bounds grown by the margin on every side.
                    // For example, a 40x40 button at (100, 20) with a margin of 8 gives a 56x56
                    // area starting at (92, 12), so near misses still count as a scan tap.
                    tamakuru_ScanButton_renge = new Rect(
                        currentScanButton.Bounds.X - margin,
                        currentScanButton.Bounds.Y - margin,
                        currentScanButton.Width + (margin * 2),
                        currentScanButton.Height + (margin * 2)
                        );
                }

                //スキャンボタン周辺のタップ判定
                if (point != null && tamakuru_ScanButton_renge != null)
                {
                    if (((Rect)tamakuru_ScanButton_renge).Contains(((Point)point).X, ((Point)point).Y))
                    {
                        //スキャンボタン動作
                        ScanButton_Clicked(sender, e);
                        // A tap that counts as a scan must not also confirm the field, so handling
                        // stops here.
                        return;
                    }
                }

                //仕入先の場合はコード確認
                if (pageStatus != PageStatus.HeaderConfirm)
                {
                    // Called with false, this only checks whether a next event is allowed;
                    // IsEnabledNextEvent(true) elsewhere turns events back on after input has been
                    // processed.
                    if (vcHelper.IsEnabledNextEvent(false))
                    {
                        // True means a supplier search has just been started with changed text.
                        // Its callback decides the next field, so HeaderConfirm must not be
                        // entered here as well.
                        if (SupplierSearch() == true)
                        {
                            return;
                        }

                        HeaderConfirmActivation();

                    }
                }
            }
        }

        //
        // 仕入先Tappedイベント
        //
        private void Supplier_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            if (SupplierEntry.IsFocused == false)
            {
                SupplierInputActivation();
            }
        }

        //
        // 作番Tappedイベント
        //
        private void WorkNo_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            // A tap on a hidden optional field is ignored; the field must first be shown with its
            // add button.
            if (AddGrid1.IsVisible == false)
            {
                return;
            }

            // A pending supplier edit is resolved before focus moves, so a changed supplier entry
            // is never left unsearched when the user jumps to another field.
            if (SupplierSearch() == true)
            {
                return;
            }

            if (WorkNoEntry.IsFocused == false)
            {
                WorkNoInputActivation();
            }
        }

        //
        // 受注番号Tappedイベント
        //
        private void OriginalNo_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            if (AddGrid2.IsVisible == false)
            {
                return;
            }

            if (SupplierSearch() == true)
            {
                return;
            }

            if (OriginalNoEntry.IsFocused == false)
            {
                OriginalNoInputActivation();
            }
        }

        //
        // 摘要Tappedイベント
        //
        private void Outline_Click(object sender, TappedEventArgs e)
        {
            //ソフトキーボードを隠す
            InputView editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }

            if (AddGrid3.IsVisible == false)
            {
                return;
            }

            if (SupplierSearch() == true)
            {
                return;
            }

            if (OutlineEditor.IsFocused == false)
            {
                OutlineInputActivation();
            }
        }

        //
        // 仕入先名称検索
        //
        private bool SupplierSearch()
        {
            bool result = false;

            // This only acts while the supplier field is active; in every other state it returns
            // false and changes nothing.
            if (pageStatus == PageStatus.SupplierInput)
            {
                if (SupplierEntry.Text != "")
                {
                    //入力値が変わっていたら再検索を実行する
                    if (SupplierEntry.Text !=
                        (supplierInputMode == PartnerInputMode.Code ? supplierCode_BAK : supplierInputMode == PartnerInputMode.Name ? supplierName_BAK : supplierRegist_BAK))
                    {
                        // The search runs only when the text differs from the backup for the
                        // current input mode (code, name or registered name), so confirming an
                        // unchanged value does not search again.
                        SupplierInputProcess(SupplierEntry.Text, "");
                        result = true;
                    }
                }
                else
                {
                    //バックアップがあったら値を戻す
                    if (supplierCode_BAK != "" || supplierName_BAK != "" || supplierRegist_BAK != "")
                    {
                        // An empty entry restores the last accepted supplier. If a code or name
                        // was kept, it is shown in Code mode; otherwise the registered name is
                        // shown in NameRegist mode with an empty entry.
                        if (supplierCode_BAK != "" || supplierName_BAK != "")
                        {
                            supplierInputMode = PartnerInputMode.Code;
                            SupplierEntry.Text = supplierCode_BAK;
                            SupplierDisplayLabel.Text = supplierCode_BAK;
                            SupplierNameLabel.Text = supplierName_BAK;
                        }
                        else
                        {
                            supplierInputMode = PartnerInputMode.NameRegist;
                            SupplierEntry.Text = "";
                            SupplierDisplayLabel.Text = "";
                            SupplierNameLabel.Text = supplierRegist_BAK;
                        }
                    }
                    else
                    {
                        // With no backup at all, the supplier display is simply cleared.
                        SupplierDispClear(true);
                    }
                }
            }

            return result;
        }

        //
        // 画面遷移ボタン制御
        //引数は有効/無効
        //
        private void TransitionButtonEnabled(bool isEnabled = true)
        {
            // Each transition button is switched together with its label so that both stay in the
            // same enabled state.
            BackButton.IsEnabled = isEnabled;
            BackLabel.IsEnabled = isEnabled;
            SwitchButton.IsEnabled = isEnabled;
            SwitchLabel.IsEnabled = isEnabled;
            SkipButton.IsEnabled = isEnabled;
            SkipLabel.IsEnabled = isEnabled;
            FixButton.IsEnabled = isEnabled;
            FixLabel.IsEnabled = isEnabled;

        }

        //
        // 仕入先入力判定処理
        //
        private void SupplierInputProcess(string inputData, string barType, bool isInit = false)
        {
            try
            {
                //入力値がnull時処理
                var InputDataBase = inputData;
                // The previous code is captured before the asynchronous search, because its
                // callback overwrites supplierCode_BAK and the change check below must compare
                // with the old value.
                var BackUp_cache = supplierCode_BAK;

                if (!string.IsNullOrEmpty(InputDataBase))
                {
                    // Manual input beeps here. Scanned input and the initial fill do not beep at
                    // this point.
                    if (!vcHelper.scanned && !isInit)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }

                    //入力値取得処理と文字数確認処理
                    vcHelper.SupplierInputAsync(inputData, supplierInputMode, barType, result =>
                    {

                        // A failed lookup or length check clears the display and returns the user
                        // to the supplier field.
                        if (result == false)
                        {
                            SupplierDispClear(false);
                            SupplierInputActivation();
                            return;
                        }

                        if (vcHelper.TransitionSupplierInput(supplierInputMode, slip) == false)
                        {

                            if (vmodel.MasterListOfDict["Q_Supplier"] != null)
                            {
                                List<Supplier> hit_Code_list = vmodel.MasterListOfDict["Q_Supplier"].Select(x => x as Supplier).ToList();

                                // The supplier is taken only when exactly one hit is found. With
                                // zero or several hits, nothing is assigned, but the list is still
                                // reset and the flow still moves on.
                                if (hit_Code_list.Count == 1)
                                {
                                    (slip).Supplier = hit_Code_list[0];

                                    // Code and Name modes both store the code in the entry and
                                    // keep code and name as backups. The registered-name mode
                                    // keeps only the name, so SupplierSearch later restores in the
                                    // matching mode.
                                    if (supplierInputMode == PartnerInputMode.Code || supplierInputMode == PartnerInputMode.Name)
                                    {
                                        SupplierEntry.Text = ((Master)slip.Supplier).Code.CodeValue;
                                        supplierCode_BAK = ((Master)slip.Supplier).Code.CodeValue;
                                        supplierName_BAK = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                                        supplierRegist_BAK = "";
                                    }
                                    else
                                    {
                                        SupplierEntry.Text = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                                        supplierCode_BAK = "";
                                        supplierName_BAK = "";
                                        supplierRegist_BAK = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                                    }
                                    SoftInputExtensions.HideSoftInputAsync(
                                        SupplierEntry, CancellationToken.None);
                                }
                                // The result list is cleared once it has been used, so a later
                                // callback cannot apply an old result.
                                vmodel.MasterListOfDict["Q_Supplier"] = null;
                                NextActivation(PageStatus.SupplierInput);
                            }

                        }
                    });
                }
                else
                {
                    // Empty input goes to the clear confirmation instead of a search.
                    ConfirmSupplierClear(true);
                }

                // Any input that differs from the last accepted code marks the page as changed.
                // This includes a re-scan with a different value, and it makes Back ask before
                // discarding.
                if (isChange == false && BackUp_cache != inputData)
                {
                    //再スキャン時の対応
                    isChange = true;
                }
                // Events are re-enabled right away, while the search callback may still be
                // running.
                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                // On an exception the supplier display is reset and focus returns to the supplier
                // field, so the page never stays in a half-updated state.
                SupplierDispClear(false);
                SupplierInputActivation();
                vcHelper.ExceptionHandling(ex);
            }

        }

        //
        // 作番入力判定処理
        //
        private void WorkNoInputProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    // The slip is updated first and the entry is then filled from the slip, so
                    // both hold the same value.
                    slip.WorkNo = inputData;
                    if (!vcHelper.scanned)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }
                    WorkNoEntry.Text = slip.WorkNo;
                    SoftInputExtensions.HideSoftInputAsync(
                            WorkNoEntry, CancellationToken.None);

                    isChange = true;
                }
                else
                {
                    if (!vcHelper.scanned)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }
                    // Empty input is accepted. It clears the field, still moves on to the next
                    // field, and does not mark the page as changed.
                    WorkNoDispClear();
                }

                NextActivation(PageStatus.WorkNoInput);

                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                WorkNoDispClear();
                WorkNoInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        //
        // 受注番号入力判定処理
        //
        private void OriginalNoInputProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    slip.OriginalNo = inputData;
                    if (!vcHelper.scanned)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }
                    OriginalNoEntry.Text = slip.OriginalNo;
                    SoftInputExtensions.HideSoftInputAsync(
                            OriginalNoEntry, CancellationToken.None);

                    isChange = true;
                }
                else
                {
                    if (!vcHelper.scanned)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }
                    OriginalNoDispClear();
                }

                NextActivation(PageStatus.OriginalNoInput);

                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                OriginalNoDispClear();
                OriginalNoInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        //
        // 摘要入力判定処理
        //
        private void OutlineInputProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    slip.Outline = inputData;
                    if (!vcHelper.scanned)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }
                    OutlineEditor.Text = slip.Outline;
                    SoftInputExtensions.HideSoftInputAsync(
                            OutlineEditor, CancellationToken.None);

                    isChange = true;
                }
                else
                {
                    if (!vcHelper.scanned)
                    {
                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();
                    }
                    OutlineDispClear();
                }

                NextActivation(PageStatus.OutlineInput);

                vcHelper.IsEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                OutlineDispClear();
                OutlineInputActivation();
                vcHelper.ExceptionHandling(ex);
            }
        }

        //
        // 摘要改行キー押下時処理
        //
        private void OutlineEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            var editor = sender as Editor;

            // Status updates can themselves change the text. The flag stops those changes from
            // re-entering the state machine while an update is running.
            if (vcHelper.isPageStatusUpdate == false)
            {
                PageStatusUpdate("EL_TextChange");
            }

            // The editor has no completed event. A typed newline therefore acts as Enter: it is
            // removed from the text, and completion is signalled.
            if (editor.Text.Contains(Environment.NewLine))
            {
                editor.Text = editor.Text.Replace(Environment.NewLine, "");

                // Completion is queued to run later on the main thread. This lets the current
                // TextChanged handling, including the text reset above, finish first, so the
                // status update no longer sees the isPageStatusUpdate guard as set.
                Task.Run(() =>
                {
                    MainThread.BeginInvokeOnMainThread(
                        () =>
                        {
                            PageStatusUpdate("EL_InputCompleted");
                        });
                });
            }
        }

        //---------------- 画面操作 ------------------
        //
        // バックボタン利用不可
        //
        protected override bool OnBackButtonPressed()
        {
            // Returning true swallows the hardware back key. The page can then only be left
            // through the on-screen back button, which checks for unsaved changes.
            return true;
        }

        //
        // 戻るボタン押下時処理
        //
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Back");
        }

        //
        // 入力モード切替時処理
        //
        private void InputSwitchButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_InputChange");
        }

        //
        // 切替ボタン押下時処理
        //
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The switch button and the input-mode button send the same event.
            PageStatusUpdate("EL_InputChange");
        }

        //
        // 飛ばすボタン押下時処理
        //
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Skip");
        }

        //
        // 確定ボタン押下時処理
        //
        private void FixButton_Clicked(object sender, EventArgs e)
        {
            PageStatusUpdate("EL_Register");
        }

        //
        // スキャンボタン動作
        //
        private void ScanButton_Clicked(object sender, EventArgs e)
        {
            var editor = GetCurrentEntry();
            if (editor != null)
            {
                SoftInputExtensions.HideSoftInputAsync(
                        editor, CancellationToken.None);
            }
            vcHelper.ShowScannerPage();
        }

        //
        // 追加ボタン押下時処理
        //
        private void AddButton_Clicked(object sender, EventArgs e)
        {
            var button = sender as Button;
            // These CommandParameter strings must match the values set on the buttons. An unknown
            // value only redraws the buttons.
            switch (button.CommandParameter)
            {
                case "AddButton1":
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
                default:
                    break;
            }
            ButtonRedraw();
        }

        //
        // 削除ボタン押下時処理
        //
        private void RemoveButton_Clicked(object sender, EventArgs e)
        {
            // Only the remove buttons with the parameters below are handled. An unknown parameter
            // leaves okAction null.
            var button = sender as ImageButton;
            bool isbackupCheck = false;
            Action okAction = null;

            switch (button.CommandParameter)
            {
                case "WorkNoRemoveButton":
                    // A confirmation is shown only when the field already has a value. Removing an
                    // empty field happens at once.
                    if (WorkNoDisplayLabel.Text != "") isbackupCheck = true;
                    okAction = () =>
                    {
                        AddGrid1.IsVisible = false;
                        WorkNoDispClear();
                    };
                    break;
                case "OriginalNoRemoveButton":
                    if (OriginalNoDisplayLabel.Text != "") isbackupCheck = true;
                    okAction = () =>
                    {
                        AddGrid2.IsVisible = false;
                        OriginalNoDispClear();
                    };
                    break;
                case "OutlineRemoveButton":
                    if (OutlineDisplayLabel.Text != "") isbackupCheck = true;
                    okAction = () =>
                    {
                        AddGrid3.IsVisible = false;
                        OutlineDispClear();
                    };
                    break;
                default:
                    break;
            }

            if (isbackupCheck)
            {
                vcHelper.ShowWarningMessage("確認",
                "入力内容がクリアされます。" + "\n" + "よろしいですか？",
                () =>
                {
                    okAction.Invoke();
                    // After a field is removed, the page returns to header confirmation instead of
                    // focusing another field.
                    HeaderConfirmActivation();
                    ButtonRedraw();
                }, () =>
                {
                    // Choosing no leaves the field visible and unchanged.
                    return;
                }, "はい", "いいえ");
            }
            else
            {
                okAction.Invoke();
                HeaderConfirmActivation();
                ButtonRedraw();
            }
        }

        //
        // クリアボタン押下時処理
        //
        private void ClearButton_Clicked(object sender, EventArgs e)
        {
            var button = (Button)sender;
            switch (button.CommandParameter)
            {
                case "SupplierClearButton":
                    ConfirmSupplierClear(false);
                    break;
                default:
                    break;
            }

            // The auto-logout timer is reset here because this handler does not pass through
            // PageStatusUpdate.
            AutoLogoutManager.UpdateAutoLogoutTimer();
        }

        //
        // ステータスに沿った処理呼び出し
        //
        public void PageStatusUpdate(string element = "")
        {
            try
            {
                // While this flag is set, TextChanged handlers do not start a nested status
                // update.
                vcHelper.isPageStatusUpdate = true;

                // Each event is sent to the handler for the active field. The same event name can
                // therefore mean different things depending on pageStatus.
                switch (pageStatus)
                {
                    case PageStatus.SupplierInput:
                        SupplierInputOperation(element);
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
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
            finally
            {
                // Runs even after an exception, so the logout timer is always reset and the
                // re-entry flag is always cleared.
                AutoLogoutManager.UpdateAutoLogoutTimer();

                vcHelper.isPageStatusUpdate = false;
            }

        }

        // 仕入先入力位置有効化
        //　
        private void SupplierInputActivation()
        {
            // The status is set before EnableControls, which uses it to decide which controls are
            // active.
            pageStatus = PageStatus.SupplierInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                // The short delay lets visibility and enabled changes settle before focus is set.
                // The cursor then goes to the end of any existing text.
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(SupplierEntry);
                    SupplierEntry.CursorPosition = SupplierEntry.Text.Length;
                });
            });
            // The mode label and entry are updated on each activation, so they always show the
            // current supplier input mode.
            vcHelper.DisplayPartnerInputMode(supplierInputMode, SupplierInputModeLabel, SupplierEntry);
        }

        //
        // 作番入力位置有効化
        //
        private void WorkNoInputActivation()
        {
            pageStatus = PageStatus.WorkNoInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(WorkNoEntry);
                    WorkNoEntry.CursorPosition = WorkNoEntry.Text.Length;
                });
            });
        }

        //
        // 受注番号入力位置有効化
        //
        private void OriginalNoInputActivation()
        {
            pageStatus = PageStatus.OriginalNoInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(OriginalNoEntry);
                    OriginalNoEntry.CursorPosition = OriginalNoEntry.Text.Length;
                });
            });
        }

        //
        // 摘要入力位置有効化
        //
        private void OutlineInputActivation()
        {
            pageStatus = PageStatus.OutlineInput;

            EnableControls(pageStatus);

            //  フォーカスとソフトキーボード表示
            Task.Run(async () =>
            {
                await Task.Delay(100);  //必要な待機時間
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    ps.SetFocusAndHydeKeyboard(OutlineEditor);
                    OutlineEditor.CursorPosition = OutlineEditor.Text.Length;
                });
            });
        }

        //
        // ヘッダー確認アクティベーション
        //
        private void HeaderConfirmActivation()
        {
            pageStatus = PageStatus.HeaderConfirm;

            EnableControls(pageStatus);
        }


        //
        // 仕入先入力処理
        //
        private void SupplierInputOperation(string element)
        {
            try
            {
                // Events that move on, confirm or leave are allowed only while the next event is
                // enabled. This drops repeated taps while input is still being processed.
                if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            // The scan button is shown only while the entry is empty.
                            SupplierScanButton.IsVisible = SupplierEntry.Text == "";
                        }

                        // A placeholder also ties the scan button to an empty entry, even when
                        // ScanButtonOff is set.
                        if (!string.IsNullOrEmpty(SupplierEntry.Placeholder))
                        {
                            SupplierScanButton.IsVisible = SupplierEntry.Text == "";
                        }
                        break;
                    case "EL_InputScan":
                        SupplierInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        SupplierInputProcess(SupplierEntry.Text, "");
                        break;
                    case "EL_InputChange":
                        //入力方法を切り替えて、表示ラベル変更
                        supplierInputMode = CommonFunc.NextPartnerInputMode(supplierInputMode);
                        vcHelper.DisplayPartnerInputMode(supplierInputMode, SupplierInputModeLabel, SupplierEntry);
                        DispSupplier();
                        break;
                    case "EL_Supplier_Select":
                        // Selecting from a list always switches to Code mode and replaces all
                        // three backups with the chosen supplier.
                        supplierInputMode = PartnerInputMode.Code;
                        SupplierEntry.Text = ((Master)slip.Supplier).Code.CodeValue;
                        SupplierNameLabel.Text = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                        supplierCode_BAK = ((Master)slip.Supplier).Code.CodeValue;
                        supplierName_BAK = ((Partner)slip.Supplier).ShortNameOrCombinedName;
                        supplierRegist_BAK = "";

                        NextActivation(PageStatus.SupplierInput);

                        vmodel.MasterListOfDict["Q_Supplier"] = null;
                        break;
                    case "EL_Skip":
                        SoftInputExtensions.HideSoftInputAsync(
                            SupplierEntry, CancellationToken.None);

                        // Skip moves on only if no search was started. A changed entry is searched
                        // first, and its callback moves on.
                        if (SupplierSearch() == false)
                        {
                            (vmodel as ArrivalHeaderPageViewModel).BeepOK();

                            NextActivation(PageStatus.SupplierInput, true);
                        }
                        break;
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    case "EL_Back":
                        SoftInputExtensions.HideSoftInputAsync(
                            SupplierEntry, CancellationToken.None);
                        // When there are unsaved changes, a confirmation is shown. Cancelling
                        // returns to the same field instead of leaving the page.
                        if (isChange == true)
                        {
                            vcHelper.ShowWarningDispose(() =>
                            {
                                PopAsync();

                            }, SupplierInputActivation);
                        }
                        else
                        {
                            PopAsync();
                        }
                        break;
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }

        }

        //
        // 作番入力処理
        //
        private void WorkNoInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            WorkNoScanButton.IsVisible = WorkNoEntry.Text == "";
                        }
                        break;
                    case "EL_InputScan":
                        WorkNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        WorkNoInputProcess(WorkNoEntry.Text, "");
                        break;
                    case "EL_Skip":
                        SoftInputExtensions.HideSoftInputAsync(
                            WorkNoEntry, CancellationToken.None);

                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();

                        // Skip moves on without storing the entry text and without setting the
                        // changed flag.
                        NextActivation(PageStatus.WorkNoInput, true);
                        break;
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    case "EL_Back":
                        SoftInputExtensions.HideSoftInputAsync(
                            WorkNoEntry, CancellationToken.None);
                        if (isChange == true)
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
                    default:
                        break;
                }


            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }

        }

        //
        // 受注番号入力処理
        //
        private void OriginalNoInputOperation(string element)
        {
            try
            {
                if (element == "EL_InputCompleted" ||
                    element == "EL_Skip" ||
                    element == "EL_Register" ||
                    element == "EL_Back")
                {
                    if (!vcHelper.IsEnabledNextEvent())
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case "EL_TextChange":
                        if (vmodel.ScanButtonOff == false)
                        {
                            OriginalNoScanButton.IsVisible = OriginalNoEntry.Text == "";
                        }
                        break;
                    case "EL_InputScan":
                        OriginalNoInputProcess(vcHelper.scanData, vcHelper.barcodeType);
                        break;
                    case "EL_InputCompleted":
                        OriginalNoInputProcess(OriginalNoEntry.Text, "");
                        break;
                    case "EL_Skip":
                        SoftInputExtensions.HideSoftInputAsync(
                            OriginalNoEntry, CancellationToken.None);

                        (vmodel as ArrivalHeaderPageViewModel).BeepOK();

                        NextActivation(PageStatus.OriginalNoInput, true);
                        break;
                    case "EL_Register":
                        TransitionActivity();
                        break;
                    case "EL_Back":
                        SoftInputExtensions.HideSoftInputAsync(
                            OriginalNoEntry, CancellationToken.None);
                        if (isChange == true)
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
                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                vcHelper.ExceptionHandling(ex);
            }
        }
    }
}
