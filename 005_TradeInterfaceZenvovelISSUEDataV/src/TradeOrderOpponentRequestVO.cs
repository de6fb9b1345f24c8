namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 当前交易节查询当日无效订单成交对手请求参数
    /// </summary>
    public class TradeOrderOpponentRequestVO
    {
        /// <summary>
        /// 交易位置号
        /// </summary>
        public long TradeNO;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 当前交易节查询当日无效订单成交对手响应参数
    /// </summary>
    public class TradeOrderOpponentResponse: ResponseVO
    {
        /// <summary>
        /// 成交对手用户名
        /// </summary>
        public string OpponentID;
        /// <summary>
        /// 成交对手的姓名
        /// </summary>
        public string OpponentName;
    }
}
