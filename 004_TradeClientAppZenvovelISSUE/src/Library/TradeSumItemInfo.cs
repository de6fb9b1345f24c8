/*
 * Builds the trade summary list's column titles and visible columns in the constructor: eight
 * defaults are registered, then Global.HTConfig overrides the titles and the column choice.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 成交汇总列表的列信息
    /// </summary>
    /// <remarks>键为表 TradeSum 的列名，可由配置项 TradeSumName（“列名:标题”以“;”分隔）和 TradeSumItems（显示的列）修改</remarks>
    public class TradeSumItemInfo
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
        public TradeSumItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // The defaults cover all eight registered columns, in the same order.
            this.m_strItems = "CommodityID;CommodityName;BuySell;Quantity;AvgPrice;Amount;Liqpl;Comm";

            this.m_htItemInfo = new Hashtable();
            this.m_htItemInfo.Add("CommodityID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityID"), 80, "", 0));
            this.m_htItemInfo.Add("CommodityName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityName"), 100, "", 0));
            this.m_htItemInfo.Add("BuySell", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LabelB_S"), 50, "", 0));
            this.m_htItemInfo.Add("Quantity", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradeQty"), 80, "", 0));
            // AvgPrice passes "F2", while Amount, Liqpl and Comm pass "n2"; the other columns pass
            // an empty string.
            this.m_htItemInfo.Add("AvgPrice", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_AvgPrice"), 80, "F2", 0));
            this.m_htItemInfo.Add("Amount", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradeAmount"), 100, "n2", 0));
            this.m_htItemInfo.Add("Liqpl", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Liqpl"), 90, "n2", 0));
            this.m_htItemInfo.Add("Comm", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Fee"), 80, "n2", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["TradeSumName"]).Split(';'))
            {
                // Entries need exactly one ':' and a non-empty title: "Amount:Turnover" renames
                // Amount, while "Amount" alone is skipped.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    // Names not registered above, or written in other casing, give null and are
                    // ignored.
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        // Only the title changes; the other ColItemInfo values set above stay as
                        // they are.
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                // A missing TradeSumItems entry would make Length throw; an empty one keeps the
                // defaults, and any other value replaces them.
                string strItems = (string)Global.HTConfig["TradeSumItems"];
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
