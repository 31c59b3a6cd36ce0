/*
 * Pairs an Article with the values used to display it: separate code, key code and name strings,
 * an optional image, visibility flags (image hidden and code shown by default), and a column span
 * that starts at one.
 */
using MelleLix.ZaikoSuite.DataModel.Master;
using Microsoft.Maui.Controls;

namespace MelleLix.ZaikoSuite.Maui.Views.InputHelp
{
  public class ArticleItem
  {
    public Article Article { get; set; }

    public int ColumnSpan { get; set; } = 1;

    public ImageSource ArticleImage { get; set; }

    public bool ArticleImageVisible { get; set; } = false;

    public bool ArticleCodeVisible { get; set; } = true;

    public string KeyCode { get; set; }

    public string ArticleCode { get; set; }

    public string ArticleName { get; set; }

    public int ArticleNameMaxLines { get; set; }
  }
}
