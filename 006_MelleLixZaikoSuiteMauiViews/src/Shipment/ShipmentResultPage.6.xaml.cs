using MelleLix.ZaikoSuite.DataModel.Master;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Controls.Xaml;
using MelleLix.ZaikoSuite.DataModel.Transaction;
using MelleLix.ZaikoSuite.DataModel.Common;
using MelleLix.ZaikoSuite.Maui.UIControls;
using MelleLix.ZaikoSuite.Maui.Util;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using MelleLix.ZaikoSuite.DataModel;
using Plugin.Maui.Audio;

namespace MelleLix.ZaikoSuite.Maui.Views.Shipment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShipmentResultPage : ContentPage, IBasePage
    {
        public enum Mode
        {
            Input,
            Edit,
        }

        private enum PageStatus
        {
            ArticleInput,       //	改装品コード入力
            Lot1Input,          //  ロット番号1入力
            Lot2Input,          //  ロット番号2入力
            LocationInput,      //  ロケーションコード入力
            StockStatusInput,   //  稼働状態入力
            QuantityInput,      //  数量入力
            StockQuantityCheck, // 在庫数チェック
        }

				/// <summary>
				/// Shows the stock statuses as an action sheet and hands the chosen position, not
				/// the name, to StockStatusPicker_Completed.
				/// </summary>
				private async void StockerStatusInput(ShipmentResult scanned)
        {
            List<String> list = new List<String>();
            // Names are added in StockStatus order, so an index into this list points at the same
            // entry in StockStatus.
            foreach (StockStatus s in StockStatus)
            {
                list.Add(s.Name);
            }
            var selected = await DisplayActionSheet($"{scanned.ArticleNameRev}\n稼働状態を入力してください", "キャンセル", null, list.ToArray());
            string[] arraylist = list.ToArray();

            // Cancelling returns before the completion handler runs, so nothing is recorded.
            if (selected == "キャンセル") return;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // IndexOf returns the first match, so statuses that share a name resolve to the
                // earliest one.
                int num = Array.IndexOf(arraylist, selected);
                StockStatusPicker_Completed(num);
            });
        }
    }
}
