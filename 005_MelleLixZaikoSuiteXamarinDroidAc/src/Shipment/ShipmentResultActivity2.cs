/*
 * Runs the handheld shipment entry screen as a small state machine that moves from location (only
 * when the warehouse uses locations) to article to quantity. Text edits, editor actions, scans,
 * footer buttons and F1–F4 keys all become element codes passed to ActivityStatusUpdate, which
 * hands them to the operation method for the current stage. Each entry is merged into the
 * in-memory slip by AddDetail, keyed on article barcode (ignoring case) and location code, and the
 * slip is replaced by a server-built initial slip on the first row. Registration first runs server
 * validation and may show grouped stock warnings before ResultAdd sends the slip. The slip is kept
 * in the application DataStore, and other state goes into the saved-instance bundle, so the screen
 * can be rebuilt.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Setting;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Xamarin.Common;
using ZSAPIAccess = MelleLix.ZaikoSuite.Maui.Common.ZSAPIAccess;
using CommonFunc = MelleLix.ZaikoSuite.Maui.Common.CommonFunc;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Common;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.InputHelp;
using MelleLix.ZaikoSuite.Xamarin.Droid.Activity.UIControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity.Shipment
{
	/// <summary>
	/// 出荷入力
	/// </summary>
	[Activity(Label = "", Theme = "@style/MainTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class ShipmentResultActivity2 : AbstractActivity
    {
		/// <summary>
		/// 画面項目
		/// </summary>
		#region 画面項目
		private enum ActivityStatus
		{
			/// <summary>
			/// The four input stages. The current one is held in activityStatus and drives
			/// ActivityStatusUpdate, EnableControls and getScannerTargetItem. Its integer value is
			/// written to the saved-instance bundle and cast back on restore, so reordering the
			/// members changes which stage a saved screen reopens in.
			/// </summary>
			LocationInput,
			ArticleInput,
			TotalQuantityInput,
			QuantityInput
		}

		/// <summary>
		/// Current stage. Only the *Activation methods and the delayed keypad handler in
		/// OnActivityResult assign it; ActivityStatusUpdate reads it but never changes it directly.
		/// </summary>
		private ShipmentResultActivity2.ActivityStatus activityStatus;

		private String stockQuantityString = "";
		/// <summary>
		/// InputQuantity is the amount added by the latest entry, and TotalQuantity is the running
		/// amount for the article at the current location. The *Before pair snapshots both whenever
		/// a quantity stage opens, so EL_BACK and EL_QUANTITY_ADD can put them back. A zero
		/// snapshot means there is nothing to restore.
		/// </summary>
		private MelleLix.ZaikoSuite.DataModel.Common.Quantity InputQuantityBefore = 0;
		private MelleLix.ZaikoSuite.DataModel.Common.Quantity TotalQuantityBefore = 0;
		private MelleLix.ZaikoSuite.DataModel.Common.Quantity InputQuantity      = 0;
		private MelleLix.ZaikoSuite.DataModel.Common.Quantity TotalQuantity      = 0;
		/// <summary>
		/// Last article committed by AddDetail or reopened from the detail list. AddDetail falls
		/// back to it when the current detail has no barcode, and the quantity keypad is given its
		/// PackagedQuantity.
		/// </summary>
		private MelleLix.ZaikoSuite.DataModel.Master.Article articleBefore;

		/// <summary>
		/// Location code of the last committed detail. AddDetail fills an empty location from it,
		/// and EL_SKIP on the location stage reuses it under ContinuedEntry.
		/// LocationInputActivation resets it to empty.
		/// </summary>
		private String locationCodeDefault = "";
		/// <summary>
		/// Image URL of the article shown last. ArticleInputProcess reloads the picture only when a
		/// new article's URL differs from it.
		/// </summary>
		private String urlBefore = "";
		/// <summary>
		/// Read from the launching intent at the end of SetControls. When true, RegistHT starts a
		/// new slip instead of finishing the screen, and the Back label on the first stage reads
		/// メニュー.
		/// </summary>
		protected bool onlyDetailInput = false;

		/// <summary>
		/// Slip being built. It starts as NewSlip() and is swapped for GetInitialSlip() when the
		/// first detail is added. SaveInstanceState parks it in DataStore["Q_Slip"] so
		/// LoadInstanceState can take it back.
		/// </summary>
		protected ResultSlip shipmentResultSlip;

		/// <summary>
		/// Detail row count, refreshed after each change to the slip. With a nonzero count, Back
		/// calls ShowWarningDispose instead of finishing, and the article stage shows the 登録
		/// button.
		/// </summary>
		private int count = 0;
		/// <summary>
		/// Set once an article entry has produced a detail and cleared by ArticleDispClear.
		/// EnableControls uses it to decide whether ArticleCodeLabel is shown on the article stage
		/// when ArticleInputITFJANbowlData is non-empty.
		/// </summary>
		private bool isArticleInputWorking = false;
	
		/// <summary>
		/// View references bound in SetControls. Most inputs come as an EditText shown on their own
		/// stage plus a display label shown on every other stage, and EnableControls copies text
		/// from the edit into the label.
		/// </summary>
		private ImageView CounterImage;
		private TextView CounterLabel;
		private ScrollView HeaderScrollView;
		private AndroidX.GridLayout.Widget.GridLayout GridLayout1;
		private AndroidX.GridLayout.Widget.GridLayout GridLayout2;
		private RelativeLayout ScoreRelativeLayout;
		private RelativeLayout ArticleInfoRelativeLayout;
		private TextView LocationTitleSpaceLabel;
		private TextView LocationTitleLabel;
		private EditText LocationEdit;
		private TextView LocationDispLabel;
		private TextView ArticleTitleLabel;
		private EditText ArticleEdit; 
		private MultilineTextView ArticleDispLabel;
		private TextView ArticleInputModeLabel;
		private TextView ArticleInputModeDammyLabel;
		private MultilineTextView ArticleBarcodeLabel;
		private MultilineTextView ArticleCodeLabel;
		private MultilineTextView ArticleNameLabel;
		private TextView ArticleUnitLabel;
		private ImageView ArticleImage;
		private TextView TotalQuantityTitleLabel;
		private EditText TotalQuantityEdit;
		private TextView TotalQuantityDispLabel;
		private TextView QuantityTitleLabel;
		private EditText QuantityEdit;
		private TextView QuantityDispLabel;
		private TextView InfoDispLabel;
		private ImageButton LocationScanButton;
		private ImageButton ArticleScanButton;
		private ImageButton TotalQuantityScanButton;
		private ImageButton QuantityScanButton;

		/// <summary>
		/// Footer buttons, each an image and text pair wired to one click handler. EnableControls
		/// rewrites their labels and icons for each stage, and OnKeyDown maps F1–F4 onto them.
		/// </summary>
		private ImageView BackImageView;
		private TextView BackTextView;
		private ImageView SwitchImageView;
		private TextView SwitchTextView;
		private ImageView StdLocationImageView;
		private TextView StdLocationTextView;
		private ImageView SkipImageView;
		private TextView SkipTextView;

		/// <summary>
		/// Article attention messages. The common one depends on HT_AttentionMessageCommonEnabled,
		/// and the shipment one comes from the virtual AttentionMessage.
		/// </summary>
		private MultilineTextView AttentionMessageCommonTextView;
		private MultilineTextView AttentionMessageShipmentTextView;
		#endregion

		/// <summary>
		/// The slip is created here so handlers such as CounterImage_Clicked and EnableControls can
		/// read Details.Count before any row exists. Because NewSlip is virtual, a subclass
		/// override runs here, before the subclass constructor body.
		/// </summary>
		public ShipmentResultActivity2()
		{
			shipmentResultSlip = NewSlip();
		}

		#region OverrideMethod
		/// <summary>
		/// Handles returns from three child screens: the article picker, the slip detail list and
		/// the quantity keypad. Each branch rebuilds the article display and the quantities from
		/// the returned data and then moves to the matching stage.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			try
			{
				base.OnActivityResult(requestCode, resultCode, data);

				// Every branch below reads helper.SystemSettings, so nothing is done until
				// settings are loaded.
				if(helper.SystemSettings == null)
				{
					return;
				}
				RequestCode requestCode2 = (RequestCode)Enum.ToObject(typeof(RequestCode), requestCode);

				switch(requestCode2)
				{
					// Article picker: SetArticleSelectFix loads the chosen article into
					// resultDetail. The same steps as a typed or scanned article then run, ending
					// in AddDetail, so the pick is committed with one piece or one pack straight
					// away.
					case RequestCode.ArticleSelect:

						if(resultCode == Result.Ok && data.HasExtra(Intent_Keycode))
						{
							SetArticleSelectFix(data.GetStringExtra(Intent_Keycode));

							// Row already holding this article (barcode compared
							// case-insensitively) at the displayed location, if any. Its quantity
							// becomes the base that this entry adds to.
							SlipDetail retDetail = shipmentResultSlip.Details.FirstOrDefault(x =>
								String.Compare(x.Article.Barcode.CodeValue, resultDetail.Article.Barcode.CodeValue, true) == 0 &&
								x.Location.Code.CodeValue == LocationDispLabel.Text);

							// A new row is refused once the slip holds 300 rows, while adding to
							// an existing row is still allowed. Example: 300 rows plus a new
							// article gives the error dialog and a return to article input; 300
							// rows plus an article already on the slip raises that row's quantity.
							if(retDetail == null && shipmentResultSlip.Details.Count >= 300)
							{
								String message = String.Format("{0}行超えました。\nこれ以上登録できません。", 300);

								ShowErrorMessage("エラー", message, () =>
								{ 
									ArticleInputActivation();
								});
								return;
							}

							DispArticle();

							// The [CRLF] markers in the stored message text are turned into
							// platform newlines before display.
							if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
							{
								AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
								AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
							}
							if(AttentionMessage(resultDetail.Article) != "")
							{
								AttentionMessageShipmentTextView.Text = AttentionMessage(resultDetail.Article).Replace("[CRLF]", Environment.NewLine);
								AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
							}

							// With pictures enabled and an image URL available, the name label
							// gets four lines beside the image. Otherwise the image is removed and
							// only the name is shown.
							if(resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
							{
								string imageUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);

								if(helper.SystemSettings.SearchConditionShowPicture && imageUrl != "")
								{
									ArticleNameLabel.SetMinLines(4);
									ArticleNameLabel.SetMaxLines(4);

									ArticleImage.Visibility = ViewStates.Visible;
									SetArticleImage(ArticleImage, imageUrl);
								}
								else
								{
									ArticleImage.Visibility = ViewStates.Gone;
									ArticleImage.SetImageDrawable(null);

									SetArticleName();
								}
							}

							// A hit found in plain barcode mode switches back to the configured
							// code mode (ArticleCode or ArticleBarcode), so the next article input
							// starts in the default mode.
							if(articleInputMode == CommonInfo.InputMode.Barcode)
							{
								articleInputMode = helper.SystemSettings.ArticleCodeInputSearch
									? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleBarcode;
							}

							// Label-quantity barcodes, or a non-empty ArticleInputITFJANbowlData,
							// count a whole pack: PackagedQuantity, or 1 when that is zero. Any
							// other input counts 1. Example: a pack of 12 with an existing row of
							// 24 gives InputQuantity 12 and TotalQuantity 36.
							if(CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) ||
								ArticleInputITFJANbowlData != "")
							{
								if(resultDetail.Article.PackagedQuantity != 0)
								{
									InputQuantity = resultDetail.Article.PackagedQuantity;
								}
								else
								{
									InputQuantity = 1;
								}
							}
							else
							{
								InputQuantity = 1;
							}

							if(retDetail != null)
							{
								TotalQuantity = retDetail.Quantity;
							}
							else
							{
								TotalQuantity = 0;
							}

							TotalQuantity += InputQuantity;

							QuantityDispLabel.Text = QuantityEdit.Text = InputQuantity.ToString();
							TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();

							// AddDetail writes TotalQuantity over the row's quantity instead of
							// adding to it, which is why the existing amount was folded in above.
							isArticleInputWorking = true;
							AddDetail();
						}
						break;

					case RequestCode.SlipDetailBrowse:						// 伝票明細詳細表示からの戻り値処理

						// The counter text further down is recomputed from Details after this
						// branch, whichever path it takes.
						count = shipmentResultSlip.Details.Count;

						// A row chosen on the list screen arrives in DataStore["Q_SlipDetail"]. A
						// non-null row that has a barcode is reopened here for a quantity
						// correction.
						SlipDetail selDetail = Framework.Application.Instance.DataStore["Q_SlipDetail"] as SlipDetail;
						if(selDetail != null && selDetail.Article.Barcode.CodeValue != "")
						{
							resultDetail.Article = selDetail.Article;

							if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
							{
								LocationEdit.Text = LocationDispLabel.Text = resultDetail.Location.Code.CodeValue = selDetail.Location.Code.CodeValue;
							}
								
							// Making the row's location the default means AddDetail writes the
							// corrected quantity back to the same row, even when no location is
							// entered on this screen.
							locationCodeDefault = selDetail.Location.Code.CodeValue.Clone() as string;

							ArticleInputITFJANbowlData = "";

							string imageUrl = CommonFunc.GetArticleImageURL(selDetail.Article);

							if(helper.SystemSettings.SearchConditionShowPicture && imageUrl != "")
							{
								ArticleNameLabel.SetMinLines(4);
								ArticleNameLabel.SetMaxLines(4);

								ArticleImage.Visibility = ViewStates.Visible;
							}
							else
							{
								ArticleNameLabel.SetMinLines(2);
								ArticleNameLabel.SetMaxLines(2);

								ArticleImage.Visibility = ViewStates.Gone;
								ArticleImage.SetImageDrawable(null);
							}

							if(helper.SystemSettings.ArticleCodeInputSearch)
							{
								ArticleBarcodeLabel.Text = GetArticleCode();
								ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
							}
							else
							{
								ArticleBarcodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
								ArticleCodeLabel.Text = GetArticleCode();
							}

							if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
							{
								AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
								AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
							}
							if(AttentionMessage(resultDetail.Article) != "")
							{
								AttentionMessageShipmentTextView.Text = AttentionMessage(resultDetail.Article).Replace("[CRLF]", Environment.NewLine);
								AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
							}

							if(helper.SystemSettings.SearchConditionShowPicture && imageUrl != "")
							{
								SetArticleImage(ArticleImage, imageUrl);
							}
							else
							{
								SetArticleName();
							}

							ArticleUnitLabel.Text = resultDetail.Article.Unit;

							// The correction starts with an empty quantity input and TotalQuantity
							// set to the row's stored quantity. The quantity stage then adds to
							// it, or the total stage replaces it.
							InputQuantity = 0;
							QuantityDispLabel.Text = QuantityEdit.Text = "";
							TotalQuantity = selDetail.Quantity;
							TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();

							// The hand-off entry is cleared so a later return from the list
							// without a selection falls into the else branch instead of reopening
							// this row.
							Framework.Application.Instance.DataStore["Q_SlipDetail"] = null;

							urlBefore = imageUrl;

							articleBefore = resultDetail.Article;
							// Records the article for later fallbacks and opens the correction
							// stage through the virtual hook.
							ModifyInputActivation();
						}
						else
						{
							// No row was chosen. If the list is now empty, or no longer holds the
							// last article at the default location, the shown article and
							// quantities are cleared and input restarts at the first stage.
							List<SlipDetail> details = Framework.Application.Instance.DataStore["Q_SlipDetailList"] as List<SlipDetail>;

							if(!details.Any() || articleBefore != null && !details.Any(x => String.Compare(x.Article.Barcode.CodeValue, articleBefore.Barcode.CodeValue, true) == 0 && x.Location.Code.CodeValue == locationCodeDefault))
							{
								ArticleDispClear();
								QuantityClear();

								if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
								{
									LocationInputActivation();
								}
								else
								{
									ArticleInputActivation();
								}
							}
						}

						// The sum is taken in decimal and shown only when the slip has rows and
						// the total fits in an int; otherwise the label is blank. AddDetail and
						// LoadInstanceState use the same rule.
						decimal totalQty = shipmentResultSlip.Details.Sum(x => (decimal)x.Quantity);
                
						if(count > 0 && int.MaxValue >= totalQty)
						{
							CounterLabel.Text = "合計　" + totalQty.ToString(Quantity.DEFAULT_FORMAT) + "点";
						}
						else
						{
							CounterLabel.Text = "";
						}
						break;

					// Quantity keypad results: the returned text goes into the total or quantity
					// edit, fully selected so the next keystroke replaces it.
					case RequestCode.QuantityInput:
					case RequestCode.TotalQuantityInput:

						// 端末にハードキーボードが無いと一旦キーボードが表示された後にFragmentの画面表示がされるので、直前にキーボードの非表示を行う。
						if(DeviceHasHardwareKeyboard)
						{
							QuantityInputActivation();

							if(resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
							{
								QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
								QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
							}

							if(requestCode2 == RequestCode.TotalQuantityInput)
							{
								TotalQuantityInputActivation();

								if(resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
								{
									TotalQuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
									TotalQuantityEdit.SetSelection(0, TotalQuantityEdit.Text.Length);
								}
							}
							else if(requestCode2 == RequestCode.QuantityInput)
							{
								QuantityInputActivation();

								if(resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
								{
									QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
									QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
								}
							}
						}
						else
						{
							// Without a hardware keyboard the update waits 100 ms on a worker and
							// is posted back through a Handler created on this thread. It sets the
							// stage directly and calls EnableControls without the *Activation
							// methods, so the Before snapshots keep the values taken when the
							// keypad opened. Nothing changes unless the result is Ok and carries
							// the value.
							var handler = new Handler();

							try
							{
								Task.Run(async () =>
								{
									await Task.Delay(100);

									handler.Post(new Java.Lang.Runnable(() =>
									{
										if (resultCode == Result.Ok && data.HasExtra(Intent_TotalQuantity))
										{
											try
											{
												if (requestCode2 == RequestCode.TotalQuantityInput)
												{
													activityStatus = ActivityStatus.TotalQuantityInput;
													QuantitySetFocus(TotalQuantityEdit);
													EnableControls(activityStatus);

													TotalQuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
													TotalQuantityEdit.SetSelection(0, TotalQuantityEdit.Text.Length);
												}
												else if (requestCode2 == RequestCode.QuantityInput)
												{
													activityStatus = ActivityStatus.QuantityInput;
													QuantitySetFocus(QuantityEdit);
													EnableControls(activityStatus);

													QuantityEdit.Text = data.GetStringExtra(Intent_TotalQuantity);
													QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
												}
											}
											catch(Exception ex)
											{
												// This runs later from the posted runnable, outside
												// the outer try, so it needs its own handler.
												ExceptionHandling(ex);
											}
										}
									}));
								});
							}
							catch (Java.IO.IOException ex)
							{
								ex.PrintStackTrace();
							}
						}
						break;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}
		#endregion


		#region OverrideMethod
		/// <summary>
		/// Shows the short or combined name only when an article with a barcode is loaded;
		/// otherwise the label keeps its current text.
		/// </summary>
		protected override void SetArticleName()
		{
			if(resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
			{
				ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
			}
		}
		#endregion

		#region OverrideMethod
		/// <summary>
		/// OnActivityResult後の必要な画面項目の初期処理
		/// </summary>
		protected override void ActivityInit()
		{
			// Runs the base setup first, then fixes the name to two lines and the unit to one line
			// with end ellipsis, and hides the image until an article is shown.
			base.ActivityInit();

			ArticleNameLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
			ArticleNameLabel.SetMinLines(2);
			ArticleNameLabel.SetMaxLines(2);

			ArticleUnitLabel.Ellipsize = Android.Text.TextUtils.TruncateAt.End;
			ArticleUnitLabel.SetMinLines(1);
			ArticleUnitLabel.SetMaxLines(1);

			ArticleImage.Visibility = ViewStates.Gone;

			try
			{
				// The input mode always restarts in the configured default, and the first stage
				// depends on whether the warehouse uses locations.
				articleInputMode = helper.SystemSettings.ArticleCodeInputSearch
					? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleBarcode;
			
				if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
				{
					LocationInputActivation();
				}
				else
				{
					ArticleInputActivation();
				}

				// resultDetail is replaced after the activation calls. Any failure here is shown
				// with closePage set, which finishes the screen once the dialog is dismissed.
				resultDetail = new ResultSlipDetail();
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex, true);
			}
		}
		#endregion


		#region OverrideMethod
		/// <summary>
		/// 各種コントロールの設定
		/// </summary>
		protected override void SetControls()
		{
			#region Lyaout
			// Layout and view binding must come before SetEventHandler and DispLabel, because both
			// use the bound fields.
			SetContentView(Resource.Layout.fragment_scan_simple_new);
			#endregion

			// コントロールの取得
			#region Control
			HeaderScrollView = FindViewById<ScrollView>(Resource.Id.HeaderScrollView);

			CounterImage = FindViewById<ImageView>(Resource.Id.CounterImage);
			CounterLabel = FindViewById<TextView>(Resource.Id.CounterLabel);

			GridLayout1 = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.GridLayout1);
			GridLayout2 = FindViewById<AndroidX.GridLayout.Widget.GridLayout>(Resource.Id.GridLayout2);

			ScoreRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.ScoreRelativeLayout);
			ArticleInfoRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.ArticleInfoRelativeLayout);

			ArticleTitleLabel = FindViewById<TextView>(Resource.Id.ArticleTitleLabel);
			ArticleEdit = FindViewById<EditText>(Resource.Id.ArticleEdit);
			ArticleDispLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleDispLabel);
			ArticleInputModeLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeLabel);
			ArticleInputModeDammyLabel = FindViewById<TextView>(Resource.Id.ArticleInputModeDammyLabel);
			ArticleBarcodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleBarcodeLabel);
			ArticleCodeLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleCodeLabel);
			ArticleNameLabel = FindViewById<MultilineTextView>(Resource.Id.ArticleNameLabel);
			ArticleUnitLabel = FindViewById<TextView>(Resource.Id.ArticleUnitLabel);
			ArticleImage = FindViewById<ImageView>(Resource.Id.ArticleImage);

			LocationTitleLabel = FindViewById<TextView>(Resource.Id.LocationTitleLabel);
			LocationEdit = FindViewById<EditText>(Resource.Id.LocationEdit);
			LocationDispLabel = FindViewById<TextView>(Resource.Id.LocationDispLabel);
			LocationTitleSpaceLabel = FindViewById<TextView>(Resource.Id.LocationTitleSpaceLabel);

			TotalQuantityTitleLabel = FindViewById<TextView>(Resource.Id.TotalQuantityTitleLabel);
			TotalQuantityEdit = FindViewById<EditText>(Resource.Id.TotalQuantityEdit);
			TotalQuantityDispLabel = FindViewById<TextView>(Resource.Id.TotalQuantityDispLabel);

			QuantityTitleLabel = FindViewById<TextView>(Resource.Id.QuantityTitleLabel);
			QuantityEdit = FindViewById<EditText>(Resource.Id.QuantityEdit);
			QuantityDispLabel = FindViewById<TextView>(Resource.Id.QuantityDispLabel);

			InfoDispLabel = FindViewById<TextView>(Resource.Id.InfoDispLabel);

			ArticleScanButton = FindViewById<ImageButton>(Resource.Id.ArticleScanButton);
			LocationScanButton = FindViewById<ImageButton>(Resource.Id.LocationScanButton);
			TotalQuantityScanButton = FindViewById<ImageButton>(Resource.Id.TotalQuantityScanButton);
			QuantityScanButton = FindViewById<ImageButton>(Resource.Id.QuantityScanButton);

			BackImageView = FindViewById<ImageView>(Resource.Id.BackImageView);
			BackTextView = FindViewById<TextView>(Resource.Id.BackTextView);

			SwitchImageView = FindViewById<ImageView>(Resource.Id.SwitchImageView);
			SwitchTextView = FindViewById<TextView>(Resource.Id.SwitchTextView);

			StdLocationImageView = FindViewById<ImageView>(Resource.Id.StdLocationImageView);
			StdLocationTextView = FindViewById<TextView>(Resource.Id.StdLocationTextView);

			SkipImageView = FindViewById<ImageView>(Resource.Id.SkipImageView);
			SkipTextView = FindViewById<TextView>(Resource.Id.SkipTextView);

			AttentionMessageCommonTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageCommonTextView);
			AttentionMessageShipmentTextView = FindViewById<MultilineTextView>(Resource.Id.AttentionMessageShipmentTextView);
			#endregion

			// The article code label stays hidden when the setting is off. EnableControls makes
			// the same decision again on each stage change.
			if(!helper.SystemSettings.DisplayArticleCode)
			{
				ArticleCodeLabel.Visibility = ViewStates.Gone;
			}

			ArticleInputModeDammyLabel.Visibility = ViewStates.Gone;
			LocationEdit.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationEmailAddress;

			// イベントハンドラの設定
			SetEventHandler();

			// ボタンカラーの設定
			SetFooterMenuBackColor(BackImageView, BackTextView, 1);
			SetFooterMenuBackColor(SwitchImageView, SwitchTextView, 2);
			SetFooterMenuBackColor(StdLocationImageView, StdLocationTextView, 3);
			SetFooterMenuBackColor(SkipImageView, SkipTextView, 4);

			// Hides the location rows when the warehouse does not use locations.
			DispLabel();

			// Javaのintはnullを許容しないのでデフォルト値として0を設定。
			onlyDetailInput = Intent.GetIntExtra(Intent_OnlyDetailInput, 0) == 1;
		}
		#endregion

		#region EventHandler
		/// <summary>
		/// イベントハンドラの設定
		/// </summary>
		private void SetEventHandler()
		{
			// Each of the four edits gets the same pair of handlers. ActivityStatusUpdate routes
			// events by the current stage, not by which edit raised them.
			foreach(int resourceId in new int[] {Resource.Id.ArticleEdit, Resource.Id.LocationEdit, Resource.Id.TotalQuantityEdit, Resource.Id.QuantityEdit})
			{
				FindViewById<EditText>(resourceId).TextChanged += (sender, e) =>
				{
					// プログラムからのテキスト変更では呼ばないように
					if(!isActivityStatusUpdate)
					{
						ActivityStatusUpdate(EL_TEXT_CHANGE);
					}
				};

				FindViewById<EditText>(resourceId).EditorAction += (sender, e) =>
				{
					// Done, Next or the device's ENT key confirms the input. Other actions are
					// marked unhandled so the system processes them. Every editor action also
					// resets the auto-logout timer.
					if(e.ActionId == ImeAction.Done || e.ActionId == ImeAction.Next || Services.BhtKey.IsENTKeyEvent(e.Event))
					{
						ActivityStatusUpdate(EL_INPUT_COMP);
					}
					else
					{
						e.Handled = false;
					}

					updateAutoLogoutTimer(sender, e);
				};
			}

			CounterImage.Click += CounterImage_Clicked;
			ArticleScanButton.Click += ScanButton_Clicked;
			LocationScanButton.Click += ScanButton_Clicked;
			TotalQuantityScanButton.Click += ScanButton_Clicked;
			QuantityScanButton.Click += ScanButton_Clicked;

			BackImageView.Click += BackButton_Clicked;
			BackTextView.Click += BackButton_Clicked;

			SwitchImageView.Click += SwitchButton_Clicked;
			SwitchTextView.Click += SwitchButton_Clicked;

			StdLocationImageView.Click += StdLocationButton_Clicked;
			StdLocationTextView.Click += StdLocationButton_Clicked;

			SkipImageView.Click += SkipButton_Clicked;
			SkipTextView.Click += SkipButton_Clicked;

			// Touching the header area hides the article keyboard.
			HeaderScrollView.Touch += HeaderScrollView_Touch;
		}


		/// <summary>
		/// 空白部分をタッチしたときは、フォーカスを離しキーボードを非表示にする
		/// </summary>
		private void HeaderScrollView_Touch(object sender, View.TouchEventArgs e)
		{
			// 検索条件テキストボックスのキーボードを非表示にしてフォーカスを外す
			HideKeyboard(ArticleEdit);
		}
		#endregion

		#region PublicMethod
		/// <summary>
		/// 品目の入力後処理
		/// </summary>
		private async void ArticleInputProcess(String inputData, String bartype)
		{
			// async void, so the catch below is the only handler: it covers the empty-input check
			// and a faulted ArticleInputAsync. On failure it clears the article and quantities and
			// returns to article input before showing the message.
			try
			{
				if(String.IsNullOrEmpty(inputData))
				{
					throw new Exception("品目を入力して下さい");
				}

				// スキャンによる入力を行った場合は、OKのビープ音を再生する
				if(!scanned)
				{
					Services.DeviceService.Instance.BeepOK();
				}

				// The callback receives whether the article was resolved. A false value clears the
				// shown article and quantities and refocuses the article edit.
				await ArticleInputAsync(inputData, articleInputMode, bartype, new System.Action<bool>((result) =>
				{
					// データが確定出来なかったらクリアする
					if(!result)
					{
						ArticleDispClear();
						QuantityClear();

						ArticleEdit.RequestFocus();
						ArticleInputActivation();
						return;
					}

					// バーコード処理でNGならそのまま戻る
					if(!TransitionKeyCodeInput() && resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
					{
						SlipDetail retDetail = shipmentResultSlip.Details.FirstOrDefault(x =>
							String.Compare(x.Article.Barcode.CodeValue, resultDetail.Article.Barcode.CodeValue, true) == 0 &&
							x.Location.Code.CodeValue == LocationDispLabel.Text);

						// Same 300-row guard as the picker path in OnActivityResult: new rows stop
						// at 300, existing rows can still grow.
						if(retDetail == null && shipmentResultSlip.Details.Count >= 300)
						{
							String message = String.Format("{0}行超えました。\nこれ以上登録できません。", 300);

							ShowErrorMessage("エラー", message, () =>
							{ 
								ArticleInputActivation();
							});
							return;
						}

						string imageUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);

						if(helper.SystemSettings.SearchConditionShowPicture && imageUrl != "")
						{
							ArticleNameLabel.SetMinLines(4);
							ArticleNameLabel.SetMaxLines(4);

							ArticleImage.Visibility = ViewStates.Visible;
						}
						else
						{
							ArticleImage.Visibility = ViewStates.Gone;
							ArticleImage.SetImageDrawable(null);
						}

						if(helper.SystemSettings.ArticleCodeInputSearch)
						{
							ArticleBarcodeLabel.Text = GetArticleCode();
							ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
						}
						else
						{
							ArticleBarcodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
							ArticleCodeLabel.Text = GetArticleCode();
						}

						// Both attention views are hidden first so a message from the previous
						// article does not stay on screen when the new article has none.
						AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
						AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
						if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
						{
							AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
							AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
						}
						if(AttentionMessage(resultDetail.Article) != "")
						{
							AttentionMessageShipmentTextView.Text = AttentionMessage(resultDetail.Article).Replace("[CRLF]", Environment.NewLine);
							AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
						}

						ArticleUnitLabel.Text = resultDetail.Article.Unit;

						// The image is reloaded only when its URL differs from urlBefore. With the
						// same URL the current bitmap stays, and only the name label is set.
						if(helper.SystemSettings.SearchConditionShowPicture && imageUrl != "" && imageUrl != urlBefore)
						{
							SetArticleImage(ArticleImage, imageUrl);
						}
						else
						{
							SetArticleName();
						}

						// When a label-quantity barcode left a nonzero quantity in
						// resultDetail.Quantity, that value is the entry amount and is reset to 0.
						// Example: label 5 with an existing row of 10 gives a total of 15.
						if(CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) && resultDetail.Quantity != 0)
						{
							InputQuantity = resultDetail.Quantity;
							resultDetail.Quantity = 0;
						}
						else if(CommonFunc.IsLabelQuantityBarcodeType(ArticleBarType) || ArticleInputITFJANbowlData != "")
						{
							if(resultDetail.Article.PackagedQuantity != 0)
							{
								InputQuantity = resultDetail.Article.PackagedQuantity;
							}
							else
							{
								InputQuantity = 1;
							}
						}
						else
						{
							InputQuantity = 1;
						}

						if(retDetail != null)
						{
							TotalQuantity = retDetail.Quantity;
						}
						else
						{
							TotalQuantity = 0;
						}

						TotalQuantity += InputQuantity;

						QuantityDispLabel.Text = QuantityEdit.Text = InputQuantity.ToString();
						TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();

						isArticleInputWorking = true;
						AddDetail();
					}

					// Reached when the article resolved and the row limit did not stop the entry.
					// It reopens the gate that the operation methods test with
					// isEnabledNextEvent(false).
					isEnabledNextEvent(true);
				}));
			}
			catch(Exception ex)
			{
				ArticleDispClear();
				QuantityClear();

				ArticleEdit.RequestFocus();
				ArticleInputActivation();

				ExceptionHandling(ex);
			}
		}



		/// <summary>
		/// ロケーションの入力後処理
		/// </summary>
		private void LocationInputProcess(String inputData, String bartype)
		{
			try
			{
				// LocationInput's callback writes the location code into the detail, the display
				// label and the edit together. On an exception the edit is emptied and refocused
				// and the error is rethrown, so the caller's ArticleInputActivation is skipped and
				// the stage stays on location.
				LocationInput(inputData, bartype, (location => 
				{
					// スキャンによる入力を行った場合は、OKのビープ音を再生する
					if(!scanned)
					{
						Services.DeviceService.Instance.BeepOK();
					}

					resultDetail.Location.Code.CodeValue = LocationDispLabel.Text = LocationEdit.Text = location.Code.CodeValue;

				}), true, null);
			}
			catch(Exception ex)
			{
				LocationEdit.Text = "";
				LocationEdit.RequestFocus();

				throw ex;
			}
		}


		/// <summary>
		/// 同時入力数の入力処理、確定処理
		/// </summary>
		private void TotalQuantityInputProcess(String inputData, String bartype)
		{
			// Sets the total directly instead of adding to it. Empty input only beeps NG; text
			// that does not parse, zero and negative values throw, and the catch refocuses the
			// total edit. Example: TotalQuantity 10 and an entry of 4 give a row quantity of 4.
			bool flag = false;

			try
			{
				if(String.IsNullOrEmpty(inputData))
				{
					Services.DeviceService.Instance.BeepNG();
					return;
				}
				decimal decQty;

				if(!decimal.TryParse(inputData, out decQty))
				{
					throw new Exception("数量を入力して下さい。");
				}

				DecimalCheck(decQty);

				if(decQty == decimal.Zero)
				{
					throw new Exception("数量に0は指定できません。有効な値を入力してください。");
				}

				if(decQty < decimal.Zero)
				{
					throw new Exception(ErrInfo.ErrCode.ERR_0028.ToString());
				}

				if(!scanned)
				{
					Services.DeviceService.Instance.BeepOK();
				}

				// inQty stays 0 unless QuantityInput's callback sets it. The value it returns is
				// what is shown and committed.
				Quantity inQty = 0;

				QuantityInput(inputData, bartype, (qty) =>
				{
					inQty = (Quantity)qty;
				});

				TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = inQty.ToString();
				TotalQuantity = inQty;
				resultDetail.Quantity = inQty;
				// Zeroing the entry amount and both snapshots means a later Back does not restore
				// values from before this overwrite.
				InputQuantity = 0;
				InputQuantityBefore = 0;
				TotalQuantityBefore = 0;
				AddDetail();
			}
			catch(Exception ex)
			{
				if(!flag)
				{
					QuantitySetFocus(TotalQuantityEdit);
				}
				throw ex;
			}
		}


		/// <summary>
		/// 数量の入力処理、確定処理
		/// </summary>
		private void QuantityInputProcess(String inputData, String bartype)
		{
			// Same checks as TotalQuantityInputProcess, but the entry is added to the running
			// total. Example: TotalQuantity 10 and an entry of 3 give InputQuantity 3 and a row
			// quantity of 13.
			bool flag = false;

			try
			{
				if(String.IsNullOrEmpty(inputData))
				{
					Services.DeviceService.Instance.BeepNG();
					return;
				}

				decimal decQty;
				if(!decimal.TryParse(inputData, out decQty))
				{
					throw new Exception("数量を入力して下さい。");
				}

				DecimalCheck(decQty);

				if(decQty == decimal.Zero)
				{
					throw new Exception("数量に0は指定できません。有効な値を入力してください。");
				}
				else if(decQty < decimal.Zero)
				{
					ErrInfo.ErrCode err = ErrInfo.ErrCode.ERR_0028;
					throw new Exception(err.ToString());
				}

				// スキャンによる入力を行った場合は、OKのビープ音を再生する
				if(!scanned)
				{
					Services.DeviceService.Instance.BeepOK();
				}

				Quantity inQty = 0;

				QuantityInput(inputData, bartype, (qty) =>
				{
					inQty = (Quantity)qty;
				});

				QuantityDispLabel.Text = QuantityEdit.Text = inQty.ToString();
				InputQuantity = inQty;
				TotalQuantity += InputQuantity;
				resultDetail.Quantity = TotalQuantity;
				TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();
				InputQuantityBefore = 0;
				TotalQuantityBefore = 0;
				AddDetail();
			}
			catch(Exception ex)
			{
				if(!flag)
				{
					QuantitySetFocus(QuantityEdit);
				}
				throw ex;
			}
		}


		/// <summary>
		/// 伝票への明細の追加
		/// </summary>
		private void AddDetail()
		{
			// Commits resultDetail into the slip, then resets the per-entry state and moves to the
			// next input. Every path that confirms an entry (article, quantity, total and the
			// picker) ends here.
			try
			{
				resultDetail.StockStatus.Code.CodeValue = InitialStockStatusCode;

				// detail and resultDetail are the same object, so the fallbacks below also change
				// resultDetail.
				SlipDetail detail = resultDetail;

				// An empty location takes the last committed location, and a missing article takes
				// articleBefore. This lets a quantity correction find its row without the article
				// or location being entered again.
				if(detail.Location.Code.CodeValue == "" && locationCodeDefault != "")
				{
					detail.Location.Code.CodeValue = locationCodeDefault;
				}

				if(detail.Article.Barcode.CodeValue == "" && articleBefore != null)
				{
					detail.Article = articleBefore;
				}

				// TotalQuantity is formatted with ToStringHT and passed back through
				// QuantityInput. The row stores the value that conversion returns.
				Quantity inQty = 0;

				QuantityInput(TotalQuantity.ToStringHT(), "", (qty) =>
				{
					inQty = (Quantity)qty;
				});
				detail.Quantity = inQty;

				// 初回
				if(shipmentResultSlip.Details.Count == 0)
				{
					// The first row replaces the empty slip with the server's initial slip. The
					// new slip object is then the one kept, saved and registered.
					shipmentResultSlip = GetInitialSlip();

					detail.DetailNo = 1;
				}
				else
				{
					// The next number is the highest DetailNo plus 1, and it is assigned before
					// the merge check. When an existing row is found below, that number is not
					// used.
					detail.DetailNo = shipmentResultSlip.Details.Max(x => x.DetailNo) + 1;
				}

				// 同一明細は行を分けない
				SlipDetail retDetail = shipmentResultSlip.Details.FirstOrDefault(x =>
					String.Compare(x.Article.Barcode.CodeValue, detail.Article.Barcode.CodeValue, true) == 0 &&
					x.Location.Code.CodeValue == detail.Location.Code.CodeValue);

				// Merging keeps the existing row's DetailNo and location and overwrites its
				// quantity, barcode and packaged quantity. Example: a row of 24 and a detail
				// quantity of 36 leave the row at 36.
				if(retDetail != null)
				{
					retDetail.Quantity = detail.Quantity;
					retDetail.Article.Barcode = detail.Article.Barcode;
					retDetail.Article.PackagedQuantity = detail.Article.PackagedQuantity;
				}
				else
				{
					shipmentResultSlip.Details.Add(detail);
				}

				count = shipmentResultSlip.Details.Count;
				decimal totalQty = shipmentResultSlip.Details.Sum(x => (decimal)x.Quantity);

				if(count > 0 && int.MaxValue >= totalQty)
				{
					CounterLabel.Text = "合計　" + totalQty.ToString(Quantity.DEFAULT_FORMAT) + "点";
				}
				else
				{
					CounterLabel.Text = "";
				}

				// The location is cloned before resultDetail is replaced, so it can seed the next
				// detail and the default.
				Location location = resultDetail.Location.Clone() as Location;

				if(resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
				{
					ArticleNameLabel.Text = resultDetail.Article.ShortNameOrCombinedName;
				}

				// These values feed the fallbacks above and the image-reload check in
				// ArticleInputProcess.
				articleBefore = resultDetail.Article;
				urlBefore = CommonFunc.GetArticleImageURL(resultDetail.Article);
				resultDetail = new ResultSlipDetail();

				// Under ContinuedEntry the next detail starts at the same location.
				// locationCodeDefault is updated under every setting.
				if(helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
				{
					resultDetail.Location = location;
				}
				locationCodeDefault = location.Code.CodeValue;

				isEnabledNextEvent(true);
				NextInputActivation();
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// 初回の明細で作る伝票（出荷先は出荷ヘッダで選んだもの）
		/// </summary>
		protected virtual ResultSlip GetInitialSlip()
		{
			// Gets the initial slip from the API for mobile input and sets its type to Pick. The
			// customer code from the intent is applied only when it is non-empty.
			ShipmentResultSlip slip = ZSAPIAccess.Shipment_ResultGetInitialSlip(helper.LoginStatus, ResultInputMethod.Mobile);
			slip.SlipType = ShipmentResultSlipType.Pick;

			String customerCode = Intent.GetStringExtra(Intent_CustomerCode);
			if(!String.IsNullOrEmpty(customerCode))
			{
				slip.Customer.CustomerCode.CodeValue = customerCode;
			}
			return slip;
		}

		/// <summary>
		/// 出荷登録に対するValidateを行います
		/// </summary>
		protected virtual void RegistValidate()
		{
			// Server validation of the whole slip. Any result with Error status throws, and the
			// message is shown through ExceptionHandling. The remaining results become warnings.
			try
			{
				List<SlipValidateResult> slipValidateResults = ZSAPIAccess.Shipment_ResultValidate(helper.LoginStatus, (ShipmentResultSlip)shipmentResultSlip, false);

				foreach(SlipValidateResult slipValidateResult in slipValidateResults)
				{
					if(slipValidateResult.Status == SlipValidateResultStatus.Error)
					{
						throw new ApplicationException(slipValidateResult.Detail);
					}
				}

				List<Maui.Common.CommonInfo.MessageInfo> errList = new List<Maui.Common.CommonInfo.MessageInfo>();

				// Warnings are grouped by message text into four titles. Each group lists the
				// articles of the rows whose DetailNo matches the result's DetaiNo.
				if(slipValidateResults.Any())
				{
					if(slipValidateResults.Any(x => x.Detail.Contains(ItemName.Instance[Items.SafetyStock] + "を割り込み")))
					{
						errList.Add(new Maui.Common.CommonInfo.MessageInfo { title = ItemName.Instance[Items.SafetyStock] + "を割り込みます。", articles = 
							slipValidateResults.Where(val => val.Detail.Contains(ItemName.Instance[Items.SafetyStock] + "を割り込み")).Select(val => 
								shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList()});
					}
					if(slipValidateResults.Any(x => x.Detail.Contains("現品在庫がマイナス")))
					{
						errList.Add(new Maui.Common.CommonInfo.MessageInfo { title = "現品在庫がマイナスになります。",    articles = 
							slipValidateResults.Where(val => val.Detail.Contains("現品在庫がマイナス")).Select(val => 
								shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList()});
					}
					// The generic negative-stock group skips texts naming 有効在庫 or 現品在庫, so results
					// counted in the second or fourth group are not repeated here.
					if(slipValidateResults.Any(x => !x.Detail.Contains("有効在庫") &&
						!x.Detail.Contains("現品在庫") && x.Detail.Contains("在庫がマイナス")))
					{
						errList.Add(new Maui.Common.CommonInfo.MessageInfo { title = "在庫がマイナスになります。",                 articles = 
							slipValidateResults.Where(val => !val.Detail.Contains("有効在庫") && 
								!val.Detail.Contains("現品在庫") && val.Detail.Contains("在庫がマイナス")).
							Select(val => 
								shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList()});
					}
					if(slipValidateResults.Any(x =>
						x.Detail.Contains("有効在庫がマイナス")))
					{
						errList.Add(new Maui.Common.CommonInfo.MessageInfo { title = "有効在庫がマイナスになります。",            articles = 
							slipValidateResults.Where(val => val.Detail.Contains("有効在庫がマイナス")).Select( val => 
								shipmentResultSlip.Details.First(x => x.DetailNo == val.DetaiNo).Article).ToList()});
					}
				}

				// With no warnings the slip is registered at once. Otherwise the groups go into
				// DataStore["Q_MessageList"] for the dialog: its first callback registers, and its
				// second clears the list and returns to article input.
				if(!errList.Any())
				{
					RegistHT();
				}
				else
				{
					Framework.Application.Instance.DataStore["Q_MessageList"] = errList;

					ShowStockMinusMessage("在庫マイナス", () =>
					{
						RegistHT();
					}, () =>
					{
						Framework.Application.Instance.DataStore["Q_MessageList"] = null;
						ArticleInputActivation();
					});
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}
		#endregion


		#region EventFunction
		/// <summary>
		/// The article keyboard is hidden before the base scan handling starts.
		/// </summary>
		protected override void ScanButton_Clicked(object sender, EventArgs e)
		{
			// 検索条件テキストボックスのキーボードを非表示にしてフォーカスを外す
			HideKeyboard(ArticleEdit);

			base.ScanButton_Clicked(sender, e);
		}


		/// <summary>
		/// 入力ボタンクリック時の処理
		/// </summary>
		private void SwitchButton_Clicked(object sender, EventArgs e)
		{
			// On the article stage the button cycles the input mode. On either quantity stage it
			// opens the keypad. On the location stage it does nothing.
			if(activityStatus == ActivityStatus.ArticleInput)
			{
				ActivityStatusUpdate(EL_INPUT_CHANGE);
			}
			else if(activityStatus == ActivityStatus.TotalQuantityInput || activityStatus == ActivityStatus.QuantityInput)
			{
				ActivityStatusUpdate(EL_ASSIST);
			}
		}


		/// <summary>
		/// 標準ロケーションボタンクリック時の処理
		/// </summary>
		private void StdLocationButton_Clicked(object sender, EventArgs e)
		{
			// The article stage opens quantity input for the last committed article. The total
			// stage (labelled 加算) moves to quantity input, which adds. The quantity stage
			// (labelled 上書) moves to total input, which overwrites.
			if(activityStatus == ActivityStatus.ArticleInput)
			{
				ActivityStatusUpdate(EL_ASSIST);
			}
			else if(activityStatus == ActivityStatus.TotalQuantityInput)
			{
				ActivityStatusUpdate(EL_QUANTITY_ADD);
			}
			else if(activityStatus == ActivityStatus.QuantityInput)
			{
				ActivityStatusUpdate(EL_QUANTITY_OVERWRITE);
			}
		}


		/// <summary>
		/// 戻るボタンクリック時の処理
		/// </summary>
		private void BackButton_Clicked(object sender, EventArgs e)
		{
			ActivityStatusUpdate(EL_BACK);
		}


		/// <summary>
		/// スキップボタンクリック時の処理
		/// </summary>
		private void SkipButton_Clicked(object sender, EventArgs e)
		{
			// On the article stage this button is labelled 登録 and starts registration. On other
			// stages it sends EL_SKIP.
			String key = EL_SKIP;

			if(activityStatus == ActivityStatus.ArticleInput)
			{
				key = EL_REGIST;
			}

			ActivityStatusUpdate(key);
		}



		/// <summary>
		/// カウンタ、伝票明細への遷移
		/// </summary>
		private void CounterImage_Clicked(object sender, EventArgs e)
		{
			// The detail list opens only when the slip has rows.
			if(shipmentResultSlip.Details.Count > 0)
			{
				Services.DeviceService.Instance.BeepOK();
				InputSlipListTransition();
			}
		}

		/// <summary>
		/// 入力一覧（伝票明細）に遷移する
		/// </summary>
		protected void InputSlipListTransition()
		{
			{
				// The detail list gets the live Details list through DataStore and answers under
				// SlipDetailBrowse. After 500 ms the article input mode is taken out of plain
				// barcode mode if needed and its label is redrawn.
				Intent intent = new Intent(this, typeof(InputSlipListActivity));
				intent.PutExtra(Intent_Mode, (int)SlipListMode);
				Framework.Application.Instance.DataStore["Q_SlipDetailList"] = shipmentResultSlip.Details;

				StartActivityForResult(intent, (int)RequestCode.SlipDetailBrowse);
				OverridePendingTransition(0, 0);

				new Handler().PostDelayed(() =>
				{
					if(articleInputMode == CommonInfo.InputMode.Barcode)
					{
						articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? 
							CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleBarcode;
					}

					DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);
				}, 500);
			}
		}
		#endregion

		#region PublicMethod
		/// <summary>
		/// ActivityStatus毎の画面操作
		/// </summary>
		protected override void ActivityStatusUpdate(string element = "")
		{
			// isActivityStatusUpdate stays true during dispatch, so TextChanged handlers ignore
			// edits made by the operation methods. The finally block clears it even when an
			// operation throws.
			try
			{
				isActivityStatusUpdate = true;

				switch(activityStatus)
				{
					case ActivityStatus.LocationInput:
						LocationInputOperation(element);
						break;
					case ActivityStatus.ArticleInput:
						ArticleInputOperation(element);
						break;
					case ActivityStatus.TotalQuantityInput:
						TotalQuantityInputOperation(element);
						break;
					case ActivityStatus.QuantityInput:
						QuantityInputOperation(element);
						break;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
			finally
			{
				isActivityStatusUpdate = false;
			}
		}

		/// <summary>
		/// ActivityStatus毎の画面操作(ロケーション入力時)
		/// </summary>
		private void LocationInputOperation(string element)
		{
			try
			{
				// Confirm and skip events go ahead only when isEnabledNextEvent(false) returns
				// true, which keeps a repeated Enter or scan from running the step twice.
				if(element == EL_INPUT_COMP || element == EL_SKIP)
				{
					if(!isEnabledNextEvent(false))
					{
						return;
					}
				}

				switch(element)
				{	
					case EL_TEXT_CHANGE:
						if(!DeviceHasScanner)
						{
							LocationScanButton.Visibility = getVisibility(LocationEdit.Text == "", false);
						}
						break;
					// Each input path runs LocationInputProcess and then moves to article input.
					// If processing throws, the catch below shows the error and the stage stays on
					// location.
					case EL_INPUT_SCAN:
						LocationInputProcess(scanData, barcordType);
						ArticleInputActivation();
						break;
					case EL_INPUT_COMP:
						LocationInputProcess(LocationEdit.Text, "");
						ArticleInputActivation();

						break;
					case EL_ASSIST:
						// Uses the standard location of the article currently in resultDetail.
						LocationInputProcess(resultDetail.Article.StandardLocation.Code.CodeValue, "");
						ArticleInputActivation();
						break;
					case EL_SKIP:
						// Under ContinuedEntry the default location is reused. Otherwise an empty
						// location is processed.
						if(helper.SystemSettings.HT_LocationDefault == HT_LocationDefault.ContinuedEntry)
						{
							LocationEdit.Text = locationCodeDefault;
						}
						else
						{
							LocationEdit.Text = "";
						}

						LocationInputProcess(LocationEdit.Text, "");
						ArticleInputActivation();
						break;
					case EL_BACK:
						// With rows on the slip, Back hands LocationInputActivation to
						// ShowWarningDispose instead of leaving. With no rows it finishes the
						// screen.
						LocationEdit.Text = "";
						if(count > 0)
						{
							ShowWarningDispose(LocationInputActivation);
						}
						else
						{
							Finish();
						}
						break;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// ActivityStatus毎の画面操作(商品入力時)
		/// </summary>
		private void ArticleInputOperation(string element)
		{
			try
			{
				if(element == EL_INPUT_COMP || element == EL_SKIP || element == EL_REGIST)
				{
					if(!isEnabledNextEvent(false))
					{
						return;
					}
				}

				switch(element)
				{
					case EL_TEXT_CHANGE:
						if(!DeviceHasScanner)
						{
							ArticleScanButton.Visibility = getVisibility(ArticleEdit.Text == "", false);
						}
						break;
					case EL_INPUT_SCAN:
						ArticleInputProcess(scanData, barcordType);
						break;
					case EL_INPUT_COMP:
						ArticleInputProcess(ArticleEdit.Text, "");
						break;
					case EL_INPUT_CHANGE:
						// Moves to the next input mode allowed by the DisplayArticleCode setting.
						// Barcode mode uses a plain text keyboard, and the other modes use the
						// visible-password text variant.
						articleInputMode = CommonFunc.NextInputMode(articleInputMode.ToMaui(), helper.SystemSettings.DisplayArticleCode, false).ToXamarin();
						DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit);

						if(articleInputMode == CommonInfo.InputMode.Barcode)
						{
							ArticleEdit.InputType = Android.Text.InputTypes.ClassText;
						}
						else
						{
							ArticleEdit.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationVisiblePassword;
						}

						ArticleInputActivation();
						break;
					case EL_ASSIST:
						// Opens quantity input for the last committed article without entering a
						// new one. TotalQuantity still holds the amount used by AddDetail.
						Services.DeviceService.Instance.BeepOK();

						if(articleInputMode == CommonInfo.InputMode.Barcode)
						{
							articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? 
								CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleBarcode;
						}

						QuantityInputActivation();
						break;
					case EL_REGIST:
						// 在庫チェック確認、HT作業中リストへ格納した後、作業中リストから、確定処理を行う。
						RegistValidate();
						break;
					case EL_BACK:
						// With locations in use, Back clears the article and returns to location
						// input. Otherwise it asks through ShowWarningDispose when rows exist, or
						// finishes the screen when none do.
						if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
						{
							ArticleDispClear();
							QuantityClear();

							if(articleInputMode == CommonInfo.InputMode.Barcode)
							{
								articleInputMode = helper.SystemSettings.ArticleCodeInputSearch ? 
									CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleBarcode;
							}

							LocationInputActivation();
						}
						else if(count > 0)
						{
							ShowWarningDispose(ArticleInputActivation);
						}
						else
						{
							Finish();
						}

						break;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// ActivityStatus毎の画面操作(数値入力、同時入力数入力時)
		/// </summary>
		private void TotalQuantityInputOperation(string element)
		{
			try
			{
				// EL_ASSIST is gated here too, so opening the keypad cannot be triggered twice in
				// a row.
				if(element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
				{
					if(!isEnabledNextEvent(false))
					{
						return;
					}
				}

				switch(element)
				{	
					case EL_TEXT_CHANGE:
						if(!DeviceHasScanner)
						{
							TotalQuantityScanButton.Visibility = getVisibility(TotalQuantityEdit.Text == "", false);
						}
						break;
					case EL_INPUT_SCAN:
						TotalQuantityInputProcess(scanData, barcordType);
						break;
					case EL_INPUT_COMP:
						TotalQuantityInputProcess(TotalQuantityEdit.Text, "");
						break;
					case EL_ASSIST:
						// The keypad receives the last committed article's packaged quantity, and
						// its result returns through the TotalQuantityInput branch of
						// OnActivityResult.
						Intent intent = new Intent(this, typeof(QuantityInputActivity));
						intent.PutExtra(Intent_PackagedQuantity, articleBefore.PackagedQuantity.ToString());

						StartActivityForResult(intent, (int)RequestCode.TotalQuantityInput);
						OverridePendingTransition(0, 0);
						break;
					case EL_QUANTITY_ADD:
						// Restores the total saved when this stage opened, then switches to
						// quantity input, where the entry is added.
						if(TotalQuantityBefore != 0)
						{
							TotalQuantity = TotalQuantityBefore;
							TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();
						}

						QuantityInputActivation();
						break;
					case EL_BACK:
						// Puts back both snapshots when they are nonzero, then goes to the next
						// input without committing anything.
						if(InputQuantityBefore != 0)
						{
							InputQuantity = InputQuantityBefore;
							QuantityDispLabel.Text = QuantityEdit.Text = InputQuantity.ToString();
						}
						if(TotalQuantityBefore != 0)
						{
							TotalQuantity = TotalQuantityBefore;
							TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();
						}

						NextInputActivation();
						break;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}

		/// <summary>
		/// ActivityStatus毎の画面操作(数量入力時)
		/// </summary>
		private void QuantityInputOperation(string element)
		{
			try
			{
				// Same gating as the total stage: confirm, skip and keypad requests need the gate
				// open.
				if(element == EL_INPUT_COMP || element == EL_SKIP || element == EL_ASSIST)
				{
					if(!isEnabledNextEvent(false))
					{
						return;
					}
				}

				switch(element)
				{	
					case EL_TEXT_CHANGE:
						if(!DeviceHasScanner)
						{
							QuantityScanButton.Visibility = getVisibility(QuantityEdit.Text == "", false);
						}
						break;
					case EL_INPUT_SCAN:
						QuantityInputProcess(scanData, barcordType);
						break;
					case EL_INPUT_COMP:
						QuantityInputProcess(QuantityEdit.Text, "");
						break;
					case EL_ASSIST:					
						Intent intent = new Intent(this, typeof(QuantityInputActivity));
						intent.PutExtra(Intent_PackagedQuantity, articleBefore.PackagedQuantity.ToString());

						StartActivityForResult(intent, (int)RequestCode.QuantityInput);
						OverridePendingTransition(0, 0);
						break;
					case EL_QUANTITY_OVERWRITE:
						TotalQuantityInputActivation();
						break;
					case EL_BACK:
						// A zero snapshot leaves the quantity display empty instead of restoring a
						// value.
						if(InputQuantityBefore != 0)
						{
							InputQuantity = InputQuantityBefore;
							QuantityDispLabel.Text = QuantityEdit.Text = InputQuantity.ToString();
						}
						else
						{
							QuantityDispLabel.Text = QuantityEdit.Text = "";
						}
						if(TotalQuantityBefore != 0)
						{
							TotalQuantity = TotalQuantityBefore;
							TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = TotalQuantity.ToString();
						}

						NextInputActivation();
						break;
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}
		#endregion

		#region PrivatetMethod
		/// <summary>
		/// ロケーション入力画面へ遷移
		/// </summary>
		protected virtual void LocationInputActivation()
		{
			// Entering the location stage drops the default location and the last image URL.
			LocationEdit.Text = "";
			locationCodeDefault = "";
			urlBefore = "";

			activityStatus = ActivityStatus.LocationInput;

			SetFocusAndHydeKeyboard(LocationEdit);
			LocationEdit.SetSelection(LocationEdit.Text.Length);
			EnableControls(activityStatus);
		}


		/// <summary>
		/// 商品入力画面へ遷移
		/// </summary>
		protected virtual void ArticleInputActivation()
		{
			// Clears the article edit, focuses it and restores the two-line name before redrawing
			// the input-mode label.
			ArticleEdit.Text = "";
			activityStatus = ActivityStatus.ArticleInput;
			SetFocusAndHydeKeyboard(ArticleEdit);
			EnableControls(activityStatus);
			ArticleNameLabel.SetMinLines(2);
			ArticleNameLabel.SetMaxLines(2);
			DisplayInputMode(articleInputMode, ArticleInputModeLabel, ArticleEdit); 
		}


		/// <summary>
		/// 明細を確定した後、または数量入力から戻った後の入力へ遷移（次の品目）
		/// </summary>
		protected virtual void NextInputActivation()
		{
			// Default follow-up after a commit or a Back from a quantity stage. Subclasses can
			// route elsewhere.
			ArticleInputActivation();
		}


		/// <summary>
		/// 伝票明細一覧で選んだ明細の数量入力へ遷移
		/// </summary>
		protected virtual void ModifyInputActivation()
		{
			// Opens the stage used to correct a row chosen on the list. Subclasses can replace it.
			QuantityInputActivation();
		}


		/// <summary>
		/// 同時入力数処理画面へ遷移
		/// </summary>
		private void TotalQuantityInputActivation()
		{
			// Snapshots both quantities for Back and 加算, then clears the quantity field and
			// selects all of the total text so typing replaces it.
			InputQuantityBefore = InputQuantity;
			TotalQuantityBefore = TotalQuantity;

			QuantityEdit.Text = "";
			QuantityDispLabel.Text = "";

			activityStatus = ActivityStatus.TotalQuantityInput;

			QuantitySetFocus(TotalQuantityEdit);

			EnableControls(activityStatus);
			TotalQuantityEdit.SetSelection(0, TotalQuantityEdit.Text.Length);
		}


		/// <summary>
		/// 数量処理画面へ遷移
		/// </summary>
		private void QuantityInputActivation()
		{
			// 入力数量保持
			InputQuantityBefore = InputQuantity;
			// 合計入力数量保持
			TotalQuantityBefore = TotalQuantity;

			// The quantity field starts empty, so the next entry is a fresh amount added to
			// TotalQuantity.
			QuantityEdit.Text = "";
			QuantityDispLabel.Text = "";

			activityStatus = ActivityStatus.QuantityInput;

			QuantitySetFocus(QuantityEdit);
			EnableControls(activityStatus);
			QuantityEdit.SetSelection(0, QuantityEdit.Text.Length);
		}
		#endregion



		protected override void AfterScan(string inputData, string barType = "")
		{
			// The *Process methods read scanData and barcordType, so both are stored before the
			// dispatch.
			scanData = inputData;
			barcordType = barType;

			ActivityStatusUpdate(EL_INPUT_SCAN);
		}


		protected override void SaveInstanceState(Bundle savedInstanceState)
		{
			// Saves the current article's key, or the last committed one's, along with the stage
			// as an int and the shown quantities and location. The slip goes into DataStore, not
			// the bundle.
			base.SaveInstanceState(savedInstanceState);
			if(resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
			{
				savedInstanceState.PutString(STATE_ArticleKeycode, resultDetail.Article.Barcode.CodeValue);
			}
			else if(articleBefore != null && articleBefore.Barcode.CodeValue != "")
			{
				savedInstanceState.PutString(STATE_ArticleKeycode, articleBefore.Barcode.CodeValue);
			}
			savedInstanceState.PutInt(STATE_ActivityStatus, (int)activityStatus);

			savedInstanceState.PutString(STATE_LocationDispLabel, LocationDispLabel.Text);
			savedInstanceState.PutString(STATE_StockStatusCode, resultDetail.StockStatus.Code.CodeValue);
			savedInstanceState.PutString(STATE_StockQuantityString, stockQuantityString);
			savedInstanceState.PutString(STATE_TotalQuantity, TotalQuantityDispLabel.Text);
			savedInstanceState.PutString(STATE_Quantity, QuantityDispLabel.Text);
			savedInstanceState.PutInt(STATE_Count, count);
			savedInstanceState.PutString(STATE_LocationCodeDefault, locationCodeDefault);

			if(shipmentResultSlip != null)
			{
				Framework.Application.Instance.DataStore["Q_Slip"] = shipmentResultSlip;
			}
		}

		protected override void LoadInstanceState(Bundle savedInstanceState)
		{
			base.LoadInstanceState(savedInstanceState);

			// Falls back to the current stage when the bundle has no saved stage.
			var _activityStatus = (ActivityStatus)savedInstanceState.GetInt(STATE_ActivityStatus, (int)activityStatus);

			String articleKeycode = savedInstanceState.GetString(STATE_ArticleKeycode, "");

			resultDetail = resultDetail ?? new ResultSlipDetail();
			resultDetail.Location.Code.CodeValue = LocationEdit.Text = savedInstanceState.GetString(STATE_LocationDispLabel, LocationDispLabel.Text);
			resultDetail.StockStatus.Code.CodeValue = savedInstanceState.GetString(STATE_StockStatusCode, "");
			stockQuantityString = savedInstanceState.GetString(STATE_StockQuantityString, stockQuantityString);
			count = savedInstanceState.GetInt(STATE_Count, count);
			locationCodeDefault = savedInstanceState.GetString(STATE_LocationCodeDefault, locationCodeDefault);

			// The slip is taken from DataStore when present, and the counter is recomputed from
			// it.
			if(Framework.Application.Instance.DataStore["Q_Slip"] != null)
			{
				shipmentResultSlip = Framework.Application.Instance.DataStore["Q_Slip"] as ResultSlip;
			}

			count = shipmentResultSlip.Details.Count;
			decimal totalQty = shipmentResultSlip.Details.Sum(x => (decimal)x.Quantity);

			if(count > 0 && int.MaxValue >= totalQty)
			{
				CounterLabel.Text = "合計　" + totalQty.ToString(Quantity.DEFAULT_FORMAT) + "点";
			}
			else
			{
				CounterLabel.Text = "";
			}

			// For every stage except location, the article is reloaded from its saved key and the
			// quantities are parsed back from the saved display texts. Text that does not parse
			// gives 0.
			if(_activityStatus != ActivityStatus.LocationInput)
			{
				SetArticleSelectFix(articleKeycode);

				if(resultDetail.Article != null && resultDetail.Article.Barcode.CodeValue != "")
				{
					DispArticle();

					string imageUrl = CommonFunc.GetArticleImageURL(resultDetail.Article);
					if(helper.SystemSettings.SearchConditionShowPicture && imageUrl != "")
					{
						ArticleNameLabel.SetMinLines(4);
						ArticleNameLabel.SetMaxLines(4);

						ArticleImage.Visibility = ViewStates.Visible;
						SetArticleImage(ArticleImage, imageUrl);
					}
					else
					{
						ArticleImage.Visibility = ViewStates.Gone;
						ArticleImage.SetImageDrawable(null);

						SetArticleName();
					}

					if(helper.SystemSettings.HT_AttentionMessageCommonEnabled && resultDetail.Article.AttentionMessageCommon != "")
					{
						AttentionMessageCommonTextView.Text = resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
						AttentionMessageCommonTextView.Visibility = ViewStates.Visible;
					}
					if(AttentionMessage(resultDetail.Article) != "")
					{
						AttentionMessageShipmentTextView.Text = AttentionMessage(resultDetail.Article).Replace("[CRLF]", Environment.NewLine);
						AttentionMessageShipmentTextView.Visibility = ViewStates.Visible;
					}

					urlBefore = imageUrl;
				}
				TotalQuantityDispLabel.Text = TotalQuantityEdit.Text = savedInstanceState.GetString(STATE_TotalQuantity, TotalQuantityDispLabel.Text);
				QuantityDispLabel.Text = QuantityEdit.Text = savedInstanceState.GetString(STATE_Quantity, QuantityDispLabel.Text);

				decimal _TotalQuantity;
				decimal.TryParse(TotalQuantityDispLabel.Text, out _TotalQuantity);

				TotalQuantity = (Quantity)_TotalQuantity;

				decimal _InputQuantity;
				decimal.TryParse(QuantityDispLabel.Text, out _InputQuantity);

				InputQuantity = (Quantity)_InputQuantity;
			}

			// Re-entering the saved stage also retakes the Before snapshots from the restored
			// quantities.
			switch(_activityStatus)
			{
				case ActivityStatus.LocationInput:
					LocationInputActivation();
					break;
				case ActivityStatus.ArticleInput:
					ArticleInputActivation();
					break;
				case ActivityStatus.TotalQuantityInput:
					TotalQuantityInputActivation();
					break;
				case ActivityStatus.QuantityInput:
					QuantityInputActivation();
					break;
			}
		}

		/// <summary>
		/// Exceptionを処理を統一的にするため追加
		/// </summary>
		/// <param name="ex"></param>
		/// <param name="closePage"></param>
		protected override void ExceptionHandling(Exception ex, bool closePage = false)
		{
			// When GetErrorMessage does not handle the exception, the inner exception's message
			// (or the outer one's) is put in front of errMessage. Messages that map to an ErrInfo
			// code are replaced by that code's text.
			String title = "エラー";
			String errMessage = "";

			if(!GetErrorMessage(ex, ref title, ref errMessage))
			{
				//Web(WCF)からの例外のとき
				errMessage = ((ex.InnerException == null) ? ex.Message : ex.InnerException.Message) + errMessage;
			}

			// エラーコードの割り当てがされていたら、エラーコードの内容とおり表示する
			ErrInfo errInfo = new ErrInfo();
			ErrInfo.ErrCode errCode = ErrInfo.Code(errMessage);

			if(errCode != ErrInfo.ErrCode.None)
			{
				errMessage = errInfo.Message(errCode);
			}

			// After the dialog, a duplicate-login or remote-logout message finishes this screen
			// and opens LogoutActivity. Otherwise closePage decides whether the screen finishes.
			ShowErrorMessage(title, errMessage, () =>
			{
				// 重複ログインもしくは他の端末からログアウトされた場合はログアウト画面に戻る
				if(errMessage.Contains("複数同時にログインすることはできません。") || 
					errMessage.Contains("他の端末からログアウトされた可能性があります。"))
				{
					Finish();
					Intent intent = new Intent(this, typeof(Login.LogoutActivity));
					StartActivity(intent);
				}
				else if(closePage)
				{
					Finish();
				}
			});
		}

		/// <summary>
		/// 空の伝票（初回の明細で GetInitialSlip の伝票に替わる）
		/// </summary>
		protected virtual ResultSlip NewSlip()
		{
			// Empty slip used until AddDetail's first row swaps in GetInitialSlip.
			return new ShipmentResultSlip();
		}

		/// <summary>
		/// 伝票を実績に登録する
		/// </summary>
		protected virtual void ResultAdd()
		{
			// Sends the slip as a ShipmentResultSlip. Subclasses that build another slip type
			// override this.
			ZSAPIAccess.Shipment_ResultAdd(helper.LoginStatus, (ShipmentResultSlip)shipmentResultSlip);
		}

		/// <summary>
		/// 明細の初期の在庫状態
		/// </summary>
		protected virtual string InitialStockStatusCode => "00";

		/// <summary>
		/// 伝票明細一覧の表示モード
		/// </summary>
		protected virtual InputSlipListActivity.Mode SlipListMode => InputSlipListActivity.Mode.ShipmentResult;

		/// <summary>
		/// 品目の注意喚起メッセージ（出荷）。表示しない設定では空
		/// </summary>
		protected virtual string AttentionMessage(Article article)
		{
			// Empty when shipment attention messages are turned off, so callers compare the result
			// with "".
			return helper.SystemSettings.HT_AttentionMessageShipmentEnabled ? article.AttentionMessageShipment : "";
		}

		/// <summary>
		/// 登録処理
		/// </summary>
		protected override void RegistHT()
		{
			// ResultAdd runs first. If it throws, the catch shows the error and nothing is
			// cleared, so the slip stays on screen and can be registered again.
			try
			{
				ResultAdd();

				ArticleDispClear();
				QuantityClear();
				LocationDispLabel.Text = "";
				LocationEdit.Text = "";

				MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_Slip"] = null;
				MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_SlipDetail"] = null;
				MelleLix.ZaikoSuite.Framework.Application.Instance.DataStore["Q_MessageList"] = null;

				isEnabledNextEvent(true);
				Services.DeviceService.Instance.BeepRegist();

				// With onlyDetailInput the screen resets the slip, detail, counters and input mode
				// and restarts at the first stage. Otherwise it finishes.
				if(onlyDetailInput)
				{
					shipmentResultSlip = NewSlip();
					resultDetail = new ResultSlipDetail();
					locationCodeDefault = "";
					count = 0;
					CounterLabel.Text = "";
					articleBefore = null;

					articleInputMode = helper.SystemSettings.ArticleCodeInputSearch 
						? CommonInfo.InputMode.ArticleCode : CommonInfo.InputMode.ArticleBarcode;

					if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
					{
						LocationInputActivation();
					}
					else
					{
						ArticleInputActivation();
					}
				}
				else
				{
					Finish();
				}
			}
			catch(Exception ex)
			{
				ExceptionHandling(ex);
			}
		}

		#region キーイベント
		/// <summary>
		/// キーイベント処理
		/// </summary>
		public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
		{
			// F1–F4 click the matching footer button only when it is visible, and the key is
			// consumed either way. Other keys go to the base handler.
			switch(keyCode)
			{
				case Keycode.F1:	// 戻る
					if(BackImageView.Visibility == ViewStates.Visible)
					{
						BackImageView.PerformClick();
					}
					return true;

				case Keycode.F2:	// 入力切替
					if(SwitchImageView.Visibility == ViewStates.Visible)
					{
						SwitchImageView.PerformClick();
					}
					return true;

				case Keycode.F3:	// 標準ロケ
					if(StdLocationImageView.Visibility == ViewStates.Visible)
					{
						StdLocationImageView.PerformClick();
					}
					return true;

				case Keycode.F4:	// スキップ
					if(SkipImageView.Visibility == ViewStates.Visible)
					{
						SkipImageView.PerformClick();
					}
					return true;
			}
			return base.OnKeyDown(keyCode, e);
		}
		#endregion

		#region 画面表示処理
		/// <summary>
		/// ラベル等の表示項目に汎用ＭＳＧマスタの名称を反映する
		/// </summary>
		private void DispLabel()
		{
			// The article title comes from the item-name table. The location rows are hidden when
			// locations are not used.
			ArticleTitleLabel.Text = ItemName.Instance[Items.ArticleCode];

			// 標準ロケ管理を行わない時ロケーションを非表示
			if(!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
			{
				LocationTitleSpaceLabel.Visibility =
				LocationTitleLabel.Visibility = 
				LocationDispLabel.Visibility =
				LocationEdit.Visibility =
				LocationScanButton.Visibility = ViewStates.Gone;				
			}
		}

		/// <summary>
		/// フォームの品目表示
		/// </summary>
		private void DispArticle()
		{
			// ArticleCodeInputSearch swaps which label shows the code from GetArticleCode and
			// which shows the barcode value.
			if(helper.SystemSettings.ArticleCodeInputSearch)
			{
				ArticleBarcodeLabel.Text = GetArticleCode();
				ArticleCodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
			}
			else
			{
				ArticleBarcodeLabel.Text = resultDetail.Article.Barcode.CodeValue;
				ArticleCodeLabel.Text = GetArticleCode();
			}
			ArticleUnitLabel.Text = resultDetail.Article.Unit;
		}


		/// <summary>
		/// 品目情報のクリア
		/// </summary>
		protected void ArticleDispClear()
		{
			// Clears the article, image, attention messages and ArticleInputITFJANbowlData. The
			// barcode and code labels get a full-width space instead of an empty string.
			urlBefore = "";

			resultDetail.Article = null;
			ArticleEdit.Text = "";

			ArticleBarcodeLabel.Text = "　";
			ArticleCodeLabel.Text = "　";
			ArticleNameLabel.Text = "";
			ArticleUnitLabel.Text = "";

			ArticleImage.Visibility = ViewStates.Gone;
			ArticleImage.SetImageDrawable(null);

			stockQuantityString = "";
			ArticleInputITFJANbowlData = "";

			isArticleInputWorking = false;

			AttentionMessageCommonTextView.Visibility = ViewStates.Gone;
			AttentionMessageShipmentTextView.Visibility = ViewStates.Gone;
		}


		/// <summary>
		/// 数量情報のクリア
		/// </summary>
		protected void QuantityClear()
		{
			// Resets both quantities and both snapshots, so a later Back has nothing to restore.
			InputQuantity = 0;
			TotalQuantity = 0;
			InputQuantityBefore = 0;
			TotalQuantityBefore = 0;

			QuantityEdit.Text = "";
			QuantityDispLabel.Text = "";

			TotalQuantityEdit.Text = "";
			TotalQuantityDispLabel.Text = "";
		}


		/// <summary>
		/// ボタン等の表示制御
		/// </summary>
		private void EnableControls(ActivityStatus status)
		{
			// Copies each edit into its display label. Quantity text is rewritten through
			// Quantity, so text that does not parse shows as 0.
			ArticleDispLabel.Text = ArticleEdit.Text;
			LocationDispLabel.Text = LocationEdit.Text;

			if(!String.IsNullOrEmpty(TotalQuantityEdit.Text))
			{
				decimal d;
				decimal.TryParse(TotalQuantityEdit.Text, out d);
				Quantity qty = (Quantity)d;

				TotalQuantityDispLabel.Text = qty.ToString();
			}
			else
			{
				TotalQuantityDispLabel.Text = TotalQuantityEdit.Text;
			}

			if(!String.IsNullOrEmpty(QuantityEdit.Text))
			{
				decimal d;
				decimal.TryParse(QuantityEdit.Text, out d);
				Quantity qty = (Quantity)d;

				QuantityDispLabel.Text = qty.ToString();
			}
			else
			{
				QuantityDispLabel.Text = QuantityEdit.Text;
			}

			// Scan buttons are shown only on devices without a scanner, and only for the active
			// stage.
			if(DeviceHasScanner)
			{
				ArticleScanButton.Visibility = ViewStates.Gone;
				LocationScanButton.Visibility = ViewStates.Gone;
				TotalQuantityScanButton.Visibility = ViewStates.Gone;
				QuantityScanButton.Visibility = ViewStates.Gone;
			}
			else
			{
				ArticleScanButton.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
				LocationScanButton.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
				TotalQuantityScanButton.Visibility = getVisibility(status == ActivityStatus.TotalQuantityInput, false);
				QuantityScanButton.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);
			}

			// The article code label is shown when the setting is on. With
			// ArticleInputITFJANbowlData set it is shown off the article stage, or while an entry
			// is in progress. Otherwise it is hidden.
			if(helper.SystemSettings.DisplayArticleCode)
			{
				ArticleCodeLabel.Visibility = ViewStates.Visible;
			}
			else if(ArticleInputITFJANbowlData != "")
			{
				ArticleCodeLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput || isArticleInputWorking, false);
			}
			else
			{
				ArticleCodeLabel.Visibility = ViewStates.Gone;
			}

			if(status == ActivityStatus.LocationInput)
			{
				ArticleInputModeLabel.Visibility = ViewStates.Invisible;
			}
			else
			{
				ArticleInputModeLabel.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
			}

			CounterImage.Visibility = getVisibility(shipmentResultSlip.Details.Count > 0, false);

			// With onlyDetailInput, the first stage (location, or article when locations are not
			// used) labels Back as メニュー.
			if(onlyDetailInput)
			{
				if((CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && status == ActivityStatus.LocationInput) ||
					(!CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings) && status == ActivityStatus.ArticleInput))
				{
					BackTextView.Text = "メニュー";
				}
				else
				{
					BackTextView.Text = "戻る";
				}
			}
			else
			{
				BackTextView.Text = "戻る";
			}

			if(status == ActivityStatus.ArticleInput)
			{
				SkipTextView.Text = "登録";
				SkipImageView.SetImageResource(Resource.Drawable.regist);
			}
			else
			{
				SkipTextView.Text = "SKIP";
				SkipImageView.SetImageResource(Resource.Drawable.skip);
			}

			SwitchTextView.Text = "入力切替";
			SwitchImageView.SetImageResource(Resource.Drawable.input_mode_switch);

			SwitchImageView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);
			SwitchTextView.Visibility = getVisibility(status == ActivityStatus.ArticleInput, true);

			// Both quantity stages turn the switch button into 補助 (keypad) and use the highlighted
			// backgrounds.
			if(status == ActivityStatus.TotalQuantityInput || status == ActivityStatus.QuantityInput)
			{
				SwitchTextView.Text = "補助";
				SwitchImageView.SetImageResource(Resource.Drawable.auxiliary_input);
				SwitchImageView.Visibility = ViewStates.Visible;
				SwitchTextView.Visibility = ViewStates.Visible;

				ScoreRelativeLayout.Background = GetDrawable(Resource.Color.bg_shipment_choice);
				GridLayout1.Background         = GetDrawable(Resource.Color.bg_shipment_choice);
				GridLayout2.Background         = GetDrawable(Resource.Color.bg_shipment_choice);
				ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.bg_shipment_choice);

				LocationDispLabel.Background = GetDrawable(Resource.Drawable.content_3_0);
				ArticleDispLabel.Background  = GetDrawable(Resource.Drawable.content_3_0);
			}
			else
			{
				ScoreRelativeLayout.Background = GetDrawable(Resource.Color.bg_shipment);
				GridLayout1.Background         = GetDrawable(Resource.Color.bg_shipment);
				GridLayout2.Background         = GetDrawable(Resource.Color.bg_shipment);
				ArticleInfoRelativeLayout.Background = GetDrawable(Resource.Color.bg_shipment);

				LocationDispLabel.Background = GetDrawable(Resource.Drawable.content_3);
				ArticleDispLabel.Background  = GetDrawable(Resource.Drawable.content_3);
			}

			// The middle button appears only once TotalQuantity is positive, with a label that
			// depends on the stage. Example: TotalQuantity 0 on the article stage hides 数量入力.
			if(TotalQuantity > 0)
			{
				StdLocationImageView.Visibility = ViewStates.Visible;
				StdLocationTextView.Visibility = ViewStates.Visible;

				if(status == ActivityStatus.ArticleInput)
				{
					StdLocationTextView.Text = "数量入力";
					StdLocationImageView.SetImageResource(Resource.Drawable.default_input);
				}
				else if(status == ActivityStatus.TotalQuantityInput)
				{
					StdLocationTextView.Text = "加算";
					StdLocationImageView.SetImageResource(Resource.Drawable.default_input);
				}
				else if(status == ActivityStatus.QuantityInput)
				{
					StdLocationTextView.Text = "上書";
					StdLocationImageView.SetImageResource(Resource.Drawable.overwrite_input);
				}
			}
			else
			{
				StdLocationImageView.Visibility = StdLocationTextView.Visibility = getVisibility(false, true);
			}

			// && binds tighter than ||: the button shows on the article stage when rows exist, and
			// always on the location stage.
			if(status == ActivityStatus.ArticleInput && count > 0 || status == ActivityStatus.LocationInput)
			{
				SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(true, true);
			}
			else
			{
				SkipImageView.Visibility = SkipTextView.Visibility = getVisibility(false, true);
			}

			// On each row the edit is visible on its own stage and the display label on every
			// other stage.
			ArticleEdit.Visibility = getVisibility(status == ActivityStatus.ArticleInput, false);
			ArticleDispLabel.Visibility = getVisibility(status != ActivityStatus.ArticleInput, false);

			if(CommonFunc.UseLocation(helper.LoginStatus.Warehouse, helper.SystemSettings))
			{
				LocationEdit.Visibility = getVisibility(status == ActivityStatus.LocationInput, false);
				LocationDispLabel.Visibility = getVisibility(status != ActivityStatus.LocationInput, false);
			}

			TotalQuantityEdit.Visibility = getVisibility(status == ActivityStatus.TotalQuantityInput, false);
			TotalQuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.TotalQuantityInput, false);

			QuantityEdit.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);
			QuantityDispLabel.Visibility = getVisibility(status != ActivityStatus.QuantityInput, false);

			InfoDispLabel.Visibility = getVisibility(status == ActivityStatus.QuantityInput, false);

		}

		/// <summary>
		/// スキャナ動作時に、どの項目をキーにスキャンするかを指定するメソッド
		/// </summary>
		/// <returns>キーにする項目の値</returns>
		protected override int getScannerTargetItem()
		{
			// Tells the scanner code which item the current stage expects. Barcode mode maps to
			// BarCode, ArticleCode mode to Items.Article, and any other article mode to
			// Items.ArticleCode. Both quantity stages map to Quantity, and an unmatched stage
			// returns 0.
			int returnValue = 0;

			switch(activityStatus)
			{
				case ActivityStatus.ArticleInput:
					if(articleInputMode == CommonInfo.InputMode.Barcode)
					{
						returnValue = (int)Framework.Definition.Items.BarCode;
						break;
					}
					else if(articleInputMode == CommonInfo.InputMode.ArticleCode)
					{
						returnValue = (int)Framework.Definition.Items.Article;
						break;
					}
					else
					{
						returnValue = (int)Framework.Definition.Items.ArticleCode;
						break;
					}
				case ActivityStatus.LocationInput:
					returnValue = (int)Framework.Definition.Items.Location;
					break;
				case ActivityStatus.TotalQuantityInput:
				case ActivityStatus.QuantityInput:
					returnValue = (int)Framework.Definition.Items.Quantity;
					break;
			}

			return returnValue;
		}
		#endregion
	}
}
