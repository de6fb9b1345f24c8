namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 查询价位出现变化的买卖盘信息响应参数
    /// </summary>
    public class PricePendingOrderQueryResponseVO: ResponseVO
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
        /// 卖方数据数据包条数
        /// </summary>
        public short SIC;
        /// <summary>
        /// 买方数据数据包条数
        /// </summary>
        public short BIC;
        /// <summary>
        /// 本次卖方快照的生成时间
        /// </summary>
        public string SST;
        /// <summary>
        /// 本次买方快照的生成时间
        /// </summary>
        public string BST;
        /// <summary>
        /// 卖方压缩的数据
        /// </summary>
        public string SDA;
        /// <summary>
        /// 买方压缩的数据
        /// </summary>
        public string BDA;
    }
}
