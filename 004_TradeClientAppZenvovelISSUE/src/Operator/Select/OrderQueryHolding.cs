/*
 * Runs a holding detail query for Global.UserID on the thread that calls OrderQuery, after
 * sleeping for the OperationManager's WaitTime, and hands the DataSet to holdingDetailCallBack if
 * it is set.
 */
using System.Data;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 查询持仓明细
    /// </summary>
    public class OrderQueryHolding : OrderQueryabstract
    {
        public HoldingDetailCallBack holdingDetailCallBack;

        /// <summary>
        /// The argument o is not used; each call builds a new HoldingDetailRequestVO.
        /// </summary>
        public override void OrderQuery(object o)
        {
            HoldingDetailRequestVO holdingQueryRequestVO = new HoldingDetailRequestVO();
            holdingQueryRequestVO.UserID = Global.UserID;
            QueryHoldingDetailInfo(holdingQueryRequestVO);
        }


        #region 查询持仓明细信息
        /// <summary>
        /// 查询持仓明细信息
        /// </summary>
        /// <param name="_holdingDetailRequestVO"></param>
        private void QueryHoldingDetailInfo(object _holdingDetailRequestVO)
        {
            // The caller's thread stays blocked for the whole WaitTime and then for the query
            // itself.
            Thread.Sleep(TradeClientApp.Zenvovel.ISSUE.Operator.Manager.OperationManager.GetInstance().WaitTime);

            HoldingDetailRequestVO request = (HoldingDetailRequestVO)_holdingDetailRequestVO;
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryHoldingDetailInfo(request);
            // With no handler set, the fetched DataSet is simply discarded.
            if (this.holdingDetailCallBack != null)
                this.holdingDetailCallBack(ds);
        }

        /// <summary>
        /// 持仓明细成交更新
        /// </summary>
        /// <param name="ds"></param>
        public delegate void HoldingDetailCallBack(DataSet ds);
        #endregion
    }
}
