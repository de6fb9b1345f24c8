/*
 * Grid page for the day's orders: it builds columns from the shared order column settings and
 * registers FillDayOrderInfo as the order query's callback. Results pass through
 * GridPage.FillInvoke and show sorted by OrderNo descending.
 */
using System.Data;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 当日委托查询窗口
    /// </summary>
    public class DayOrder : GridPage
    {
        /// <summary>
        /// 构造函数：按委托列配置建列，登记当日委托查询的回调
        /// </summary>
        public DayOrder()
            : base("Order", "OrderNo")
        {
            this.Name = "DayOrder";
            this.AddColumns(operationManager.allOrderItemInfo.m_strItems, operationManager.allOrderItemInfo.m_htItemInfo);
            // Assignment replaces any earlier callback, so only the most recently built page
            // receives results.
            operationManager.selectOrder.dayOrderCallBack = new SelectOrder.DayOrderCallBack(FillDayOrderInfo);
            // 先创建句柄，查询线程才能 Invoke
            this.CreateHandle();
        }

        /// <summary>
        /// 填充当日委托信息（查询线程调用）
        /// </summary>
        /// <param name="ds">表 Order</param>
        public void FillDayOrderInfo(DataSet ds)
        {
            this.FillInvoke(ds);
        }
    }
}
