/*
 * Enumerates item-master IDs. Only Warehouse has an explicit value, and every later member takes
 * the previous value plus one. Each member's number is therefore set by its position. Inserting,
 * removing or reordering a member shifts the number of every member after it.
 */
namespace MelleLix.ZaikoSuite.Framework.Definition {

    /// <summary>
    /// 項目マスタのID
    /// </summary>
    public enum Items {

        /// <summary>
        /// Zero anchors the whole numbering: Account is 1, Password 2, AccountHTID 3.
        /// </summary>
        Warehouse = 0,
        Account,
        Password,
        AccountHTID,
        Shipment,
        ShipmentResult,
        ShipmentIndication,
        ShipmentInspection,
        Arrival,
        ArrivalResult,
        ArrivalSchedule,
        ArrivalInspection,
        Transfer,
        Exchange,
        Stock,
        StockPrice,
        Traceability,
        Accuracy,
        ArrivalMiss,
        ShipmentMiss,
        Result,
        Indication,
        Schedule,
        Inspection,
        Slip,
        SlipDetail,
        SlipNo,
        SlipType,
        SlipDate,
        InputMethod,
        DeliveryScheduledDate,
        ShipmentScheduledDate,
        ArrivalScheduledDate,
        ArrivalDate,
        WorkNo_A,
        WorkNo_S,
        WorkNo_T,
        OriginalNo_A,
        OriginalNo_S,
        OriginalNo_T,
        PickNo,
        Work,
        WorkingStatus,
        Partner,
        Customer,
        Receiver,
        Supplier,
        CommonTraderCode,
        GLN,
        Article,
        ArticleCategory,
        ArticleThumbnailPicture,
        BarCode,
        KeyCode,
        ArticleCode,
        ArticleName1,
        ArticleName2,
        ArticleNameGeneric,
        ArticleKana,
        ShortName,
        Quantity,
        UndoneQuantity,
        Unit,
        UnitPrice,
        CostPrice,
        Price,
        PackagedQuantity,
        OrderPoint,
        BoxArticle,
        BoxQuantity,
        SetItem,
        ComponentArticle,
        ComponentQuantity,
        /// <summary>
        /// Lot has no numeric suffix, and Lot2 to Lot5 follow it directly, so Lot5 equals Lot + 4.
        /// </summary>
        Lot,
        Lot2,
        Lot3,
        Lot4,
        Lot5,
        ManufacturingDate,
        StockStatus,
        Zone,
        Location,
        Picture,
        WarehousingID,
        NotWarehousingID,
        Person,
        Reason,
        ReasonDescription,
        Outline,
        Remark,
        SerialInfo,
        TraceRegistDate,
        /// <summary>
        /// HeaderOption1 to HeaderOption10 are consecutive, so HeaderOptionN equals HeaderOption1 +
        /// (N - 1); a member added inside this run breaks that arithmetic.
        /// </summary>
        HeaderOption1,
        HeaderOption2,
        HeaderOption3,
        HeaderOption4,
        HeaderOption5,
        HeaderOption6,
        HeaderOption7,
        HeaderOption8,
        HeaderOption9,
        HeaderOption10,
        /// <summary>
        /// DetailOption1 to DetailOption10 form the same consecutive run, starting right after
        /// HeaderOption10.
        /// </summary>
        DetailOption1,
        DetailOption2,
        DetailOption3,
        DetailOption4,
        DetailOption5,
        DetailOption6,
        DetailOption7,
        DetailOption8,
        DetailOption9,
        DetailOption10,
        Target,
        All,
        All_Search,
        None,
        NotSpecified,
        NotSpecified_Warehouse,
        Role,
        RoleSiteWorker,
        RoleLogistician,
        RoleBusinessPerson,
        RoleSystemManager,
        CommercialWarehouseman,
        NinushiUser,
        Consignment,
        Organization,

        /// <summary>
        /// Blank lines between groups do not affect numbering; TraceLog is simply Organization + 1.
        /// </summary>
        TraceLog,

        Return,

        GeneralChange,
        Dispose,
        ExistingQuantity,
        ShipmentIndicatedQuantity,
        PickingIndicatedQuantity,
        UnshippableQuantity,
        ShippableQuantity,
        ArrivalScheduledQuantity,
        AvailableQuantity,
        Aggregation,

