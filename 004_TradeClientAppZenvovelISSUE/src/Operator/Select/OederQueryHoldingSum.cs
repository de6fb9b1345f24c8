/*
 * Runs a holding summary query for the logged-in user synchronously on whatever thread calls
 * OrderQuery. It first pauses for the OperationManager's WaitTime, then passes the resulting
 * DataSet to holdingCallBack when one is set.
 */
using System.Data;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 查询持仓汇总
    /// </summary>
    public class OederQueryHoldingSum : OrderQueryabstract
    {
        /// <summary>
        /// If this is left null, the query still runs but its result is dropped.
        /// </summary>
        public HoldingCallBack holdingCallBack;

        #region 查询持仓信息
        /// <summary>
        /// 查询持仓信息
        /// </summary>
        /// <param name="_holdingQueryRequestVO"></param>
        private void QueryHoldingInfo(object _holdingQueryRequestVO)
        {
            // Blocks the calling thread for the full wait before the request is sent.
            Thread.Sleep(TradeClientApp.Zenvovel.ISSUE.Operator.Manager.OperationManager.GetInstance().WaitTime);
            HoldingQueryRequestVO request = (HoldingQueryRequestVO)_holdingQueryRequestVO;
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryHoldingInfo(request);
            if (this.holdingCallBack != null)
                this.holdingCallBack(ds);
        }
        #endregion

        /// <summary>
        /// 持仓汇总成交更新
        /// </summary>
        /// <param name="ds"></param>
        public delegate void HoldingCallBack(DataSet ds);

        /// <summary>
        /// The argument is ignored; a fresh request holding Global.UserID is built on every call.
        /// </summary>
        public override void OrderQuery(object o)
        {
            HoldingQueryRequestVO holdingQueryRequestVO = new HoldingQueryRequestVO();
            holdingQueryRequestVO.UserID = Global.UserID;
            QueryHoldingInfo(holdingQueryRequestVO);
        }
    }
}
