/*
 * Holds per-model settings for Android handhelds: model name, keyboard and scan-button switches,
 * and one RGB triple per footer menu. The three public color methods pass a fixed component index
 * (0 red, 1 green, 2 blue) to one private lookup, which returns 0 instead of throwing when data is
 * missing.
 */
using System;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.DataModel.Setting
{
    /// <summary>
    /// Android端末ごとの設定
    /// </summary>
    public class AndroidDeviceSetting
    {
        /// <summary>
        /// 機種名を取得、または設定します。
        /// </summary>
        public string ModelName { get; set; }

        /// <summary>
        /// 数量入力でソフトウェアキーボードを出さないかどうかを取得、または設定します。
        /// </summary>
        public bool QuantitySoftwareKeyOff { get; set; }

        /// <summary>
        /// スキャンボタンを表示しないかどうかを取得、または設定します。
        /// </summary>
        public bool ScanButtonOff { get; set; }

        /// <summary>
        /// フッターメニューごとの表示色（赤・緑・青の順、0〜255）を取得、または設定します。
        /// </summary>
        public List<int[]> FooterMenuColors { get; set; } = new List<int[]>();

        /// <summary>
        /// 指定したフッターメニューの表示色（赤）を返します。
        /// </summary>
        /// <param name="index">フッターメニューの位置</param>
        public int FooterMenuColorR(int index) => footerMenuColor(index, 0);

        /// <summary>
        /// 指定したフッターメニューの表示色（緑）を返します。
        /// </summary>
        /// <param name="index">フッターメニューの位置</param>
        public int FooterMenuColorG(int index) => footerMenuColor(index, 1);

        /// <summary>
        /// 指定したフッターメニューの表示色（青）を返します。
        /// </summary>
        /// <param name="index">フッターメニューの位置</param>
        public int FooterMenuColorB(int index) => footerMenuColor(index, 2);

        /// <summary>
        /// フッターメニューの表示色の成分を返します。設定がない位置は0を返します。
        /// </summary>
        private int footerMenuColor(int index, int component)
        {
            // A null list, a negative index or an index past the end yields 0; with two entries,
            // index 2 returns 0.
            if (FooterMenuColors == null || index < 0 || index >= FooterMenuColors.Count) return 0;
            int[] rgb = FooterMenuColors[index];
            // A null triple, or one too short for the component, also yields 0, so {255, 128}
            // gives blue 0.
            return rgb != null && component < rgb.Length ? rgb[component] : 0;
        }
    }
}
