using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Views.InputHelp;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment;

public partial class ShipmentInspectionPage2 : global::Microsoft.Maui.Controls.ContentPage, global::MelleLix.ZaikoSuite.Maui.UIControls.IBasePage, global::MelleLix.ZaikoSuite.Maui.UIControls.IArticleInputPage {
	public bool TransitionKeyCodeInputForInspection() {
  var result = false;
  // Key-code selection applies only when the scan was not a QR or GS1 code, or when no article
  // code was resolved from it.
  if (!CommonFunc.IsQRorGS1Input(vcHelper.ArticleBarType) || string.IsNullOrEmpty(vcHelper.resultDetail.Article.Barcode.CodeValue)) {
    // The picker opens when more than one article matched, or when a name search found exactly
    // one, so the user still confirms a name match.
    if (vcHelper.ArticleSearchCount > 1 || (vcHelper.articleInputMode == InputMode.ArticleName && vcHelper.ArticleSearchCount == 1)) {
     MainThread.BeginInvokeOnMainThread(async () =>
     {
        var inputHelper = new ArticleSelectPage();
        await this.Navigation.PushAsync(inputHelper, false);
        // The handler is attached after the push. It reads the selection when the picker closes
        // and does nothing if the close came from auto logout.
        inputHelper.Disappearing += (object? sender, EventArgs e) => {
          if (AutoLogoutManager.IsAutoLogOut) return;
          var article = inputHelper.SelectedArticle;
          if (article != null) {
            vcHelper.resultDetail.Article = ZSAPIAccess.Article_Select(vmodel.LoginStatus, article.Barcode, vmodel.SystemSettings);
            try {
              CommonFunc.CheckInputArticle(vmodel.LoginStatus, vcHelper.resultDetail.Article, ((Slip)indicationSlip).SlipNo, targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, delegate {
                // An ITF or JAN bowl scan sets the packaged quantity from whichever of the three
                // article codes matches the scanned data. The first match wins.
                if (vmodel.SystemSettings.DisplayITF && vcHelper.ArticleBarType is 64 or 16384 or 8192) {
                  if (vcHelper.resultDetail.Article.ITFCode1 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                  } else if (vcHelper.resultDetail.Article.ITFCode2 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                  } else if (vcHelper.resultDetail.Article.ITFCode3 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                  }
                } else if (vmodel.SystemSettings.DisplayJANbowl && vcHelper.ArticleBarType is 32 or 16 or 4 or 8) {
                  if (vcHelper.resultDetail.Article.JANbowlCode1 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                  } else if (vcHelper.resultDetail.Article.JANbowlCode2 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                  } else if (vcHelper.resultDetail.Article.JANbowlCode3 == vcHelper.ArticleInputITFJANbowlData) {
                    vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                  } else {
                    // When no JAN bowl code matches, the stored scan data is cleared so later
                    // quantity logic treats this as a plain article input.
                    vcHelper.ArticleInputITFJANbowlData = "";
                  }
                }

                  vcHelper.scanData = article.Barcode.CodeValue;
                  PageStatusUpdate("EL_Article_Select");
                }, containsLocationSpecified, LocationDisplayLabel.Text);
            } catch (Exception ex) {
              // Errors from the selection callback are reported on the main thread. The article
              // entry is reset, and the target detail is released unless an inspection is in
              // progress.
              Task.Run(() => {
                MainThread.BeginInvokeOnMainThread(() => {
                  ArticleEntry.Text = "";
                  if (!isInspectionWorking) targetIndicationDetailNo = 0;
                  ExceptionHandling(ex, false, delegate {
                    ArticleInputActivation();
                  });
                });
              });
            }
          }
        };
      });
      // The return value only says the picker was scheduled. The selection result arrives later
      // through the Disappearing handler.
      result = true;
    };
  };
  return result;
}

