namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 下单面板状态（与下单界面的State数值一致）
    /// </summary>
    public enum PanelState
    {
        /// <summary>
        /// 买入
        /// </summary>
        Buy = 0,
        /// <summary>
        /// 卖出
        /// </summary>
        Sell = 1,
        /// <summary>
        /// 双向委托
        /// </summary>
        Cancel = 3,
        /// <summary>
        /// 市价买入
        /// </summary>
        Quote = 4,
        /// <summary>
        /// 预埋委托
        /// </summary>
        PreGoods = 10
    }
}
