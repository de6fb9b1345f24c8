/*
 * Set up entirely in the constructor: default columns are registered, then configuration renames
 * titles and may replace the column choice, so an instance reflects Global.HTConfig as it was when
 * created.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 预埋委托列表的列信息
    /// </summary>
    /// <remarks>键为预埋委托文件的第一个表的列名，可由配置项 PreOrderName（“列名:标题”以“;”分隔）和 PreOrderItems（显示的列）修改</remarks>
    public class PreOrderItemInfo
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
        public PreOrderItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // The default shows ten columns; MarKet, CloseMode and TimeFlag get titles below but
            // appear only if PreOrderItems names them.
            this.m_strItems = "ID;TransactionsCode;commodityCode;CommodityName;B_S;O_L;price;qty;LPrice;TodayPosition";

            // Hashtable.Add throws on a repeated key, so each column name may be registered only
            // once.
            this.m_htItemInfo = new Hashtable();
            this.m_htItemInfo.Add("ID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_PreOrderID"), 70, "", 0));
            this.m_htItemInfo.Add("TransactionsCode", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TransactionsCode"), 90, "", 0));
            this.m_htItemInfo.Add("commodityCode", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityID"), 80, "", 0));
            this.m_htItemInfo.Add("CommodityName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityName"), 100, "", 0));
            this.m_htItemInfo.Add("B_S", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LabelB_S"), 50, "", 0));
            this.m_htItemInfo.Add("O_L", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_SettleBasis"), 60, "", 0));
            this.m_htItemInfo.Add("price", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Price"), 80, "", 0));
            this.m_htItemInfo.Add("qty", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Qty"), 80, "", 0));
            // The key keeps the spelling MarKet, and Hashtable keys are case-sensitive, so
            // configuration must use this exact casing to rename it.
            this.m_htItemInfo.Add("MarKet", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Market"), 70, "", 0));
            this.m_htItemInfo.Add("LPrice", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LPrice"), 80, "", 0));
            this.m_htItemInfo.Add("TodayPosition", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TodayPosition"), 90, "", 0));
            this.m_htItemInfo.Add("CloseMode", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CloseMode"), 70, "", 0));
            this.m_htItemInfo.Add("TimeFlag", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TimeFlag"), 70, "", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["PreOrderName"]).Split(';'))
            {
                // A title containing ':' splits into three parts and is skipped, as is an entry
                // with an empty title such as "qty:".
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    // Unknown column names give null and are ignored.
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                // PreOrderItems must exist as a string, because Length is read with no null check;
                // an empty value keeps the default list, and anything else replaces it whole.
                string strItems = (string)Global.HTConfig["PreOrderItems"];
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
