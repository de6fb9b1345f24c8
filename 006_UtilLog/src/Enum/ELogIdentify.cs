namespace UtilLog.Enum
{
    /// <summary>
    /// 配置文件标示
    /// </summary>
    public enum ELogIdentify
    {
        /// <summary>
        /// Each member's name must match a section name in UtilLog.xml. Renaming or reordering
        /// members changes which section is looked up.
        /// </summary>
        SysFrame,
        /// <summary>
        /// 证券交易下单
        /// </summary>
        IssueTrade,
        /// <summary>
        /// 分钟级订单服务器日志
        /// </summary>
        TimebarginTrade,
        /// <summary>
        /// 订单服务器日志
        /// </summary>
        QuoteTrade,
        /// <summary>
        /// 证券交易行情推送
        /// </summary>
        IssueHQ,
        /// <summary>
        /// 分钟级行情推送
        /// </summary>
        TimebarginHQ,
        /// <summary>
        /// 行情服务器
        /// </summary>
        QuoteHQ,
        HQ
    }
}
