/*
 * Backs the day's-orders page: it fills a grid from the all-orders query and cancels orders in
 * bulk. Each cancel runs on a thread-pool thread that fetches the cancellable orders from the
 * server, filters them in SelectRevokeOrders and passes the requests to this page's own
 * RevokeOrder, whose completion callback RevokeRefresh raises the refresh flags and queries both
 * order lists again.
 */
using System;
using System.Collections;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 委托页（交易界面的委托(R)标签）：当日委托，全撤、撤买、撤卖、撤最后一笔
    /// </summary>
    public class Order : GridPage
    {
        /// <summary>
        /// 撤单操作类（本页自己的，结果显示在本页）
        /// </summary>
        private RevokeOrder revokeOrder = new RevokeOrder();

        /// <summary>
        /// 构造函数：按委托列配置建列，登记当日委托查询的回调
        /// </summary>
        public Order()
            : base("Order", "OrderNo")
        {
            this.Name = "Order";
            this.labResult = new Label();
            this.labResult.Dock = DockStyle.Bottom;
            this.labResult.Height = 18;
            this.labResult.Name = "labResult";
            this.labResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(this.labResult);
            this.AddColumns(operationManager.allOrderItemInfo.m_strItems, operationManager.allOrderItemInfo.m_htItemInfo);
            // This page uses its own RevokeOrder instance rather than the shared
            // operationManager.revokeOrder that the Revoke page uses, so results and refreshes of
            // cancels started here come back to this page.
            this.revokeOrder.showResultCallBack = new RevokeOrder.ShowResultCallBack(ShowResultInvoke);
            this.revokeOrder.drawOrderRefresh = new RevokeOrder.DrawOrderRefresh(RevokeRefresh);
            operationManager.selectOrder.allOrderCallBack = new SelectOrder.AllOrderCallBack(FillAllOrderInfo);
            // 先创建句柄，查询线程才能 Invoke
            this.CreateHandle();
        }

        /// <summary>
        /// 填充当日委托信息（查询线程调用）
        /// </summary>
        /// <param name="ds">表 Order</param>
        public void FillAllOrderInfo(DataSet ds)
        {
            this.FillInvoke(ds);
        }

        #region 撤单

        /// <summary>
        /// 全部撤单
        /// </summary>
        public void CancelALL()
        {
            CancelOrders(0, false);
        }

        /// <summary>
        /// 撤销所有买委托
        /// </summary>
        public void CancelBuy()
        {
            CancelOrders(1, false);
        }

        /// <summary>
        /// 撤销所有卖委托
        /// </summary>
        public void CancelSell()
        {
            CancelOrders(2, false);
        }

        /// <summary>
        /// 撤销最后一笔委托
        /// </summary>
        public void CancelLastBill()
        {
            // Direction 0 with lastOnly true cancels only the highest-numbered order, whether buy
            // or sell.
            CancelOrders(0, true);
        }

        /// <summary>
        /// 在查询线程上向服务器取可撤的委托，按条件撤单
        /// </summary>
        /// <param name="buySell">0 全部，1 买，2 卖</param>
        /// <param name="lastOnly">只撤委托单号最大的一笔</param>
        private void CancelOrders(short buySell, bool lastOnly)
        {
            // The server query and the cancel submission run on a thread-pool thread, so the
            // caller returns at once and the UI is not blocked.
            ThreadPool.QueueUserWorkItem(delegate (object state)
            {
                try
                {
                    OrderQueryRequestVO request = new OrderQueryRequestVO();
                    request.UserID = Global.UserID;
                    // The orders are fetched fresh from the server rather than read from the grid,
                    // so cancels act on the server's current orders, not on what the page last
                    // displayed.
                    DataSet ds = operationManager.dataProcess.QueryOrderInfo(request);
                    ArrayList withDrawOrderRequestVOList = SelectRevokeOrders(ds, buySell, lastOnly);
                    if (withDrawOrderRequestVOList.Count == 0)
                    {
                        ShowResultInvoke("没有可撤的委托单");
                        return;
                    }
                    this.revokeOrder.WithDrawOrderLoad(withDrawOrderRequestVOList);
                }
                catch (Exception ex)
                {
                    // Any failure, such as a query error or an OrderNo that is not numeric, is
                    // only logged; the user gets no message.
                    WriteLog.WriteMsg("撤单错误" + ex.Message);
                }
            });
        }

        /// <summary>
        /// 从可撤委托中选出要撤的：买卖方向按 Global.BuySellStrArr 的文字比较
        /// </summary>
        internal static ArrayList SelectRevokeOrders(DataSet ds, short buySell, bool lastOnly)
        {
            ArrayList withDrawOrderRequestVOList = new ArrayList();
            if (ds == null || !ds.Tables.Contains("Order"))
            {
                return withDrawOrderRequestVOList;
            }
            DataRow lastRow = null;
            foreach (DataRow row in ds.Tables["Order"].Rows)
            {
                // Direction is matched against the text in the BuySell column, so it must equal
                // Global.BuySellStrArr[1] or [2] exactly.
                if (buySell != 0 && row["BuySell"].ToString() != Global.BuySellStrArr[buySell])
                {
                    continue;
                }
                if (!lastOnly)
                {
                    withDrawOrderRequestVOList.Add(Revoke.NewWithDrawRequest(row["OrderNo"]));
                }
                else if (lastRow == null || Convert.ToInt64(row["OrderNo"]) > Convert.ToInt64(lastRow["OrderNo"]))
                {
                    // Keeps the row with the largest OrderNo compared as Int64; on a tie the first
                    // row wins. Example: orders 105 buy, 107 sell, 106 buy give 107 for
                    // CancelLastBill, and 105 and 106 for CancelBuy.
                    lastRow = row;
                }
            }
            if (lastRow != null)
            {
                withDrawOrderRequestVOList.Add(Revoke.NewWithDrawRequest(lastRow["OrderNo"]));
            }
            return withDrawOrderRequestVOList;
        }

        /// <summary>
        /// 撤单完成（撤单线程调用）：标记相关页面刷新，重新查询当日委托和撤单页的可撤委托
        /// </summary>
        private void RevokeRefresh()
        {
            // Refresh flags are raised only if Global.Revoked was set; both the day's orders and
            // the cancellable orders are queried again either way.
            Revoke.SetRevokeRefresh();
            operationManager.selectOrder.QueryAllOrderInfoLoad();
            operationManager.selectOrder.QueryOrderInfoLoad();
        }

        #endregion
    }
}