    void AfterArticleInputProcess()
    {
      if (vcHelper.resultDetail.Article != null && vcHelper.resultDetail.Article.Barcode.CodeValue != "")
      {
        var articleImageURL = CommonFunc.GetArticleImageURL(vcHelper.resultDetail.Article);
        if (vmodel.SystemSettings.SearchConditionShowPicture && articleImageURL != "")
        {
          ArticleNameLabel.MaxLines = 4;
          ArticleBorder.IsVisible = true;
          ArticleImage.IsVisible = true;
          ArticleImage.Source = articleImageURL;
        }
        else
        {
          ArticleBorder.IsVisible = false;
          ArticleImage.IsVisible = false;
          ArticleImage.Source = null;
        };

        if(vmodel.SystemSettings.ArticleCodeInputSearch)
        {
          ArticleDisplayLabel.Text = ArticleBarcodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
          ArticleCodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
        }
        else
        {
          ArticleDisplayLabel.Text = ArticleBarcodeLabel.Text = vcHelper.resultDetail.Article.Barcode.CodeValue;
          ArticleCodeLabel.Text = vcHelper.GetArticleCode() != "" ? vcHelper.GetArticleCode() : " ";
        }

        ArticleNameLabel.Text = vcHelper.resultDetail.Article.ShortNameOrCombinedName;

        if(vmodel.SystemSettings.HT_AttentionMessageCommonEnabled && vcHelper.resultDetail.Article.AttentionMessageCommon != "")
        {
          AttentionMessageCommonLabel.Text = vcHelper.resultDetail.Article.AttentionMessageCommon.Replace("[CRLF]", Environment.NewLine);
          AttentionMessageCommonLabel.IsVisible = true;
        }
        if (vmodel.SystemSettings.HT_AttentionMessageShipmentEnabled && vcHelper.resultDetail.Article.AttentionMessageShipment != "")
        {
          AttentionMessageShipmentLabel.Text = vcHelper.resultDetail.Article.AttentionMessageShipment.Replace("[CRLF]", Environment.NewLine);
          AttentionMessageShipmentLabel.IsVisible = true;
        }

        ArticleUnitLabel.Text = vcHelper.resultDetail.Article.Unit;

        // A quantity from a label barcode or a packaging code is kept if it is non-zero. Otherwise
        // each scan starts at one.
        if ((CommonFunc.IsLabelQuantityBarcodeType(vcHelper.ArticleBarType) || vcHelper.ArticleInputITFJANbowlData != "")
          && vcHelper.resultDetail.Quantity != 0)
        {
          InputQuantity = vcHelper.resultDetail.Quantity;
        }
        else
        {
          InputQuantity = 1;
        };

        // Only the first detail is kept, as a clone, so later steps work on a single row for this
        // scan.
        var scan = detailList[0].Clone() as ShipmentIndicationSlipDetail;
        detailList.Clear();
        detailList.Add(scan);
        Detailfixed(detailList.Count);

        QuantityEntry.Text = InputQuantity.ToString();   //入数更新
        // This marks that the quantity came from the scan and not from manual entry before the
        // excess check runs.
        isAfterQuantityInput = false;
        CheckQuantity();

        // Name search is a one-shot mode. After an article is found, input returns to code or
        // key-in mode, depending on the settings.
        if (vcHelper.articleInputMode == InputMode.ArticleName)
        {
          vcHelper.articleInputMode = vmodel.SystemSettings.ArticleCodeInputSearch ? InputMode.ArticleCode : InputMode.KeyIn;
        };
        vcHelper.DisplayInputMode(vcHelper.articleInputMode, ArticleInputModeLabel, ArticleEntry);
      }
    }

