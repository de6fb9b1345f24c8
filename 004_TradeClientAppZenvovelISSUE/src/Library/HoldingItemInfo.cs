/*
 * Builds the column set for the holding-summary list in the same way: a Hashtable of twelve
 * ColItemInfo entries titled from Global.M_ResourceManager, plus default visible columns that the
 * TradeConfig keys HoldingName and HoldingItems in Global.HTConfig can override. Call it only
 * after Global.Initialization has set both of those globals.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 持仓汇总列表的列信息
    /// </summary>
    /// <remarks>键为表 Holding 的列名，可由配置项 HoldingName（“列名:标题”以“;”分隔）和 HoldingItems（显示的列）修改</remarks>
    public class HoldingItemInfo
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
        public HoldingItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // Lists ten of the twelve keys added below; TransactionsCode and FuKui get entries but
            // stay hidden unless HoldingItems names them.
            this.m_strItems = "CommodityID;CommodityName;GoodsQty;BuyVHolding;HoldingPrice;NewPrice;Margin;MarketValue;NewPriceLP;LPRatio";

            this.m_htItemInfo = new Hashtable();
            // Keys must be unique because Hashtable.Add throws on a duplicate. HoldingPrice uses
            // F2, and Margin, MarketValue, NewPriceLP and FuKui use n2; the rest pass an empty
            // format.
            this.m_htItemInfo.Add("TransactionsCode", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TransactionsCode"), 90, "", 0));
            this.m_htItemInfo.Add("CommodityID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityID"), 80, "", 0));
            this.m_htItemInfo.Add("CommodityName", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_CommodityName"), 100, "", 0));
            this.m_htItemInfo.Add("GoodsQty", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_GoodsQty"), 80, "", 0));
            this.m_htItemInfo.Add("BuyVHolding", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_BuyVHolding"), 80, "", 0));
            this.m_htItemInfo.Add("HoldingPrice", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_HoldingPrice"), 80, "F2", 0));
            this.m_htItemInfo.Add("NewPrice", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_NewPrice"), 80, "", 0));
            this.m_htItemInfo.Add("Margin", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Margin"), 90, "n2", 0));
            this.m_htItemInfo.Add("MarketValue", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_MarketValue"), 100, "n2", 0));
            this.m_htItemInfo.Add("NewPriceLP", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_NewPriceLP"), 100, "n2", 0));
            this.m_htItemInfo.Add("FuKui", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FuKui"), 100, "n2", 0));
            this.m_htItemInfo.Add("LPRatio", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LPRatio"), 80, "", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["HoldingName"]).Split(';'))
            {
                // Split "column:title"; for example "FuKui:Loss" retitles FuKui even though it is
                // hidden by default, and entries without exactly one colon or with an empty title
                // are dropped.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    // Unknown column names look up to null and are ignored.
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                string strItems = (string)Global.HTConfig["HoldingItems"];
                // A non-empty value replaces the default list entirely; an empty string leaves it
                // as is.
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
