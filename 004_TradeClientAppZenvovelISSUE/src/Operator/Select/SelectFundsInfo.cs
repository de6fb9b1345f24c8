/*
 * Fetches the funds information, with no request argument, on a thread-pool thread and hands the
 * FirmInfoResponseVO to firmInfoCallBack, which therefore runs on that pool thread.
 */
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 查询资金信息
    /// </summary>
    public class SelectFundsInfo
    {
        public FirmInfoCallBack firmInfoCallBack;


        public void QueryFundsInfoLoad()
        {
            // No state is passed, so QueryFundsInfo receives null and never reads it.
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryFundsInfo));
        }


        #region 查询资金信息

        /// <summary>
        /// 查询会员信息
        /// </summary>
        /// <param name="_commodityID"></param>
        private void QueryFundsInfo(object _commodityID)
        {
            FirmInfoResponseVO entity = OperationManager.GetInstance().dataProcess.QueryFundsInfo();

            // If no callback is set, the result is dropped.
            if (this.firmInfoCallBack != null)
                this.firmInfoCallBack(entity);
        }

        /// <summary>
        /// 查询会员信息结果回调
        /// </summary>
        /// <param name="firmInfoResponseVO"></param>
        public delegate void FirmInfoCallBack(FirmInfoResponseVO firmInfoResponseVO);

        #endregion
    }
}
