using System;

namespace MelleLix.ZaikoSuite.Framework
{
	/// <summary>
	/// 稼働環境(Azure等、タイムゾーンがUTCの環境を含む)に依らず日本時間を返すクラス
	/// </summary>
	public static class AzureEnv
	{
		/// <summary>
		/// 日本標準時のタイムゾーン
		/// </summary>
		private static readonly TimeZoneInfo JapanTimeZone = TimeZoneInfo.FindSystemTimeZoneById("Asia/Tokyo");

		/// <summary>
		/// 現在の日本時間
		/// </summary>
		public static DateTime Now
		{
			get { return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, JapanTimeZone); }
		}

		/// <summary>
		/// 今日の日付(日本時間)
		/// </summary>
		public static DateTime Today
		{
			get { return Now.Date; }
		}
	}
}
