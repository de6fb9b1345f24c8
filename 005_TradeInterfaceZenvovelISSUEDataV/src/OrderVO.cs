using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 委托下单请求参数
    /// </summary>
    public class OrderRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 交易代码
        /// </summary>
        public string CustomerID = string.Empty;
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketID = string.Empty;
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 买卖方向 1：买 2：卖
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 开平仓 1：开仓 2：平仓
        /// </summary>
        public short SettleBasis;
        /// <summary>
        /// 委托价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 委托数量
        /// </summary>
        public long Quantity;
        /// <summary>
        /// 指定平仓价格
        /// </summary>
        public double LPrice;
        /// <summary>
        /// 平仓方式 1：默认 2：时间优先 3：指定价格
        /// </summary>
        public short CloseMode;
        /// <summary>
        /// 平仓时间标志 1：平当日
        /// </summary>
        public short TimeFlag;
        /// <summary>
        /// 委托书类型 0：普通委托 1：FOK 3：FAK 4：止损(盈)
        /// </summary>
        public short BillType;
        /// <summary>
        /// 操作类型 1：挂牌委托 2：摘牌（指定对手委托）
        /// </summary>
        public short OperType;
        /// <summary>
        /// 摘牌对手会员编号
        /// </summary>
        public string TargetFirmID = string.Empty;
        /// <summary>
        /// 摘牌对手委托单号
        /// </summary>
        public string TargetOrderNO = string.Empty;
        /// <summary>
        /// 是否匿名 0：否 1：是
        /// </summary>
        public short IsAnonymous;
    }

    /// <summary>
    /// 撤单请求参数
    /// </summary>
    public class WithDrawOrderRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 交易代码
        /// </summary>
        public string CustomerID = string.Empty;
        /// <summary>
        /// 要撤销的委托单号
        /// </summary>
        public long OrderNo;
    }

    /// <summary>
    /// 当日委托查询请求参数
    /// </summary>
    public class OrderQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
    }

    /// <summary>
    /// 当日委托查询响应参数
    /// </summary>
    public class OrderQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 委托列表
        /// </summary>
        public List<M_OrderInfo> OrderInfoList = new List<M_OrderInfo>();
    }

    /// <summary>
    /// 委托信息
    /// </summary>
    public class M_OrderInfo
    {
        /// <summary>
        /// 委托单号
        /// </summary>
        public long OrderNo;
        /// <summary>
        /// 委托时间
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
        /// 委托价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 委托数量
        /// </summary>
        public long Quantity;
        /// <summary>
        /// 已成交数量
        /// </summary>
        public long TradeQty;
        /// <summary>
        /// 已撤单数量
        /// </summary>
        public long WithdrawQty;
        /// <summary>
        /// 委托状态 1：未成交 2：部分成交 3：全部成交 4：已撤单 5：部分成交已撤单
        /// </summary>
        public short Status;
    }

    /// <summary>
    /// 单边挂牌委托查询请求参数
    /// </summary>
    public class OrderQueryBSOneRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 交易代码
        /// </summary>
        public string CustomerID = string.Empty;
        /// <summary>
        /// 交易品种代码（前缀“99”）
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 买卖方向 1：买 2：卖
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 委托价格（“0.00”或为空时查询全部价格）
        /// </summary>
        public string price = string.Empty;
        /// <summary>
        /// 页码（从1开始）
        /// </summary>
        public long StartNum;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public long RecordCount;
    }

    /// <summary>
    /// 单边挂牌委托查询响应参数
    /// </summary>
    public class OrderQueryBSOneResponseVO : RecResponseVO
    {
        /// <summary>
        /// 挂牌委托列表
        /// </summary>
        public List<M_BSOneInfo> OrderInfoList = new List<M_BSOneInfo>();
        /// <summary>
        /// 总记录数
        /// </summary>
        public long TotalCount;
    }

    /// <summary>
    /// 单边挂牌委托信息
    /// </summary>
    public class M_BSOneInfo
    {
        /// <summary>
        /// 委托单号
        /// </summary>
        public long OrderNO;
        /// <summary>
        /// 会员编号
        /// </summary>
        public string FirmID = string.Empty;
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 委托价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 剩余委托数量
        /// </summary>
        public long OrderQuantity;
        /// <summary>
        /// 买卖方向 1：买 2：卖
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 能否摘牌 1：可以 0：本人委托，不可摘牌
        /// </summary>
        public string MyOrder = string.Empty;
    }
}
