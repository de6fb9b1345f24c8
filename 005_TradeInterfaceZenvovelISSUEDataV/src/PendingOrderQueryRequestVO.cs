namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 获取挂牌未成交队列或买卖方未成交队列请求参数
    /// </summary>
    public class PendingOrderQueryRequestVO
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string COI;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public string BS;
        /// <summary>
        /// 起始编号
        /// </summary>
        public string SN;
        /// <summary>
        /// 终结编号
        /// </summary>
        public string EN;
        /// <summary>
        /// 查询方式
        /// </summary>
        public string ST;
    }
}
