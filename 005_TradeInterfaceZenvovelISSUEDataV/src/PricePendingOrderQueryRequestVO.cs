namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 查询价位出现变化的买卖盘信息请求参数
    /// </summary>
    public class PricePendingOrderQueryRequestVO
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
        /// 返回数据条数
        /// </summary>
        public short CNT;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public short BS;
        /// <summary>
        /// 卖方的快照生成时间，当为买方盘时为空
        /// </summary>
        public string SST;
        /// <summary>
        /// 买方的快照生成时间，当为卖方盘时为空
        /// </summary>
        public string BST;
    }
}
