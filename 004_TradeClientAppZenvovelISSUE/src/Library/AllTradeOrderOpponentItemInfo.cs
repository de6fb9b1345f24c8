/*
 * Follows the same scheme as the order columns, for the table of counterparty orders that can be
 * traded against. Default titles come from resources, keyed by the allTradeOrderOpponent column
 * names that DataProcess.QueryAllTradeOrderOpponentInfo creates. The configuration then overrides
 * the titles and the shown column list. Both configuration entries are used as strings without a
 * null check, so they must be present.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 可成交对手列表的列信息
    /// </summary>
    /// <remarks>键为表 allTradeOrderOpponent 的列名，可由配置项 AllTradeOrderOpponentName（“列名:标题”以“;”分隔）和 AllTradeOrderOpponentItems（显示的列）修改</remarks>
    public class AllTradeOrderOpponentItemInfo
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
        public AllTradeOrderOpponentItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // Default display order; all six names have entries below.
            this.m_strItems = "OrderNo;CustomerID;CustomerName;Price;Count;NickName";

            this.m_htItemInfo = new Hashtable();
            this.m_htItemInfo.Add("OrderNo", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderNO"), 90, "", 0));
            this.m_htItemInfo.Add("CustomerID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CustomerID"), 90, "", 0));
            this.m_htItemInfo.Add("CustomerName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CustomerName"), 100, "", 0));
            this.m_htItemInfo.Add("Price", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Price"), 80, "", 0));
            this.m_htItemInfo.Add("Count", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Qty"), 80, "", 0));
            this.m_htItemInfo.Add("NickName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_NickName"), 90, "", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["AllTradeOrderOpponentName"]).Split(';'))
            {
                // Only "name:title" with a non-empty title applies, e.g. "NickName:昵称"; entries
                // that do not split into exactly two parts are skipped.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    // A name that is not one of the six keys gets null from the Hashtable and is
                    // ignored.
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                string strItems = (string)Global.HTConfig["AllTradeOrderOpponentItems"];
                // A non-empty value replaces the default list whole; an empty one keeps it.
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
