namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 价位委托查询请求参数
    /// </summary>
    public class PriceOrderQueryRequestVO
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string COI;
        /// <summary>
        /// 交易账户类型
        /// </summary>
        public short PS;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public short BS;
        /// <summary>
        /// 挂牌价格
        /// </summary>
        public double P;
        /// <summary>
        /// 首次订单编号
        /// </summary>
        public string SN;
        /// <summary>
        /// 末次订单编号
        /// </summary>
        public string EN;
        /// <summary>
        /// 查询方式
        /// </summary>
        public string ST;
    }
}
