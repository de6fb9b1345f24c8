/*
 * Offers two ways to fetch holdings, plus a filtered order query. The Wait methods hand off to the
 * held OederQueryHoldingSum and OrderQueryHolding objects, whose results go to those objects' own
 * callback fields. The Load methods build a request for Global.UserID, queue the query on the
 * thread pool and report through this class's holdingCallBack or holdingDetailCallBack on the pool
 * thread. QueryOrderNewInfoLoad maps an AppointTradeInfo into an OrderQueryBSOneRequestVO and
 * reports through orderQueryNewCallBack.
 */
using System;
using System.Data;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 持仓查询，包括持仓汇总和持仓明细
    /// </summary>
    public class SelectHolding
    {
        /// <summary>
        /// Handlers for the Wait path must be set on these objects, because this class's
        /// holdingCallBack and holdingDetailCallBack are not used by them.
        /// </summary>
        public OederQueryHoldingSum oederQueryHoldingSum = new OederQueryHoldingSum();
        public OrderQueryHolding orderQueryHolding = new OrderQueryHolding();

        public HoldingCallBack holdingCallBack;
        public HoldingDetailCallBack holdingDetailCallBack;
        /// <summary>
        /// Receives the result of QueryOrderNewInfoLoad; set it before calling that method, or the
        /// result is lost.
        /// </summary>
        public OrderQueryNewCallBack orderQueryNewCallBack;

        //持仓明细
        public void QueryHoldingInfoWait()
        {
            this.orderQueryHolding.QueryData();
        }
        //持仓汇总
        public void QueryHoldingSumInfoWait()
        {
            this.oederQueryHoldingSum.QueryData();
        }

        public void QueryOrderNewInfoLoad(AppointTradeInfo appointTradeInfo)
        {
            OrderQueryBSOneRequestVO orderQueryNewRequestVO = new OrderQueryBSOneRequestVO();
            orderQueryNewRequestVO.UserID = appointTradeInfo.UserID;
            orderQueryNewRequestVO.CustomerID = appointTradeInfo.CustomerID;
            orderQueryNewRequestVO.BuySell = appointTradeInfo.buySell;
            // A null or empty price leaves the request price unset; "-" becomes "0.00"; any other
            // text is copied as is.
            if (!String.IsNullOrEmpty(appointTradeInfo.price))
            {
                if (appointTradeInfo.price.Equals("-"))
                {
                    orderQueryNewRequestVO.price = "0.00";
                }
                else
                {
                    orderQueryNewRequestVO.price = appointTradeInfo.price;
                }
            }
            // The commodity ID is prefixed with "99", so "1234" is sent as "991234"; an ID that
            // already carries the prefix gets it twice.
            orderQueryNewRequestVO.CommodityID = "99" + appointTradeInfo.CommodityID;
            orderQueryNewRequestVO.StartNum = appointTradeInfo.StartNum;
            orderQueryNewRequestVO.RecordCount = appointTradeInfo.RecordCount;
            // StartNum and RecordCount pass through unchanged, so the caller decides the paging.
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryOrderNewInfo), orderQueryNewRequestVO);
        }


        #region  查询委托信息
        /// <summary>
        /// 查询委托信息
        /// </summary>
        /// <param name="_orderQueryNewRequestVO"></param>
        private void QueryOrderNewInfo(object _orderQueryNewRequestVO)
        {
            OrderQueryBSOneRequestVO request = (OrderQueryBSOneRequestVO)_orderQueryNewRequestVO;

            // The request was fully built before queuing, so the pool thread only casts it and
            // sends it.
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryOrderNewInfo(request);
            if (this.orderQueryNewCallBack != null)
                this.orderQueryNewCallBack(ds);
        }

        #endregion


        #region 查询持仓信息
        /// <summary>
        /// 查询持仓信息
        /// </summary>
        public void QueryHoldingInfoLoad()
        {
            HoldingQueryRequestVO holdingQueryRequestVO = new HoldingQueryRequestVO();
            holdingQueryRequestVO.UserID = Global.UserID;
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryHoldingInfo), holdingQueryRequestVO);
        }
        #endregion
        /// <summary>
        /// Unlike OederQueryHoldingSum, this query has no WaitTime pause before it.
        /// </summary>
        private void QueryHoldingInfo(object _holdingQueryRequestVO)
        {
            HoldingQueryRequestVO request = (HoldingQueryRequestVO)_holdingQueryRequestVO;
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryHoldingInfo(request);
            if (this.holdingCallBack != null)
                holdingCallBack(ds);
        }

        #region 查询持仓明细信息
        /// <summary>
        /// 查询持仓明细信息
        /// </summary>
        public void QueryHoldingDetailInfoLoad()
        {
            HoldingDetailRequestVO holdingQueryRequestVO = new HoldingDetailRequestVO();
            holdingQueryRequestVO.UserID = Global.UserID;
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryHoldingDetailInfo), holdingQueryRequestVO);
        }
        #endregion
        /// <summary>
        /// Holding detail counterpart of QueryHoldingInfo, also without a pause.
        /// </summary>
        private void QueryHoldingDetailInfo(object _holdingDetailRequestVO)
        {
            HoldingDetailRequestVO request = (HoldingDetailRequestVO)_holdingDetailRequestVO;
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryHoldingDetailInfo(request);
            if (this.holdingDetailCallBack != null)
                holdingDetailCallBack(ds);
        }

        /// <summary>
        /// 持仓汇总成交更新
        /// </summary>
        /// <param name="ds"></param>
        public delegate void HoldingCallBack(DataSet ds);
        /// <summary>
        /// 持仓明细成交更新
        /// </summary>
        /// <param name="ds"></param>
        public delegate void HoldingDetailCallBack(DataSet ds);
        /// <summary>
        /// 查询委托成交结果更新
        /// </summary>
        /// <param name="ds"></param>
        public delegate void OrderQueryNewCallBack(DataSet ds);
    }
}