        Inventory,
        InventorySlip,
        Difference,

        ProductTag,
        SerialProductTag,
        ProductTagWithAttention,
        SerialNumber,
        OriginalLabel,

        Reservation,
        ShipmentReservation,
        ShipmentReservedQuantity,

        /// <summary>
        /// ArticleOption1 to ArticleOption10 are consecutive, so ArticleOptionN equals
        /// ArticleOption1 + (N - 1).
        /// </summary>
        ArticleOption1,
        ArticleOption2,
        ArticleOption3,
        ArticleOption4,
        ArticleOption5,
        ArticleOption6,
        ArticleOption7,
        ArticleOption8,
        ArticleOption9,
        ArticleOption10,

        UndoneRemove,

        PackingConfirmation,
        PackingCount,

        //[項目:購読者ID]
        SubscriptionID,

        //[項目：ハンディ定義用]
        HT_Article,
        /// <summary>
        /// HT_Lot1 and HT_Lot2 sit here, but HT_Lot3 to HT_Lot5 are declared much later, so HT_Lot3
        /// is not HT_Lot2 + 1.
        /// </summary>
        HT_Lot1,
        HT_Lot2,

        InvoiceType,
        CODPrice,
        OrderSlipNo,
        OrderShop,
        OrderShopCode,
        OrderShopName,
        OrderNo,
        OrderDataOutputDate,
        BillingPostage,
        BillingFee,
        BillingTax,
        BillingOther,
        BillingPoints,
        BillingTotal,
        PaymentMethod,
        PaymentType,
        DeliveryNoteInstruction,
        CustomerMail,
        CustomerDivision,
        WholesalerCode,
        DeliveryRequestedDate,
        DeliveryTimeSpecified,
        DeliveryMethod,
        DeliveryType,
        DeliveryGiftFlag,
        DeliverySlipRemark,
        DeliverySlipNo,
        SellingUnitPrice,
        OrderUnitPrice,
        OrderPrice,
        BuyingUnitPrice,

        FileNameTagStandard,
        FileNameTagStandardEx,
        FileNameTagNextEngine,

        RoleSupplierUser,

        //[項目：JANbowl]
        JANbowl,
        JANbowl1,
        JANbowl2,
        JANbowl3,
        ITFCode,
        ITFCode1,
        ITFCode2,
        ITFCode3,

        //[項目：ハンディ定義用]
        HT_Lot3,
        /// <summary>
        /// HT_Lot4 and HT_Lot5 follow HT_Lot3 contiguously; only the step from HT_Lot2 to HT_Lot3
        /// is broken.
        /// </summary>
        HT_Lot4,
        HT_Lot5,

        //[項目：備考用]
        Remark2,
        /// <summary>
        /// Remark is declared far earlier, so only Remark2 to Remark5 form a consecutive run.
        /// </summary>
        Remark3,
        Remark4,
        Remark5,

        MultipleWarehouse,
        RoleAPIOperator,
        RoleSmaregiOperator,

        JAN_UPC,
        /// <summary>
        /// JAN_UPC1 to JAN_UPC3 follow JAN_UPC directly, and ITF_GTIN14 with its numbered members
        /// follows the same pattern.
        /// </summary>
        JAN_UPC1,
        JAN_UPC2,
        JAN_UPC3,
        ITF_GTIN14,
        ITF_GTIN14_1,
        ITF_GTIN14_2,
        ITF_GTIN14_3,
        AttentionMessage,
        AttentionMessageCommon,
        AttentionMessageArrival,
        AttentionMessageShipment,
        AttentionMessageProductTag,

        ConcurrentRegisterWarehouse,

        SmaregiSupplier,

        UnBoundQuantity,
        Hint_PackagedQuantity,
        Hint_BoxQuantity,
        Hint_UnBoundQuantity,
        SafetyStock,
        /// <summary>
        /// As the last member it has the highest value; appending after it is the only change that
        /// leaves every existing number unchanged.
        /// </summary>
        ArticleCategoryNotSpecifiedSearch
    }
}
