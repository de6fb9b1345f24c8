namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 根据价格查询交易位置请求参数
    /// </summary>
    public class AllTradeOrderOpponentRequestVO
    {
        /// <summary>
        /// 订单价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 订单交易数量
        /// </summary>
        public long Count;
        /// <summary>
        /// 当前会员所在会话编号
        /// </summary>
        public long SessionID;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserId = string.Empty;
        /// <summary>
        /// 交易品种ID
        /// </summary>
        public string CommodityId = string.Empty;
        /// <summary>
        /// 市场ID
        /// </summary>
        public string MarketID = string.Empty;
    }
}
