/*
 * Lets the user pick a product label layout from the system settings and apply it. The chosen name
 * is stored in keyAndLayoutName, the matching template setting is stored in labelTemplateSetting,
 * and then saveDefaultValues and ArticleInputActivation run in that order.
 */
using Microsoft.Maui.Graphics.Platform;
using System.Runtime.InteropServices.ComTypes;
using CommunityToolkit.Maui.Views;
using MelleLix.ZaikoSuite.DataModel;
using MelleLix.ZaikoSuite.Maui.UIControls;
using IPageCommand = MelleLix.ZaikoSuite.Maui.UIControls.IPageCommand;

using System.Threading.Tasks;

using System;
using System.Linq;

using AndroidUri = global::Android.Net.Uri;

using MelleLix.ZaikoSuite.DataModel.Setting;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
#nullable enable

namespace MelleLix.ZaikoSuite.Maui.Views.LabelPublication
{
    /// <summary>
    /// 商品ラベル発行画面
    /// </summary>
    public partial class ProductTagPage : ContentPage, IBasePage
    {
        /// <summary>
        /// 入力状態
        /// </summary>
        private enum PageStatus
        {
            /// <summary>
            /// 商品ID入力
            /// </summary>
            ArticleInput,
            /// <summary>
            /// ロット1入力
            /// </summary>
            Lot1Input,
            /// <summary>
            /// ロット2入力
            /// </summary>
            Lot2Input,
            /// <summary>
            /// 荷姿数入力
            /// </summary>
            PackagedQuantityInput,
            /// <summary>
            /// 発行枚数入力
            /// </summary>
            NumberInput,
            /// <summary>
            /// 確認
            /// </summary>
            DetailConfirm
        }

        private async void OnShowTemplate(object sender, EventArgs e)
        {
            // Each KeyAndLayoutName becomes one list entry, in settings order.
            string[] layoutNames = vmodel.SystemSettings.ProductLabelTemplateSettingList
                                                            .Select(l => l.KeyAndLayoutName).ToArray();

            // The first entry is preselected, or "" when no templates are configured.
            string selected = await ShowListTitleContainingLongText(
                ConstantTable.MSG_SELECT_LAYOUT, layoutNames, layoutNames.FirstOrDefault() ?? "");

            // A blank or empty selection returns with no fields changed.
            if (string.IsNullOrWhiteSpace(selected)) {
                return;
            }

            // First throws if no entry equals the selection; for names ["A","B"] with "B" chosen,
            // layoutName is "B".
            string layoutName = layoutNames.First(w => w.ToString() == selected);

            await RunOnUiThreadAsync(async () => {
                MainThread.BeginInvokeOnMainThread(() => {
                    keyAndLayoutName = layoutName;
                    // If several settings share the name, the first wins; if none match, the field
                    // becomes null.
                    this.labelTemplateSetting = vmodel.SystemSettings.ProductLabelTemplateSettingList.FirstOrDefault(s => s.KeyAndLayoutName == this.keyAndLayoutName);

                    // Called only after both layout fields are assigned.
                    saveDefaultValues();
                    ArticleInputActivation();
                });
                return Task.CompletedTask;
            });
        }
    }
}
