// Android のビルドがリソースから作る設計時クラス（_Microsoft.Android.Resource.Designer.Resource）の代役。
// このライブラリはリソースを持たないので、中身は空。
namespace _Microsoft.Android.Resource.Designer
{
	/// <summary>
	/// リソース ID の基底クラス。このライブラリにはリソースが無い。
	/// </summary>
	public partial class Resource
	{
	}
}
