namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 下单界面传给委托操作的委托信息
    /// </summary>
    public class OrderConfig
    {
        /// <summary>
        /// 商品编号（下拉框文字，如 "1 B1H0"）
        /// </summary>
        public string commodityID;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string commodityName;
        /// <summary>
        /// 客户代码（交易商编号加 "00"）
        /// </summary>
        public string CustomerID = Global.FirmID + "00";
        /// <summary>
        /// 委托价格
        /// </summary>
        public double price;
        /// <summary>
        /// 指定价格平仓的价格
        /// </summary>
        public double LPrice;
        /// <summary>
        /// 跌停价
        /// </summary>
        public double DownPrice;
        /// <summary>
        /// 涨停价
        /// </summary>
        public double GrowPrice;
        /// <summary>
        /// 卖一价
        /// </summary>
        public double SellOneprice;
        /// <summary>
        /// 买一价
        /// </summary>
        public double BuyOneprice;
        /// <summary>
        /// 委托数量
        /// </summary>
        public int number;
        /// <summary>
        /// 买卖方向（1 买，2 卖）
        /// </summary>
        public short buySell;
        /// <summary>
        /// 平仓时间标志（1 平今仓，2 平历史仓）
        /// </summary>
        public short timeFlag;
        /// <summary>
        /// 是否匿名（0 否，1 是）
        /// </summary>
        public short IsAnonymous;
    }
}
