namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 主窗体树形菜单的当前页
    /// </summary>
    public enum TreeOperator
    {
        /// <summary>
        /// 买入
        /// </summary>
        OrderBuy,
        /// <summary>
        /// 卖出
        /// </summary>
        OrderSell,
        /// <summary>
        /// 撤单
        /// </summary>
        OrderRevoke,
        /// <summary>
        /// 双向委托
        /// </summary>
        OrderTwoWay,
        /// <summary>
        /// 市价买入
        /// </summary>
        MarketOrderBuy,
        /// <summary>
        /// 市价卖出
        /// </summary>
        MarketOrderSell,
        /// <summary>
        /// 当日委托
        /// </summary>
        DayOrder,
        /// <summary>
        /// 当日成交
        /// </summary>
        DayTrade,
        /// <summary>
        /// 持仓明细
        /// </summary>
        Holding,
        /// <summary>
        /// 投资人信息
        /// </summary>
        InvestorsInfo,
        /// <summary>
        /// 预埋委托
        /// </summary>
        PrePay
    }
}
