namespace MelleLix.ZaikoSuite.Maui.Common
{
    /// <summary>
    /// EnumクラスやdelegateはCommom名前空間に定義
    /// </summary>
    internal delegate void defaultDelegate();

    /// <summary>
    /// ページフッター選択メニュー種類
    /// </summary>
    public enum FooterMenuType
    {
        /// <summary>
        /// Members have no explicit values, so each one's number is its position; inserting or
        /// reordering shifts every later value and changes any stored or compared number.
        /// </summary>
        Space,                  //空白
        Skip,                   //スキップ
        Back,                   //一つ前のページへ戻る
        Menu,                   //ページ選択メニュー
        InputChange,            //入力モード選択メニュー
        StockStatusChange,      //在庫状態選択メニュー
        StandardLocation,       //標準棚設定
        CalendarInput,          //カレンダー入力
        InputAssist,            //入力補助
        PackagedQuantityChange, //入数変更
        IndicationChange,       //指示変更
        QuantityInput,          //数量入力
        StockCall,              //入庫呼出
        Post,                   //投稿
        Fix,                    //確定
        Register,               //登録
        Overwrite,              //上書き登録
        Addition,               //追加登録
        Clear,                  //クリア
        LocationSetting,        //棚番設定
        Continue,               //続行
        Layout,                 //レイアウト設定
        PackagedQuantitySetting,//入数設定
        PackagedQuantitySwitch, //入数切替
        Print,                  //印刷
        Prev,                   //前
        Next,                   //後
        TargetChange,           //在庫移動区分選択メニュー
        ListItem,               //リストアイテム
        Done,                   //Input Doneキーボードキー
        Ok,                     //OK
        CompulsionRegister,     //強制登録
    }

    /// <summary>
    /// スキャナー対象項目、文字入力対象項目を区別
    /// </summary>
    public enum ScannerTargetItem
    {
        /// <summary>
        /// Default is 0, so an unset field of this type reads as Default.
        /// </summary>
        Default,
        Login,
        Keycode,
        ArticleCode,
        ArticleName,
        Lot1,
        Lot2,
        Location,
        Quantity,
        Supplier,
        SupplierName,
        Customer,
        CustomerName,
        Receiver,
        ReceiverName,
        ArrivalIndicationSlipNo,
        ArrivalOriginalNo,
        ArrivalWorkNo,
        ShipmentIndicationSlipNo,
        ShipmentOriginalNo,
        ShipmentResultSlipNo,
        ShipmentWorkNo,
        Outline,
        BarcodeReading
    }

    /// <summary>
    /// スキャナのタイプ
    /// </summary>
    public enum ScannerType
    {
        /// <summary>
        /// Default is 0 and the other members are spaced by ten, so a type can be added between
        /// them without renumbering the existing values.
        /// </summary>
        Default,
        QRcode = 10,
        Barcode = 20,
        Barcode_Small = 30
    }
    /// <summary>
    /// 入力モード
    /// </summary>
    public enum InputMode
    {
        /// <summary>
        /// Implicit values follow declaration order; add new modes at the end so existing numbers
        /// keep their meaning.
        /// </summary>
        KeyCode,
        ArticleCode,
        ArticleName,
        GS1,
        ITF,
        JANbowl_KeyCode,
        JANbowl_ArticleCode,
    }

    /// <summary>
    /// 取引先入力モード
    /// </summary>
    public enum PartnerInputMode
    {
        /// <summary>
        /// Code is 0, so an unset mode is code input.
        /// </summary>
        Code, //取引先選択モード（コード入力）
        Name, //取引先選択モード（名称入力）
        NameRegist, //取引先名称登録モード（名称入力）
        Unknown //入力モード未確定
    }
    /// <summary>
    /// 効果音の種類
    /// </summary>
    public enum BeepType
    {
        /// <summary>
        /// Values follow declaration order, so add new sounds only at the end.
        /// </summary>
        BeepReady,      // ビープ音(単発)
        ShortBeep1,
        ShortBeep2,
        ShortBeep3,
        LongBeep,
        ErrorShortBeep,  // ビープ音(単発、エラー音)
        ErrorLongBeep1,  // ビープ音(長音)
        ErrorLongBeep3,  // ビープ音(長音×3)
    }
    /// <summary>
    /// The type name is used as it stands, so code that references it must match this spelling.
    /// </summary>
    public enum DrawbleType
    {
        EntryFrameStyle,  // 枠線 青色
        GrayFrameStyle,
        GrayFrameStyle2,
        DarkGrayFrameStyle,
        BlueFrameStyle,
        ListItem
    }
}
