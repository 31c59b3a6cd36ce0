/*
 * Defines three enumerations: product editions, application functions, and startup modes. In
 * ApplicationEditionType, None is 0 and LITE, PRO and 棚卸 implicitly take 1 to 3. Every later
 * member has an explicit number from 4 to 23.
 */
namespace MelleLix.ZaikoSuite.Framework.Definition
{
    public enum ApplicationEditionType
    {
        None = 0,
        LITE,
        PRO,
        棚卸,
        /// <summary>
        /// A member inserted unnumbered just after 棚卸 would take 4 and share that value with
        /// _Light.
        /// </summary>
        _Light = 4,
        _Old_Light = 5,
        _Old_Light_withHT = 6,
        _Standard = 7,
        _Standard_withHT = 8,
        _Professional = 9,

        _Workflow_withHT = 10,
        _Old_Professional = 11,
        _Professional_Receive_Pay = 12,
        _OnFlets = 13,
        _OnFlets_Evaluation = 14,
        _ForInventory = 15,
        _ForInventorySummary = 16,
        _ForInventoryInput = 17,
        _ForHTRelay = 18,

        // モバイル版のエディション
        EDGE = 19,
        INV = 20,
        PACKER = 21,
        Enterprise = 22,
        Zaiko = 23,
    }

    /// <summary>
    /// ApplicationFunctionEnum and ApplicationStartupMode have no explicit values, so their members
    /// number from 0 in declaration order.
    /// </summary>
    public enum ApplicationFunctionEnum
    {
        Inspection, MultiWarehouse, WarehousingID, HTSupport,

        ClickOnce,
        Receive_Pay,
        SalesCoordination,
        LimitForInventoryEd,
        PeriodicalInventory,
    }

    public enum ApplicationStartupMode
    {
        Normal,
        Debug,
    }
}
