/*
 * Runs the header step of shipment inspection, where the operator scans or types a slip number or
 * original number and the screen finds indication slips (work type 0) or reservation slips (work
 * type 1). If there are several hits, the operator pages through them; a single hit is confirmed
 * directly. Each UI event string goes through ActivityStatusUpdate to the handler for the current
 * state. Those handlers call the search methods, which fill the slip lists, slip, PageIndex and
 * maxCount, and the Activation methods then redraw the screen through EnableControls. The start
 * checks reload the slip and throw error-code names as exception messages. On success the slip is
 * put in the shared DataStore and the detail inspection screen opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.SearchCondition;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using MsgInfo = MelleLix.ZaikoSuite.Maui.Common.MsgInfo;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Login;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using MelleLix.ZaikoSuite.Xamarin.Droid.Services;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
    /// <summary>
    /// Locked to portrait. AdjustPan makes the soft keyboard pan the layout instead of resizing it,
    /// so the footer buttons keep their positions.
    /// </summary>
    [Activity(Label = "", WindowSoftInputMode = SoftInput.AdjustPan, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/MainTheme")]
    public class ShipmentInspectionHeaderActivity : AbstractActivity
    {
        /// <summary>
        /// Read from the intent extra in SetControls. Every branch tests for 1 to pick the
        /// reservation flow, so any other value follows the indication flow. The one exception is
        /// the over-999 counter colour, which tests 0 and 1 explicitly.
        /// </summary>
        private int workType;

        /// <summary>
        /// The three screen states that ActivityStatusUpdate dispatches on. SaveInstanceState
        /// stores them as ints, so reordering the members changes what a saved state restores to.
        /// </summary>
        private enum ActivityStatus
        {
            IndicationNoInput,      //指示入力
            IndicationSelect,       //指示選択
            IndicationConfirm,      //指示確認
        };

        /// <summary>
        /// Sets the form in which an original number is sent: Equal sends the text as typed, and
        /// TrimPreviousZero strips leading '0' characters. The search methods flip it when only the
        /// other form finds slips, so later searches try the working form first. Being the first
        /// member, Equal is the starting value.
        /// </summary>
        private enum OriginalNoSearchType
        {
            Equal,
            TrimPreviousZero
        }

        /// <summary>
        /// Zero-based index of the hit shown in the select state. Each list search resets it to 0,
        /// and paging clamps it to 0 through maxCount - 1.
        /// </summary>
        private int PageIndex;
        /// <summary>
        /// Number of pageable hits, capped at 999. For example, 1000 results give 999, so the last
        /// result cannot be reached by paging and the counter turns red.
        /// </summary>
        private int maxCount;

        /// <summary>
        /// Loaded once in ActivityInit. The search methods look up each Logi slip's target
        /// warehouse here by code to copy its ConcurrentRegisterWarehouse.
        /// </summary>
        private List<Warehouse> warehouseList = new List<Warehouse>();

        /// <summary>
        /// Results of the last indication search, sorted by slip number. Paging indexes into this
        /// list; a new search replaces it wholesale.
        /// </summary>
        private List<ShipmentIndicationSlip> indicationList = new List<ShipmentIndicationSlip>();
        /// <summary>
        /// Results of the last reservation search, kept in the server order set by SearchOrder. It
        /// is replaced by each search.
        /// </summary>
        private List<ShipmentReservationSlip> reservationList = new List<ShipmentReservationSlip>();

        /// <summary>
        /// Decides whether the input field is searched as a slip number or an original number.
        /// Every return to the input state resets it to the system setting unless keepInputMode is
        /// true. The switch button toggles it.
        /// </summary>
        InspectionStartKey targetInputMode;
        /// <summary>
        /// Lasts for the activity's lifetime and is not saved in the instance state. After a
        /// restore it starts from Equal again.
        /// </summary>
        OriginalNoSearchType originalNoSearchType;
        /// <summary>
        /// Current screen state. It is changed only by the Activation methods and
        /// TransitionDetailActivity, and it is read by ActivityStatusUpdate, the button handlers
        /// and OnKeyDown.
        /// </summary>
        private ActivityStatus activityStatus;

        // レイアウトのUI部品
        private AndroidX.GridLayout.Widget.GridLayout GridLayout1;
        /// <summary>
        /// GridLayout1 holds the number input row and GridLayout2 the slip details. EnableControls
        /// always shows one of them and hides the other.
        /// </summary>
        private AndroidX.GridLayout.Widget.GridLayout GridLayout2;
        private ScrollView HeaderScrollView;

        private TextView TitleLabel;
        private TextView Counter1Label;
        private TextView Counter2Label;
        private TextView TargetTitleLabel;
        private TextView TargetNameLabel;
        private EditText TargetSlipNoEdit;
        private TextView TargetSlipNoDispLabel;
        private ImageButton TargetSlipNoScanButton;
        private TextView IndicationSlipNoTitleLabel;
        private TextView OriginalNoTitleLabel;
        private TextView ReceiverTitleLabel;
        private TextView MultipleHitLabel;

        private TextView IndicationSlipNoDispLabel;
        private TextView SlipTypeDispLabel;
        private MultilineTextView OriginalNoDispLabel;
        private MultilineTextView CustomerDispLabel;
        private TextView WarehouseMessageTextView;
        private MultilineTextView ReceiverDispLabel;
        private MultilineTextView OutlineDispLabel;

        private ImageView BackImageView;
        private TextView BackTextView;
        private ImageView SwitchImageView;
        private TextView SwitchTextView;
        private ImageView PrevImageView;
        private TextView PrevTextView;
        private ImageView ConfirmImageView;
        private TextView ConfirmTextView;
        /// <summary>
        /// When the device has a hardware keyboard, this view is made focusable only in the select
        /// and confirm states. Focus is moved to it there, so its EditorAction receives the Enter
        /// key.
        /// </summary>
        private TextView ConfirmTextView2;

        /// <summary>
        /// The slip being shown. SetControls starts it as an empty instance of the flow's type, and
        /// searches, paging and the start checks replace it. EnableControls and
        /// TransitionDetailActivity cast it to the flow's type, so it must always match workType.
        /// </summary>
        private Slip slip;

        // アクティブ化処理
        protected override void ActivityInit()
        {
            base.ActivityInit();
            try
            {
                // The warehouse list must be loaded before any search, because both search methods
                // look up Logi target warehouses in it.
                warehouseList = ZSAPIAccess.Warehouse_GetList(helper.LoginStatus, false, false);

                // Starts in the input state. This also resets targetInputMode to the configured
                // start key and focuses the input field.
                TargetSlipNoInputActivation();
            }
            catch (Exception ex)
            {
                // Passing true closes the screen once the error dialog is dismissed, so the screen
                // never runs without a warehouse list.
                ExceptionHandling(ex, true);
            }
        }

        // レイアウト設定
        protected override void SetControls()
        {
            // Every FindViewById below depends on this layout having been set first.
            SetContentView(Resource.Layout.activity_shipmentinspection_header);

            // UI部品の配置
            GridLayout1 = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.gridLayout1);
            GridLayout2 = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.gridLayout2);
            HeaderScrollView = (ScrollView)FindViewById(Resource.Id.HeaderScrollView);

            TitleLabel = (TextView)FindViewById(Resource.Id.TitleLabel);
            Counter1Label = (TextView)FindViewById(Resource.Id.Counter1Label);
            Counter2Label = (TextView)FindViewById(Resource.Id.Counter2Label);
            TargetTitleLabel = (TextView)FindViewById(Resource.Id.TargetTitleLabel);
            TargetNameLabel = (TextView)FindViewById(Resource.Id.TargetNameLabel);
            TargetSlipNoEdit = FindViewById<EditText>(Resource.Id.TargetSlipNoEdit);
            TargetSlipNoDispLabel = (TextView)FindViewById(Resource.Id.TargetSlipNoDispLabel);
            TargetSlipNoScanButton = FindViewById<ImageButton>(Resource.Id.TargetSlipNoScanButton);
            MultipleHitLabel = (TextView)FindViewById(Resource.Id.MultipleHitLabel);

            IndicationSlipNoTitleLabel = FindViewById<TextView>(Resource.Id.IndicationSlipNoTitleLabel);
            OriginalNoTitleLabel = FindViewById<TextView>(Resource.Id.OriginalNoTitleLabel);
            ReceiverTitleLabel = FindViewById<TextView>(Resource.Id.ReceiverTitleLabel);
            IndicationSlipNoDispLabel = (TextView)FindViewById(Resource.Id.IndicationSlipNoDispLabel);
            SlipTypeDispLabel = (TextView)FindViewById(Resource.Id.SlipTypeDispLabel);
            OriginalNoDispLabel = (MultilineTextView)FindViewById(Resource.Id.OriginalNoDispLabel);
            CustomerDispLabel = (MultilineTextView)FindViewById(Resource.Id.CustomerDispLabel);
            WarehouseMessageTextView = (TextView)FindViewById(Resource.Id.WarehouseMessageTextView);
            ReceiverDispLabel = (MultilineTextView)FindViewById(Resource.Id.ReceiverDispLabel);
            OutlineDispLabel = (MultilineTextView)FindViewById(Resource.Id.OutlineDispLabel);

            BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
            BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);
            SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
            SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);
            PrevImageView = FindViewById<ImageView>(Resource.Id.PrevImageView);
            PrevTextView = FindViewById<TextView>(Resource.Id.PrevTextView);
            ConfirmImageView = FindViewById<ImageView>(Resource.Id.ConfirmImageView);
            ConfirmTextView = FindViewById<TextView>(Resource.Id.ConfirmTextView);
            ConfirmTextView2 = FindViewById<TextView>(Resource.Id.ConfirmTextView2);
            // イベント
            SetEventHandler();

            // フッターメニュー
            SetFooterMenuBackColor(BackImageView, BackTextView, 1);
            // Each footer slot gets its position number, 1 to 4, from left to right, matching the
            // F1 to F4 mapping in OnKeyDown.
            SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
            SetFooterMenuBackColor(PrevImageView, PrevTextView, 3);
            SetFooterMenuBackColor(ConfirmImageView, ConfirmTextView, 4);

            // バーコード操作用
            if (DeviceHasHardwareKeyboard)
            {
                // Enter on the hidden ConfirmTextView2 acts as the confirm footer button, but only
                // in the select or confirm state. Other keys are left unhandled so normal key
                // processing continues.
                ConfirmTextView2.EditorAction += (s, e) =>
                {
                    if (BhtKey.IsENTKeyEvent(e.Event))
                    {
                        if (activityStatus == ActivityStatus.IndicationSelect || activityStatus == ActivityStatus.IndicationConfirm)
                            SkipButton_Clicked(s, e);
                    }
                    else
                    {
                        // Marking the event as not handled lets Android pass non-Enter keys on to
                        // their default handling.
                        e.Handled = false;
                    }
                };
            }

            // Defaults to 0 when the extra is missing, which gives the indication flow. It must be
            // read before slip is created and before DispLabel runs, because both depend on it.
            workType = Intent.GetIntExtra(Intent_SlipType, 0);          // 0:出荷指示, 1:出荷引当
            if (workType == 1)
                slip = new ShipmentReservationSlip();
            else
                slip = new ShipmentIndicationSlip();

            // TextSize is in pixels, so this caps the title's width at three times its font size
            // and keeps the label column narrow.
            OriginalNoTitleLabel.SetMaxWidth((int)(OriginalNoTitleLabel.TextSize * 3));

            // Runs after workType is known, because the number title depends on the flow.
            DispLabel();
        }

        private void DispLabel()
        {
            // The title of the detail row that shows the found slip's number depends on the flow.
            if (workType == 1)
                IndicationSlipNoTitleLabel.Text = "引当No.";
            else
                IndicationSlipNoTitleLabel.Text = "指示No.";

            // The original-number caption comes from the ItemName table, not a literal, so it
            // follows the configured item naming.
            OriginalNoTitleLabel.Text = ItemName.Instance[Items.OriginalNo_S];
        }

        private void SetEventHandler()
        {
            // The edit controls that feed the state machine; currently only the slip number field.
            // Both handlers below are attached to each one.
            int[] TextChangeIds =
            {
                Resource.Id.TargetSlipNoEdit,
            };
            foreach (var Id in TextChangeIds)
            {
                ((EditText)FindViewById(Id)).TextChanged += (sender, e) =>
                {
                    // Text changed by code inside ActivityStatusUpdate, such as clearing the
                    // field, would otherwise re-enter the state machine. The flag set there
                    // suppresses that recursion.
                    if (!isActivityStatusUpdate)
                        ActivityStatusUpdate(EL_TEXT_CHANGE);
                };
                ((EditText)FindViewById(Id)).EditorAction += (sender, e) =>
                {
                    // Done, Next or the device's ENT key all count as completed input. Any other
                    // action is left unhandled.
                    if (e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || BhtKey.IsENTKeyEvent(e.Event))
                    {
                        ActivityStatusUpdate(EL_INPUT_COMP);
                    }
                    else
                    {
                        e.Handled = false;
                    }
                };
            }
            // The scan button is shown only on devices without a hardware scanner; its visibility
            // is managed in EnableControls and the text-change handler.
            TargetSlipNoScanButton.Click += ScanButton_Clicked;

            // フッターメニュー
            BackImageView.Click += BackButton_Clicked;
            // Each footer action is wired to both its icon and its label, so a tap on either has
            // the same effect.
            BackTextView.Click += BackButton_Clicked;
            SwitchImageView.Click += SwitchButton_Clicked;
            SwitchTextView.Click += SwitchButton_Clicked;
            PrevImageView.Click += PrevButton_Clicked;
            PrevTextView.Click += PrevButton_Clicked;
            // The confirm slot sends EL_SKIP in the input state and EL_INPUT_COMP otherwise; see
            // SkipButton_Clicked.
            ConfirmImageView.Click += SkipButton_Clicked;
            ConfirmTextView.Click += SkipButton_Clicked;

            // 非表示状態のボタンへのタッチ、キーボード入力の抑止のため
            HeaderScrollView.Touch += HeaderScrollView_Touch;
        }

        /// <summary>
        /// テキスト以外の場所をタップしたらキーボードを下げるようにする。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
        {
            // Any touch on the header scroll area hides the soft keyboard for the input field.
            HideKeyboard(TargetSlipNoEdit);
        }

        /// <summary>
        /// 対象伝票 入力
        /// </summary>
        /// <param name="inputData"></param>
        /// <param name="barType"></param>
        private void TargetSlipNoInputProcess(string inputData, string barType)
        {
            try
            {
                // Non-empty input searches for that number. Empty input acts only in the
                // reservation flow, where it lists every completed reservation slip of the
                // warehouse. In the indication flow, empty input does nothing except reopen the
                // next-event gate.
                if (!string.IsNullOrEmpty(inputData))
                {
                    // Beeps only when scanned is false. LoadInstanceState sets it while replaying
                    // a restored search, so that replay stays silent.
                    if (!scanned)
                        DeviceService.Instance.BeepOK();

                    var iStr = inputData;
                    ErrInfo.ErrCode errCd;
                    // Rejects barcodes of the wrong type by throwing the error code's name.
                    // ExceptionHandling turns that name back into a message through ErrInfo.Code.
                    if (!CheckBarcodeType(iStr, barType, out errCd))
                    {
                        throw new Exception(errCd.ToString());
                    }

                    // Either search throws on no match or on a forbidden multiple match. Otherwise
                    // it sets slip, the list, PageIndex and maxCount, which the next state relies
                    // on.
                    if (workType == 1)      // 出荷引当
                        getReservationSlip(false);
                    else
                        getIndicationSlip();

                    // サブミットするのでキーボードを下げる
                    if (this.CurrentFocus != null)
                    {
                        // The soft keyboard is hidden against whichever view has focus, since
                        // after a scan that may not be the input field.
                        InputMethodManager inputMethodManager = (InputMethodManager)this.GetSystemService(Android.Content.Context.InputMethodService);
                        inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                    }

                    // Several hits go to the select state for paging, and exactly one goes
                    // straight to the confirm state. For example, an original number matching 3
                    // slips gives maxCount 3 and the select state.
                    if (maxCount > 1)
                    {
                        IndicationSelectActivation();
                    }
                    else
                    {
                        IndicationConfirmActivation();
                    }
                }
                else
                {
                    // 指示グリッドへ引当伝票一覧を表示
                    // 出荷引当
                    if (workType == 1)
                    {
                        // List mode sets no number condition. It returns all completed reservation
                        // slips of the login warehouse, up to 1000, and opens the select state
                        // even for a single hit.
                        getReservationSlip(true);

                        // サブミットするのでキーボードを下げる
                        if (this.CurrentFocus != null)
                        {
                            InputMethodManager inputMethodManager = (InputMethodManager)this.GetSystemService(Android.Content.Context.InputMethodService);
                            inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                        }

                        IndicationSelectActivation();
                    }
                }
                // Reached only when nothing threw. The Operation handlers test the no-argument
                // form of this call before acting on completion or skip events.
                isEnabledNextEvent(true);
            }
            catch (Exception ex)
            {
                // On any failure the field and its display copy are cleared and the field is
                // refocused. The state is not changed here, so the operator retypes in place
                // before the error dialog appears.
                IndicationDispClear();
                TargetSlipNoEdit.RequestFocus();
                ExceptionHandling(ex);
            }
        }

        // 指示選択 入力
        private void IndicationSelectProcess(string inputData, string barType)
        {
            try
            {
                if (!string.IsNullOrEmpty(inputData))
                {
                    if (!scanned)
                        DeviceService.Instance.BeepOK();

                    var iStr = inputData;
                    ErrInfo.ErrCode errCd;
                    if (!CheckBarcodeType(iStr, barType, out errCd))
                    {
                        throw new Exception(errCd.ToString());
                    }
                    if (workType == 1)      // 出荷引当
                        getReservationSlip(false);
                    else
                        getIndicationSlip();

                    // サブミットするのでキーボードを下げる
                    if (this.CurrentFocus != null)
                    {
                        InputMethodManager inputMethodManager = (InputMethodManager)this.GetSystemService(Android.Content.Context.InputMethodService);
                        inputMethodManager.HideSoftInputFromWindow(this.CurrentFocus.WindowToken, 0);
                    }

                    if (maxCount > 1)
                    {
                        IndicationConfirmActivation();
                    }
                    else
                    {
                        IndicationConfirmActivation();
                    }
                }
            }
            catch (Exception ex)
            {
                TargetSlipNoInputActivation();
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 出荷指示伝票、表示
        /// </summary>
        private void getIndicationSlip()
        {
            // The first search asks only for completed indication slips of the login warehouse,
            // capped at 1000 records. Incomplete status is searched later only to choose which
            // error to report.
            ShipmentIndicationSlipSearchCondition condition = new ShipmentIndicationSlipSearchCondition();
            condition.IsSelectMode = true;
            condition.WorkingStatus = ResultWorkingStatus.Completed;
            condition.WorkWarehouse = helper.LoginStatus.Warehouse;
            condition.MaxRecordCount = 1000;

            if (targetInputMode == InspectionStartKey.SlipNo)
            {
                // Setting start and end to the same value makes this an exact slip-number match.
                condition.SlipNoStart = condition.SlipNoEnd = new SlipNo(TargetSlipNoEdit.Text);
            }
            else
            {
                // Sends the original number in its current preferred form. For example, "00123" is
                // sent as "123" under TrimPreviousZero and as "00123" under Equal.
                condition.OriginalNoStart = condition.OriginalNoEnd = (originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ? TargetSlipNoEdit.Text.TrimStart('0') : TargetSlipNoEdit.Text); //外周の0を省く
            }

            // 伝票検索
            ShipmentIndicationSlipSearchResult result = ZSAPIAccess.ShipmentIndication_Search(helper.LoginStatus, condition);

            // 外周No.で伝票が見つからなかったら
            if (result == null || result.ResultCount == 0)
            {
                // The slip-number mode has no alternative form, so only an original number gets a
                // second try.
                if (targetInputMode == InspectionStartKey.OriginalNo)
                {
                    // The condition is the reverse of the first search, so the other form is
                    // tried. For example, if Equal first sent "00123", this sends "123".
                    condition.OriginalNoStart = condition.OriginalNoEnd = (originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ? TargetSlipNoEdit.Text.TrimStart('0') : TargetSlipNoEdit.Text); //外周の0を省く

                    // If this second search succeeds, the search type is flipped below so that
                    // later searches start with the form that worked.
                    result = ZSAPIAccess.ShipmentIndication_Search(helper.LoginStatus, condition);

                    if (result == null || result.ResultCount == 0)
                    {
                        // The third search uses the text as typed with Incomplete status and
                        // serves only to pick the error. A hit means the slip exists but is not
                        // completed (ERR_SS_SKIP_FAILURE); no hit means nothing matches.
                        condition.OriginalNoStart = condition.OriginalNoEnd = TargetSlipNoEdit.Text;
                        condition.WorkingStatus = ResultWorkingStatus.Incomplete;

                        result = ZSAPIAccess.ShipmentIndication_Search(helper.LoginStatus, condition);

                        // Both branches throw, so this fallback search never yields a usable slip.
                        if (result != null && result.ResultCount > 0)
                        {
                            throw new Exception(ErrInfo.ErrCode.ERR_SS_SKIP_FAILURE.ToString());
                        }
                        else
                        {
                            throw new Exception(ErrInfo.ErrCode.ERR_NO_MATCHING_INDICATION_SLIP.ToString());
                        }
                    }

                    // no1.入力コードのほうが多くヒットする設定かつ、no2.外周0を削った伝票を見つけたので
                    // 見つけたコードを過去入力と同じにするため
                    originalNoSearchType = (originalNoSearchType == OriginalNoSearchType.Equal) ? OriginalNoSearchType.TrimPreviousZero : OriginalNoSearchType.Equal;
                }
                else
                {
                    // 未完了だけを修正 20171122
                    condition.WorkingStatus = ResultWorkingStatus.Incomplete;

                    // For a slip number, finding an incomplete slip with the same number explains
                    // the empty completed search. Either outcome ends in an exception.
                    result = ZSAPIAccess.ShipmentIndication_Search(helper.LoginStatus, condition);

                    if (result != null && result.ResultCount > 0)
                    {
                        throw new Exception(ErrInfo.ErrCode.ERR_SS_SKIP_FAILURE.ToString());
                    }
                    else
                    {
                        throw new Exception(ErrInfo.ErrCode.ERR_NO_MATCHING_INDICATION_SLIP.ToString());
                    }
                }
            }

            // 検索結果が1件よりも多くて、SlipNo入力した場合
            if (result.ResultCount > 1 && targetInputMode == InspectionStartKey.SlipNo)
            {
                // A slip number must identify exactly one slip. Several hits are accepted only for
                // original numbers, which then go to paging.
                throw new Exception(ErrInfo.ErrCode.ERR_MANY_MATCHING_INDICATION_SLIP.ToString());
            }

            // 見つけた伝票をソート
            result.Results.Sort(delegate (ShipmentIndicationSlip a, ShipmentIndicationSlip b)
            {
                // Sorts ascending by the slip number's CodeValue, so page 1 is the lowest number
                // and the counter follows that order.
                return a.SlipNo.CodeValue.CompareTo(b.SlipNo.CodeValue);
            });
            // 持っておくリストだけリコンテナブルなので、
            // 移動元準対象先をここでそれぞれ取り出しておく
            result.Results.ForEach(iSlip =>
            {
                // For Logi slips, the matching warehouseList entry is found with a
                // case-insensitive code comparison. Its ConcurrentRegisterWarehouse is copied onto
                // the slip's target warehouse, which EnableControls and InspectionStartCheck then
                // check.
                if (iSlip.SlipType == ShipmentIndicationSlipType.Logi)
                {
                    Warehouse destWarehouse = warehouseList.FirstOrDefault(w => String.Compare(w.WarehouseCode.CodeValue, iSlip.TargetWarehouse.WarehouseCode.CodeValue, true) == 0);
                    iSlip.TargetWarehouse.ConcurrentRegisterWarehouse = destWarehouse.ConcurrentRegisterWarehouse;
                }
            });

            // The whole list is replaced, and the first hit becomes slip with paging restarted at
            // index 0.
            indicationList = result.Results;
            slip = indicationList[0];
            PageIndex = 0;
            // The count is capped at 999 because the counter shows three digits. For example, 1000
            // hits give maxCount 999 and a red total.
            maxCount = indicationList.Count > 999 ? 999 : indicationList.Count;
        }

        /// <summary>
        /// 出荷指示伝票、表示
        /// </summary>
        /// <param name="index"></param>
        private void getIndicationSlip(int index)
        {
            // The index must be inside indicationList. The paging handlers guarantee this by
            // clamping PageIndex before the call.
            slip = indicationList[index];
        }

        /// <summary>
        /// 出荷引当伝票、表示
        /// </summary>
        private void getReservationSlip(bool listDisp)
        {
            // Same base condition as the indication search: select mode, completed status, the
            // login warehouse and at most 1000 records.
            ShipmentReservationSearchCondition condition = new ShipmentReservationSearchCondition();
            condition.IsSelectMode = true;
            condition.WorkingStatus = ResultWorkingStatus.Completed;
            condition.WorkWarehouse = helper.LoginStatus.Warehouse;
            // The order comes from this raw clause on the server. Unlike the indication search, no
            // sort is done here.
            condition.SearchOrder = " ORDER BY SKNO ASC"; //出荷引当で値を持つScanSortedOrderがまだ値が−１なので、関係ないところはすべて引当伝票番号に
            condition.MaxRecordCount = 1000;

            ShipmentReservationSearchResult result;
            string searchtemp;

            // In list mode no number condition is set, so the search covers every completed
            // reservation slip of the warehouse.
            if (!listDisp)
            {
                if (targetInputMode == InspectionStartKey.SlipNo)
                {
                    condition.SlipNoStart = condition.SlipNoEnd = new SlipNo(TargetSlipNoEdit.Text);
                }
                else
                {
                    // Chooses the original-number form the same way as the indication search,
                    // under the current originalNoSearchType.
                    condition.OriginalNoStart = condition.OriginalNoEnd = searchtemp =
                        (originalNoSearchType == OriginalNoSearchType.TrimPreviousZero ? TargetSlipNoEdit.Text.TrimStart('0') : TargetSlipNoEdit.Text);
                }
            }

            // 伝票検索
            result = ZSAPIAccess.ShipmentReservation_Search(helper.LoginStatus, condition);

            // 外周No.で伝票が見つからなかったら
            if (result == null || result.ResultCount == 0)
            {
                // In list mode an empty result ends with no fallback searches.
                if (listDisp)
                {
                    throw new Exception(ErrInfo.ErrCode.ERR_NO_MATCHING_RESERVATION_SLIP.ToString());
                }

                if (targetInputMode == InspectionStartKey.OriginalNo)
                {
                    // Second try with the other original-number form, reversed from the first
                    // search as in the indication flow.
                    condition.OriginalNoStart = condition.OriginalNoEnd = searchtemp =
                        (originalNoSearchType != OriginalNoSearchType.TrimPreviousZero ? TargetSlipNoEdit.Text.TrimStart('0') : TargetSlipNoEdit.Text);

                    // If this second search succeeds, originalNoSearchType is flipped afterwards
                    // so that later searches start with the form that worked.
                    result = ZSAPIAccess.ShipmentReservation_Search(helper.LoginStatus, condition);

                    if (result == null || result.ResultCount == 0)
                    {

                        // 引当伝票ではなく、引当結果伝票があるかを調べる
                        //検索条件、伝票はSearchの条件的に非常に相性が良い
                        ShipmentResultSlipSearchCondition searchCondition = new ShipmentResultSlipSearchCondition();

                        // Instead of an incomplete-status retry, this flow looks for
                        // ShippingInstruction result slips with the typed original number to
                        // explain the miss.
                        searchCondition.IsSelectMode = true;
                        searchCondition.WorkWarehouse = helper.LoginStatus.Warehouse;
                        searchCondition.OriginalNoStart = searchCondition.OriginalNoEnd = TargetSlipNoEdit.Text;
                        searchCondition.SlipType = ShipmentResultSlipType.ShippingInstruction;
                        ShipmentResultSlipSearchResult searchResult = ZSAPIAccess.Shipment_ResultSearch(helper.LoginStatus, searchCondition);

                        if (searchResult != null && searchResult.ResultCount > 0)
                        {
                            ShipmentResultSlip resultSlip = searchResult.Results[0];
                            // If the first result slip's IndicationSlipNo code is anything other
                            // than the empty string, ERR_IS_INDICATION is raised. Every other
                            // outcome falls through to ERR_NO_SLIP.
                            if (resultSlip.IndicationSlipNo.CodeValue != "")
                            {
                                throw new Exception(ErrInfo.ErrCode.ERR_IS_INDICATION.ToString());
                            }
                        }

                        throw new Exception(ErrInfo.ErrCode.ERR_NO_SLIP.ToString());
                    }

                    // no1.入力コードのほうが多くヒットする設定かつ、no2.外周0を削った伝票を見つけたので
                    // 見つけたコードを過去入力と同じにするため
                    originalNoSearchType = (originalNoSearchType == OriginalNoSearchType.Equal) ? OriginalNoSearchType.TrimPreviousZero : OriginalNoSearchType.Equal;
                    //条件が変わっているが、Resultは変わってないはず
                }
                else
                {
                    // 引当伝票ではなく、引当結果伝票があるかを調べる
                    //検索条件、伝票はSearchの条件的に非常に相性が良い
                    ShipmentResultSlipSearchCondition searchCondition = new ShipmentResultSlipSearchCondition();

                    // Same explanation search by slip number. Unlike the original-number path, no
                    // SlipType filter is set here.
                    searchCondition.IsSelectMode = true;
                    searchCondition.WorkWarehouse = helper.LoginStatus.Warehouse;
                    searchCondition.SlipNoStart = searchCondition.SlipNoEnd = new SlipNo(TargetSlipNoEdit.Text);
                    ShipmentResultSlipSearchResult searchResult = ZSAPIAccess.Shipment_ResultSearch(helper.LoginStatus, searchCondition);

                    if (searchResult != null && searchResult.ResultCount > 0)
                    {
                        ShipmentResultSlip resultSlip = searchResult.Results[0];
                        if (resultSlip.IndicationSlipNo.CodeValue != "")
                        {
                            throw new Exception(ErrInfo.ErrCode.ERR_IS_INDICATION.ToString());
                        }
                    }

                    throw new Exception(ErrInfo.ErrCode.ERR_NO_SLIP.ToString());
                }
            }

            //伝票が複数ひっかかり
            if (result.ResultCount > 1 && !listDisp)
            {
                // Outside list mode, more than one hit is rejected in both input modes. So in this
                // flow an original number must also match one slip, and only list mode reaches
                // paging.
                throw new Exception(ErrInfo.ErrCode.ERR_MANY_MATCHING_RESERVATION_SLIP.ToString());
            }

            // 持っておくリストだけリコンテナブルなので、
            // 移動元準対象先をここでそれぞれ取り出しておく
            result.Results.ForEach(iSlip =>
            {
                // Same Logi target-warehouse enrichment as the indication search, so the
                // concurrent-warehouse checks see the flag.
                if (iSlip.SlipType == ShipmentReservationSlipType.Logi)
                {
                    Warehouse destWarehouse = warehouseList.FirstOrDefault(w => String.Compare(w.WarehouseCode.CodeValue, iSlip.TargetWarehouse.WarehouseCode.CodeValue, true) == 0);
                    iSlip.TargetWarehouse.ConcurrentRegisterWarehouse = destWarehouse.ConcurrentRegisterWarehouse;
                }
            });
            // Replaces the list; the first hit becomes slip and paging restarts.
            reservationList = result.Results;
            slip = reservationList[0];
            PageIndex = 0;
            // Same 999 cap as the indication flow, shown in red by EnableControls when exceeded.
            maxCount = reservationList.Count > 999 ? 999 : reservationList.Count;
        }

        /// <summary>
        /// 出荷引当伝票、表示
        /// </summary>
        /// <param name="index"></param>
        private void getReservationSlip(int index)
        {
            // The index must be inside reservationList; callers pass the clamped PageIndex.
            slip = reservationList[index];
        }

        // 切り替えボタンを押下時の処理
        private void SwitchButton_Clicked(object sender, EventArgs e)
        {
            // In the input state this toggles slip and original-number mode. In the select state
            // it pages forward. In the confirm state it does nothing, since the button is hidden
            // there.
            switch (activityStatus)
            {
                case ActivityStatus.IndicationNoInput:
                    ActivityStatusUpdate(EL_INPUT_CHANGE);
                    break;
                case ActivityStatus.IndicationSelect:
                    ActivityStatusUpdate(EL_NEXT);
                    break;
            }
        }

        // 前へ ボタンを押下時の処理
        private void PrevButton_Clicked(object sender, EventArgs e)
        {
            // Paging back exists only in the select state. In other states the press is ignored.
            switch (activityStatus)
            {
                case ActivityStatus.IndicationSelect:
                    ActivityStatusUpdate(EL_PREV);
                    break;
            }
        }

        // 戻る ボタンを押下時の処理
        private void BackButton_Clicked(object sender, EventArgs e)
        {
            // The handler for the current state decides: the input state closes the screen, while
            // select and confirm return to the input state.
            ActivityStatusUpdate(EL_BACK);
        }

        // 決定 ボタンを押下時の処理
        private void SkipButton_Clicked(object sender, EventArgs e)
        {
            // In the input state the confirm slot is the reservation list button, and EL_SKIP
            // ignores any typed text. In other states it confirms the shown slip.
            switch (activityStatus)
            {
                case ActivityStatus.IndicationNoInput:

                    ActivityStatusUpdate(EL_SKIP);
                    break;
                default:
                    ActivityStatusUpdate(EL_INPUT_COMP);
                    break;
            }
        }

        /// <summary>
        /// 画面ステータスを更新する
        /// </summary>
        /// <param name="element">要素の変更通知</param>
        protected override void ActivityStatusUpdate(string element = "")
        {
            try
            {
                // The flag stays set for the whole dispatch, so TextChanged events raised by the
                // handlers do not recurse. It is cleared in finally even when a handler throws.
                isActivityStatusUpdate = true;

                // The event goes to the handler for the state at the time of the call. A handler
                // may switch states, and the next event then goes to the new one.
                switch (activityStatus)
                {
                    case ActivityStatus.IndicationNoInput:
                        TargetSlipNoInputOperation(element);
                        break;
                    case ActivityStatus.IndicationSelect:
                        IndicationSelectOperation(element);
                        break;
                    case ActivityStatus.IndicationConfirm:
                        IndicationConfirmOperation(element);
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
            finally
            {
                isActivityStatusUpdate = false;
            }
        }

        /// <summary>
        /// 搬出(指示)或品番入力開始状態への移行
        /// </summary>
        private void TargetSlipNoInputActivation(bool keepInputMode = false)
        {
            // Setting the state first lets EnableControls below draw the input layout.
            activityStatus = ActivityStatus.IndicationNoInput;
            // Without keepInputMode the mode goes back to the configured
            // StartKeyOfShipmentInspection. The mode toggle passes true so that its choice
            // survives.
            if (!keepInputMode)
                targetInputMode = helper.SystemSettings.StartKeyOfShipmentInspection;

            // Focuses the input field so the next keystroke or scan lands there.
            SetFocusAndHydeKeyboard(TargetSlipNoEdit);
            // Redraws labels, keyboard type and footer for the input state. This also copies the
            // current field text to the display label.
            EnableControls(activityStatus);
        }

        /// <summary>
        /// 指示選択状態への移行
        /// </summary>
        private void IndicationSelectActivation()
        {
            // Also called after each page move, so EnableControls redraws the counter, the arrows
            // and the newly selected slip.
            activityStatus = ActivityStatus.IndicationSelect;
            EnableControls(activityStatus);
            // On devices with a hardware keyboard, focus moves to the hidden ConfirmTextView2 so
            // that Enter confirms the shown slip.
            if (DeviceHasHardwareKeyboard)
                ConfirmTextView2.RequestFocusFromTouch();
        }

        /// <summary>
        /// 指示確認状態への移行
        /// </summary>
        private void IndicationConfirmActivation()
        {
            // The confirm state shows one slip without paging. EnableControls hides the counter
            // and arrows and switches to the second frame style.
            activityStatus = ActivityStatus.IndicationConfirm;
            EnableControls(activityStatus);
            // Same focus move as in the select state, so Enter confirms through ConfirmTextView2.
            if (DeviceHasHardwareKeyboard)
                ConfirmTextView2.RequestFocusFromTouch();
        }

        /// <summary>
        /// 搬出(指示)入力状態資のUIイベント処理
        /// </summary>
        /// <param name="element"></param>
        private void TargetSlipNoInputOperation(string element)
        {
            try
            {
                // Completion and skip events pass only when the next-event gate is open. Text
                // changes, scans, mode toggles and Back are always handled.
                if (element == EL_INPUT_COMP || element == EL_SKIP)
                {
                    if (!isEnabledNextEvent()) return;
                }

                switch (element)
                {
                    case EL_TEXT_CHANGE:
                        {
                            if (!DeviceHasScanner)
                            {
                                // Without a built-in scanner, the scan button follows whether the
                                // field is empty, so it shows only when nothing has been typed.
                                TargetSlipNoScanButton.Visibility = getVisibility(TargetSlipNoEdit.Text == "");
                            }
                            break;
                        }
                    case EL_INPUT_SCAN:
                        {
                            // The scan is written into the field before searching, so
                            // EnableControls copies it to the display label and a restore can
                            // replay it.
                            TargetSlipNoEdit.Text = scanData;
                            TargetSlipNoInputProcess(scanData, barcordType);
                            break;
                        }
                    case EL_INPUT_COMP:
                        {
                            // A typed completion beeps here, then searches with an empty barcode
                            // type.
                            DeviceService.Instance.BeepOK();
                            TargetSlipNoInputProcess(TargetSlipNoEdit.Text, "");
                            break;
                        }
                    case EL_SKIP:
                        {
                            DeviceService.Instance.BeepOK();
                            // Skip ignores the field. In the reservation flow the empty input
                            // lists all slips; in the indication flow the confirm slot is hidden
                            // in this state.
                            TargetSlipNoInputProcess("", "");
                            break;
                        }
                    case EL_INPUT_CHANGE:
                        {
                            // Toggles between slip number and original number. keepInputMode is
                            // true, so the activation keeps the new mode, and EnableControls
                            // highlights the label red when it differs from the setting.
                            targetInputMode = (targetInputMode == InspectionStartKey.SlipNo) ? InspectionStartKey.OriginalNo : InspectionStartKey.SlipNo;
                            TargetSlipNoInputActivation(true);
                            break;
                        }
                    case EL_BACK:
                        {
                            // Back from the input state leaves the screen.
                            Finish();
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 指示選択状態での UI イベント処理
        /// </summary>
        /// <param name="element"></param>
        private void IndicationSelectOperation(string element)
        {
            // A confirm is dropped while the next-event gate is closed, which prevents duplicate
            // start checks. Paging and Back are not gated.
            if (element == EL_INPUT_COMP && !isEnabledNextEvent()) return;

            try
            {
                switch (element)
                {
                    case EL_BACK:           // 戻るボタン
                        // The field is cleared before activation so that EnableControls copies an
                        // empty number to the display label. The TextChanged this causes is
                        // suppressed by the update flag.
                        TargetSlipNoEdit.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                    case EL_PREV:
                        // Clamped at the first page. For example, PageIndex 0 stays 0 and the same
                        // slip is redrawn.
                        PageIndex = Math.Max(PageIndex - 1, 0);
                        if (workType == 1)
                        {
                            getReservationSlip(PageIndex);
                        }
                        else
                        {
                            getIndicationSlip(PageIndex);
                        }
                        // Re-activating the select state redraws the counter, the arrows and the
                        // newly selected slip.
                        IndicationSelectActivation();
                        break;
                    case EL_NEXT:
                        // Clamped at the last page. For example, with maxCount 3, PageIndex 2
                        // stays 2.
                        PageIndex = Math.Min(PageIndex + 1, maxCount - 1);
                        if (workType == 1)
                        {
                            getReservationSlip(PageIndex);
                        }
                        else
                        {
                            getIndicationSlip(PageIndex);
                        }
                        IndicationSelectActivation();
                        break;
                    // The start checks reload the slip. They then either open the detail screen,
                    // ask about a started slip, or throw.
                    case EL_INPUT_COMP:
                        if (workType == 1)
                            ReservationInspectionStartCheck();
                        else
                            InspectionStartCheck();
                        break;
                }

            }
            catch (Exception ex)
            {
                // The error is shown first, then the screen returns to an empty input state.
                ExceptionHandling(ex);
                TargetSlipNoEdit.Text = "";
                TargetSlipNoInputActivation();
            }
        }

        /// <summary>
        /// 指示確認状態での UI イベント処理
        /// </summary>
        /// <param name="element"></param>
        private void IndicationConfirmOperation(string element)
        {
            // Same gate as the select state, so a double confirm cannot run the start check twice.
            if (element == EL_INPUT_COMP && !isEnabledNextEvent()) return;

            try
            {
                switch (element)
                {
                    case EL_BACK:           // 戻るボタン
                        // Back from confirm clears the number and returns to the input state with
                        // the mode reset.
                        TargetSlipNoEdit.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                    // The confirm state runs the same start checks as the select state.
                    case EL_INPUT_COMP:
                        if (workType == 1)
                            ReservationInspectionStartCheck();
                        else
                            InspectionStartCheck();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any start-check failure shows the error and then resets to an empty input state.
                ExceptionHandling(ex);
                TargetSlipNoEdit.Text = "";
                TargetSlipNoInputActivation();
            }
        }

        /// <summary>
        /// スキャナーから値を受け取った時の処理
        /// </summary>
        /// <param name="inputData"></param>
        protected override void AfterScan(string inputData, string barType = "")
        {
            // The scan fields are read by the input state's EL_INPUT_SCAN case. The select and
            // confirm handlers have no such case, so scans in those states are dispatched but do
            // nothing.
            scanData = inputData;
            barcordType = barType;
            ActivityStatusUpdate(EL_INPUT_SCAN);
        }

        protected override void SaveInstanceState(Bundle savedInstanceState)
        {
            base.SaveInstanceState(savedInstanceState);

            // The state and mode are stored as enum ints. The number comes from the display label,
            // which EnableControls keeps equal to the field text. The slip lists are not saved.
            savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);
            savedInstanceState.PutInt(STATE_TargetInputMode, (int)targetInputMode);
            savedInstanceState.PutString(STATE_TargetSlipNo, TargetSlipNoDispLabel.Text);
        }
        protected override void LoadInstanceState(Bundle savedInstanceState)
        {
            base.LoadInstanceState(savedInstanceState);

            // Falls back to the current status when nothing was saved. Only the select and confirm
            // states restore anything.
            ActivityStatus status = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);
            switch (status)
            {
                case ActivityStatus.IndicationSelect:
                case ActivityStatus.IndicationConfirm:
                    // scanned is set so the replayed search does not beep. The replay decides
                    // between select and confirm again from the fresh hit count, and PageIndex
                    // starts over at 0.
                    scanned = true;
                    TargetSlipNoEdit.Text = savedInstanceState.GetString(STATE_TargetSlipNo, "");
                    targetInputMode = (InspectionStartKey)savedInstanceState.GetInt(STATE_TargetInputMode, (int)targetInputMode);
                    TargetSlipNoInputProcess(TargetSlipNoEdit.Text, "");
                    scanned = false;
                    break;
            }
        }

        // エラー処理
        protected override void ExceptionHandling(Exception ex, bool closePage = false)
        {
            // GetErrorMessage may fill the caption and message. When it returns false, the inner
            // exception's message, or else the exception's own, is put before whatever errMessage
            // holds.
            string caption = "エラー";
            string errMessage = "";
            if (!GetErrorMessage(ex, ref caption, ref errMessage))
            {
                errMessage = (ex.InnerException == null ? ex.Message : ex.InnerException.Message) + errMessage;
            }

            ErrInfo errInfo = new ErrInfo();
            // Messages that are error-code names, as thrown throughout this class, become the
            // code's display text. For example, a thrown "ERR_NO_SLIP" shows ErrInfo's message for
            // that code.
            ErrInfo.ErrCode errorCode = ErrInfo.Code(errMessage);
            if (errorCode != ErrInfo.ErrCode.None)
            {
                errMessage = errInfo.Message(errorCode);
            }

            ShowErrorMessage(caption, errMessage, () =>
            {
                // After the dialog closes, a message saying that simultaneous logins are not
                // allowed, or that the session may have been logged out from another terminal,
                // closes this screen and opens LogoutActivity. Other errors close the screen only
                // when closePage is true.
                if (errMessage.Contains("複数同時にログインすることはできません。") ||
                     errMessage.Contains("他の端末からログアウトされた可能性があります。"))
                {
                    this.Finish();
                    Intent intent = new Intent(this, typeof(LogoutActivity));
                    StartActivity(intent);
                }
                else
                {
                    if (closePage)
                        Finish();
                }
            });
        }

        // キー押下時の処理
        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // F1 to F4 press the footer buttons in slot order, but only when the button is
            // visible. These keys are consumed even when the button is hidden.
            switch (keyCode)
            {
                case Keycode.F1:
                    if (BackImageView.Visibility == ViewStates.Visible)
                        BackImageView.PerformClick();
                    return true;
                case Keycode.F2:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                        SwitchImageView.PerformClick();
                    return true;
                // Down pages forward only in the select state. DpadUp acts like F3 and presses the
                // previous button.
                case Keycode.DpadDown:
                    if (SwitchImageView.Visibility == ViewStates.Visible)
                        if (activityStatus == ActivityStatus.IndicationSelect)
                            SwitchImageView.PerformClick();
                    return true;
                case Keycode.DpadUp:
                case Keycode.F3:
                    if (PrevImageView.Visibility == ViewStates.Visible)
                        PrevImageView.PerformClick();
                    return true;
                case Keycode.F4:
                    if (ConfirmImageView.Visibility == ViewStates.Visible)
                        ConfirmImageView.PerformClick();
                    return true;
                // All other keys, including Enter, go to the base handling, which lets the
                // EditorAction handlers see them.
                default:
                    return base.OnKeyDown(keyCode, e);
            }
        }

        /// <summary>
        /// 表示情報クリア
        /// </summary>
        private void IndicationDispClear()
        {
            TargetSlipNoEdit.Text = "";
            // The display label gets a single full-width space instead of an empty string.
            TargetSlipNoDispLabel.Text = "　";
        }

        /// <summary>
        /// ボタンのEnable/Disable切り替え
        /// </summary>
        /// <param name="status"></param>
        private void EnableControls(ActivityStatus status)
        {
            // The display label is refreshed from the field on every redraw. This label is what
            // SaveInstanceState stores.
            TargetSlipNoDispLabel.Text = TargetSlipNoEdit.Text;

            // The warehouse message starts hidden and is shown only for Logi slips whose target
            // passes the concurrent-register check.
            WarehouseMessageTextView.Visibility = ViewStates.Gone;

            if (status == ActivityStatus.IndicationSelect || status == ActivityStatus.IndicationConfirm)
            {
                ShipmentIndicationSlip indicaitonSlip;
                ShipmentReservationSlip reservationSlip;

                if (workType == 1)
                {
                    // The cast holds because SetControls and the reservation searches put only
                    // reservation slips into slip when workType is 1.
                    reservationSlip = (ShipmentReservationSlip)slip;

                    IndicationSlipNoDispLabel.Text = reservationSlip.SlipNo.CodeValue;
                    SlipTypeDispLabel.Text = EnumPurser.Instance.EnumToString(reservationSlip.SlipType);
                    OriginalNoDispLabel.Text = reservationSlip.OriginalNo;
                    // Logi slips have a target warehouse instead of a customer. Its name goes in
                    // the customer row, and the receiver row is hidden.
                    if (reservationSlip.SlipType == ShipmentReservationSlipType.Logi)
                    {
                        CustomerDispLabel.Text = reservationSlip.TargetWarehouse.Name;
                        ReceiverTitleLabel.Visibility = ReceiverDispLabel.Visibility = ViewStates.Gone;

                        // Takes the settings, the login warehouse and the target warehouse, whose
                        // ConcurrentRegisterWarehouse was copied during the search.
                        if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(
                            helper.SystemSettings,
                            helper.LoginStatus.Warehouse,
                            reservationSlip.TargetWarehouse
                            ))
                        {
                            // 以下アクセスできるが、「倉庫がアクセスできない」などのエラーで落とすなら計算し直して値渡ししないといけない
                            WarehouseMessageTextView.Visibility = ViewStates.Visible;
                        }

                    }
                    else
                    {
                        // Non-Logi slips show the customer and receiver names and restore the
                        // receiver row that a Logi slip hid.
                        CustomerDispLabel.Text = reservationSlip.Customer.ShortNameOrCombinedName;
                        ReceiverDispLabel.Text = reservationSlip.Receiver.ShortNameOrCombinedName;
                        ReceiverTitleLabel.Visibility = ReceiverDispLabel.Visibility = ViewStates.Visible;
                    }
                    OutlineDispLabel.Text = reservationSlip.Outline;

                    // In the reservation flow the confirm slot becomes the decide button here. In
                    // the input state the same slot is the list button.
                    ConfirmImageView.SetImageResource(Resource.Drawable.MenuIcon04_Confirm);
                    ConfirmTextView.Text = "決定";
                }
                else
                {
                    indicaitonSlip = (ShipmentIndicationSlip)slip;

                    IndicationSlipNoDispLabel.Text = indicaitonSlip.SlipNo.CodeValue;
                    SlipTypeDispLabel.Text = EnumPurser.Instance.EnumToString(indicaitonSlip.SlipType);
                    OriginalNoDispLabel.Text = indicaitonSlip.OriginalNo;
                    if (indicaitonSlip.SlipType == ShipmentIndicationSlipType.Logi)
                    {
                        CustomerDispLabel.Text = indicaitonSlip.TargetWarehouse.Name;
                        ReceiverTitleLabel.Visibility = ReceiverDispLabel.Visibility = ViewStates.Gone;

                        if (ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(
                            helper.SystemSettings,
                            helper.LoginStatus.Warehouse,
                            indicaitonSlip.TargetWarehouse
                            ))
                        {
                            // 以下アクセスできるが、「倉庫がアクセスできない」などのエラーで落とすなら計算し直して値渡ししないといけない
                            WarehouseMessageTextView.Visibility = ViewStates.Visible;
                        }

                    }
                    else
                    {
                        CustomerDispLabel.Text = indicaitonSlip.Customer.ShortNameOrCombinedName;
                        ReceiverDispLabel.Text = indicaitonSlip.Receiver.ShortNameOrCombinedName;
                        ReceiverTitleLabel.Visibility = ReceiverDispLabel.Visibility = ViewStates.Visible;
                    }
                    OutlineDispLabel.Text = indicaitonSlip.Outline;

                    // In the indication flow the confirm slot is hidden in the input state and
                    // shown again once a slip is displayed.
                    ConfirmImageView.Visibility = ConfirmTextView.Visibility = ViewStates.Visible;
                }

                // Back reads "戻る" (back) while a slip is shown and "メニュー" (menu) in the input
                // state.
                BackTextView.Text = "戻る";

                if (status == ActivityStatus.IndicationSelect)
                {
                    // Both parts are three digits. For example, PageIndex 4 with maxCount 12 shows
                    // "005/" and "012".
                    Counter1Label.Text = string.Format("{0}/", (PageIndex + 1).ToString("000"));
                    Counter2Label.Text = maxCount.ToString("000");

                    // Tests the real list size, not maxCount, so red appears exactly when hits
                    // were cut at 999.
                    if ((workType == 0 && indicationList.Count > 999) ||
                        (workType == 1 && reservationList.Count > 999))
                    {
                        Counter2Label.SetTextColor(Android.Graphics.Color.Red);
                    }
                    else
                    {

                        Counter2Label.SetTextColor(Android.Graphics.Color.White);
                    }
                    Counter1Label.Visibility = Counter2Label.Visibility = ViewStates.Visible;
                    // The multiple-hit notice shows only when there is more than one page.
                    MultipleHitLabel.Visibility = getVisibility(maxCount > 1, false);

                    SwitchImageView.SetImageResource(Resource.Drawable.MenuIcon02_Next);
                    SwitchTextView.Text = "次へ";
                    // Next is hidden on the last page and Prev on the first. A single slip from
                    // list mode hides both.
                    SwitchImageView.Visibility = SwitchTextView.Visibility = getVisibility(PageIndex < maxCount - 1, true);
                    PrevImageView.Visibility = PrevTextView.Visibility = getVisibility(PageIndex > 0, true);

                    // The select state uses the first frame style and the confirm state the
                    // second, so the two states look different on the same layout.
                    GridLayout2.Background = GetDrawable(Resource.Color.TitleFrame);
                    IndicationSlipNoDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame);
                    SlipTypeDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame);
                    OriginalNoDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame);
                    CustomerDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame);
                    ReceiverDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame);
                    OutlineDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame);
                }
                else
                {
                    Counter1Label.Visibility = Counter2Label.Visibility = MultipleHitLabel.Visibility = ViewStates.Gone;
                    // Invisible keeps the footer slots' space so the remaining buttons stay in
                    // place, whereas Gone removes the counter labels entirely.
                    SwitchImageView.Visibility = SwitchTextView.Visibility = PrevImageView.Visibility = PrevTextView.Visibility = ViewStates.Invisible;

                    GridLayout2.Background = GetDrawable(Resource.Color.TitleFrame2);
                    IndicationSlipNoDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame2);
                    SlipTypeDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame2);
                    OriginalNoDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame2);
                    CustomerDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame2);
                    ReceiverDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame2);
                    OutlineDispLabel.Background = GetDrawable(Resource.Drawable.TextFrame2);
                }

                GridLayout1.Visibility = ViewStates.Gone;
                GridLayout2.Visibility = ViewStates.Visible;
            }
            else
            {
                if (workType == 1)
                {

                    // The caption and keyboard follow the mode: a numeric keyboard for slip
                    // numbers, and a text keyboard with the email-address variation for original
                    // numbers.
                    if (targetInputMode == InspectionStartKey.SlipNo)
                    {
                        TargetNameLabel.Text = "出荷引当No.";
                        TargetSlipNoEdit.InputType = InputTypes.Number;
                    }
                    else
                    {
                        TargetNameLabel.Text = ItemName.Instance[Items.OriginalNo_S];
                        TargetSlipNoEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                    }

                    ConfirmImageView.SetImageResource(Resource.Drawable.MenuIcon01_List);
                    // In the reservation flow's input state the confirm slot lists slips. Pressing
                    // it sends EL_SKIP and lists every completed reservation slip.
                    ConfirmTextView.Text = "一覧";
                }
                else
                {
                    if (targetInputMode == InspectionStartKey.SlipNo)
                    {
                        TargetNameLabel.Text = "出荷指示No.";
                        TargetSlipNoEdit.InputType = InputTypes.Number;
                    }
                    else
                    {
                        TargetNameLabel.Text = ItemName.Instance[Items.OriginalNo_S];
                        TargetSlipNoEdit.InputType = InputTypes.ClassText | InputTypes.TextVariationEmailAddress;
                    }

                    // The indication flow has no list mode, so the confirm slot is hidden in the
                    // input state.
                    ConfirmImageView.Visibility = ConfirmTextView.Visibility = ViewStates.Invisible;
                }

                // When the operator has switched away from the configured start key, the caption
                // turns white on red as a warning.
                if (targetInputMode != helper.SystemSettings.StartKeyOfShipmentInspection)
                {
                    TargetNameLabel.SetTextColor(Color.White);
                    TargetNameLabel.SetBackgroundColor(Color.Red);
                }
                else
                {
                    TargetNameLabel.SetTextColor(Color.Black);
                    TargetNameLabel.Background = GetDrawable(Resource.Color.TitleFrame2);
                }

                Counter1Label.Visibility = Counter2Label.Visibility = MultipleHitLabel.Visibility = ViewStates.Gone;
                GridLayout2.Visibility = ViewStates.Gone;
                GridLayout1.Visibility = ViewStates.Visible;

                BackTextView.Text = "メニュー";
                SwitchImageView.SetImageResource(Resource.Drawable.MenuIcon03_Search);
                SwitchTextView.Text = "対象切替";
                SwitchImageView.Visibility = SwitchTextView.Visibility = ViewStates.Visible;
                PrevImageView.Visibility = PrevTextView.Visibility = ViewStates.Invisible;
            }

            // 端末がスキャナーを持つ、持たないによるスキャンボタンの表示制御
            if (DeviceHasScanner)
            {
                // Devices with a scanner never show the scan button. Other devices show it only in
                // the input state.
                TargetSlipNoScanButton.Visibility = ViewStates.Gone;
            }
            else
            {
                TargetSlipNoScanButton.Visibility = getVisibility(status == ActivityStatus.IndicationNoInput);
            }

            // 端末がハードウェアキーボードをサポートする、サポートしないによるフォーカスの制御
            if (DeviceHasHardwareKeyboard)
            {
                // ConfirmTextView2 can take focus only while a slip is shown, so Enter in the
                // input state stays with the edit field.
                ConfirmTextView2.Focusable = ConfirmTextView2.FocusableInTouchMode = (status == ActivityStatus.IndicationSelect || status == ActivityStatus.IndicationConfirm);
            }
        }

        /// <summary>
        /// バーコードの取得対象項目を取得する
        /// </summary>
        protected override int getScannerTargetItem()
        {
            // Outside the input state this returns 0. In the input state the value depends on the
            // input mode.
            int itemcode = 0;
            switch (activityStatus)
            {
                case ActivityStatus.IndicationNoInput:  // 伝票番号入力
                    itemcode =
                        targetInputMode == InspectionStartKey.OriginalNo ?
                        14 :
                        13;
                    break;
            }
            return itemcode;
        }

        /// <summary>
        /// 検品画面へ遷移する
        /// </summary>
        private void TransitionDetailActivity()
        {
            DeviceService.Instance.BeepOK();
            // The state is reset before leaving. OnActivityResult also re-runs the input
            // activation when the detail screen returns.
            activityStatus = ActivityStatus.IndicationNoInput;
            Intent intent = null;

            if (workType == 1)          // 出荷引当
            {
                // The full slip goes through the shared DataStore under "Q_Slip", while only the
                // slip number is passed as an intent extra.
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Slip"] = (ShipmentReservationSlip)slip;

                // 通常出荷かつ数量カウントアップ検品が有効な場合は、数量カウントアップ用の画面へ遷移する
                if ((slip as ShipmentReservationSlip).SlipType == ShipmentReservationSlipType.NormalShipment
                    && helper.SystemSettings.QuantityCountUpShipmentInspection
                    && CommonFunc.IsEnabledQuantityCountUp(helper.LoginStatus.Warehouse, helper.SystemSettings)
                    )
                {
                    // The count-up screen is used only when all three hold: a normal shipment
                    // slip, the count-up setting, and CommonFunc enabling count-up for the login
                    // warehouse.
                    intent = new Intent(this, typeof(ShipmentReservationInspectionActivity2)).PutExtra(Intent_SlipNo, slip.SlipNo.CodeLongValue);
                }
                else
                {
                    intent = new Intent(this, typeof(ShipmentReservationInspectionActivity)).PutExtra(Intent_SlipNo, slip.SlipNo.CodeLongValue);
                }
            }
            else                        // 出荷指示
            {
                MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Slip"] = (ShipmentIndicationSlip)slip;

                // 通常出荷かつ数量カウントアップ検品が有効な場合は、数量カウントアップ用の画面へ遷移する
                if ((slip as ShipmentIndicationSlip).SlipType == ShipmentIndicationSlipType.Normal 
                    && helper.SystemSettings.QuantityCountUpShipmentInspection
                    && CommonFunc.IsEnabledQuantityCountUp(helper.LoginStatus.Warehouse, helper.SystemSettings)
                    )
                {
                    // Same three-way choice for indication slips; the type test uses
                    // ShipmentIndicationSlipType.Normal.
                    intent = new Intent(this, typeof(ShipmentInspectionActivity2)).PutExtra(Intent_SlipNo, slip.SlipNo.CodeLongValue);
                }
                else
                {
                    intent = new Intent(this, typeof(ShipmentInspectionActivity)).PutExtra(Intent_SlipNo, slip.SlipNo.CodeLongValue);
                }
            }

            // The SlipInput request code is what makes OnActivityResult clear and reset this
            // screen on return.
            StartActivityForResult(intent, requestCode: (int)RequestCode.SlipInput);
            // Zero animations make the switch to the detail screen instant.
            OverridePendingTransition(0, 0);
            // Reopens the next-event gate once the detail screen has been launched.
            isEnabledNextEvent(true);
        }

        // Activity終了時の処理
        protected override void OnActivityResult(int requestCode, Android.App.Result resultCode, Intent data)
        {
            try
            {
                base.OnActivityResult(requestCode, resultCode, data);

                // Without system settings, the method returns before any reset is done.
                if (helper.SystemSettings == null) { return; }

                // The int is converted back to RequestCode. Only SlipInput is handled, and it
                // resets whatever the result code was.
                RequestCode code = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);
                switch (code)
                {
                    case RequestCode.SlipInput:
                        TargetSlipNoEdit.Text = "";
                        TargetSlipNoInputActivation();
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionHandling(ex);
            }
        }

        /// <summary>
        /// 使用しない項目の入力チェック
        /// </summary>
        private void UnUseItemCheck(Slip slip)
        {
            // Each detail is checked in turn, and the first offending one throws. Because && binds
            // tighter than ||, a value in either lot field whose lot is disabled gives
            // ERR_USE_LOT_NO.
            foreach (var detail in slip.Details)
            {
                if ((!CommonFunc.UseLot1(helper.LoginStatus.Warehouse, helper.SystemSettings) && detail.Lot != ""
                    || !CommonFunc.UseLot2(helper.LoginStatus.Warehouse, helper.SystemSettings) && detail.Lot2 != ""))
                    throw new Exception(ErrInfo.ErrCode.ERR_USE_LOT_NO.ToString());
                // A location code other than the empty string on a warehouse without location use
                // gives ERR_USE_LOCATION.
                if (!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && detail.Location.LocationCode.CodeValue != "")
                    throw new Exception(ErrInfo.ErrCode.ERR_USE_LOCATION.ToString());
            }
        }

        /// <summary>
        /// 出荷指示検品開始前チェック
        /// </summary>
        private void InspectionStartCheck()
        {
            // The searched slip is replaced by the server's current copy, so the later checks and
            // the DataStore see fresh details.
            slip = ZSAPIAccess.ShipmentIndication_Select(helper.LoginStatus, slip.SlipNo);
            if (slip == null)
            {
                throw new Exception(ErrInfo.ErrCode.ERR_NO_MATCHING_INDICATION_SLIP.ToString());
            }
            else
            {
                //指示状態なら
                if ((slip as ShipmentIndicationSlip).WorkingStatus == ResultWorkingStatus.Incomplete)
                {
                    // An indication still in incomplete status cannot start inspection.
                    throw new Exception(ErrInfo.ErrCode.ERR_SS_SKIP_FAILURE.ToString());
                }

                // 入庫指示かつコンカレント、かつリロケしない（在庫移動指示ではないものから）ならば、搬入完了しているか確認
                if ((slip as ShipmentIndicationSlip).SlipType == ShipmentIndicationSlipType.Logi &&
                    ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(
                        helper.SystemSettings,
                        helper.LoginStatus.Warehouse,
                        (slip as ShipmentIndicationSlip).TargetWarehouse
                    ) &&
                    !ShipmentResultSlip.CanRegisterWithArrival(helper.LoginStatus,
                        helper.SystemSettings,
                        helper.LoginStatus.Warehouse,
                        (slip as ShipmentIndicationSlip).TargetWarehouse,
                        null))
                {
                    // A Logi slip to a concurrent-register warehouse whose CanRegisterWithArrival
                    // check fails is rejected.
                    throw new Exception(ErrInfo.ErrCode.ERR_NOT_CONCORDESD_ARR_COMP.ToString());
                }

                // カラム利用チェック
                UnUseItemCheck((slip as ShipmentIndicationSlip));

                // 開始済みチェック
                ShipmentResultSlipSearchCondition condition = new ShipmentResultSlipSearchCondition();
                // Searches the result slips of this indication to detect an inspection someone
                // else has already started.
                condition.IsSelectMode = true;
                condition.IndicationSlipNoStart = condition.IndicationSlipNoEnd = slip.SlipNo;
                ShipmentResultSlipSearchResult result = ZSAPIAccess.Shipment_ResultSearch(helper.LoginStatus, condition);

                // If another account started the first result, a warning with two choices appears:
                // accept opens the detail screen, and decline clears back to the input state.
                // Otherwise it transitions directly.
                if (result.ResultCount > 0 &&
                    result.Results[0].Inspection1StartAccount.Code.CodeValue != helper.LoginStatus.Account.Code.CodeValue)
                {
                    ShowWarningMessage("作業開始済", MsgInfo.MakeShipmentIndicationMessage(result.Results[0]),
                        () =>
                        {
                            TransitionDetailActivity();
                        }, () =>
                        {
                            TargetSlipNoEdit.Text = "";
                            TargetSlipNoInputActivation();
                        });
                }
                else
                {
                    TransitionDetailActivity();
                }
            }
            // Reopens the next-event gate after the check, whichever path was taken.
            isEnabledNextEvent(true);
        }

        /// <summary>
        /// 出荷引当検品開始前チェック
        /// </summary>
        private void ReservationInspectionStartCheck()
        {
            // The reloaded slip is held in rslip. The Logi check below still reads the searched
            // slip, whose target warehouse carries the copied ConcurrentRegisterWarehouse.
            ShipmentReservationSlip rslip = ZSAPIAccess.ShipmentReservation_Select(helper.LoginStatus, slip.SlipNo);
            if (rslip == null)
            {
                // A reservation that can no longer be loaded gives ERR_NO_SLIP, not a
                // matching-slip error.
                throw new Exception(ErrInfo.ErrCode.ERR_NO_SLIP.ToString());
            }

            // 入庫引当かつ、コンカレントWHへで、リロケ以外(在庫移動ではなく)の場合は搬入完了チェック
            if ((slip as ShipmentReservationSlip).SlipType == ShipmentReservationSlipType.Logi &&
                    ShipmentResultSlip.EnabledConcurrentRegisterWarehouse(
                        helper.SystemSettings,
                        helper.LoginStatus.Warehouse,
                        (slip as ShipmentReservationSlip).TargetWarehouse
                    ) &&
                    !ShipmentResultSlip.CanRegisterWithArrival(helper.LoginStatus,
                        helper.SystemSettings,
                        helper.LoginStatus.Warehouse,
                        (slip as ShipmentReservationSlip).TargetWarehouse,
                        null))
            {
                // Same concurrent-warehouse arrival check as the indication flow, applied to
                // reservation Logi slips.
                throw new Exception(ErrInfo.ErrCode.ERR_NOT_CONCORDESD_ARR_COMP.ToString());
            }

            // From here on, slip is the location-sorted result of the reloaded reservation, and
            // the later checks and the transition use that.
            slip = CommonFunc.ShipmentReservation_LocationSort(rslip);

            // The unused-item check runs on the sorted reload.
            UnUseItemCheck(slip);

            // The first start call passes force as false. A returned slip started by another
            // account leads to a warning; null or the same account leads straight to the detail
            // screen.
            ShipmentReservationSlip rslip1 = ZSAPIAccess.Shipment_StartPickReservation(helper.LoginStatus, slip.SlipNo, false);
            if (rslip1 != null && rslip1.Inspection1StartAccount.Code.CodeValue != helper.LoginStatus.Account.Code.CodeValue)
            {
                // force is passed by reference to the message builder, which can change it. The
                // retry on accept uses that value.
                bool force = false;
                ShowWarningMessage("作業開始済", MsgInfo.MakeShipmentReservationMessage(rslip1, ref force),
                    () =>
                    {
                        // The start is retried with the force value chosen while building the
                        // warning.
                        rslip1 = ZSAPIAccess.Shipment_StartPickReservation(helper.LoginStatus, slip.SlipNo, force);
                        // When the forced start returns a slip, its location-sorted copy replaces
                        // the current one, so the inspection screen gets the state the server returned.
                        if (rslip1 != null)
                            slip = CommonFunc.ShipmentReservation_LocationSort(rslip1);
                        TransitionDetailActivity();
                    },
                    () =>
                    {
                        TargetSlipNoEdit.Text = "";
                        TargetSlipNoInputActivation();
                    });
            }
            else
            {
                // No conflicting start was found, so the detail screen opens with the sorted slip.
                TransitionDetailActivity();
            }
            // Reopens the next-event gate once the reservation start check is done.
            isEnabledNextEvent(true);
        }
    }
}
