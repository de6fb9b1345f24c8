namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 查询对手委托（摘牌）的条件
    /// </summary>
    public class AppointTradeInfo
    {
        /// <summary>
        /// 用户编号
        /// </summary>
        public string UserID;
        /// <summary>
        /// 客户代码
        /// </summary>
        public string CustomerID;
        /// <summary>
        /// 商品编号
        /// </summary>
        public string CommodityID;
        /// <summary>
        /// 价格（"-" 表示不限）
        /// </summary>
        public string price;
        /// <summary>
        /// 买卖方向（1 买，2 卖）
        /// </summary>
        public short buySell;
        /// <summary>
        /// 起始页
        /// </summary>
        public int StartNum;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int RecordCount;
        /// <summary>
        /// 数量
        /// </summary>
        public int num;
        /// <summary>
        /// 是否匿名（0 否，1 是）
        /// </summary>
        public short IsAnonymous;
    }
}
