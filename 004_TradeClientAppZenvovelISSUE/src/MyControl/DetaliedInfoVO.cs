namespace TradeClientApp.Zenvovel.ISSUE.MyControlp
{
    /// <summary>
    /// 订单详情（对手方委托单）
    /// </summary>
    public class DetaliedInfoVO
    {
        /// <summary>
        /// 委托单号
        /// </summary>
        public string OrderNo;

        /// <summary>
        /// 交易商ID
        /// </summary>
        public string UserID;

        /// <summary>
        /// 交易商名称
        /// </summary>
        public string UserName;

        /// <summary>
        /// 价格
        /// </summary>
        public string Price;

        /// <summary>
        /// 数量
        /// </summary>
        public string Count;

        /// <summary>
        /// 昵称
        /// </summary>
        public string NickName;
    }
}
