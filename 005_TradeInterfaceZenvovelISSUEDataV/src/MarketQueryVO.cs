using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 市场查询请求参数
    /// </summary>
    public class MarketQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 市场查询响应参数
    /// </summary>
    public class MarketQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 市场信息列表
        /// </summary>
        public List<MarkeInfo> MarkeInfoList = new List<MarkeInfo>();
    }

    /// <summary>
    /// 市场信息
    /// </summary>
    public class MarkeInfo
    {
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketID = string.Empty;
    }
}
