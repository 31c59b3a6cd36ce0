/*
 * Maps each Items enum member to the display text used on screens and labels. A built-in table of
 * default labels, keyed by the enum member's name, is filled when each object is constructed. A
 * second table of custom labels starts empty and is replaced wholesale by SetNames, which also
 * records LoadedTime. Lookups prefer a non-empty custom label and fall back to the default, and
 * the helpers build article names, Setting-screen labels and wrapped text from that lookup. One
 * shared object is reached through Instance, GetNewInstance builds independent ones, and the two
 * article-name helpers always read the shared object.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MelleLix.ZaikoSuite.Framework.Definition
{
	/// <summary>
	/// 名称リストを管理するクラス
	/// Singletonクラス
	/// </summary>
	[Serializable]public class ItemName
	{
		/// <summary>
		/// Singletonインスタンス
		/// </summary>
		static private ItemName instance = null;
		/// <summary>
		/// 唯一のインスタンスを返すメソッド。
		/// </summary>
		/// <returns></returns>
		static public ItemName Instance
		{
			get
			{
				// The object is created on the first read and then reused, so the defaults are
				// built once and custom names set through SetNames persist for every later caller.
				if(instance == null) instance = new ItemName();
				return instance;
			}
		}



		/// <summary>
		/// 名称リスト(名称もどき)
		/// </summary>
		private IDictionary names = new Dictionary<string, object>();
		/// <summary>
		/// 名称リスト(標準名称)
		/// </summary>
		private Dictionary<string, string> default_names = new Dictionary<string, string>();


		/// <summary>
		/// プライベートコンストラクタ
		/// </summary>
		private ItemName()
		{
			// Only the default table is filled here; names stays the empty Dictionary until
			// SetNames is called.
			initialize();
		}

		public static ItemName GetNewInstance()
		{
			// Returns a separate object with fresh defaults and no custom names. Its SetNames
			// calls do not affect Instance.
			return new ItemName();
		}

		/// <summary>
		/// 初期化処理
		/// </summary>
		private void initialize()
		{
			// The default table must be complete before the indexer is used, because a missing
			// default key throws there.
			this.setDefaltNames();
		}

		/// <summary>
		/// サーバーから名前を取ってきて上書きします
		/// </summary>
		public void SetNames(IDictionary value)
		{
			// Keeps the caller's dictionary itself as the lookup table, so any later change the
			// caller makes to it also changes the names returned here.
			this.names = value;
			// Stamps the time of this replacement so callers can tell when the names were last
			// loaded.
			LoadedTime = AzureEnv.Now;
		}

		/// <summary>
		/// 名称リストを取得
		/// </summary>
		/// <returns>名称リスト</returns>
		public IDictionary GetNames()
		{
			// Returns the live table, not a copy; writing to it changes the results of every
			// lookup.
			return names;
		}
		/// <summary>
		/// デフォルト名称リストを取得
		/// </summary>
		/// <returns>デフォルト名称リスト</returns>
		public IDictionary GetDefaultNames()	
		{
			// Returns the default table itself, typed as the non-generic IDictionary.
			return default_names;
		}

		/// <summary>
		/// 名称リストをインデクサで参照
		/// </summary>
		public string this[Items item]
		{
			get
			{
				// The key is the enum member's name. Read through IDictionary, the initial
				// Dictionary returns null for a missing key instead of throwing.
				object name = names[item.ToString()];
				// A custom label that is missing or empty falls back to the default. default_names
				// is a typed Dictionary, so an Items value with no entry in setDefaltNames throws
				// KeyNotFoundException here.
				if(name == null || name.ToString() == "") name = default_names[item.ToString()];
				if(name == null) name = item.ToString();
				// Worked example: with a custom Warehouse label "保管場所" the result is that text;
				// with none, the result is the default "倉庫".
				return name.ToString();
			}
		}

		/// <summary>
		/// ARTNAM1,ARTNAM2,RNNAME,RNNAME2の名称が同じもの(名称もどき）を値を取得します
		/// </summary>
		/// <param name="item">項目</param>
		/// <returns></returns>
		public object GetItemNameObject(Items item)
		{
			// Returns the raw custom value, which can be null or a non-string object; defaults are
			// never consulted.
			return names[item.ToString()];
		}

		public object GetItemNameObject(string name)
		{
			// Returns the first custom value whose text equals name exactly, or null if none
			// matches.
			foreach (object aName in names.Values)
			{
				if (aName.ToString() == name)
				{
					return aName;
				}
			}

			return null;
		}

		public object GetItemNameObject2(Items item, string name)
		{
			// Scans by key so that the item's own entry can be skipped. It returns the value of
			// another item that already carries the same text, or null if there is none.
			foreach (string aName in names.Keys)
			{
				if (names[aName].ToString() == name && aName!=item.ToString())
				{
					return names[aName];
				}
			}

			return null;
		}

		/// <summary>
		/// デフォルト名称リストを取得
		/// </summary>
		/// <returns>デフォルト値</returns>
		public string GetItemDefaultName(Items item)
		{
			// Reads only the default table and throws if the item has no default entry.
			return default_names[item.ToString()].ToString();
		}

		/// <summary>
		/// 入力画面などで表示するのに使う、１と２の区切りに「／」を使用した品目名を返しす。
		///　１または２がデフォルト値であり、かつ番号が入っている場合は、３に入っている内容を返す
		/// </summary>
		/// <returns></returns>
		public string GetSimpleArticleName()
		{
			// Reads through Instance, not this object. If both names still begin with "品目名", for
			// example the defaults "品目名１" and "品目名２", the generic label is returned instead, which
			// defaults to "品目名".
			if (Instance[Framework.Definition.Items.ArticleName1].StartsWith("品目名") &&
				Instance[Framework.Definition.Items.ArticleName2].StartsWith("品目名"))
			{
				return (Instance[Framework.Definition.Items.ArticleNameGeneric]);
			}
			else
			{
				// Worked example: ArticleName1 set to "商品名" with ArticleName2 left at its default
				// gives "商品名/品目名２".
				return (Instance[Framework.Definition.Items.ArticleName1] + "/" + Instance[Framework.Definition.Items.ArticleName2]);
			} 
		}

		/// <summary>
		/// 品名を検索するのに必要な文字列を返す。１としまたは２デフォルト設定あり、かつ製品名が入っている場合は３
		/// 検索画面などのヘッダーなどで表示するのに使う、１と２の区切りに「・」を使用した品目名を返しす
		/// </summary>
		/// <returns></returns>
		public string GetSearchArticleName()
		{
			// Unlike GetSimpleArticleName, this requires exact equality with the two default
			// texts. A custom name such as "品目名A" therefore takes the joined branch here.
			if (Instance[Framework.Definition.Items.ArticleName1] == "品目名１" &&
				Instance[Framework.Definition.Items.ArticleName2] == "品目名２")
			{
				return Instance[Framework.Definition.Items.ArticleNameGeneric];
			}
			else
			{
				// Joins with "・" instead of "/". For example, "商品名" and "品目名２" give "商品名・品目名２".
				return (Instance[Framework.Definition.Items.ArticleName1] + "・" + Instance[Framework.Definition.Items.ArticleName2]);
			}
		}
		/// <summary>
		/// 品目名を指定位置で改行して返す
		/// </summary>
		/// <param name="item">品目名の種類</param>
		/// <param name="pos">改行位置</param>
		/// <returns></returns>
		public string GetWordwrappedName(Items item, int pos)
		{
			string str = this[item];
			// Worked example: "品目コード" with pos 2 becomes "品目", a newline and "コード". A text no
			// longer than pos is returned unchanged, and a negative pos passes this test, so
			// Insert throws.
			if (str.Length > pos)
			{
				str = str.Insert(pos, Environment.NewLine);
			}
			return str;
		}

		/// <summary>
		/// Setting画面で使用している項目名の表示形式で返す。
		/// カスタム項目名が設定されていない場合は、デフォルト名称のみを返す
		/// 
		/// 項目名(カスタム項目名)
		/// </summary>
		/// <param name="item">項目</param>
		/// <returns>Setting画面の内訳欄で表示に使われる文字列</returns>
		public string GetSettingName(Items item)
		{
			// Starts from the default label; an item with no default entry throws here.
			string ret = default_names[item.ToString()].ToString();
			object obj = names[item.ToString()];
			if (obj != null && obj.ToString() != "")
			{
				string name = obj.ToString();
				// Worked example: default "倉庫" with custom "保管庫" gives "倉庫(保管庫)". A custom label
				// equal to the default adds nothing, and for the hint items, whose default is
				// empty, the result is only "(custom)".
				if (ret != name) ret += "(" + name + ")";
			}
			return ret;
		}

		/// <summary>
		/// 名称(名称もどき)の初期化
		/// </summary>
		private void setDefaltNames()
		{
			// デフォルト名称リスト
			default_names = new Dictionary<string, string>();
			// Every key is the enum member's name. Add throws on a repeated key, so each Items
			// value can appear only once, although different items may share the same text.
			default_names.Add(Items.Account.ToString(), "ユーザー");
            default_names.Add(Items.AccountHTID.ToString(), "メモリHT用ID");
			default_names.Add(Items.Accuracy.ToString(), "精度");
			default_names.Add(Items.Aggregation.ToString(), "集計");
			default_names.Add(Items.All.ToString(), "すべて");
			default_names.Add(Items.All_Search.ToString(), "<条件なし>");
			default_names.Add(Items.Arrival.ToString(), "入荷");
			default_names.Add(Items.ArrivalDate.ToString(), "入荷日付");
			default_names.Add(Items.ArrivalInspection.ToString(), "入荷検品");
			default_names.Add(Items.ArrivalMiss.ToString(), "誤入荷");
			default_names.Add(Items.ArrivalResult.ToString(), "入荷実績");
			default_names.Add(Items.ArrivalSchedule.ToString(), "入荷予定");
			default_names.Add(Items.ArrivalScheduledDate.ToString(), "入荷予定日");
			default_names.Add(Items.ArrivalScheduledQuantity.ToString(), "入荷予定残");
			default_names.Add(Items.Article.ToString(), "品目");
			default_names.Add(Items.ArticleCategory.ToString(), "分類");
			default_names.Add(Items.ArticleThumbnailPicture.ToString(), "サムネイル画像");
			default_names.Add(Items.ArticleCode.ToString(), "品目コード");
			default_names.Add(Items.ArticleKana.ToString(), "カナ");
			// These three defaults decide which branch GetSimpleArticleName and
			// GetSearchArticleName take.
			default_names.Add(Items.ArticleName1.ToString(), "品目名１");
			default_names.Add(Items.ArticleName2.ToString(), "品目名２");
			default_names.Add(Items.ArticleNameGeneric.ToString(), "品目名");
			default_names.Add(Items.AvailableQuantity.ToString(), "有効在庫");
			// BarCode and KeyCode share the same label, so a text-based search over labels cannot
			// tell the two apart.
			default_names.Add(Items.BarCode.ToString(), "Keyコード");
			default_names.Add(Items.KeyCode.ToString(), "Keyコード");
			default_names.Add(Items.BoxArticle.ToString(), "箱品");
			default_names.Add(Items.BoxQuantity.ToString(), "箱数");
			default_names.Add(Items.SetItem.ToString(), "セット品");
			default_names.Add(Items.ComponentArticle.ToString(), "構成品");
			default_names.Add(Items.ComponentQuantity.ToString(), "構成数");
            default_names.Add(Items.CommonTraderCode.ToString(), "共通取引先コード");
            default_names.Add(Items.Consignment.ToString(), "積送中");
			default_names.Add(Items.CostPrice.ToString(), "標準原単価");
			default_names.Add(Items.Customer.ToString(), "出荷先");
			default_names.Add(Items.DeliveryScheduledDate.ToString(), "納期");
			default_names.Add(Items.Difference.ToString(), "差異");
			default_names.Add(Items.Dispose.ToString(), "破棄");
			default_names.Add(Items.Exchange.ToString(), "受払");
			default_names.Add(Items.ExistingQuantity.ToString(), "現品数");
			default_names.Add(Items.GeneralChange.ToString(), "汎用変更");
			default_names.Add(Items.GLN.ToString(), "GLN");
			default_names.Add(Items.Indication.ToString(), "指示");
			default_names.Add(Items.InputMethod.ToString(), "入力区分");
			default_names.Add(Items.Inspection.ToString(), "検品");
			default_names.Add(Items.Inventory.ToString(), "棚卸");
			default_names.Add(Items.InventorySlip.ToString(), "棚卸表");
			default_names.Add(Items.Location.ToString(), "ロケーション");
			default_names.Add(Items.Picture.ToString(), "画像");
			default_names.Add(Items.Lot.ToString(), "ロット１");
			default_names.Add(Items.Lot2.ToString(), "ロット２");
			default_names.Add(Items.Lot3.ToString(), "ロット３");
			default_names.Add(Items.Lot4.ToString(), "ロット４");
			default_names.Add(Items.Lot5.ToString(), "ロット５");
			default_names.Add(Items.ManufacturingDate.ToString(), "管理日付");
			default_names.Add(Items.None.ToString(), "なし");
			default_names.Add(Items.NotSpecified.ToString(), "指定なし");
			default_names.Add(Items.NotSpecified_Warehouse.ToString(), "全倉庫");
            default_names.Add(Items.MultipleWarehouse.ToString(), "複数倉庫");
            default_names.Add(Items.NotWarehousingID.ToString(), "グロス");
			default_names.Add(Items.OrderPoint.ToString(), "発注点");
			default_names.Add(Items.Organization.ToString(), "編成");
			default_names.Add(Items.OriginalLabel.ToString(), "独自バーコード");
			// The three slip-kind variants share one label and differ only by key.
			default_names.Add(Items.OriginalNo_A.ToString(), "元伝票番号");
			default_names.Add(Items.OriginalNo_S.ToString(), "元伝票番号");
			default_names.Add(Items.OriginalNo_T.ToString(), "元伝票番号");
			default_names.Add(Items.Outline.ToString(), "摘要");
			default_names.Add(Items.PackagedQuantity.ToString(), "入数");
			default_names.Add(Items.UnBoundQuantity.ToString(), "バラ数");
			// These hint defaults are empty strings, not null. The indexer therefore returns ""
			// for them until a custom label is set, and never falls back to the item name.
			default_names.Add(Items.Hint_PackagedQuantity.ToString(), "");
			default_names.Add(Items.Hint_BoxQuantity.ToString(), "");
			default_names.Add(Items.Hint_UnBoundQuantity.ToString(), "");
			default_names.Add(Items.SafetyStock.ToString(), "安全在庫");
			default_names.Add(Items.ArticleCategoryNotSpecifiedSearch.ToString(), "分類なし");
			default_names.Add(Items.Partner.ToString(), "取引先");
			default_names.Add(Items.Password.ToString(), "パスワード");
			default_names.Add(Items.Person.ToString(), "担当者");
			default_names.Add(Items.PickingIndicatedQuantity.ToString(), "編成引当数");
			default_names.Add(Items.PickNo.ToString(), "ピックNo.");
			default_names.Add(Items.Price.ToString(), "金額");
			default_names.Add(Items.ProductTag.ToString(), "現品票");
			default_names.Add(Items.ProductTagWithAttention.ToString(), "注意付き現品票");
			default_names.Add(Items.SerialInfo.ToString(), "トレース情報");
			default_names.Add(Items.SerialNumber.ToString(), "シリアルナンバー");
			default_names.Add(Items.SerialProductTag.ToString(), "シリアル現品票");
			default_names.Add(Items.Quantity.ToString(), "数量");
			default_names.Add(Items.Reason.ToString(), "理由");
			default_names.Add(Items.ReasonDescription.ToString(), "詳細");
			default_names.Add(Items.Receiver.ToString(), "直送先");
			default_names.Add(Items.Remark.ToString(), "備考");
			default_names.Add(Items.Remark2.ToString(), "備考２");
			default_names.Add(Items.Remark3.ToString(), "備考３");
			default_names.Add(Items.Remark4.ToString(), "備考４");
			default_names.Add(Items.Remark5.ToString(), "備考５");
			default_names.Add(Items.Reservation.ToString(), "引当");
			default_names.Add(Items.Result.ToString(), "実績");
			default_names.Add(Items.Return.ToString(), "返品");
			default_names.Add(Items.Role.ToString(), "権限");
			default_names.Add(Items.RoleBusinessPerson.ToString(), "参照のみ");
			default_names.Add(Items.RoleLogistician.ToString(), "物流担当者");
			default_names.Add(Items.RoleSiteWorker.ToString(), "現場作業者");
			default_names.Add(Items.RoleSystemManager.ToString(), "システム管理者");
			default_names.Add(Items.RoleSupplierUser.ToString(), "仕入先担当者");
			default_names.Add(Items.CommercialWarehouseman.ToString(), "営業倉庫ユーザー");
			default_names.Add(Items.NinushiUser.ToString(), "荷主ユーザー");
            default_names.Add(Items.RoleAPIOperator.ToString(), "API専用");
            default_names.Add(Items.RoleSmaregiOperator.ToString(), "スマレジ連携専用");
            default_names.Add(Items.SmaregiSupplier.ToString(), "スマレジ仕入先");
			default_names.Add(Items.Schedule.ToString(), "予定");
			default_names.Add(Items.Shipment.ToString(), "出荷");
			// The detail and header option items use the same labels with ASCII digits, while the
			// article options below use full-width digits.
			default_names.Add(Items.DetailOption1.ToString(), "予備項目1");
			default_names.Add(Items.DetailOption2.ToString(), "予備項目2");
			default_names.Add(Items.DetailOption3.ToString(), "予備項目3");
			default_names.Add(Items.DetailOption4.ToString(), "予備項目4");
			default_names.Add(Items.DetailOption5.ToString(), "予備項目5");
			default_names.Add(Items.DetailOption6.ToString(), "予備項目6");
			default_names.Add(Items.DetailOption7.ToString(), "予備項目7");
			default_names.Add(Items.DetailOption8.ToString(), "予備項目8");
			default_names.Add(Items.DetailOption9.ToString(), "予備項目9");
			default_names.Add(Items.DetailOption10.ToString(), "予備項目10");
			default_names.Add(Items.HeaderOption1.ToString(), "予備項目1");
			default_names.Add(Items.HeaderOption2.ToString(), "予備項目2");
			default_names.Add(Items.HeaderOption3.ToString(), "予備項目3");
			default_names.Add(Items.HeaderOption4.ToString(), "予備項目4");
			default_names.Add(Items.HeaderOption5.ToString(), "予備項目5");
			default_names.Add(Items.HeaderOption6.ToString(), "予備項目6");
			default_names.Add(Items.HeaderOption7.ToString(), "予備項目7");
			default_names.Add(Items.HeaderOption8.ToString(), "予備項目8");
			default_names.Add(Items.HeaderOption9.ToString(), "予備項目9");
			default_names.Add(Items.HeaderOption10.ToString(), "予備項目10");
			default_names.Add(Items.ShipmentIndicatedQuantity.ToString(), "出荷指示数");
			default_names.Add(Items.ShipmentIndication.ToString(), "出荷指示");
			default_names.Add(Items.ShipmentInspection.ToString(), "出荷検品");
			default_names.Add(Items.ShipmentMiss.ToString(), "誤出荷");
			default_names.Add(Items.ShipmentReservation.ToString(), "出荷引当");
			default_names.Add(Items.ShipmentReservedQuantity.ToString(), "出荷引当数");
			default_names.Add(Items.ShipmentResult.ToString(), "出荷実績");
			default_names.Add(Items.ShipmentScheduledDate.ToString(), "出荷予定日");
			default_names.Add(Items.ShippableQuantity.ToString(), "出荷可能数");
			default_names.Add(Items.ShortName.ToString(), "略称");
			default_names.Add(Items.Slip.ToString(), "伝票");
			default_names.Add(Items.SlipDate.ToString(), "伝票日付");
			default_names.Add(Items.SlipDetail.ToString(), "明細");
			default_names.Add(Items.SlipNo.ToString(), "伝票番号");
			default_names.Add(Items.SlipType.ToString(), "伝票区分");
			default_names.Add(Items.Stock.ToString(), "在庫");
			default_names.Add(Items.StockPrice.ToString(), "在庫高");
			default_names.Add(Items.StockStatus.ToString(), "在庫状態");
			default_names.Add(Items.SubscriptionID.ToString(), "グループID");
			default_names.Add(Items.Supplier.ToString(), "仕入先");
			default_names.Add(Items.Target.ToString(), "対象");
			default_names.Add(Items.Traceability.ToString(), "履歴");
			default_names.Add(Items.TraceLog.ToString(), "履歴ログ");
			default_names.Add(Items.TraceRegistDate.ToString(), "登録日時");
			default_names.Add(Items.Transfer.ToString(), "振替");
			default_names.Add(Items.UndoneQuantity.ToString(), "残数");
			default_names.Add(Items.Unit.ToString(), "単位");
			default_names.Add(Items.UnitPrice.ToString(), "単価");
			default_names.Add(Items.UnshippableQuantity.ToString(), "出荷不能数");
			default_names.Add(Items.Warehouse.ToString(), "倉庫");
            default_names.Add(Items.ConcurrentRegisterWarehouse.ToString(), "同時登録倉庫");
            default_names.Add(Items.WarehousingID.ToString(), "入庫ID");
			default_names.Add(Items.Work.ToString(), "作業");
			default_names.Add(Items.WorkingStatus.ToString(), "作業状態");
			default_names.Add(Items.WorkNo_A.ToString(), "作業番号");
			default_names.Add(Items.WorkNo_S.ToString(), "作業番号");
			default_names.Add(Items.WorkNo_T.ToString(), "作業番号");
			default_names.Add(Items.Zone.ToString(), "ゾーン");
			default_names.Add(Items.ArticleOption1.ToString(), "予備項目１");
			default_names.Add(Items.ArticleOption2.ToString(), "予備項目２");
			default_names.Add(Items.ArticleOption3.ToString(), "予備項目３");
			default_names.Add(Items.ArticleOption4.ToString(), "予備項目４");
			default_names.Add(Items.ArticleOption5.ToString(), "予備項目５");
			default_names.Add(Items.ArticleOption6.ToString(), "予備項目６");
			default_names.Add(Items.ArticleOption7.ToString(), "予備項目７");
			default_names.Add(Items.ArticleOption8.ToString(), "予備項目８");
			default_names.Add(Items.ArticleOption9.ToString(), "予備項目９");
			default_names.Add(Items.ArticleOption10.ToString(), "予備項目１０");
			// Each barcode family has a base label plus numbered variants one to three, each with
			// its own key.
			default_names.Add(Items.JANbowl.ToString(), "JAN(bowl)コード");
			default_names.Add(Items.JANbowl1.ToString(), "JAN(bowl)コード１");
			default_names.Add(Items.JANbowl2.ToString(), "JAN(bowl)コード２");
			default_names.Add(Items.JANbowl3.ToString(), "JAN(bowl)コード３");
			default_names.Add(Items.ITFCode.ToString(), "ITFコード");
			default_names.Add(Items.ITFCode1.ToString(), "ITFコード１");
			default_names.Add(Items.ITFCode2.ToString(), "ITFコード２");
			default_names.Add(Items.ITFCode3.ToString(), "ITFコード３");
            default_names.Add(Items.JAN_UPC.ToString(), "JAN/UPCコード");
            default_names.Add(Items.JAN_UPC1.ToString(), "JAN/UPCコード１");
            default_names.Add(Items.JAN_UPC2.ToString(), "JAN/UPCコード２");
            default_names.Add(Items.JAN_UPC3.ToString(), "JAN/UPCコード３");
            default_names.Add(Items.ITF_GTIN14.ToString(), "ITF/GS1(GTIN-14)コード");
            default_names.Add(Items.ITF_GTIN14_1.ToString(), "ITF/GS1(GTIN-14)コード１");
            default_names.Add(Items.ITF_GTIN14_2.ToString(), "ITF/GS1(GTIN-14)コード２");
            default_names.Add(Items.ITF_GTIN14_3.ToString(), "ITF/GS1(GTIN-14)コード３");
            default_names.Add(Items.AttentionMessage.ToString(), "注意メッセージ");
			default_names.Add(Items.AttentionMessageCommon.ToString(), "注意メッセージ(共通)");
			default_names.Add(Items.AttentionMessageArrival.ToString(), "注意メッセージ(入荷)");
			default_names.Add(Items.AttentionMessageShipment.ToString(), "注意メッセージ(出荷)");
			default_names.Add(Items.AttentionMessageProductTag.ToString(), "注意メッセージ(注意付き現品票)");
			default_names.Add(Items.UndoneRemove.ToString(), "残クリア");
			default_names.Add(Items.PackingConfirmation.ToString(), "梱包確認");
			default_names.Add(Items.PackingCount.ToString(), "個口数");
			// Short labels for the items whose names begin with HT_.
			default_names.Add(Items.HT_Article.ToString(), "品");
			default_names.Add(Items.HT_Lot1.ToString(), "L1");
			default_names.Add(Items.HT_Lot2.ToString(), "L2");
			default_names.Add(Items.HT_Lot3.ToString(), "L3");
			default_names.Add(Items.HT_Lot4.ToString(), "L4");
			default_names.Add(Items.HT_Lot5.ToString(), "L5");
			default_names.Add(Items.InvoiceType.ToString(), "送り状種別");
			default_names.Add(Items.CODPrice.ToString(), "代引金額");
			default_names.Add(Items.OrderSlipNo.ToString(), "受注伝票番号");
			default_names.Add(Items.OrderShop.ToString(), "店舗");
			default_names.Add(Items.OrderShopCode.ToString(), "店舗コード");
			default_names.Add(Items.OrderShopName.ToString(), "店舗名");
			default_names.Add(Items.OrderNo.ToString(), "受注番号");
			default_names.Add(Items.OrderDataOutputDate.ToString(), "データ抽出日");
			default_names.Add(Items.BillingPostage.ToString(), "発送代");
			default_names.Add(Items.BillingFee.ToString(), "手数料");
			default_names.Add(Items.BillingTax.ToString(), "税金");
			default_names.Add(Items.BillingOther.ToString(), "他費用");
			default_names.Add(Items.BillingPoints.ToString(), "ポイント数");
			default_names.Add(Items.BillingTotal.ToString(), "総合計");
			default_names.Add(Items.PaymentMethod.ToString(), "支払方法");
			default_names.Add(Items.PaymentType.ToString(), "支払区分");
			default_names.Add(Items.DeliveryNoteInstruction.ToString(), "納品書特記事項");
			default_names.Add(Items.CustomerMail.ToString(), "メール");
			default_names.Add(Items.CustomerDivision.ToString(), "顧客区分");
			default_names.Add(Items.WholesalerCode.ToString(), "卸先コード");
			default_names.Add(Items.DeliveryRequestedDate.ToString(), "配達希望日");
			default_names.Add(Items.DeliveryTimeSpecified.ToString(), "時間指定");
			default_names.Add(Items.DeliveryMethod.ToString(), "発送方法");
			default_names.Add(Items.DeliveryType.ToString(), "発送区分");
			default_names.Add(Items.DeliveryGiftFlag.ToString(), "ギフトフラグ");
			default_names.Add(Items.DeliverySlipRemark.ToString(), "発送伝票備考欄");
			default_names.Add(Items.DeliverySlipNo.ToString(), "発送伝票番号");
			default_names.Add(Items.SellingUnitPrice.ToString(), "売単価");
			default_names.Add(Items.OrderUnitPrice.ToString(), "発注単価");
			default_names.Add(Items.OrderPrice.ToString(), "発注金額");
			default_names.Add(Items.BuyingUnitPrice.ToString(), "仕入単価");
			// These defaults are bracketed tags rather than words, and they are looked up through
			// the same indexer as other labels.
			default_names.Add(Items.FileNameTagStandard.ToString(), "[標]");
			default_names.Add(Items.FileNameTagStandardEx.ToString(), "[拡]");
			default_names.Add(Items.FileNameTagNextEngine.ToString(), "[NE]");
		}

        /// <summary>
        /// 品目名を取得した日時
        /// </summary>
        public DateTime LoadedTime { get; set; }
	}
}
