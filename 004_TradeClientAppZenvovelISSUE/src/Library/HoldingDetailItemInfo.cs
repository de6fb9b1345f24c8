/*
 * Builds the column set for the holding-detail list. The constructor fills a Hashtable from column
 * name to ColItemInfo, with titles localized through Global.M_ResourceManager. It then lets the
 * TradeConfig section held in Global.HTConfig rename titles and replace the visible-column string.
 * Global.Initialization must have run first, since both the resource manager and HTConfig are read
 * here.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 持仓明细列表的列信息
    /// </summary>
    /// <remarks>键为表 HoldingDetail 的列名，可由配置项 HoldingDetailName（“列名:标题”以“;”分隔）和 HoldingDetailItems（显示的列）修改</remarks>
    public class HoldingDetailItemInfo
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
        public HoldingDetailItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // Default visible columns; each name here matches a key added below.
            this.m_strItems = "TradeNo;Time;CommodityID;CommodityName;BuySell;Quantity;Price;HoldingPrice;Margin";

            this.m_htItemInfo = new Hashtable();
            // Titles come from the resource file; only HoldingPrice and Margin pass a non-empty
            // format string, F2 and n2.
            this.m_htItemInfo.Add("TradeNo", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradeNO"), 90, "", 0));
            this.m_htItemInfo.Add("Time", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Time"), 130, "", 0));
            this.m_htItemInfo.Add("CommodityID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityID"), 80, "", 0));
            this.m_htItemInfo.Add("CommodityName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityName"), 100, "", 0));
            this.m_htItemInfo.Add("BuySell", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LabelB_S"), 50, "", 0));
            this.m_htItemInfo.Add("Quantity", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Qty"), 80, "", 0));
            this.m_htItemInfo.Add("Price", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TradePrice"), 80, "", 0));
            this.m_htItemInfo.Add("HoldingPrice", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_HoldingPrice"), 80, "F2", 0));
            this.m_htItemInfo.Add("Margin", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Margin"), 90, "n2", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["HoldingDetailName"]).Split(';'))
            {
                // Each entry is "column:title"; for example "Margin:Deposit" renames the Margin
                // title, while "Price:" (empty title) and "A:B:C" (three parts) are skipped.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    // Hashtable returns null for an unknown key, so names not added above are
                    // ignored.
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                string strItems = (string)Global.HTConfig["HoldingDetailItems"];
                // An empty setting keeps the default list; any non-empty value replaces it whole,
                // without being checked against the table keys.
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
