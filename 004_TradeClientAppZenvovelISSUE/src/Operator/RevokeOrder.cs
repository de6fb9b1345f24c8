/*
 * Cancels a batch of orders on a thread-pool thread. Each request in the list is sent one at a
 * time through the shared OperationManager's dataProcess. Replies are split by RetCode into
 * success and failure, and one summary string goes to showResultCallBack before drawOrderRefresh
 * asks the caller to reload. Both callbacks run on the pool thread, so a UI handler has to marshal
 * back to the UI thread itself.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.Operator
{
    /// <summary>
    /// 撤单
    /// </summary>
    public class RevokeOrder
    {
        /// <summary>
        /// 更新 查询撤单
        /// </summary>
        public DrawOrderRefresh drawOrderRefresh;
        public delegate void DrawOrderRefresh();
        /// <summary>
        /// 撤单回调
        /// </summary>
        public ShowResultCallBack showResultCallBack;
        public delegate void ShowResultCallBack(string result);



        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="_withDrawOrderRequestVO"></param>
        public void WithDrawOrderLoad(object _withDrawOrderRequestVO)
        {
            // Returns at once. The argument must be an ArrayList of WithDrawOrderRequestVO, and
            // any cast failure happens later on the pool thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(WithDrawOrder), _withDrawOrderRequestVO);
        }

        #region WithDrawOrder
        /// <summary>
        /// 进行撤单
        /// </summary>
        /// <param name="_withDrawOrderRequestVO"></param>
        private void WithDrawOrder(object _withDrawOrderRequestVO)
        {
            string failedOrderNos = string.Empty;
            string successOrderNos = string.Empty;
            List<ResponseVO> successResponseVOList = new List<ResponseVO>();
            List<ResponseVO> failedResponseVOList = new List<ResponseVO>();
            ArrayList withDrawOrderRequestVOList = (ArrayList)_withDrawOrderRequestVO;

            // An empty list ends here, so neither callback fires and Global.Revoked is left as it
            // was.
            if (withDrawOrderRequestVOList.Count < 1)
                return;

            for (int i = 0; i < withDrawOrderRequestVOList.Count; i++)
            {
                WithDrawOrderRequestVO withOrder = (WithDrawOrderRequestVO)withDrawOrderRequestVOList[i];
                ResponseVO responseVO = OperationManager.GetInstance().dataProcess.WithDrawOrder(withOrder);
                // A RetCode of 0 counts as success; every other code counts as failure.
                if (responseVO.RetCode == 0)
                {
                    successResponseVOList.Add(responseVO);
                    // Numbers build up with a leading separator, so orders 101 and 102 succeeding
                    // give "--101--102".
                    successOrderNos = successOrderNos + "--" + withOrder.OrderNo.ToString();
                }
                else
                {
                    failedResponseVOList.Add(responseVO);
                    failedOrderNos = failedOrderNos + "--" + withOrder.OrderNo.ToString();
                }

            }

            if (successResponseVOList.Count >= 1)
            {
                // Set once any cancel succeeds; nothing here sets it back to false.
                Global.Revoked = true;
            }

            // Because the list was not empty, exactly one of these three branches matches.
            if (successResponseVOList.Count > 0 && failedResponseVOList.Count > 0)
            {
                this.showResultCallBack(successOrderNos + "撤单成功" + failedOrderNos + "撤单失败");
            }
            if (successResponseVOList.Count > 0 && failedResponseVOList.Count == 0)
            {
                this.showResultCallBack(successOrderNos + "撤单成功");
            }
            if (failedResponseVOList.Count > 0 && successResponseVOList.Count == 0)
            {
                this.showResultCallBack(failedOrderNos + "撤单失败");
            }

            if (this.drawOrderRefresh != null)
            {
                this.drawOrderRefresh();
            }
        }

        #endregion
    }
}