    public void SetQrGs1Data(CommonFunc.QrGs1Data qrGs1Data, InputMode inputMode, bool checkLot, Action<bool> afterSetData)
    {
      try
      {
        List<Article> articleList = new List<Article>();

        // #1623 GS1-128自動更新入力時の処理変更
        if (isInspectionWorking)
        {
          //使い回す前に事前チェック
          if (CommonFunc.CheckArticleInspectionWorking(qrGs1Data.barcode, inputMode, vcHelper.resultDetail.Article))
          {
            if (inputMode == InputMode.KeyIn)
              vcHelper.resultDetail.Article.Barcode.CodeValue = qrGs1Data.barcode;

            // A clone is added so later edits to the list entry do not change the article in the
            // result detail.
            articleList.Add(vcHelper.resultDetail.Article.Clone() as Article);
          }
          else
          {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
          }
        }
        else
        {
          articleList = CommonFunc.GetArticle(vmodel.LoginStatus, qrGs1Data.barcode, inputMode, vmodel.SystemSettings);
        }
        vcHelper.ArticleSearchList = articleList;

        if (articleList.Count == 0)
        {
          vcHelper.resultDetail.Article = new Article();
          throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        else if (articleList.Count == 1)
        {
          CommonFunc.CheckInputArticle(vmodel.LoginStatus, articleList[0], indicationSlip.SlipNo, targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, delegate
          {
            vcHelper.resultDetail.Article = articleList[0];

            decimal quantity;
            // A missing or unparsable quantity becomes zero, which later falls back to a quantity
            // of one.
            if (!decimal.TryParse(qrGs1Data.quantity, out quantity))
            {
              quantity = 0;
            };
            vcHelper.DecimalCheck(quantity);
            vcHelper.resultDetail.Quantity = quantity;

            //バーコードの種類ごと
            if (inputMode == InputMode.GS1)
            {
              if (vcHelper.resultDetail.Article.ITFCode1 == qrGs1Data.barcode)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
              }
              else if (vcHelper.resultDetail.Article.ITFCode2 == qrGs1Data.barcode)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
              }
              else if (vcHelper.resultDetail.Article.ITFCode3 == qrGs1Data.barcode)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
              }
            }
          }, containsLocationSpecified, LocationDisplayLabel.Text);
          // Both lot fields are reset after a single match, so lot data from a previous scan never
          // carries over.
          vcHelper.resultDetail.Lot = "";
          vcHelper.resultDetail.Lot2 = "";

          if (inputMode == InputMode.GS1)
          {
            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
          }
          else
          {
            vcHelper.ArticleInputITFJANbowlData = "";
          }

          afterSetData.Invoke(true);
        }
        else
        {
          // With several matches, no article is chosen here. The quantity and scan data are kept
          // for the selection step.
          vcHelper.resultDetail.Article = new Article();

          decimal quantity;
          if (!decimal.TryParse(qrGs1Data.quantity, out quantity))
          {
            quantity = 0;
          };
          vcHelper.DecimalCheck(quantity);
          vcHelper.resultDetail.Quantity = quantity;

          if (inputMode == InputMode.GS1)
          {
            vcHelper.ArticleInputITFJANbowlData = qrGs1Data.barcode;
          }
          else
          {
            vcHelper.ArticleInputITFJANbowlData = "";
          }

          afterSetData.Invoke(true);
        };
      }
      catch (Exception)
      {
        throw;
      };
    }

    public void ArticleKeyCodeInputProcessSub(string inputData, InputMode inputMode)
    {
      int maxLength = 32;
      // The length limit depends on the mode: 32 by default, 50 for article and JAN bowl codes,
      // and the article name limit for name search.
      if (inputMode == InputMode.ArticleCode) maxLength = 50;
      else if (inputMode == InputMode.ArticleName) maxLength = Article.MAX_LENGTH_NAME1;
      //#1461 ITF対象寄り可
      else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode) maxLength = 50;


      if (inputData.Length > maxLength)
      {
        throw new Exception(ErrInfo.ErrCode.BARCODE_LENGTH_OVER.ToString());
      }
      else
      {
        var articleList = new List<Article>();

        // #1623 GS1-128自動更新入力時の処理変更
        if (isInspectionWorking)
        {
          //使い回す前に事前チェック
          if (CommonFunc.CheckArticleInspectionWorking(inputData, inputMode, vcHelper.resultDetail.Article))
          {
            if (inputMode == InputMode.KeyIn)
              vcHelper.resultDetail.Article.Barcode.CodeValue = inputData;

            articleList.Add(vcHelper.resultDetail.Article.Clone() as Article);
          }
          else
          {
            throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE2.ToString());
          }
        }
        else
        {
          articleList = CommonFunc.GetArticle(vmodel.LoginStatus, inputData, inputMode, vmodel.SystemSettings);
        }

        vcHelper.ArticleSearchList = articleList;

        if (articleList.Count == 0)
        {
          throw new Exception(ErrInfo.ErrCode.UNMATCH_ARTICLE.ToString());
        }
        //#1461 ITF対象寄り可
        if (inputMode == InputMode.ITF || inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
        {
          vcHelper.ArticleInputITFJANbowlData = inputData;
        }
        else
        {
          vcHelper.ArticleInputITFJANbowlData = "";
        }

          if (articleList.Count == 1)
        {
          CommonFunc.CheckInputArticle(vmodel.LoginStatus, articleList[0], indicationSlip.SlipNo, targetIndicationDetailNo > 0 ? targetIndicationDetail : null, ref detailList, delegate
          {
            vcHelper.resultDetail.Article = articleList[0];

            // ITF and JAN bowl inputs also set the quantity to the package size, so one scan
            // counts as a whole package.
            if (inputMode == InputMode.ITF)
            {
              if (vcHelper.resultDetail.Article.ITFCode1 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity1;
                  }
              else if (vcHelper.resultDetail.Article.ITFCode2 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity2;
              }
              else if (vcHelper.resultDetail.Article.ITFCode3 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.ITFPackagedQuantity3;
              }
            }
            else if (inputMode == InputMode.JANbowl_KeyCode || inputMode == InputMode.JANbowl_ArticleCode)
            {
              if (vcHelper.resultDetail.Article.JANbowlCode1 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity1;
              }
              else if (vcHelper.resultDetail.Article.JANbowlCode2 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity2;
              }
              else if (vcHelper.resultDetail.Article.JANbowlCode3 == inputData)
              {
                vcHelper.resultDetail.Article.PackagedQuantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
                vcHelper.resultDetail.Quantity = vcHelper.resultDetail.Article.JANbowlPackagedQuantity3;
              }
              else
              {
                vcHelper.ArticleInputITFJANbowlData = "";
              }
            }
          }, containsLocationSpecified, LocationDisplayLabel.Text);
        }
      }
    }

    void QuantityInputProcess(string inputData, string barType)
    {
      try
      {
        if (string.IsNullOrEmpty(inputData))
        {
          vmodel.BeepNG();
        }
        else
        {
          Quantity inQty = 0;
          vcHelper.QuantityInput(inputData, barType, (quantity) =>
          {
            QuantityEntry.Text = quantity.ToString();
            inQty = vcHelper.resultDetail.Quantity = quantity;
          });
          // This check runs after the quantity is parsed and shown, so an already completed detail
          // is reported even though a valid number was entered.
          if (targetIndicationDetail.UndoneRealQuantity <= 0)
          {
            throw new Exception(ErrInfo.ErrCode.NO_SHIPMENT_INDICATION_SLIP_DETAIL_ALREADY.ToString());
          };

          // A zero quantity only beeps and leaves the state unchanged.
          if (inQty == 0)
          {
            vmodel.BeepNG();
          }
          else
          {
            // The OK beep is skipped for scanned input, which presumably already beeped when it
            // was scanned.
            if (!vcHelper.scanned)
              vmodel.BeepOK();
            InputQuantity = inQty;
            QuantityEntry.HideSoftInputAsync(CancellationToken.None);
            // Set before the check so the quantity is treated as entered by hand.
            isAfterQuantityInput = true;
            CheckQuantity();
          }
        };
      }
      catch (Exception ex)
      {
        ExceptionHandling(ex, false, delegate
        {
          QuantityInputActivation(false);
        });
      }
    }

    void CheckQuantity()
    {
      if (CommonFunc.UseLocation(vmodel.LoginStatus.Warehouse, vmodel.SystemSettings))
      {
        // When locations are in use, the location shown on screen is copied into the result before
        // confirming.
        vcHelper.resultDetail.Location.Code.CodeValue = LocationDisplayLabel.Text.Trim();
      };
      if (indicationSlip.SlipType == ShipmentIndicationSlipType.Invalid)
      {
        // Invalid slips force stock status "00".
        vcHelper.resultDetail.StockStatus.Code.CodeValue = "00";
      };

      //合計数が指示数を超えている場合
      if (InputQuantity + TotalQuantity > targetIndicationDetail.UndoneRealQuantity)
      {
        if (!vmodel.SystemSettings.ShipmentInspectionAllowExcessQuantity)
        {
          // When nothing has been accepted yet for this detail, the scanned detail is cleared
          // before the error so a rejected first scan leaves no partial row.
          if (TotalQuantity == 0)
          {
            SlipDetailClear();
          };

          ErrInfo.ErrCode tmp = ErrInfo.ErrCode.UNMATCH_BIGGER_QUANTITY;
          throw new Exception(tmp.ToString());
        }
        else
        {
          // With excess allowed, the shown total adds back the part of the instruction already
          // done: instructed 10, undone 4, total 0, input 6 gives 6+0+10-4 = 12 against 10.
          var checkQuantity = InputQuantity + TotalQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity;
          string msg = "";
          msg = "合計数が指示数を超過しています。\r\n\r\n";
          msg += "指示数:" + targetIndicationDetail.Quantity.ToString() + "\r\n";
          msg += "合計数:" + checkQuantity.ToString() + "\r\n\r\n";
          msg += "入力しますか？";

          vcHelper.ShowWarningMessageNotice("数量超過", msg, () =>
          {
            try
            {
              vmodel.BeepOK();
              ConfirmQuantity(true);
            }
            catch (Exception ex)
            {
              ExceptionHandling(ex);
            }
          }, () =>
          {
            // On cancel, the screen returns to where the check started. From article input, it
            // clears a first scan or only empties the quantity when earlier input exists.
            if (pageStatus == PageStatus.ArticleInput)
            {
              if (TotalQuantity == 0)
              {
                SlipDetailClear();
              }
              else
              {
                QuantityEntry.Text = "";
              }
              ArticleInputActivation();
            }
            else
            {
              QuantityInputActivation(false);
            }
          });

          // The confirm callback calls ConfirmQuantity itself, so this path must not fall through
          // to the unforced confirm below.
          return;
        };
      };

      ConfirmQuantity(false);
    }

    void QuantityInputAssist()
    {
      try
      {
        //2nd forの場合に画面遷移の最初に遅延処理が入るのでロックする
        TransitionButtonEnabled(false);

        Task.Run(() => {
          MainThread.BeginInvokeOnMainThread(async () =>
          {
            var inputHelper = new QuantityInputPage();

            {
              inputHelper.PackagedQuantity = vcHelper.resultDetail.Article.PackagedQuantity.ToString();
              inputHelper.ArticleUnit = vcHelper.resultDetail.Article.Unit;
            };

            await this.Navigation.PushAsync(inputHelper, false);

            inputHelper.Disappearing += (object? sender, EventArgs e) =>
            {
              if (AutoLogoutManager.IsAutoLogOut) return;

              // Only a positive total is taken over. A cancelled helper leaves the quantity entry
              // unchanged.
              if (inputHelper.TotalQuantity > 0)
              {
                QuantityEntry.Text = inputHelper.TotalQuantity.ToString();
                pageStatus = PageStatus.QuantityInput;
                EnableControls(pageStatus);
              };
              // The helper's fields are reset after reading, so a reused helper starts empty.
              inputHelper.PackagedQuantity = "";
              inputHelper.TotalQuantity = 0;
            };

            inputHelper.AfterDisappearing = () =>
            {
              if (AutoLogoutManager.IsAutoLogOut) return;
              //QuantityEntryにフォーカス当てつつ、カーソル選択
              MainThread.BeginInvokeOnMainThread(async () =>
              {
                // The delay lets the page finish returning before focus and selection are applied
                // to the quantity entry.
                await Task.Delay(500);
                QuantityEntry.CursorPosition = 0;
                QuantityEntry.SelectionLength = QuantityEntry.Text.Length;
                vcHelper.QuantitySetFocus(QuantityEntry);
              });
            };

            await Task.Delay(1000).ContinueWith((_) => {
              MainThread.BeginInvokeOnMainThread(() =>
              {
                //forを抜けて画面遷移処理が終わったのでアンロック
                TransitionButtonEnabled(true);
              });
            });
          });
        });
      }
      catch (Exception)
      {
        //処理が失敗した場合だけアンロック
        TransitionButtonEnabled(true);
        throw;
      }
    }

    void ConfirmQuantity(bool force)
    {
      //在庫可数不足チェックを後で行うので、先にチェックを入れる
      if (CommonFunc.CheckStockMinus(vmodel.LoginStatus, vcHelper.resultDetail, vmodel.SystemSettings, Convert.ToDecimal(InputQuantity + TotalQuantity)))
      {
        InputTotalQuantityDisplayLabel.Text = (InputQuantity + TotalQuantity).ToString();
        StockQuantityCheckActivation();
      }
      else
      {
        AddDetail(force);
      }
    }

    void AddDetail(bool force)
    {
      try
      {
        QuantityEntry.Text = InputQuantity.ToString();
        InputTotalQuantityDisplayLabel.Text = (TotalQuantity + InputQuantity).ToString();

        // Registration happens only when the running total reaches the instructed quantity
        // exactly, or when the excess dialog forced it. Instructed 10, undone 10, total 4, input 6
        // gives 4+6+10-10 = 10, so it registers.
        if (targetIndicationDetail.Quantity == TotalQuantity + InputQuantity + targetIndicationDetail.Quantity - targetIndicationDetail.UndoneRealQuantity || force)
        {
          //差異ありの確認ダイアログを表示せずにそのまま登録を実行 #1521
          RegistProcess(force);
        }
        else
        {
          ArticleInputActivation();
        };
        // The total grows after the register or reactivation call, so those calls still see the
        // previous total. If either throws, the total is left unchanged.
        TotalQuantity += InputQuantity;
      }
      catch (Exception ex)
      {
        ExceptionHandling(ex);
      }
    }

    /// <summary>
    /// ハードウェアボタン
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
      // Returning true blocks the hardware back button. Leaving the page goes through the
      // on-screen back button instead.
      return true;
    }

    // 画面遷移用のボタン ----

    private void BackButton_Clicked(object sender, EventArgs e)
    {
      PageStatusUpdate("EL_Back");
    }

    private void InputSwitchButton_Clicked(object sender, EventArgs e)
    {
      if (pageStatus == PageStatus.ArticleInput)
      {
        PageStatusUpdate("EL_InputChange");
      }
    }

    private void SwitchButton_Clicked(object sender, EventArgs e)
    {
      if (pageStatus == PageStatus.QuantityInput)
      {
        //#1242　荷姿・個数モードに「補助ボタン」追加
        PageStatusUpdate("EL_Assist");
      }
    }

    private void StdLocationButton_Clicked(object sender, EventArgs e)
    {
      if (pageStatus == PageStatus.ArticleInput)
      {
        PageStatusUpdate("EL_Assist");
      }
    }

    private void SkipButton_Clicked(object sender, EventArgs e)
    {
      var name = "EL_Skip";
      // One button sends different events: register in article input or shortage confirm, input
      // completed in the stock check, and skip otherwise.
      if (pageStatus == PageStatus.ArticleInput || pageStatus == PageStatus.ShortageConfirm) name = "EL_Register";
      else if (pageStatus == PageStatus.StockQuantityCheck) name = "EL_InputCompleted";
      PageStatusUpdate(name);
    }
}
