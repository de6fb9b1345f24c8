using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 根据价格查询交易位置响应参数
    /// </summary>
    public class AllTradeOrderOpponentResponseVO : ResponseVO
    {
        /// <summary>
        /// 跨交易节订单成交对手信息
        /// </summary>
        public List<TradeOpponentInfo> AllTradeOrderOpponentInfoList = new List<TradeOpponentInfo>();
    }

    /// <summary>
    /// 成交对手结果
    /// </summary>
    public class TradeOpponentInfo
    {
        /// <summary>
        /// 成交价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 成交数量
        /// </summary>
        public long Count;
        /// <summary>
        /// 对手交易位置号
        /// </summary>
        public long TradeOrderNo;
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 会员编号
        /// </summary>
        public string CustomerId = string.Empty;
        /// <summary>
        /// 会员名称
        /// </summary>
        public string CustomerName = string.Empty;
        /// <summary>
        /// 会员昵称
        /// </summary>
        public string NickName = string.Empty;
    }
}
