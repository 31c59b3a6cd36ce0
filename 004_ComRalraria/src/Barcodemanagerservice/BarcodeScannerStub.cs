namespace Com.Ralraria.Barcodemanagerservice
{
    public abstract partial class BarcodeScannerStub : global::Android.OS.IInterface
    {
    }
}
