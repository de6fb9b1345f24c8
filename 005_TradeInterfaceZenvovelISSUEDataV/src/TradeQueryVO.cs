using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 成交查询请求参数
    /// </summary>
    public class TradeQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 成交查询响应参数
    /// </summary>
    public class TradeQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 成交列表
        /// </summary>
        public List<M_TradeInfo> TradeInfoList = new List<M_TradeInfo>();
    }

    /// <summary>
    /// 成交信息
    /// </summary>
    public class M_TradeInfo
    {
        /// <summary>
        /// 成交号
        /// </summary>
        public long TradeNo;
        /// <summary>
        /// 委托单号
        /// </summary>
        public long OrderNo;
        /// <summary>
        /// 成交时间
        /// </summary>
        public string Time = string.Empty;
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CommodityName = string.Empty;
        /// <summary>
        /// 买卖方向 1：买 2：卖
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 开平仓 1：开仓 2：平仓
        /// </summary>
        public short SettleBasis;
        /// <summary>
        /// 成交价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 成交数量
        /// </summary>
        public long Quantity;
        /// <summary>
        /// 转让盈亏
        /// </summary>
        public double TransferPL;
        /// <summary>
        /// 手续费
        /// </summary>
        public double Fee;
    }

    /// <summary>
    /// 成交汇总查询请求参数
    /// </summary>
    public class TradeSumQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 成交汇总查询响应参数
    /// </summary>
    public class TradeSumQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 成交汇总列表
        /// </summary>
        public List<M_TradeSumInfo> TradeSumInfoList = new List<M_TradeSumInfo>();
    }

    /// <summary>
    /// 成交汇总信息
    /// </summary>
    public class M_TradeSumInfo
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CommodityName = string.Empty;
        /// <summary>
        /// 买卖方向 1：买 2：卖
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 成交数量
        /// </summary>
        public long Quantity;
        /// <summary>
        /// 成交均价
        /// </summary>
        public double AvgPrice;
        /// <summary>
        /// 成交金额
        /// </summary>
        public double Amount;
        /// <summary>
        /// 转让盈亏
        /// </summary>
        public double TransferPL;
        /// <summary>
        /// 手续费
        /// </summary>
        public double Fee;
    }
}
