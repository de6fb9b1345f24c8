/*
 * Builds the column set for order lists: a Hashtable from Order-table column name to ColItemInfo,
 * with titles from resources, plus the ';'-separated list of columns to show. Built-in defaults
 * are set first, and the configuration then overrides titles and the shown list.
 * Global.M_ResourceManager and Global.HTConfig must therefore be ready before construction. The
 * keys match the columns of the Order table that DataProcess.QueryOrder builds.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 委托列表（当日委托、撤单、委托页）的列信息
    /// </summary>
    /// <remarks>键为表 Order 的列名，可由配置项 AllOrderName（“列名:标题”以“;”分隔）和 AllOrderItems（显示的列）修改</remarks>
    public class AllOrderItemInfo
    {
        /// <summary>
        /// 显示的列，以“;”分隔
        /// </summary>
        public string m_strItems;
        /// <summary>
        /// 列名 -> ColItemInfo
        /// </summary>
        public Hashtable m_htItemInfo;

        /// <summary>
        /// 构造方法
        /// </summary>
        public AllOrderItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // Default shown columns in display order; every name here has an entry added below.
            this.m_strItems = "OrderNo;Time;CommodityID;CommodityName;BuySell;SettleBasis;Price;Quantity;TradeQty;WithdrawQty;Status";

            this.m_htItemInfo = new Hashtable();
            // Hashtable.Add throws on a repeated key, so each column name can be added only once.
            this.m_htItemInfo.Add("OrderNo", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderNO"), 90, "", 0));
            this.m_htItemInfo.Add("Time", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Time"), 130, "", 0));
            this.m_htItemInfo.Add("CommodityID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityID"), 80, "", 0));
            this.m_htItemInfo.Add("CommodityName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityName"), 100, "", 0));
            this.m_htItemInfo.Add("BuySell", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LabelB_S"), 50, "", 0));
            this.m_htItemInfo.Add("SettleBasis", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_SettleBasis"), 60, "", 0));
            this.m_htItemInfo.Add("Price", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderPrice"), 80, "", 0));
            this.m_htItemInfo.Add("Quantity", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderQty"), 80, "", 0));
            this.m_htItemInfo.Add("TradeQty", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradeQty"), 80, "", 0));
            this.m_htItemInfo.Add("WithdrawQty", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_WithdrawQty"), 80, "", 0));
            this.m_htItemInfo.Add("Status", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderStatus"), 90, "", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["AllOrderName"]).Split(';'))
            {
                // Example: "Price:委托价" retitles Price. "Price" alone, "a:b:c" and "Status:" are
                // skipped. An unknown name such as "Foo:Bar" finds no entry and changes nothing.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        // Changes the ColItemInfo object held in the table in place.
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                string strItems = (string)Global.HTConfig["AllOrderItems"];
                // An empty AllOrderItems keeps the defaults. A non-empty one replaces the whole
                // list, and its names are not checked against the table here.
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
