using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 持仓汇总查询请求参数
    /// </summary>
    public class HoldingQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 交易品种代码（为空时查询全部）
        /// </summary>
        public string CommodityID = string.Empty;
    }

    /// <summary>
    /// 持仓汇总查询响应参数
    /// </summary>
    public class HoldingQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 持仓汇总列表
        /// </summary>
        public List<HoldingInfo> HoldingInfoList = new List<HoldingInfo>();
    }

    /// <summary>
    /// 持仓汇总信息
    /// </summary>
    public class HoldingInfo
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
        /// 可卖数量（买入持仓中可平的数量）
        /// </summary>
        public long BuyVHolding;
        /// <summary>
        /// 可买平数量（卖出持仓中可平的数量）
        /// </summary>
        public long SellVHolding;
        /// <summary>
        /// 持有数量
        /// </summary>
        public long GoodsQty;
        /// <summary>
        /// 持仓均价
        /// </summary>
        public double HoldingPrice;
        /// <summary>
        /// 占用保证金
        /// </summary>
        public double Margin;
        /// <summary>
        /// 最新价
        /// </summary>
        public double NewPrice;
        /// <summary>
        /// 持有市值
        /// </summary>
        public double MarketValue;
        /// <summary>
        /// 浮动盈亏
        /// </summary>
        public double FloatingPL;
    }

    /// <summary>
    /// 持仓明细查询请求参数
    /// </summary>
    public class HoldingDetailRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 持仓明细查询响应参数
    /// </summary>
    public class HoldingDetailResponseVO : ResponseVO
    {
        /// <summary>
        /// 持仓明细列表
        /// </summary>
        public List<M_HoldingDetailInfo> HoldingDetailInfoList = new List<M_HoldingDetailInfo>();
    }

    /// <summary>
    /// 持仓明细信息
    /// </summary>
    public class M_HoldingDetailInfo
    {
        /// <summary>
        /// 成交号
        /// </summary>
        public long TradeNo;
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
        /// 持仓数量
        /// </summary>
        public long Quantity;
        /// <summary>
        /// 成交价
        /// </summary>
        public double Price;
        /// <summary>
        /// 持仓价
        /// </summary>
        public double HoldingPrice;
        /// <summary>
        /// 占用保证金
        /// </summary>
        public double Margin;
        /// <summary>
        /// 成交时间
        /// </summary>
        public string Time = string.Empty;
    }
}
