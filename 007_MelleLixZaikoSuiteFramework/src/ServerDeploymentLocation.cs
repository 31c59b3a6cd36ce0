namespace MelleLix.ZaikoSuite.Framework
{
	/// <summary>
	/// 稼働サーバの種類(配置先)
	/// </summary>
	public class ServerDeploymentLocation
	{
		/// <summary>
		/// サーバーフォルダのパス
		/// </summary>
		public string DirectoryPath { get; set; }
	}
}
