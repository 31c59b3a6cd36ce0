using Android.Content;
using AndroidX.CoordinatorLayout.Widget;

namespace BarcodeScanning;

/// <summary>
/// A barcode (camera) view.
/// </summary>
public class BarcodeView : CoordinatorLayout
{
    /// <summary>
    /// Plain CoordinatorLayout container for the camera view; it can only be created from inside
    /// this assembly.
    /// </summary>
    internal BarcodeView(Context context)
        :
        base(context)
    {
    }
}
