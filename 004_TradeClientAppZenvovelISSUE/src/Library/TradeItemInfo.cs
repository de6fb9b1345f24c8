/*
 * Prepares the column titles and the visible-column string for the daily trade list, all inside
 * the constructor: eleven default columns are registered, then Global.HTConfig may rename them and
 * replace which ones are shown.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 当日成交列表的列信息
    /// </summary>
    /// <remarks>键为表 Trade 的列名，可由配置项 TradeName（“列名:标题”以“;”分隔）和 TradeItems（显示的列）修改</remarks>
    public class TradeItemInfo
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
        public TradeItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // The default list names every column registered below, in display order.
            this.m_strItems = "TradeNo;Time;OrderNo;CommodityID;CommodityName;BuySell;SettleBasis;Price;Qty;Liqpl;Comm";

            this.m_htItemInfo = new Hashtable();
            this.m_htItemInfo.Add("TradeNo", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradeNO"), 90, "", 0));
            this.m_htItemInfo.Add("Time", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Time"), 130, "", 0));
            this.m_htItemInfo.Add("OrderNo", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderNO"), 90, "", 0));
            this.m_htItemInfo.Add("CommodityID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityID"), 80, "", 0));
            this.m_htItemInfo.Add("CommodityName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityName"), 100, "", 0));
            this.m_htItemInfo.Add("BuySell", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LabelB_S"), 50, "", 0));
            this.m_htItemInfo.Add("SettleBasis", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_SettleBasis"), 60, "", 0));
            this.m_htItemInfo.Add("Price", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradePrice"), 80, "", 0));
            this.m_htItemInfo.Add("Qty", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradeQty"), 80, "", 0));
            // Liqpl and Comm are the only columns here given "n2" as the third argument; the rest
            // pass an empty string.
            this.m_htItemInfo.Add("Liqpl", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Liqpl"), 90, "n2", 0));
            this.m_htItemInfo.Add("Comm", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Fee"), 80, "n2", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["TradeName"]).Split(';'))
            {
                // For example, "Price:Deal price;Comm:" renames Price and leaves Comm untouched,
                // because an empty title fails the length check.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    // Lookup is case-sensitive, so "price:X" does not match the Price column and
                    // is skipped.
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                // TradeName and TradeItems must both be present as strings; a null from the
                // Hashtable would throw on Split or Length.
                string strItems = (string)Global.HTConfig["TradeItems"];
                if (strItems.Length > 0)
                {
                    // The configured list replaces the default whole; columns are not merged.
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
