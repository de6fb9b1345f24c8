namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 挂单的对手方查询条件
    /// </summary>
    public class OrderOpponentInfo
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string commodityID;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string commodityName;
        /// <summary>
        /// 市场编号
        /// </summary>
        public string marketID;
        /// <summary>
        /// 数量
        /// </summary>
        public long count;
        /// <summary>
        /// 价格
        /// </summary>
        public double price;
        /// <summary>
        /// 买卖方向（1 买，2 卖）
        /// </summary>
        public short buySell;
    }
}
