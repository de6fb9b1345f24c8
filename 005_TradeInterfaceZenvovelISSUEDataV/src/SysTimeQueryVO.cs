using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 系统时间查询请求参数（心跳）
    /// </summary>
    public class SysTimeQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 系统时间查询响应参数，同时带回成交回报和广播
    /// </summary>
    public class SysTimeQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 交易日
        /// </summary>
        public string TradeDay = string.Empty;
        /// <summary>
        /// 交易节（交易服务器地址）
        /// </summary>
        public string TradeSite = string.Empty;
        /// <summary>
        /// 服务器当前日期 yyyy-MM-dd
        /// </summary>
        public string CurrentDate = string.Empty;
        /// <summary>
        /// 服务器当前时间 HH:mm:ss
        /// </summary>
        public string CurrentTime = string.Empty;
        /// <summary>
        /// 是否有新成交 1：有
        /// </summary>
        public short NewTrade;
        /// <summary>
        /// 成交回报列表
        /// </summary>
        public List<TradeMessage> TradeMessageList = new List<TradeMessage>();
        /// <summary>
        /// 广播消息列表
        /// </summary>
        public List<Broadcast> BroadcastList = new List<Broadcast>();
    }

    /// <summary>
    /// 成交回报
    /// </summary>
    public class TradeMessage
    {
        /// <summary>
        /// 委托单号
        /// </summary>
        public long OrderNO;
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 成交数量
        /// </summary>
        public long TradeQuatity;
    }

    /// <summary>
    /// 广播消息
    /// </summary>
    public class Broadcast
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title = string.Empty;
        /// <summary>
        /// 内容
        /// </summary>
        public string Content = string.Empty;
        /// <summary>
        /// 发布时间
        /// </summary>
        public string Time = string.Empty;
    }
}
