namespace MelleLix.ZaikoSuite.Xamarin.Droid.Activity
{
    /// <summary>
    /// メニューから伝票入力画面へ渡す伝票種別(Intent_SlipType)
    /// ヘッダ画面の種別は 1:実績 2:返品、出荷検品は 0:出荷指示 1:出荷引当
    /// </summary>
    public enum SlipType
    {
        ShipmentReservation = 0,
        ArrivalResult = 1,
        ArrivalReturn = 2,
        ShipmentResult = 1,
        ShipmentReturn = 2,
    }
}
