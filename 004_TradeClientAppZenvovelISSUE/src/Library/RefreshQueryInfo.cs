namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 下方标签页的当前页
    /// </summary>
    public enum RefreshQueryInfo
    {
        /// <summary>
        /// 持仓汇总
        /// </summary>
        HoldingSum,
        /// <summary>
        /// 成交汇总
        /// </summary>
        TradeSum,
        /// <summary>
        /// 委托
        /// </summary>
        AllOrder,
        /// <summary>
        /// 资金信息
        /// </summary>
        FundInfo
    }
}
