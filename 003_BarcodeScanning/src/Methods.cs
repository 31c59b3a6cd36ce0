// Stand-in for Methods of the camera barcode package BarcodeScanning.Native.Maui (not served).
using Microsoft.Maui.ApplicationModel;

namespace BarcodeScanning;

/// <summary>
/// Helpers for camera scanning.
/// </summary>
public static class Methods
{
    /// <summary>
    /// Checks the camera permission and asks the user for it when not yet granted. True when granted.
    /// </summary>
    public static async Task<bool> AskForRequiredPermissionAsync()
    {
        var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
        if (status != PermissionStatus.Granted)
        {
            status = await Permissions.RequestAsync<Permissions.Camera>();
        }
        return status == PermissionStatus.Granted;
    }
}
