/*
 * Queries orders for Global.UserID on the thread pool in two forms: the today's-orders query feeds
 * both allOrderCallBack and dayOrderCallBack, and the cancel-list query feeds revokeCallBack. Each
 * Load method builds its request on the caller's thread and queues the matching public worker,
 * which can also be called directly to run synchronously.
 */
using System.Data;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 查询委托单
    /// </summary>
    public class SelectOrder
    {
        public AllOrderCallBack allOrderCallBack;
        public DayOrderCallBack dayOrderCallBack;
        public RevokeCallBack revokeCallBack;

        /// <summary>
        /// All three callbacks share one signature, so the same handler method can be attached to
        /// any of them.
        /// </summary>
        public delegate void AllOrderCallBack(DataSet ds);
        public delegate void DayOrderCallBack(DataSet ds);
        public delegate void RevokeCallBack(DataSet ds);

        /// <summary>
        /// 当日委托
        /// </summary>
        public void QueryAllOrderInfoLoad()
        {
            OrderQueryRequestVO orderQueryRequestVO = new OrderQueryRequestVO();
            orderQueryRequestVO.UserID = Global.UserID;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.QueryAllOrderInfo), orderQueryRequestVO);
        }

        /// <summary>
        /// 撤单
        /// </summary>
        public void QueryOrderInfoLoad()
        {
            OrderQueryRequestVO orderQueryRequestVO = new OrderQueryRequestVO();
            orderQueryRequestVO.UserID = Global.UserID;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.QueryOrderInfo), orderQueryRequestVO);
        }


        #region  查询委托信息
        /// <summary>
        /// 查询委托-当日委托
        /// </summary>
        /// <param name="_orderQueryRequestVO"></param>
        public void QueryAllOrderInfo(object _orderQueryRequestVO)
        {
            OrderQueryRequestVO orderQueryRequestVO = (OrderQueryRequestVO)_orderQueryRequestVO;
          
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryTodayOrderInfo(orderQueryRequestVO);
         


            // Both handlers receive the same DataSet instance, allOrderCallBack first, so a change
            // one handler makes to it is seen by the other.
            if (this.allOrderCallBack != null)
                this.allOrderCallBack(ds);
            if (this.dayOrderCallBack != null)
                this.dayOrderCallBack(ds);
        }
        #endregion

        /// <summary>
        /// 查询委托-撤单
        /// </summary>
        public void QueryOrderInfo(object _orderQueryRequestVO)
        {
            OrderQueryRequestVO orderQueryRequestVO = (OrderQueryRequestVO)_orderQueryRequestVO;
            // Uses a different dataProcess query from the today's-orders one, to fill the list for
            // cancelling.
            DataSet ds = OperationManager.GetInstance().dataProcess.QueryOrderInfo(orderQueryRequestVO);
            if (this.revokeCallBack != null)
                this.revokeCallBack(ds);
        }

    }
}
