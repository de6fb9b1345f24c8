namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 查询交易品种列表请求参数
    /// </summary>
    public class SellCommodityQueryRequestVO
    {
        /// <summary>
        /// 交易品种ID
        /// </summary>
        public string C;
    }
}
