/*
 * Pairs a StockSummary with display-ready values for one row; it computes nothing, so whoever
 * builds it sets every property, visibility flags included.
 */
using MelleLix.ZaikoSuite.DataModel.Stock;
using Microsoft.Maui.Controls;

namespace MelleLix.ZaikoSuite.Maui.Views.Stock
{
    public class StockSummaryItem
    {
        /// <summary>
        /// Changing this does not update the separate display properties below.
        /// </summary>
        public StockSummary StockSummary { get; set; }

        public string Warehouse { set; get; }
        public ImageSource ArticleImage { set; get; }
        public bool ArticleImageVisible { set; get; }
        public string KeyCode { set; get; }
        public string ArticleCode { set; get; }
        public bool ArticleCodeVisible { set; get; }
        public string ArticleName { set; get; }
        public int ArticleNameMaxLines { set; get; }
        /// <summary>
        /// Stored as text, so any number formatting happens before assignment.
        /// </summary>
        public string ExistingQuantity { set; get; }
        public string ArticleUnit { set; get; }
    }
}
