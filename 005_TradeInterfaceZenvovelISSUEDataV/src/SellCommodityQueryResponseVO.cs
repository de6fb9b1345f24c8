using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 查询交易品种列表响应参数
    /// </summary>
    public class SellCommodityQueryResponseVO: RecResponseVO
    {
        /// <summary>
        /// 交易品种个数
        /// </summary>
        public long Count = 0;
        /// <summary>
        /// 交易品种详细数据
        /// </summary>
        public string Repaint= string.Empty;
        /// <summary>
        /// 交易品种队列
        /// </summary>
        public List<SellCommodityQueryCollection> SellCommodityQueryResultList = new List<SellCommodityQueryCollection>();
    }

    /// <summary>
    /// 交易品种结果
    /// </summary>
    public class SellCommodityQueryCollection
    {
        /// <summary>
        /// 最小交易量
        /// </summary>
        public long MinQty;
        /// <summary>
        /// 交易品种编号
        /// </summary>
        public string CommodityID ;
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CommodityName;
        /// <summary>
        /// 最低价
        /// </summary>
        public double LowPrice ;
        /// <summary>
        /// 最高价
        /// </summary>
        public double HighPrice;
        /// <summary>
        /// 已挂牌数量
        /// </summary>
        public long Qty;
        /// <summary>
        /// 最低竞买价格
        /// </summary>
        public double BuyLowPrice;
        /// <summary>
        /// 最高竞买价格
        /// </summary>
        public double BuyHighPrice;
        /// <summary>
        /// 竞买数量
        /// </summary>
        public long BuyQty;
        /// <summary>
        /// 最高竞买价对应委托数
        /// </summary>
        public long BuyHighPriceCount;
        /// <summary>
        /// 最低挂牌价对应委托数
        /// </summary>
        public long SellLowPriceCount;
    }
}
