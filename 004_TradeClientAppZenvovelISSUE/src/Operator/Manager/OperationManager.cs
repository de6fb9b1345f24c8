/*
 * Holds one shared manager through which the main form reaches the fund, holding, order,
 * pre-order, trade and investor query helpers, the revoke and order helpers, and the shared stores
 * for their results. GetInstance creates it lazily under a lock, and DisposeOperationManager drops
 * the static reference so a later call builds a new one. RefreshOrderInfo dispatches on
 * CurrentPage to a specific query call and hands any unlisted page to TabMainSelectIndexChanged,
 * which dispatches on CurrentSelectIndex. QueryMarketInfo rebuilds Global.MarketHT from the trade
 * library's market query, keyed by market ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ToolsLibrary.util;
using System.Windows.Forms;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;
using TradeClientApp.Zenvovel.ISSUE.MyControl;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Manager
{
    /// <summary>
    /// 操作管理类，主要用于Main窗体对其他窗体的管理（如：切换页面、刷新等）
    /// </summary>
    public class OperationManager
    {
        /// <summary>
        /// Page chosen in the main tree; RefreshOrderInfo switches on it first, and only pages it
        /// does not list defer to CurrentSelectIndex.
        /// </summary>
        public TreeOperator CurrentPage;
        /// <summary>
        /// 当前资金信息选择窗体类
        /// </summary>
        public SelectFundsInfo selectFundsInfo;
        /// <summary>
        /// 当前持仓选择窗体类
        /// </summary>
        public SelectHolding selectHolding;
        /// <summary>
        /// 当前客户信息窗体类
        /// </summary>
        public SelectInvestorInfo selectInvestorInfo;
        /// <summary>
        /// 当前委托选择窗体类
        /// </summary>
        public SelectOrder selectOrder;
        /// <summary>
        /// 预约
        /// </summary>
        public SelectPreDelegate selectPreDelegate;
        /// <summary>
        /// 当前成交选择窗体类
        /// </summary>
        public SelectTrade selectTrade;

        /// <summary>
        /// 撤单
        /// </summary>
        public RevokeOrder revokeOrder;

        /// <summary>
        /// 当前刷新信息
        /// </summary>
        public RefreshQueryInfo CurrentSelectIndex;
        
        /// <summary>
        /// 委托保存
        /// </summary>
        public AllOrderItemInfo allOrderItemInfo = new AllOrderItemInfo();
        /// <summary>
        /// 持仓汇总保存
        /// </summary>
        public HoldingItemInfo holdingItemInfo = new HoldingItemInfo();
        /// <summary>
        /// 持仓明细保存
        /// </summary>
        public HoldingDetailItemInfo holdingDetailItemInfo = new HoldingDetailItemInfo();
        /// <summary>
        /// 成交保存
        /// </summary>
        public TradeItemInfo tradeItemInfo = new TradeItemInfo();
        /// <summary>
        /// 成交汇总保存
        /// </summary>
        public TradeSumItemInfo tradeSumItemInfo = new TradeSumItemInfo();
        /// <summary>
        /// 资金信息保存
        /// </summary>
        public FundsItemInfo fundsItemInfo = new FundsItemInfo();
        /// <summary>
        /// 客户信息保存
        /// </summary>
        public InvestorItemInfo investorItemInfo  =  new InvestorItemInfo();
        /// <summary>
        /// 预约信息
        /// </summary>
        public PreOrderItemInfo preOrderItemInfo = new PreOrderItemInfo();
        /// <summary>
        /// 数据处理方法完成保存数据的方法
        /// </summary>
        public DataProcess dataProcess  = new DataProcess();
        /// <summary>
        /// 查询委托，聚焦到当前单子之后的等待时间
        /// </summary>
        public int WaitTime = 400;
        /// <summary>
        /// 查询委托单存储信息类
        /// </summary>
        public OrderNewItemInfo orderNewItemInfo = new OrderNewItemInfo();
        /// <summary>
        /// 委托相关功能的类
        /// </summary>
        public OrderOperate orderOperator;

        /// <summary>
        /// Shared instance; volatile so a thread reading it outside the lock in GetInstance sees
        /// the fully assigned reference.
        /// </summary>
        private static volatile OperationManager operationManager = null;
        /// <summary>
        /// 需要静态初始化等变量，由于变量的唯一性，采用单例模式
        /// </summary>
        /// <returns></returns>
        public static OperationManager GetInstance()
        {
            // The unlocked check skips the lock once the instance exists; the second check inside
            // the lock stops two threads that both saw null from each building one.
            if (operationManager == null)
            {
                //线程互斥，这样在一个线程实例化对象，另外线程就不会重复实例化此对象了
                lock (typeof(OperationManager))
                {
                    if (operationManager == null)
                    {
                        try
                        {
                            operationManager = new OperationManager();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return operationManager;
        }
        /// <summary>
        /// 查询是否开启预约查询
        /// </summary>
        public bool isShowAppoint;

        /// <summary>
        /// Public, so code can still build extra instances besides the shared one; each call builds
        /// its own set of query, revoke and order helpers.
        /// </summary>
        public OperationManager()
        {
            selectFundsInfo = new SelectFundsInfo();
            selectHolding = new SelectHolding();
            selectOrder = new SelectOrder();
            selectPreDelegate = new SelectPreDelegate();
            selectTrade = new SelectTrade();
            selectInvestorInfo = new SelectInvestorInfo();
            revokeOrder = new RevokeOrder();
            orderOperator = new OrderOperate();

            // WaitTime keeps its default of 400 unless the config table has a non-null WaitTime
            // entry; the null test keeps ToString from being called on a missing value.
            if (Global.HTConfig.Contains("WaitTime") && Global.HTConfig["WaitTime"] != null)
            {
                WaitTime = Tools.StrToInt(Global.HTConfig["WaitTime"].ToString());
            }
        }

        /// <summary>
        /// 为下一次使用环境做清理工作
        /// </summary>
        public void DisposeOperationManager()
        {
            // Only the static reference is cleared; the next GetInstance call builds a fresh
            // manager, while callers still holding this one keep using it.
            if (operationManager != null)
            {
                operationManager = null;
            }
           
            //告诉运行环境不要调用GC 的终结器，主要是此对象
            GC.SuppressFinalize(this);
        }

        #region 系统功能操作

        /// <summary>
        /// 根据当前选中的标签页刷新信息
        /// </summary>
        public void TabMainSelectIndexChanged(bool isOrderQuery)
        {
            // Only the four listed tabs trigger a query; any other CurrentSelectIndex value leaves
            // the display as it is.
            switch (CurrentSelectIndex)
            { 
                case RefreshQueryInfo.HoldingSum:
                    // isOrderQuery picks QueryHoldingSumInfoWait rather than QueryHoldingInfoLoad;
                    // the same flag decides the holding branch in RefreshOrderInfo.
                    if (isOrderQuery)
                    {
                        selectHolding.QueryHoldingSumInfoWait();
                    }
                    else
                    {
                        selectHolding.QueryHoldingInfoLoad();
                    }
                    break;
                case RefreshQueryInfo.TradeSum:
                    selectTrade.QueryTradeSumInfoLoad();
                    break;
                case RefreshQueryInfo.AllOrder:
                    selectOrder.QueryAllOrderInfoLoad();
                    break;
                case RefreshQueryInfo.FundInfo:
                    selectFundsInfo.QueryFundsInfoLoad();
                    break;
            }           
        }
        /// <summary>
        /// 刷新当前显示信息
        /// </summary>
        public void RefreshOrderInfo(bool isOrderQuery)
        {
            switch (CurrentPage)
            {
                // DayOrder loads all orders, while OrderRevoke loads the order list through a
                // different query.
                case TreeOperator.DayOrder:
                    selectOrder.QueryAllOrderInfoLoad();
                    break;
                case TreeOperator.OrderRevoke:
                    selectOrder.QueryOrderInfoLoad();
                    break;
                case TreeOperator.DayTrade:
                    selectTrade.QueryTradeInfoLoad();
                    break;
                case TreeOperator.Holding:
                    if (isOrderQuery)
                    {
                        selectHolding.QueryHoldingInfoWait();
                    }
                    else
                    {
                        selectHolding.QueryHoldingDetailInfoLoad();
                    }
                    break;
                // Pages not listed here fall back to refreshing by the selected tab, passing the
                // same flag on.
                default:
                    TabMainSelectIndexChanged(isOrderQuery);
                    break;
            }
        }
        #endregion
         /// <summary>
        /// 系统加载时要查询交易引擎信息，为查询委托、成交存储数据
        /// </summary>
        public void QueryMarketInfo()
        {
            // Built fresh on each call and assigned at the end, so entries from an earlier load
            // never carry over.
            Hashtable ht = new Hashtable();

            MarketQueryRequestVO mqvo = new MarketQueryRequestVO();
            mqvo.UserID = Global.UserID;

            MarketQueryResponseVO mpvo = Global.TradeLibrary.MarketQuery(mqvo);
            // The list is read only when RetCode is non-zero; otherwise the table stays empty.
            if (mpvo.RetCode != 0L)
            {
                List<MarkeInfo> list = mpvo.MarkeInfoList;

                for (int i = 0; i < list.Count; i++)
                {
                    // Keyed by MarketID; Hashtable.Add throws on a repeated MarketID, which ends
                    // the method before Global.MarketHT is replaced.
                    ht.Add(list[i].MarketID, list[i]);
                }
            }
            // Replaces the global market table even when it is empty.
            Global.MarketHT = ht;
        }
    }
}
