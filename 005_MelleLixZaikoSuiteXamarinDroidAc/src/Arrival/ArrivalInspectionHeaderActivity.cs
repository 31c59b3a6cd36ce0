/*
 * Drives the first step of arrival inspection: the worker types or scans a slip number or an
 * original number, the screen looks up matching arrival indication slips, lets the worker page
 * through several hits or confirm a single one, and then opens the detail inspection screen.
 * Control runs as a small state machine. Text input, editor actions, footer clicks, function keys
 * and scans are all routed into ActivityStatusUpdate, which hands off to one of three handlers
 * according to activityStatus. The search fills indicationList, PageIndex and maxCount, and slip
 * holds the entry on screen. EnableControls redraws the layout from these fields, so they must be
 * set before any Activation method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Runtime;
using Android.Content.PM;
using Android.Views.InputMethods;
using Android.Graphics;

using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MsgInfo = MelleLix.ZaikoSuite.Maui.Common.MsgInfo;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using GridLayout = AndroidX.GridLayout.Widget.GridLayout;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Arrival
{
    /// <summary>
    /// 入荷検品ヘッダ 画面のクラスです。
    /// </summary>
    [Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ArrivalInspectionHeaderActivity : AbstractActivity
    {
        /// <summary>
        /// Zero-based position of the shown entry in indicationList. It stays between 0 and
        /// maxCount - 1 because Prev and Next clamp it, and a fresh search resets it to 0.
        /// </summary>
        private int PageIndex;                                          // 一致リストIndex値
        /// <summary>
        /// Number of entries the worker can page through. It is the hit count capped at 999 so the
        /// counter fits in three digits. For example, 1000 hits give 999, and the last entry cannot
        /// be reached.
        /// </summary>
        private int maxCount;                                           // 右上最大件数

        /// <summary>
        /// Chooses whether the typed value is searched as a slip number or as an original number.
        /// It starts from the system setting and is flipped by the switch button.
        /// </summary>
        private InspectionStartKey targetInputMode;                     // 対象入力モード
        /// <summary>
        /// Current screen state. ActivityStatusUpdate, the key handler and the scanner target all
        /// branch on it.
        /// </summary>
        private ActivityStatus activityStatus;                          // 画面ステータス
        /// <summary>
        /// Search hits sorted by slip number. Only getIndicationSlip replaces it, and
        /// EnableControls reads its full Count to decide the counter colour.
        /// </summary>
        private List<ArrivalIndicationSlip> indicationList = new List<ArrivalIndicationSlip>(); // 一致リスト

        // 画面ステータス
        private enum ActivityStatus
        {
            IndicationNoInput,
            IndicationSelect,
            IndicationConfirm
        }

        // 対象入力時の原指示No検索方式
        private enum OriginalNoSearchType
        {
            Equal,
            TrimPreviousZero
        }
        /// <summary>
        /// Decides whether leading zeros are stripped before an original-number search. With
        /// TrimPreviousZero, "000123" is searched as "123", and with Equal the text is used as
        /// typed.
        /// </summary>
        private OriginalNoSearchType originalNoSearchType;

        private GridLayout GridLayout1;
        private GridLayout GridLayout2;
        private ScrollView HeaderScrollView;
        private TextView TitleLabel;
        private TextView Counter1Label;
        private TextView Counter2Label;
        // 対象伝票・Noの入力
        private TextView TargetTitleLabel;
        private TextView TargetNameLabel;
        private EditText TargetSlipNoEdit;
        private TextView TargetSlipNoDispLabel;
        private ImageButton TargetSlipNoScanButton;
        // 指示伝票・Noの確認
        private TextView IndicationSlipNoTitleLabel;
        private TextView OriginalNoTitleLabel;
        private TextView MultipleHitLabel;
        private TextView IndicationSlipNoDispLabel;
        private MultilineTextView OriginalNoDispLabel;
        private MultilineTextView SupplierDispLabel;
        private MultilineTextView OutlineDispLabel;
        // フッターメニュー
        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView PrevImageView;
        private TextView PrevTextView;
        private ImageView ConfirmImageView;
        private TextView ConfirmTextView;
        /// <summary>
        /// Holds focus in the select and confirm states so that the hardware ENT key reaches its
        /// EditorAction handler. EnableControls makes it focusable only in those states.
        /// </summary>
        private TextView ConfirmTextView2;                  // フォーカス対策トグル用

        /// <summary>
        /// The indication slip currently shown. InspectionStartCheck replaces it with a freshly
        /// fetched copy, and that copy is the one handed to the detail screen.
        /// </summary>
        private Slip slip;                                  // 選択中のSlipデータ

        /// <summary>
        /// アクティビティ初期化処理
        /// </summary>
        protected override void ActivityInit()
        {
            // The base class runs first, so the controls exist before the input state is applied
            // to them.
            base.ActivityInit();
            try
            {
                // A failure here is reported with closePage true, so the screen closes when the
                // error dialog is dismissed.
                TargetSlipNoInputActivation();               // 対象伝票・No入力へ
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex, true);
            }
        }

        /// <summary>
        /// コントロール初期化処理
        /// </summary>
        protected override void SetControls()
        {
            SetContentView(Resource.Layout.arrival_inspection_header);
            // Disp
            GridLayout1 = FindViewById<GridLayout>(Resource.Id.arrival_inspection_header_InputLayout);
            GridLayout2 = FindViewById<GridLayout>(Resource.Id.arrival_inspection_header_DisplayLayout);
            HeaderScrollView = FindViewById<ScrollView>(Resource.Id.arrival_inspection_header_HeaderScrollView);
            TitleLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_TitleLabel);
            Counter1Label = FindViewById<TextView>(Resource.Id.arrival_inspection_header_Counter1Label);
            Counter2Label = FindViewById<TextView>(Resource.Id.arrival_inspection_header_Counter2Label);
            // 対象伝票・Noの入力
            TargetTitleLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_TargetTitleLabel);
            TargetNameLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_TargetNameLabel);
            TargetSlipNoEdit = FindViewById<EditText>(Resource.Id.arrival_inspection_header_TargetSlipNoEdit);
            TargetSlipNoDispLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_TargetSlipNoDispLabel);
            TargetSlipNoScanButton = FindViewById<ImageButton>(Resource.Id.arrival_inspection_header_TargetSlipNoScanButton);
            // 指示伝票・Noの確認
            MultipleHitLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_MultipleHitLabel);
            IndicationSlipNoTitleLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_IndicationSlipNoTitleLabel);
            OriginalNoTitleLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_OriginalNoTitleLabel);
            IndicationSlipNoDispLabel = FindViewById<TextView>(Resource.Id.arrival_inspection_header_IndicationSlipNoDispLabel);
            OriginalNoDispLabel = FindViewById<MultilineTextView>(Resource.Id.arrival_inspection_header_OriginalNoDispLabel);
            SupplierDispLabel = FindViewById<MultilineTextView>(Resource.Id.arrival_inspection_header_SupplierDispLabel);
            OutlineDispLabel = FindViewById<MultilineTextView>(Resource.Id.arrival_inspection_header_OutlineDispLabel);

            // フッター関連
            BackImageView = FindViewById<ImageView>(Resource.Id.footer_innerlayout_BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.footer_innerlayout_BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.footer_innerlayout_SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.footer_innerlayout_SwitchTextView);
            PrevImageView = FindViewById<ImageView>(Resource.Id.footer_innerlayout_PrevImageView);
            PrevTextView = FindViewById<TextView>(Resource.Id.footer_innerlayout_PrevTextView);
            ConfirmImageView = FindViewById<ImageView>(Resource.Id.footer_innerlayout_ConfirmImageView);
            ConfirmTextView = FindViewById<TextView>(Resource.Id.footer_innerlayout_ConfirmTextView);
            ConfirmTextView2 = FindViewById<TextView>(Resource.Id.footer_innerlayout_ConfirmTextView2);

            // Handlers are attached before any text is set, so later programmatic changes to the
            // edit box raise TextChanged, which the isActivityStatusUpdate flag then suppresses.
            SetEventHandler();

            // The numbers 1 to 4 pass each footer slot's position to the base-class colouring
            // helper.
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(PrevImageView, PrevTextView, 3);
            SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);

            // BHT-M(ハードウェアキーボードあり)の場合は、決定キーでSW操作
            if (DeviceHasHardwareKeyboard)
            {
                // Only ENT is acted on, and only in the select or confirm states, where it behaves
                // like the confirm button. Other keys are marked unhandled so normal key
                // processing continues.
                ConfirmTextView2.EditorAction += (s, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.IndicationSelect || activityStatus == ActivityStatus.IndicationConfirm)
                        {
                            SkipButton_Clicked(s, e);
                        }
                    }
                    else {
                        e.Handled = false;
                    }
                };
            }

            // 初期化
            slip = new ArrivalIndicationSlip();
            // 原指示Noラベルの幅を3文字分に固定
            OriginalNoTitleLabel.SetMaxWidth((int)(OriginalNoTitleLabel.TextSize * 3f));
            // A blank slip is assigned just above, so EnableControls can read slip before any
            // search has run.
            DispLabel();
        }

        /// <summary>
        /// ラベルの表示
        /// </summary>
        private void DispLabel()
        {
            // Reads the configurable item name, so the title and the later input-mode label show
            // the same wording.
            OriginalNoTitleLabel.Text = ItemName.Instance[Items.OriginalNo_A];
        }

        /// <summary>
        /// アクティビティイベントハンドラー設定
        /// </summary>
        private void SetEventHandler()
        {
            // 入力系EditText
            var editTextIds = new int[] {
                    Resource.Id.arrival_inspection_header_TargetSlipNoEdit
            };
            // The loop handles a one-element array. Adding another input id gives that field the
            // same TextChanged and Enter behaviour.
            foreach (var id in editTextIds)
            {
                var control = FindViewById<EditText>(id);
                control.TextChanged += (sender, e) =>
                {
                    // Text is also set from code while a state update is running, for example when
                    // it is cleared. The flag check stops those changes from starting a nested
                    // update.
                    if (!isActivityStatusUpdate) ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                control.EditorAction += (sender, e) =>
                {
                    // Enterと決定ボタンで決定処理と画面遷移
                    if (e.ActionId == ImeAction.Next || e.ActionId == ImeAction.Done || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        // Next, Done or hardware ENT all count as input complete. They are not
                        // guarded by the flag, because they come only from the user.
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }

            // スキャンボタン
            TargetSlipNoScanButton.Click += ScanButton_Clicked;
            // フッタボタン
            BackImageView.Click += BackButton_Clicked;
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            PrevImageView.Click += PrevButton_Clicked;
            PrevTextView.Click += PrevButton_Clicked;
            ConfirmImageView.Click += SkipButton_Clicked;
            ConfirmTextView.Click += SkipButton_Clicked;

            // 背景クリックでキーボードを閉じる
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// 入力系EditTextを除くコントロールのクリックでフォーカスとソフトキーボードを外す
        /// </summary>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // Any touch on the scroll view hides the soft keyboard for the slip edit box,
            // including touches on the labels it contains.
            HideKeyboard(TargetSlipNoEdit);
        }

        /// <summary>
        /// 対象伝票・No入力による遷移
        /// </summary>
        /// <param name="inputData">入力された文字列</param>
        /// <param name="barType">判別し入力されたバーコード種類</param>
        private void TargetSlipNoInputProcess(string inputData, string barType)
        {
            try
            {
                // Empty input skips the lookup completely and only re-enables the next event.
                var slipNo = inputData;
                if (!String.IsNullOrEmpty(slipNo))
                {
                    // キー入力と判断したらビープ音を鳴らす(スキャンした場合は既に鳴っている)
                    if (!scanned)
                    {
                        // A scan has already beeped, so only typed input beeps here.
                        // LoadInstanceState sets scanned to true so that restoring the screen
                        // stays silent.
                        DeviceService.Instance.BeepOK();
                    }

                    // バーコード種別チェック
                    ErrInfo.ErrCode barErrCode;
                    // The barcode type check runs before any server call. Its error code becomes
                    // the exception message, which ExceptionHandling maps back to the message
                    // text.
                    if (!CheckBarcodeType(slipNo, barType, out barErrCode))
                    {
                        throw new Exception(barErrCode.ToString());
                    }

                    // 伝票取得
                    getIndicationSlip();
                    // 入力ソフトキーボードがあれば閉じる
                    if (CurrentFocus != null)
                    {
                        var inputManager = (InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
                        inputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, 0);
                    }
                    // maxCount is set by the search just above. Two or more hits open the paged
                    // selection, and exactly one opens the confirmation.
                    if (maxCount > 1)
                    {
                        // 指示伝票選択へ
                        IndicationSelectActivation();
                    }
                    else
                    {
                        //指示伝票確認へ
                        IndicationConfirmActivation();
                    }
                }
                // Reached both when the input is empty and after a successful transition. The
                // catch path does not reach it.
                isEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                // エラー時は対象伝票・No入力画面のまま画面を表示しなおす
                IndicationDispClear();
                // On failure the entry and the display label are cleared and focus returns to the
                // edit box, so the worker can retry at once. closePage is false, so the screen
                // stays open.
                TargetSlipNoEdit.RequestFocus();
                // エラー時は画面遷移しない
                ExceptionHandling(ex, false);
            }
        }

        /// <summary>
        /// 伝票手動取得
        /// </summary>
        private void getIndicationSlip()
        {
            // Select mode with a 1000-row limit. Only slips in the inspecting state for the login
            // warehouse are searched first.
            var condition = new ArrivalIndicationSlipSearchCondition();
            condition.IsSelectMode = true;
            condition.WorkingStatus = ResultWorkingStatus.Inspecting;                          // 作業中
            condition.WorkWarehouse = helper.LoginStatus.Warehouse;                       // 作業倉庫で絞り込み
            condition.MaxRecordCount = 1000;                                                // 一度に1000件検索する

            if (targetInputMode == InspectionStartKey.SlipNo)
            {
                // Slip-number mode searches for an exact match by using the same value as both the
                // start and the end of the range.
                condition.SlipNoStart = condition.SlipNoEnd = new SlipNo(TargetSlipNoEdit.Text);
            }
            else
            {
                // 原指示No取得条件
                condition.OriginalNoStart = condition.OriginalNoEnd = originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ?
                                                                                TargetSlipNoEdit.Text.TrimStart('0') : TargetSlipNoEdit.Text;
            }

            // The first search covers inspecting slips only. The fallback below asks again for
            // completed slips to tell "not in progress" apart from "not registered".
            var indicationListResults = ZSAPIAccess.ArrivalIndication_Search(helper.LoginStatus, condition);

            // A null result is treated the same as zero hits.
            if (indicationListResults == null || indicationListResults.ResultCount == 0)
            {
                // 検索結果がない場合、作業終了のみで再検索
                condition.WorkingStatus = ResultWorkingStatus.Completed;                   // 作業終了
                indicationListResults = ZSAPIAccess.ArrivalIndication_Search(helper.LoginStatus, condition);
                // The slip exists but is already completed, so EC010034 is raised. Otherwise no
                // slip matched at all and EC010030 is raised.
                if (indicationListResults != null && indicationListResults.ResultCount > 0)
                {
                    throw new Exception(ErrInfo.ErrCode.EC010034.ToString()); // EC010034:この伝票は作業中ではありません。
                }
                throw new Exception(ErrInfo.ErrCode.EC010030.ToString());  // EC010030:この伝票は登録されていません。
            }

            // Several hits are an error only when searching by slip number. In original-number
            // mode they lead to the selection state.
            if (indicationListResults.ResultCount > 1)
            {
                if (targetInputMode == InspectionStartKey.SlipNo)
                {
                    throw new Exception(ErrInfo.ErrCode.EC010031.ToString()); // EC010031:複数の伝票が存在します。
                }
            }

            // 伝票Noのソート
            indicationListResults.Results.Sort((a, b) => a.SlipNo.CodeValue.CompareTo(b.SlipNo.CodeValue));
            // The list is replaced and the first entry becomes current. Any earlier paging
            // position is lost.
            indicationList = indicationListResults.Results;
            slip = indicationList[0];
            PageIndex = 0;
            // Capped at 999 for the three-digit counter. EnableControls turns the total red when
            // the real count goes over 999.
            maxCount = indicationList.Count > 999 ? 999 : indicationList.Count;
        }

        /// <summary>
        /// Indexを指定して指示伝票・No更新
        /// </summary>
        /// <param name="index">一致リストのIndex</param>
        private void getIndicationSlip(int index)
        {
            // The index must already be clamped by the caller to 0 .. maxCount - 1.
            slip = indicationList[index];
        }

        /// <summary>
        /// 対象切替クリックイベント
        /// </summary>
        /// <param name="sender">イベント元のインスタンス</param>
        /// <param name="e">イベントが送ってきた引数</param>
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // The one footer slot acts as the input-mode toggle in the input state and as Next in
            // the select state. In the confirm state it is hidden and does nothing.
            if (activityStatus == ActivityStatus.IndicationNoInput)
            {
                ActivityStatusUpdate(EL_INPUT_CHANGE);
            }
            else if (activityStatus == ActivityStatus.IndicationSelect)
            {
                // 次へ
                ActivityStatusUpdate(EL_NEXT);
            }
            else
            {
                // 何もしない
            }
        }
        /// <summary>
        /// Prevクリックイベント
        /// </summary>
        /// <param name="sender">イベント元のインスタンス</param>
        /// <param name="e">イベントが送ってきた引数</param>
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            // Prev works only in the select state. Elsewhere a click, including one from F3 or the
            // up key, is ignored.
            if (activityStatus == ActivityStatus.IndicationSelect)
            {
                // 前へ
                ActivityStatusUpdate(EL_PREV);
            }
        }
        /// <summary>
        /// 戻るボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント元のインスタンス</param>
        /// <param name="e">イベントが送ってきた引数</param>
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // Each state gives Back its own meaning: it closes the screen in the input state and
            // returns to input in the other two.
            ActivityStatusUpdate(EL_BACK);
        }
        /// <summary>
        /// Skipボタンクリックイベント
        /// </summary>
        /// <param name="sender">イベント元のインスタンス</param>
        /// <param name="e">イベントが送ってきた引数</param>
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // The confirm footer, ConfirmTextView2's ENT key and F4 all end up here, as input
            // complete.
            ActivityStatusUpdate(EL_INPUT_COMP);
        }

        /// <summary>
        /// 画面ステータス更新処理
        /// </summary>
        /// <param name="element">ステータスを更新する基になったタイミング</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // While this flag is set, TextChanged events caused by code inside the handlers
                // are ignored. The finally block clears it even when a handler throws.
                isActivityStatusUpdate = true;

                switch (activityStatus)
                {
                    case ActivityStatus.IndicationNoInput:
                        // 対象伝票・No入力
                        TargetSlipNoInputOperation(element);
                        break;
                    case ActivityStatus.IndicationSelect:
                        // 指示伝票の選択
                        IndicationSelectOperation(element);
                        break;
                    case ActivityStatus.IndicationConfirm:
                        // 指示伝票の確認
                        IndicationConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors that escape the state handlers are shown without closing the screen.
                ExceptionHandling(ex, false);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 対象伝票・No入力へ
        /// </summary>
        /// <param name="keepInputMode">画面遷移で入力モード切替させないフラグ</param>
        private void TargetSlipNoInputActivation(bool keepInputMode = false)
        {
            // Returning to input always resets the state. The input mode falls back to the system
            // default unless the caller asks to keep the toggled mode.
            activityStatus = ActivityStatus.IndicationNoInput;
            if (!keepInputMode)
            {
                targetInputMode = helper.SystemSettings.StartKeyOfArrivalInspection;
            }
            // Focus moves to the edit box, ready for the next scan or typed entry.
            SetFocusAndHydeKeyboard(TargetSlipNoEdit);
            // コントロールの切り替え
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 指示伝票選択へ
        /// </summary>
        private void IndicationSelectActivation()
        {
            activityStatus = ActivityStatus.IndicationSelect;
            // コントロールの切り替え
            EnableControls(activityStatus);
            if (DeviceHasHardwareKeyboard)
            {
                // Moving focus to the hidden ConfirmTextView2 lets hardware ENT confirm the shown
                // slip instead of going to the edit box.
                ConfirmTextView2.RequestFocusFromTouch();
            }
        }

        /// <summary>
        /// 指示伝票確認へ
        /// </summary>
        private void IndicationConfirmActivation()
        {
            activityStatus = ActivityStatus.IndicationConfirm;
            // コントロールの切り替え
            EnableControls(activityStatus);
            if (DeviceHasHardwareKeyboard)
            {
                ConfirmTextView2.RequestFocusFromTouch();
            }
        }
    
        /// <summary>
        /// 対象伝票・No入力時の動作
        /// </summary>
        /// <param name="element">ステータスを更新する基になったタイミング</param>
        private void TargetSlipNoInputOperation(string element)
        {
            try
            {
                // Input complete and skip must pass the isEnabledNextEvent(false) gate before they
                // run. Text changes, scans, mode toggles and Back are not gated.
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent(false))
                    {
                        return;
                    }
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        if (!DeviceHasScanner)
                        {
                            // On devices without a scanner, the scan button is shown only while
                            // the edit box is empty.
                            TargetSlipNoScanButton.Visibility = getVisibility(TargetSlipNoEdit.Text == "");
                        }
                        break;
                    case EL_INPUT_SCAN:
                        // The scanned text is copied into the edit box first, because the search
                        // reads TargetSlipNoEdit.Text and not the argument.
                        TargetSlipNoEdit.Text = scanData;
                        // 入力処理
                        TargetSlipNoInputProcess(scanData, barcordType);
                        break;
                    case EL_INPUT_COMP:
                        // 入力処理
                        TargetSlipNoInputProcess(TargetSlipNoEdit.Text, "");
                        break;
                    case EL_INPUT_CHANGE:
                        // Toggles between slip number and original number. Passing true keeps the
                        // new mode instead of resetting it to the system default.
                        targetInputMode = targetInputMode != InspectionStartKey.SlipNo ? InspectionStartKey.SlipNo : InspectionStartKey.OriginalNo;
                        TargetSlipNoInputActivation(true);
                        break;
                    case EL_BACK:
                        // 戻るで終了
                        this.Finish();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 指示伝票選択時の動作
        /// </summary>
        /// <param name="element">ステータスを更新する基になったタイミング</param>
        private void IndicationSelectOperation(string element)
        {
            // Only input complete is gated by isEnabledNextEvent, so paging and Back always
            // respond.
            if (element == EL_INPUT_COMP)
            {
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    case EL_BACK:
                        // 戻る
                        TargetSlipNoEdit.Text = "";     // 対象伝票Noクリア
                        TargetSlipNoInputActivation(false);
                        break;
                    case EL_PREV:
                        // 前へ
                        PageIndex = Math.Max(PageIndex - 1, 0);
                        getIndicationSlip(PageIndex);
                        // Re-entering the select state redraws the labels and counter, and shows
                        // or hides Prev and Next for the new index.
                        IndicationSelectActivation();
                        break;
                    case EL_NEXT:
                        // 次へ
                        PageIndex = Math.Min(PageIndex + 1, maxCount - 1);
                        getIndicationSlip(PageIndex);
                        IndicationSelectActivation();
                        break;
                    case EL_INPUT_COMP:
                        // 検品開始可能かチェックして画面遷移
                        InspectionStartCheck();
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラー時は対象伝票・No入力画面に戻す
                ExceptionHandling(ex, false);
                // Any failure in selection, including the start check, drops the hits and returns
                // to an empty input state in the default mode.
                TargetSlipNoEdit.Text = "";     // 対象伝票Noクリア
                TargetSlipNoInputActivation(false);
            }
        }

        /// <summary>
        /// 指示伝票確認時の動作
        /// </summary>
        /// <param name="element">ステータスを更新する基になったタイミング</param>
        private void IndicationConfirmOperation(string element)
        {
            // Same gate as in the select state. Only input complete is throttled.
            if (element == EL_INPUT_COMP)
            {
                if (!isEnabledNextEvent(false))
                {
                    return;
                }
            }

            try
            {
                switch (element)
                {
                    case EL_BACK:
                        // 戻る
                        TargetSlipNoEdit.Text = "";     // 対象伝票Noクリア
                        TargetSlipNoInputActivation(false);
                        break;
                    case EL_INPUT_COMP:
                        // 検品開始可能かチェックして画面遷移
                        InspectionStartCheck();
                        break;
                }
            }
            catch (Exception ex)
            {
                // エラー時は対象伝票・No入力画面に戻す
                ExceptionHandling(ex, false);
                // As in the select state, a failed start check clears the input and returns to the
                // default input mode.
                TargetSlipNoEdit.Text = "";     // 対象伝票Noクリア
                TargetSlipNoInputActivation(false);
            }
        }

        /// <summary>
        /// スキャン後の動作
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="barType"></param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // Scan data goes into the shared base fields so the input handler can read it in the
            // EL_INPUT_SCAN case.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        /// <summary>
        /// ポーズ処理。
        /// </summary>
        /// <param name="savedInstanceState">画面情報が格納されているオブジェクト</param>
        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);
            // 画面の状態を退避
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutInt(STATE_TargetInputMode, (int)targetInputMode);
            savedInstanceState.PutString(STATE_TargetSlipNo, TargetSlipNoDispLabel.Text);
        }

        /// <summary>
        /// レジューム処理。
        /// </summary>
        /// <param name="savedInstanceState">画面情報が格納されているオブジェクト</param>
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);
            // If no state was saved, the current status is used, which falls to the default case
            // and restores nothing.
            var prevStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            switch (prevStatus)
            {
                case ActivityStatus.IndicationSelect:
                case ActivityStatus.IndicationConfirm:
                    // 復元する
                    scanned = true;
                    TargetSlipNoEdit.Text = savedInstanceState.GetString(STATE_TargetSlipNo, "");
                    targetInputMode = (InspectionStartKey)savedInstanceState.GetInt(STATE_TargetInputMode, (int)targetInputMode);
                    // The mode is restored before the search, so the replay uses the same
                    // slip-number or original-number lookup as before.
                    TargetSlipNoInputProcess(TargetSlipNoEdit.Text, "");
                    scanned = false;
                    break;
                default:
                    // 何もしない
                    break;
            }
        }

        /// <summary>
        /// エラー処理
        /// </summary>
        /// <param name="ex">エラーメッセージを格納したオブジェクト</param>
        /// <param name="closePage">呼び出し元の画面から遷移で表示された場合にtrue<>BackBtn表示時はfalse</param>
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            var title = "エラー";
            var errMessage = "";

            // When GetErrorMessage cannot resolve the exception, the inner exception's message is
            // preferred, so server errors show their detail.
            if (!GetErrorMessage(ex, ref title, ref errMessage))
            {
                // Web APIは詳細を表示する
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            // Object初期化
            var erri = new ErrInfo();

            // メッセージ出力エラーコードを取得
            var ec = ErrInfo.Code(errMessage);

            // エラーコードが取得できた場合はメッセージ定義からメッセージを取得する
            if (ec != ErrInfo.ErrCode.None)
            {
                errMessage = erri.Message(ec);
            }
            // アラートメッセージ作成
            ShowErrorMessage(title, errMessage, () =>
            {
                // The two login-conflict messages are detected by their text. On dismissal the
                // screen closes and the logout screen opens.
                if (errMessage.Contains("複数同時にログインすることはできません。") || errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    // EC000060	 複数同時にログインすることはできません。 EC000061 他の端末からログアウトされた可能性があります。
                    // その場合は、ログアウト画面へ遷移させる
                    Finish();
                    var intentNext = new Android.Content.Intent(this, typeof(Activity.Login.LogoutActivity));
                    StartActivity(intentNext);

                }
                else
                {
                    // For other errors the screen closes only when the caller asked it to, for
                    // example when initialisation fails.
                    if (closePage) Finish();
                }
            });
        }

        /// <summary>
        /// ハードウェアのキーが押された時の処理をオーバーライド
        /// 画面戻る
        /// </summary>
        /// <param name="keyCode">The key code of the physical or virtual keyboard key that was pressed.</param>
        /// <param name="e">A <c>KeyEvent</c> object that describes the press, including the key code, the action type, the number of times the key has repeated, the event time, the flags, the device ID, and event source.</param>
        public override bool OnKeyDown([GeneratedEnum] Keycode keyCode, KeyEvent e)
        {
            // Function keys act only through the matching footer button when it is visible. They
            // are consumed even when the button is hidden, so the base class never sees them.
            switch (keyCode)
            {
                case Keycode.F1:
                    //  F1キーを[戻る]に割り当て
                    if (BackImageView.Visibility == ViewStates.Visible)
                    {
                        BackImageView.PerformClick();
                    }
                    return true;
                case Keycode.F2:
                    //  F2キーを[対象切替] [次へ]に割り当て
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.DpadDown:
                    // ↓キーは指示伝票選択時のみ[次へ]に割り当て
                    if (SwitchImageView.Visibility == ViewStates.Visible && activityStatus == ActivityStatus.IndicationSelect)
                    {
                        SwitchImageView.PerformClick();
                    }
                    return true;
                case Keycode.DpadUp:
                case Keycode.F3:
                    //  F3キー、↑キーを[前へ]に割り当て
                    if (PrevImageView.Visibility == ViewStates.Visible)
                    {
                        PrevImageView.PerformClick();
                    }
                    return true;
                case Keycode.F4:
                    //  F4キーを[次へ]に割り当て
                    if (ConfirmImageView.Visibility == ViewStates.Visible)
                    {
                        ConfirmImageView.PerformClick();
                    }
                    return true;

                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// 画面表示クリア
        /// </summary>
        private void IndicationDispClear()
        {
            TargetSlipNoEdit.Text = "";
            // A full-width space is used instead of an empty string, which keeps text in the
            // display label.
            TargetSlipNoDispLabel.Text = "　";
        }
        /// <summary>
        /// 状態に応じてコントロールを有効化する
        /// </summary>
        /// <param name="status">更新するステータス</param>
        private void EnableControls(ActivityStatus status)
        {
            // 対象伝票No表示
            TargetSlipNoDispLabel.Text = TargetSlipNoEdit.Text;

            if (status == ActivityStatus.IndicationSelect || status == ActivityStatus.IndicationConfirm)
            {
                // 指示伝票確認 / 指示伝票選択
                // Disp
                var arrivalSlip = slip as ArrivalIndicationSlip;
                // 指示No / 原指示No / 入荷先 / 概要
                IndicationSlipNoDispLabel.Text = arrivalSlip.SlipNo.CodeValue;
                OriginalNoDispLabel.Text = arrivalSlip.OriginalNo;
                SupplierDispLabel.Text = arrivalSlip.Supplier.ShortNameOrCombinedName;
                OutlineDispLabel.Text = arrivalSlip.Outline;

                // バックフッター
                BackTextView.Text = "戻る";
                // 決定ボタン
                ConfirmImageView.Visibility = ConfirmTextView.Visibility = ViewStates.Visible;

                if (status == ActivityStatus.IndicationSelect)
                {
                    // 1件目
                    Counter1Label.Text = (PageIndex + 1).ToString("000") + "/";
                    Counter2Label.Text = maxCount.ToString("000");
                    // 検索上限の場合は色を赤にする
                    if (indicationList.Count > 999)
                    {
                        Counter2Label.SetTextColor(Color.Red);
                    }
                    else
                    {
                        Counter2Label.SetTextColor(Color.White);
                    }

                    Counter1Label.Visibility = Counter2Label.Visibility = MultipleHitLabel.Visibility = ViewStates.Visible;
                    // 次へボタン
                    SwitchImageView.SetImageResource(Resource.Drawable.definst);
                    SwitchTextView.Text = "次へ";
                    // Next is shown only when there is a later entry. For example, with maxCount 3
                    // it disappears at PageIndex 2.
                    SwitchImageView.Visibility = SwitchTextView.Visibility = getVisibility(PageIndex < maxCount - 1, true);
                    // 前へボタン
                    PrevImageView.Visibility = PrevTextView.Visibility = getVisibility(PageIndex > 0, true);

                    // The select state uses a light blue background and borders, and the
                    // single-hit confirm state uses white, so the two states look different.
                    GridLayout2.Background = GetDrawable(Resource.Color.backcolor_lightblue);
                    IndicationSlipNoDispLabel.Background = GetDrawable(Resource.Drawable.textview_border_lightblue);
                    OriginalNoDispLabel.Background = GetDrawable(Resource.Drawable.textview_border_lightblue);
                    SupplierDispLabel.Background = GetDrawable(Resource.Drawable.textview_border_lightblue);
                    OutlineDispLabel.Background = GetDrawable(Resource.Drawable.textview_border_lightblue);
                }
                else
                {
                    Counter1Label.Visibility = Counter2Label.Visibility = MultipleHitLabel.Visibility = ViewStates.Gone;
                    // 次へボタン
                    SwitchImageView.Visibility = SwitchTextView.Visibility = ViewStates.Invisible;
                    // 前へボタン
                    PrevImageView.Visibility = PrevTextView.Visibility = ViewStates.Invisible;

                    GridLayout2.Background = GetDrawable(Resource.Color.backcolor_white);
                    IndicationSlipNoDispLabel.Background = GetDrawable(Resource.Drawable.textview_border);
                    OriginalNoDispLabel.Background = GetDrawable(Resource.Drawable.textview_border);
                    SupplierDispLabel.Background = GetDrawable(Resource.Drawable.textview_border);
                    OutlineDispLabel.Background = GetDrawable(Resource.Drawable.textview_border);
                }

                // 表示の切り替え
                GridLayout1.Visibility = ViewStates.Gone;
                GridLayout2.Visibility = ViewStates.Visible;
            }
            else
            {
                // 対象伝票・No入力
                if (targetInputMode == InspectionStartKey.SlipNo)
                {
                    TargetNameLabel.Text = "入荷予定No.";
                    // Slip numbers use a numeric keyboard, and original numbers use a text
                    // keyboard.
                    TargetSlipNoEdit.InputType = Android.Text.InputTypes.ClassNumber;
                }
                else
                {
                    TargetNameLabel.Text = ItemName.Instance[Items.OriginalNo_A];
                    TargetSlipNoEdit.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;
                }

                // 通常モード以外は強調表示し、通常モード時は標準の色に戻す
                if (targetInputMode != helper.SystemSettings.StartKeyOfArrivalInspection)
                {
                    TargetNameLabel.SetTextColor(Color.White);
                    TargetNameLabel.SetBackgroundColor(Color.Red);
                }
                else
                {
                    TargetNameLabel.SetTextColor(Color.Black);
                    TargetNameLabel.Background = GetDrawable(Resource.Color.backcolor_white);
                }

                // 表示の切り替え
                Counter1Label.Visibility = Counter2Label.Visibility = MultipleHitLabel.Visibility = ViewStates.Gone;
                GridLayout2.Visibility = ViewStates.Gone;
                GridLayout1.Visibility = ViewStates.Visible;

                // バックフッター
                BackTextView.Text = "メニュー";
                // 対象切替ボタン
                SwitchImageView.SetImageResource(Resource.Drawable.arrival_arrow);
                SwitchTextView.Text = "対象切替";
                SwitchImageView.Visibility = SwitchTextView.Visibility = ViewStates.Visible;
                // 前へボタン・決定ボタン
                PrevImageView.Visibility = PrevTextView.Visibility = ConfirmImageView.Visibility = ConfirmTextView.Visibility = ViewStates.Invisible;
            }
        
            // Devices with a scanner never show the scan button. Elsewhere it appears only in the
            // input state.
            if (DeviceHasScanner)
            {
                TargetSlipNoScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                TargetSlipNoScanButton.Visibility = getVisibility(status == ActivityStatus.IndicationNoInput);
            }

            // BHT-M(ハードウェアキーボードあり)の場合は、決定キーとスキャンボタンのフォーカスを制御
            if (DeviceHasHardwareKeyboard)
            {
                // ConfirmTextView2 can take focus only in the select and confirm states. In the
                // input state the hardware keys therefore reach the edit box instead.
                ConfirmTextView2.Focusable = ConfirmTextView2.FocusableInTouchMode = status == ActivityStatus.IndicationSelect ||
                                                                                                        status == ActivityStatus.IndicationConfirm;
            }
        }

        /// <summary>
        /// スキャナ読取対象項目を返す
        /// </summary>
        protected override int getScannerTargetItem()
        {
            // Only the input state reads barcodes. The target follows the input mode, and every
            // other state reports NONE.
            int targetItem = (int)CommonInfo.ScannerTargetItem.NONE;

            switch (activityStatus)
            {
                case ActivityStatus.IndicationNoInput:
                    // 読み取りモードに応じて対象項目を切り替える
                    if (targetInputMode == InspectionStartKey.OriginalNo)
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.SlipOriginalNo;
                    }
                    else
                    {
                        targetItem = (int)CommonInfo.ScannerTargetItem.SlipNo;
                    }
                    break;
            }
            return targetItem;
        }
        /// <summary>
        /// 明細画面遷移イベント
        /// </summary>
        private void TransitionDetailActivity()
        {
            // ビープ音を鳴らす。
            DeviceService.Instance.BeepOK();

            // The state is reset to input before the detail screen starts. OnActivityResult then
            // clears the text and redraws the input layout.
            activityStatus = ActivityStatus.IndicationNoInput;

            Intent intent = null;
            // Applicationのデータストアに、取得済みの伝票データをStoreする(画面間受渡し用)
            MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Slip"] = slip as ArrivalIndicationSlip;
            // 入荷検品画面に遷移する
            intent = new Intent(this, typeof(ArrivalInspectionActivity)).PutExtra(Intent_SlipNo, slip.SlipNo.CodeLongValue);
            // The ShowDetail request code is what OnActivityResult uses to reset this screen when
            // the detail screen returns.
            StartActivityForResult(intent, (int)RequestCode.ShowDetail);
            // 画面遷移時のアニメーションを抑止し、ちらつきを防ぎます
            OverridePendingTransition(0, 0);
            isEnabledNextEvent(true);
        }

        /// <summary>
        /// アクティビティ戻りイベント
        /// </summary>
        /// <param name="requestCode">リクエストコード</param>
        /// <param name="resultCode">リザルトコード</param>
        /// <param name="data">アクティビティから渡されるデータ格納オブジェクト</param>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);
                // ヘルパー未初期化時は処理しない
                if (helper.SystemSettings == null)
                {
                    return;
                }

                var rc = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

                // A SlipInput or ShowDetail result resets the screen. Other results leave it as it
                // is.
                if (rc == RequestCode.SlipInput || rc == RequestCode.ShowDetail)
                {
                    TargetSlipNoEdit.Text = "";     // 対象伝票Noクリア
                    TargetSlipNoInputActivation(false);
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 未使用の入力と値の有無のチェック
        /// 未使用項目に値があれば例外を投げる
        /// </summary>
        /// <param name="slip">チェック対象の伝票</param>
        private void UnUseItemCheck(Slip slip)
        {
            // For each detail line, a lot 1 or lot 2 value is rejected when that lot is disabled
            // for the warehouse, and a location code is rejected when locations are disabled. The
            // && operators bind before ||, so each lot is checked against its own setting.
            foreach (var detail in slip.Details)
            {
                if (!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && detail.Lot != "" ||
                    !CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && detail.Lot2 != "")
                {
                    // ロット未使用で値を登録してきた場合
                    throw new Exception(ErrInfo.ErrCode.EC010064.ToString());
                }
                if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && detail.Location.LocationCode.CodeValue != "")
                {
                    // ロケーション未使用で値を登録してきた場合
                    throw new Exception(ErrInfo.ErrCode.EC010065.ToString());
                }
            }
        }

        /// <summary>
        /// 検品開始可能かチェックして画面遷移
        /// </summary>
        private void InspectionStartCheck()
        {
            // 指示確認を行い伝票更新
            slip = ZSAPIAccess.ArrivalIndication_Select(helper.LoginStatus, slip.SlipNo);
            // A null result means the slip disappeared between the search and the start, and it is
            // reported as not registered.
            if (slip == null)
            {
                // EC010030 データが見つかりません
                throw new Exception(ErrInfo.ErrCode.EC010030.ToString());
            }

            // 作業終了の場合はエラー
            if ((slip as ArrivalIndicationSlip).WorkingStatus == ResultWorkingStatus.Completed)
            {
                // EC010034 この伝票は作業中ではありません。
                throw new Exception(ErrInfo.ErrCode.EC010034.ToString());
            }

            // 未使用項目の値が空かチェック
            UnUseItemCheck(slip as ArrivalIndicationSlip);

            // 開始済みの登録があるかどうか
            var condition = new ArrivalResultSlipSearchCondition();
            condition.IsSelectMode = true;
            condition.IndicationSlipNoStart = condition.IndicationSlipNoEnd = slip.SlipNo;
            // Existing arrival results for this indication slip are searched. Only the first
            // result's start account is compared with the logged-in account.
            var store = ZSAPIAccess.Arrival_ResultSearch(helper.LoginStatus, condition);
            // 開始済みで検品者が異なる場合は確認ダイアログ
            if (store.ResultCount > 0 && store.Results[0].InspectionStartAccount.Code.CodeValue != helper.LoginStatus.Account.Code.CodeValue)
            {
                // When another account started the slip, OK continues to the detail screen and
                // Cancel clears the input and returns to the default input mode.
                ShowWarningMessage
                ("作業開始済", MsgInfo.MakeArrivalInspectionMessage(store.Results[0]),
                    () =>
                    {
                        TransitionDetailActivity();
                    },
                    () =>
                    {
                        // キャンセル時は対象伝票・No入力画面に戻す
                        TargetSlipNoEdit.Text = "";
                        TargetSlipNoInputActivation(false);
                    }
                );
            }
            else
            {
                TransitionDetailActivity();
            }
            // The next event is re-enabled right away, even while the warning dialog is still
            // open.
            isEnabledNextEvent(true);
        }
    }
}
