namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 价位委托查询响应参数
    /// </summary>
    public class PriceOrderQueryResponseVO: ResponseVO
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string COI;
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CON;
        /// <summary>
        /// 挂牌价格
        /// </summary>
        public double P;
        /// <summary>
        /// 首次订单编号
        /// </summary>
        public string SN;
        /// <summary>
        /// 最后订单编号
        /// </summary>
        public string EN;
        /// <summary>
        /// 计数
        /// </summary>
        public short IC;
        /// <summary>
        /// 记录数
        /// </summary>
        public long T;
        /// <summary>
        /// 查询方式
        /// </summary>
        public string ST;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public short BS;
        /// <summary>
        /// 卖价未成交委托数据包
        /// </summary>
        public string PSDA;
        /// <summary>
        /// 买价未成交委托数据包
        /// </summary>
        public string PDA;
    }
}
