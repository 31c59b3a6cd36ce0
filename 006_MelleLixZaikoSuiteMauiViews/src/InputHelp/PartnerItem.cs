/*
 * Holds a partner record with its code and name as three independently settable, nullable values.
 */
using MelleLix.ZaikoSuite.DataModel.Master;

namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp
{
    public class PartnerItem
    {
        public Partner? Partner { get; set; }
        /// <summary>
        /// Nothing here keeps the code or name matching Partner.
        /// </summary>
        public string? PartnerCode { get; set; }
        public string? PartnerName { get; set; }
    }
}
