using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeInterface.Zenvovel.ISSUE.Interface
{
    /// <summary>
    /// 交易客户端访问交易服务器的接口（RetCode 为 0 表示成功，否则 RetMessage 为错误信息）
    /// </summary>
    public interface ITradeLibrary
    {
        /// <summary>
        /// 登录
        /// </summary>
        LogonResponseVO Logon(LogonRequestVO request);

        /// <summary>
        /// 查询系统时间（心跳），带回成交回报和广播
        /// </summary>
        SysTimeQueryResponseVO GetSysTime(SysTimeQueryRequestVO request);

        /// <summary>
        /// 查询市场信息
        /// </summary>
        MarketQueryResponseVO MarketQuery(MarketQueryRequestVO request);

        /// <summary>
        /// 查询会员信息（资金）
        /// </summary>
        FirmInfoResponseVO GetFirmInfo(string userID);

        /// <summary>
        /// 查询会员可用资金
        /// </summary>
        FirmFundsResponseVO GetFirmFunds(string userID);

        /// <summary>
        /// 查询商品信息
        /// </summary>
        CommodityQueryResponseVO CommodityQuery(CommodityQueryRequestVO request);

        /// <summary>
        /// 查询商品行情（五档买卖盘）
        /// </summary>
        CommDataQueryResponseVO CommDataQuery(CommDataQueryRequestVO request);

        /// <summary>
        /// 查询持仓汇总
        /// </summary>
        HoldingQueryResponseVO HoldingQuery(HoldingQueryRequestVO request);

        /// <summary>
        /// 查询单边挂牌委托（分页）
        /// </summary>
        OrderQueryBSOneResponseVO BSOneQuery(OrderQueryBSOneRequestVO request);

        /// <summary>
        /// 委托下单（挂牌或摘牌）
        /// </summary>
        ResponseVO Order(OrderRequestVO request);

        /// <summary>
        /// 查询出金明细
        /// </summary>
        TransferAfQueryResponseVO TransferAfQuery(TransferAfQueryRequestVO request);

        /// <summary>
        /// 撤单
        /// </summary>
        ResponseVO WithDrawOrder(WithDrawOrderRequestVO request);

        /// <summary>
        /// 查询当日委托
        /// </summary>
        OrderQueryResponseVO OrderQuery(OrderQueryRequestVO request);

        /// <summary>
        /// 查询当日成交
        /// </summary>
        TradeQueryResponseVO TradeQuery(TradeQueryRequestVO request);

        /// <summary>
        /// 查询成交汇总
        /// </summary>
        TradeSumQueryResponseVO TradeSumQuery(TradeSumQueryRequestVO request);

        /// <summary>
        /// 查询持仓明细
        /// </summary>
        HoldingDetailResponseVO HoldingDetailQuery(HoldingDetailRequestVO request);

        /// <summary>
        /// 查询投资者信息
        /// </summary>
        InvestorInfoResponseVO GetInvestorInfo(string userID);

        /// <summary>
        /// 根据价格查询可成交的对手委托
        /// </summary>
        AllTradeOrderOpponentResponseVO AllTradeOrderOpponentQuery(AllTradeOrderOpponentRequestVO request);
    }
}
