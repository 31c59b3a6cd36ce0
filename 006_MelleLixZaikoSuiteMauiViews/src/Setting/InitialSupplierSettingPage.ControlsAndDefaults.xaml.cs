/*
 * Drives the initial-supplier setting screen and keeps the chosen supplier code as a device
 * preference. EnableControls maps a PageStatus to the visibility and text of the entry, labels,
 * scan, switch, clear and confirm controls, then copies the visible buttons onto the footer keys.
 * InitActivation loads the stored code into the shared supplierCode field, looks up the supplier
 * to show its name or a red warning, and then runs SupplierInputActivation. saveDefaultValues
 * writes slip.Supplier's code under the same preference key that loadDefaultValues reads.
 */
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel.Code;
using MelleLix.ZaikoSuite.DataModel.Master;
using MelleLix.ZaikoSuite.DataModel.Slip;
using MelleLix.ZaikoSuite.Framework.Definition;
using MelleLix.ZaikoSuite.Maui.Common;
using MelleLix.ZaikoSuite.Maui.Platforms.PartialMethods;
using MelleLix.ZaikoSuite.Maui.UIControls;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Storage;
using System;

namespace MelleLix.ZaikoSuite.Maui.Views.Setting
{
    public partial class InitialSupplierSettingPage : ContentPage, IBasePage
    {
        // メニューキーの表示(ゼブラ対応のため) 20231102
        private void EnableControls(PageStatus status)
        {
            // Every footer slot starts as Space; the clear and switch slots passed at the end are
            // derived from button visibility, not from these locals.
            var entryFooterMenu = FooterMenuType.Space;
            var defaultClearFooterMenu = FooterMenuType.Space;
            var retentionClearFooterMenu = FooterMenuType.Space;
            var confirmFooterMenu = FooterMenuType.Space;

            //入力途中の状態保持のため 20231102
            //入力値
            InitialPartnerDisplayLabel.Text = InitialPartnerEntry.Text;

            // The entry appears only in SupplierInput, while the display label shows in every
            // state but NoSupplierInput, so in SupplierConfirm the copied text stands in for the
            // entry.
            InitialPartnerEntry.IsVisible = status == PageStatus.SupplierInput;
            InitialPartnerDisplayLabel.IsVisible = status != PageStatus.NoSupplierInput;
            PartnerInputModeLabel.IsVisible = status == PageStatus.SupplierInput;

            //切換
            entryFooterMenu = FooterMenuType.InputChange;
            // The plain switch button and label are hidden in every state; only InputSwitchButton
            // can appear, and only during input.
            SwitchButton.IsVisible = SwitchLabel.IsVisible = false;
            InputSwitchButton.IsVisible = status == PageStatus.SupplierInput;

            defaultClearFooterMenu = FooterMenuType.Clear;

            // The clear button's image and title come from the Clear footer type.
            var info = CommonFunc.GetFotterImageAndTitle(defaultClearFooterMenu);
            ClearLabel.Text = info.title;
            ClearButton.Source = ImageSource.FromFile(info.ImageName);

            // In the confirm state the supplier name comes from slip.Supplier, so slip.Supplier
            // must be set before this state is used; clear is hidden, so the clear footer key
            // becomes Space.
            if(status == PageStatus.SupplierConfirm)
            {
                //設定確認
                InitialPartnerNameLabel.IsVisible = true;
                InitialPartnerNameLabel.Text = slip.Supplier.ShortNameOrCombinedName;

                BackLabel.Text = "戻る";
                entryFooterMenu = FooterMenuType.Back;

                ClearLabel.IsVisible = ClearButton.IsVisible = false;
            }
            else
            {
                //メニュー
                InitialPartnerNameLabel.IsVisible = false;

                BackLabel.Text = "メニュー";
                entryFooterMenu = FooterMenuType.Menu;

                // Clear is offered only when a default code was stored; an empty supplierCode
                // means none was saved.
                if (supplierCode != "")
                {
                    ClearButton.IsVisible = ClearLabel.IsVisible = true;
                }
                else
                {
                    ClearButton.IsVisible = ClearLabel.IsVisible = false;
                }
            }

            //20230808 HT端末のスキャンボタン不使用対応
            if (vmodel.ScanButtonOff)
                InitialPartnerScanButton.IsVisible = false;
            else
                InitialPartnerScanButton.IsVisible = status == PageStatus.SupplierInput;

            // The confirm button shows only in SupplierConfirm; its label is fixed to 設定 while its
            // image comes from the Fix footer type.
            ConfirmButton.IsVisible = status == PageStatus.SupplierConfirm;
            ConfirmLabel.IsVisible = status == PageStatus.SupplierConfirm;

            confirmFooterMenu = FooterMenuType.Fix;
            var confirmInfo = CommonFunc.GetFotterImageAndTitle(confirmFooterMenu);
            ConfirmLabel.Text = "設定";
            ConfirmButton.Source = ImageSource.FromFile(confirmInfo.ImageName);

            //for HT7604　20230703
            var entry = GetCurrentEntry();
            // Footer keys are set only when GetCurrentEntry returns an entry; otherwise only the
            // on-screen controls change.
            if (entry is not null)
            {
                // The footer keys follow the visibility of the on-screen buttons, so a hidden
                // button always maps to Space and the first slot follows the back/menu button.
                ps.SetFooterManu(entry, entryFooterMenu, InputSwitchButton.IsVisible ? FooterMenuType.InputChange : FooterMenuType.Space,
                    ClearButton.IsVisible ? FooterMenuType.Clear : FooterMenuType.Space, ConfirmButton.IsVisible ? FooterMenuType.Fix : FooterMenuType.Space);
            }
        }

