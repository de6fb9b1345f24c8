/*
 * Backs the cancel page: a grid of cancellable orders with a checkbox column, plus select-all,
 * clear-all and cancel buttons in a top panel. The grid is filled when the order query calls
 * FillRevokeInfo; the cancel button turns checked rows into withdraw requests for the shared
 * RevokeOrder, whose completion callback queries the list again. NewWithDrawRequest and
 * SetRevokeRefresh are also used by the Order page.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 撤单窗口：列出可撤的委托单，勾选后撤单
    /// </summary>
    public class Revoke : GridPage
    {
        #region 成员变量

        private Panel panelButton;
        private ButtonTemp BtnSelAll;
        private ButtonTemp BtnNoAll;
        private ButtonTemp BtnRevoke;
        private DataGridViewCheckBoxColumn SelectFlag;

        /// <summary>
        /// 撤单操作类
        /// </summary>
        private RevokeOrder revokeOrder;

        #endregion

        /// <summary>
        /// 构造函数：建勾选列和委托列，登记撤单查询和撤单结果的回调
        /// </summary>
        public Revoke()
            : base("Order", "OrderNo")
        {
            this.Name = "Revoke";
            // InitializeComponent adds the SelectFlag column to dgData before AddColumns adds the
            // order columns.
            this.InitializeComponent();
            this.AddColumns(operationManager.allOrderItemInfo.m_strItems, operationManager.allOrderItemInfo.m_htItemInfo);
            this.BtnSelAll.Text = Global.M_ResourceManager.GetString("TradeStr_SelAll");
            this.BtnNoAll.Text = Global.M_ResourceManager.GetString("TradeStr_MainFormF3_AllNotCheck");
            // The shared RevokeOrder's callbacks are reassigned here, so after this constructor
            // its results go to this page.
            this.revokeOrder = operationManager.revokeOrder;
            this.revokeOrder.showResultCallBack = new RevokeOrder.ShowResultCallBack(ShowResultInvoke);
            this.revokeOrder.drawOrderRefresh = new RevokeOrder.DrawOrderRefresh(RevokeRefresh);
            operationManager.selectOrder.revokeCallBack = new SelectOrder.RevokeCallBack(FillRevokeInfo);
            // 先创建句柄，查询线程才能 Invoke
            this.CreateHandle();
        }

        #region 填充

        /// <summary>
        /// 填充可撤委托信息（查询线程调用）
        /// </summary>
        /// <param name="ds">表 Order，只含可撤的委托</param>
        public void FillRevokeInfo(DataSet ds)
        {
            this.FillInvoke(ds);
        }

        #endregion

        #region 撤单

        /// <summary>
        /// 撤单请求：交易商代码为 FirmID + "00"
        /// </summary>
        internal static WithDrawOrderRequestVO NewWithDrawRequest(object orderNo)
        {
            WithDrawOrderRequestVO request = new WithDrawOrderRequestVO();
            request.UserID = Global.UserID;
            // Example: FirmID 1234 gives CustomerID 123400. Convert.ToInt64 throws if OrderNo is
            // DBNull or not numeric.
            request.CustomerID = Global.FirmID + "00";
            request.OrderNo = Convert.ToInt64(orderNo);
            return request;
        }

        /// <summary>
        /// 撤单成功后（Global.Revoked）委托、持仓和资金都变了，相关页面下次显示时重新查询
        /// </summary>
        internal static void SetRevokeRefresh()
        {
            // Global.Revoked is consumed: the first call clears it and raises the six refresh
            // flags, and later calls do nothing until it is set again.
            if (Global.Revoked)
            {
                Global.Revoked = false;
                Global.IsOrderRefresh = true;
                Global.IsDayOrderRefresh = true;
                Global.IsRevokeRefresh = true;
                Global.IsHoldingRefresh = true;
                Global.IsHoldingSumRefresh = true;
                Global.IsFundInfoRefresh = true;
            }
        }

        /// <summary>
        /// 撤销勾选的委托单
        /// </summary>
        private void BtnRevoke_Click(object sender, EventArgs e)
        {
            this.BtnRevoke.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            // EndEdit commits a checkbox edit still in progress, so the last click is counted.
            this.dgData.EndEdit();
            ArrayList withDrawOrderRequestVOList = new ArrayList();
            for (int i = 0; i < this.dgData.Rows.Count; i++)
            {
                DataRowView row = this.GetRowData(i);
                // Rows without bound data are skipped; an untouched checkbox cell has Value null,
                // which Convert.ToBoolean treats as false.
                if (row != null && Convert.ToBoolean(this.dgData["SelectFlag", i].Value))
                {
                    withDrawOrderRequestVOList.Add(NewWithDrawRequest(row["OrderNo"]));
                }
            }
            if (withDrawOrderRequestVOList.Count == 0)
            {
                ShowResult("请至少选择一条记录！");
                return;
            }
            this.revokeOrder.WithDrawOrderLoad(withDrawOrderRequestVOList);
        }

        /// <summary>
        /// 撤单完成（撤单线程调用）：标记相关页面刷新，重新查询可撤委托
        /// </summary>
        private void RevokeRefresh()
        {
            SetRevokeRefresh();
            // This page queries its own list again right away, so its pending refresh flag is
            // cleared; this happens even when Global.Revoked was false.
            Global.IsRevokeRefresh = false;
            operationManager.selectOrder.QueryOrderInfoLoad();
        }

        #endregion

        #region 勾选

        private void BtnSelAll_Click(object sender, EventArgs e)
        {
            this.BtnSelAll.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            SetAllCheck(true);
        }

        private void BtnNoAll_Click(object sender, EventArgs e)
        {
            this.BtnNoAll.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            SetAllCheck(false);
        }

        private void SetAllCheck(bool check)
        {
            this.dgData.EndEdit();
            for (int i = 0; i < this.dgData.Rows.Count; i++)
            {
                this.dgData["SelectFlag", i].Value = check;
            }
        }

        /// <summary>
        /// 勾选立即提交，不等离开单元格
        /// </summary>
        private void dgData_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing on the dirty event puts each checkbox click into the cell Value at once
            // instead of when the current cell changes.
            if (this.dgData.IsCurrentCellDirty)
            {
                this.dgData.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        #endregion

        #region 界面

        private ButtonTemp NewButton(string name, string text, int x, EventHandler click)
        {
            ButtonTemp button = new ButtonTemp();
            // Buttons are 68 pixels wide; with x at 14, 88 and 162 they leave 6-pixel gaps, and
            // the result label starts at 240, after the last button ends at 230.
            button.Location = new Point(x, 3);
            button.Name = name;
            button.Size = new Size(68, 25);
            button.Text = text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Builds the button panel docked to the top and the checkbox column; a NullValue of false
        /// shows unchecked boxes for rows never ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelButton = new Panel();
            this.labResult = new Label();
            this.SelectFlag = new DataGridViewCheckBoxColumn();
            this.BtnSelAll = NewButton("BtnSelAll", "全选", 14, new EventHandler(BtnSelAll_Click));
            this.BtnNoAll = NewButton("BtnNoAll", "全不选", 88, new EventHandler(BtnNoAll_Click));
            this.BtnRevoke = NewButton("BtnRevoke", "撤单", 162, new EventHandler(BtnRevoke_Click));
            this.panelButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // SelectFlag
            // 
            this.SelectFlag.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.SelectFlag.DefaultCellStyle.NullValue = false;
            this.SelectFlag.HeaderText = "选择";
            this.SelectFlag.Name = "SelectFlag";
            this.SelectFlag.MinimumWidth = 35;
            this.SelectFlag.FillWeight = 35;
            this.SelectFlag.ReadOnly = false;
            this.dgData.Columns.Add(this.SelectFlag);
            this.dgData.CurrentCellDirtyStateChanged += new EventHandler(dgData_CurrentCellDirtyStateChanged);
            // 
            // labResult
            // 
            this.labResult.AutoSize = true;
            this.labResult.Location = new Point(240, 9);
            this.labResult.Name = "labResult";
            // 
            // panelButton
            // 
            this.panelButton.Controls.Add(this.BtnSelAll);
            this.panelButton.Controls.Add(this.BtnNoAll);
            this.panelButton.Controls.Add(this.BtnRevoke);
            this.panelButton.Controls.Add(this.labResult);
            this.panelButton.Dock = DockStyle.Top;
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new Size(769, 33);
            // 
            // Revoke
            // 
            this.Controls.Add(this.panelButton);
            this.panelButton.ResumeLayout(false);
            this.panelButton.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
