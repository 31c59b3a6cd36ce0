/*
 * Exposes the project's resource identifiers under the FenriLix.Android namespace.
 */
using _Microsoft.Android.Resource.Designer;

namespace FenriLix.Android
{
	public class Resource : _Microsoft.Android.Resource.Designer.Resource
	{
		public Resource() 
		{
		}
	}
}
