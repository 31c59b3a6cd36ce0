// CommunityToolkit.Maui の ColorConversionExtensions（色の成分を 0～255 で取り出す拡張メソッド）の代役。アプリが呼ぶものだけ。
using System;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Core.Extensions
{
    /// <summary>色の変換。</summary>
    public static class ColorConversionExtensions
    {
        /// <summary>赤の成分（0～255）。</summary>
        public static byte GetByteRed(this Color color) => ToByte(color.Red);

        /// <summary>緑の成分（0～255）。</summary>
        public static byte GetByteGreen(this Color color) => ToByte(color.Green);

        /// <summary>青の成分（0～255）。</summary>
        public static byte GetByteBlue(this Color color) => ToByte(color.Blue);

        static byte ToByte(float component) => (byte)Math.Round(Math.Clamp(component, 0f, 1f) * 255f);
    }
}
