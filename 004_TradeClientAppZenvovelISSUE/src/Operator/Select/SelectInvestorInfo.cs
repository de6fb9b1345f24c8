/*
 * Fetches the investor funds information on a thread-pool thread and passes the
 * InvestorInfoResponseVO to investorCallBack on that same thread, or drops it if no handler is
 * set.
 */
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    public class SelectInvestorInfo
    {
        public InvestorCallBack investorCallBack;


        public void InvestorInfoLoad()
        {
            // No state is queued, so the userid parameter arrives as null and is not read; the
            // user is not chosen here.
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryInvestorInfo));
        }


        #region 查询投资者资金信息

        /// <summary>
        /// 查询投资者资金信息
        /// </summary>
        /// <param name="userid"></param>
        private void QueryInvestorInfo(object userid)
        {
            InvestorInfoResponseVO entity = OperationManager.GetInstance().dataProcess.GetInvestorInfo();
            if (this.investorCallBack != null)
                this.investorCallBack(entity);
        }

        /// <summary>
        /// 查询投资者资金回调
        /// </summary>
        /// <param name="investorInfoResponseVO"></param>
        public delegate void InvestorCallBack(InvestorInfoResponseVO investorInfoResponseVO);

        #endregion
    }
}