        private void InitActivation()
        {
            // デフォルト値セット
            loadDefaultValues();

            // 標準仕入先コードがあればセット、仕入先名を取得してセット
            if (supplierCode != "")
            {
                // A null result is treated as a code that is not in the supplier ledger.
                var supplier = ZSAPIAccess.Supplier_Select(vmodel.LoginStatus, new SupplierCode(supplierCode));

                PartnerCodeSettingLabel.Text = supplierCode;
                if (supplier is not null)
                {
                    PartnerNameSettingLabel.Text = supplier.ShortNameOrCombinedName;
                }
                else
                {
                    // The name label turns red and asks the user to change the supplier.
                    PartnerNameSettingLabel.TextColor = Colors.Red;
                    PartnerNameSettingLabel.Text = $"台帳に登録されていない{ItemName.Instance[Items.Supplier]}です。{ItemName.Instance[Items.Supplier]}を変更してください。";
                }
            }
            else
            {
                // なし is shown when no default code is stored.
                PartnerCodeSettingLabel.Text = "なし";
            }

            // Only SupplierInputActivation runs inside the try; on an exception the helper
            // receives PopAsync as the action that closes the page.
            try
            {
                // 標準仕入先情報を参照
                SupplierInputActivation();
            }
            catch (Exception e)
            {
                vcHelper.ExceptionHandling(e, PopAsync);
            }
        } 

        /// <summary>
        /// Unsubscribes the property handler and unloads the helper before popping the page without
        /// animation, then raises OnPageResult if a handler is attached.
        /// </summary>
        private void PopAsync()
        {
            vmodel.PropertyChanged -= Vmodel_PropertyChanged;
            vcHelper.ViewUnloaded();

            Navigation.PopAsync(false);
            OnPageResult?.Invoke();
        }

        #region Default_Values

        /// <summary>デフォルト値読み込み</summary>
        private void loadDefaultValues()
        {
            // Returns an empty string when nothing has been saved, which the rest of the page
            // reads as no default supplier.
            supplierCode = Preferences.Get("InitialSupplierCode", "");
        }

        /// <summary>
        /// デフォルト値を保存
        /// </summary> 
        private void saveDefaultValues()
        {
            // Requires slip.Supplier to be set; the value is stored under the key that
            // loadDefaultValues reads.
            Preferences.Set("InitialSupplierCode", slip.Supplier.Code.CodeValue);
        }
        #endregion
    }
}
