/*
 * Grid page for holding details: it builds columns from the holding column settings, takes the
 * HoldingDetail table with no default sort and registers its fill method as the holding query's
 * callback. Double-clicking a row raises cellDoubleClickCallBack and then passes the commodity and
 * quantity to the order operator's setOrderInfo.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 持仓明细查询窗口
    /// </summary>
    public class Holding : GridPage
    {
        /// <summary>
        /// 双击持仓行后切换到卖出页面
        /// </summary>
        public delegate void CellDoubleClickCallBack();
        /// <summary>
        /// Set by the owner; null skips the page switch, while the order form is still filled.
        /// </summary>
        public CellDoubleClickCallBack cellDoubleClickCallBack = null;

        /// <summary>
        /// 构造函数：按持仓明细列配置建列，登记持仓明细查询的回调
        /// </summary>
        public Holding()
            : base("HoldingDetail", null)
        {
            this.Name = "Holding";
            this.AddColumns(operationManager.holdingDetailItemInfo.m_strItems, operationManager.holdingDetailItemInfo.m_htItemInfo);
            // Subscribed here, not in GridPage, because only this page reacts to double-clicks.
            this.dgData.CellDoubleClick += new DataGridViewCellEventHandler(dgData_CellDoubleClick);
            // Replaces any earlier callback, so only the latest Holding page receives holding
            // results.
            operationManager.selectHolding.holdingDetailCallBack = new SelectHolding.HoldingDetailCallBack(FillHoldingDetailInfo);
            // 先创建句柄，查询线程才能 Invoke
            this.CreateHandle();
        }

        /// <summary>
        /// 填充持仓明细信息（查询线程调用）
        /// </summary>
        /// <param name="ds">表 HoldingDetail</param>
        public void FillHoldingDetailInfo(DataSet ds)
        {
            this.FillInvoke(ds);
        }

        /// <summary>
        /// 双击持仓行：切换到卖出页面，并把藏品和持仓数量填入下单界面
        /// </summary>
        private void dgData_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView row = this.GetRowData(e.RowIndex);
            // Header double-clicks give row -1 and return here without switching pages.
            if (row == null)
            {
                return;
            }
            if (cellDoubleClickCallBack != null)
            {
                cellDoubleClickCallBack();
            }
            // Always marks the order one-way; when the commodity is not tradable the table carries
            // only this key.
            Hashtable ht = new Hashtable();
            ht.Add("isTwoWay", "false");
            string commodityId = row["CommodityID"].ToString().Trim();
            // 只有可交易的藏品才带上代码和数量，否则下单界面提示藏品不存在
            if (Global.ht_EnableCommodityInfo != null && Global.ht_EnableCommodityInfo.ContainsKey(commodityId))
            {
                ht.Add("selectItem", commodityId);
                // Price is sent as null, so the order form receives no price from the holding.
                ht.Add("Price", null);
                ht.Add("Num", row["Quantity"].ToString());
            }
            // Called after the page switch so the data lands on the page now shown.
            if (operationManager.orderOperator.setOrderInfo != null)
            {
                operationManager.orderOperator.setOrderInfo(ht);
            }
        }
    }
}
