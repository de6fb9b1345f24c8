/*
 * Fetches today's trades and the trade summary for Global.UserID. Each Load method builds its
 * request on the caller's thread and queues a private worker on the thread pool. The worker passes
 * the DataSet from dataProcess to tradeCallBack or tradeSumCallBack, which therefore run on the
 * pool thread. The two queries are independent and may finish in either order.
 */
using System.Data;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using System.Threading;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 当日成交，汇总成交
    /// </summary>
    public class SelectTrade
    {
        /// <summary>
        /// Each callback is optional; when it is null the matching query still runs and its result
        /// is discarded.
        /// </summary>
        public TradeCallBack tradeCallBack;
        public TradeSumCallBack tradeSumCallBack;


        #region 查询成交信息
       /// <summary>
        /// 查询成交信息
        /// </summary>
        public void QueryTradeInfoLoad()
        {
            TradeQueryRequestVO tradeQueryRequestVO = new TradeQueryRequestVO();
            tradeQueryRequestVO.UserID = Global.UserID;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.QueryTradeInfo), tradeQueryRequestVO);
        }

        private void QueryTradeInfo(object _tradeQueryRequestVO)
        {
            TradeQueryRequestVO tradeQueryRequestVO = (TradeQueryRequestVO)_tradeQueryRequestVO;
            // Uses the per-trade query; the summary path below calls QuerySumTradeInfo instead.
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryTradeInfo(tradeQueryRequestVO);
            if (this.tradeCallBack!=null)
            {
                this.tradeCallBack(ds);
            }
        }

        #endregion

        /// <summary>
        /// 查询成交汇总信息
        /// </summary>
        public void QueryTradeSumInfoLoad()
        {
            TradeSumQueryRequestVO tradeSumQueryRequestVO = new TradeSumQueryRequestVO();
            tradeSumQueryRequestVO.UserID = Global.UserID;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.QueryTradeSumInfo), tradeSumQueryRequestVO);
        }

        private void QueryTradeSumInfo(object _TradeQuerySumRequestVO)
        {
            TradeSumQueryRequestVO tradeSumQueryRequestVO = (TradeSumQueryRequestVO)_TradeQuerySumRequestVO;
            // The summary worker expects a TradeSumQueryRequestVO, so passing it the per-trade
            // request type would fail at the cast.
            DataSet ds = OperationManager.GetInstance().dataProcess.QuerySumTradeInfo(tradeSumQueryRequestVO);
            if (this.tradeSumCallBack !=null)
            {
                this.tradeSumCallBack(ds);
            }
        }

        /// <summary>
        /// 当日成交回调
        /// </summary>
        /// <param name="ds"></param>
        public delegate void TradeCallBack(DataSet ds);

        /// <summary>
        /// 成交汇总回调
        /// </summary>
        /// <param name="ds"></param>
        public delegate void TradeSumCallBack(DataSet ds);
    }
}
