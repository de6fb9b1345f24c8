namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 对手方成交信息
    /// </summary>
    public class TradeOpp
    {
        /// <summary>
        /// 成交号
        /// </summary>
        public long TradeNO;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string CommodityName = string.Empty;
        /// <summary>
        /// 商品编号
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 成交价格
        /// </summary>
        public double TradePrice;
        /// <summary>
        /// 转让盈亏
        /// </summary>
        public double TransferPL;
        /// <summary>
        /// 成交时间
        /// </summary>
        public string Time = string.Empty;
        /// <summary>
        /// 手续费
        /// </summary>
        public double Fee;
        /// <summary>
        /// 成交数量
        /// </summary>
        public long Number;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public string BuySell = string.Empty;
        /// <summary>
        /// 转让价格
        /// </summary>
        public double TransferPrice;
        /// <summary>
        /// 对手方编号
        /// </summary>
        public string OpponentID;
        /// <summary>
        /// 对手方名称
        /// </summary>
        public string OpponentName;
    }
}
