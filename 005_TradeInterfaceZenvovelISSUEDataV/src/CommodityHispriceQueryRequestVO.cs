namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 查询挂牌交易历史成交数据请求参数
    /// </summary>
    public class CommodityHispriceQueryRequestVO
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string COI;
        /// <summary>
        /// 查询起始日
        /// </summary>
        public string SD;
        /// <summary>
        /// 升降序
        /// </summary>
        public short BF;
        /// <summary>
        /// 记录数
        /// </summary>
        public long CNT; 
    }
}
