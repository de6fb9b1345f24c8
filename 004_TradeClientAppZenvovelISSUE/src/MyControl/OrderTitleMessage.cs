/*
 * Shows a confirmation dialog for one order: the passed OrderOpponentInfo fills the header labels
 * and drives a query, run on a thread-pool worker, for the counterpart orders that can trade
 * against it. The resulting DataSet is marshalled back to the UI thread, where the grid is rebuilt
 * with a tick column first and a detail link column last. A one-second timer counts down on the
 * refresh button and queries again when the count runs out. Confirm collects the OrderNo of every
 * ticked row into tradeNo and sets isOK; cancel clears isOK; both close the dialog, leaving the
 * result in those public fields.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Resources;
using System.Collections.Generic;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp.Zenvovel.ISSUE.MyControlp;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 弹出对话框实现下单确认
    /// </summary>
    public partial class OrderTitleMessage : Form
    {
        /// <summary>
        /// 委托
        /// </summary>
        private OpponentInfoDataSetCallback dgTradeOrderOpponentFill;
        /// <summary>
        /// Performs the blocking server query; it is called only from the worker thread.
        /// </summary>
        DataProcess dataProcess = new DataProcess();
        /// <summary>
        /// Column metadata keyed by column name, used to set headers, widths, formats, sorting and
        /// visibility when the grid is rebuilt.
        /// </summary>
        AllTradeOrderOpponentItemInfo allTradeOrderOpponentItemInfo;
        OrderOpponentInfo info = new OrderOpponentInfo();
        /// <summary>
        /// Seconds left before the next refresh. A refresh fires only when this reaches exactly 1,
        /// so a configured FreshenTime below 1 never triggers one.
        /// </summary>
        int time=30;
        /// <summary>
        /// Set to true by confirm and false by cancel; it keeps its default of false if the form is
        /// closed some other way.
        /// </summary>
        public bool isOK;
        /// <summary>
        /// Chooses the Price column header: 1 labels it sell price, any other value buy price.
        /// </summary>
        private int buySell = 1;
        /// <summary>
        /// 成交单号
        /// </summary>
        public string tradeNo = "";
        /// <summary>
        /// OrderTitleMessage函数
        /// </summary>
        /// <param name="orderOpponentinfo"></param>
        public OrderTitleMessage(OrderOpponentInfo orderOpponentinfo)
        {
            // info must be assigned before SetTextInfo and the query, since both read it.
            info = orderOpponentinfo;
            InitializeComponent();
            SetTextInfo();
            QueryOrderOpponentInfoLoad();
            // The fill reads this field and buySell, which are assigned after the query is queued;
            // the fill runs only through Invoke once the window handle exists.
            allTradeOrderOpponentItemInfo = new AllTradeOrderOpponentItemInfo();
            buySell = orderOpponentinfo.buySell;

            // The countdown starts at construction, not when the dialog is shown.
            timer.Enabled = true;
        }
        /// <summary>
        /// 多语言化
        /// </summary>
        private void SetTextInfo()
        {
            this.Text = Global.M_ResourceManager.GetString("TradeStr_OrderTitleMessageTrade");
            this.labelCommodityID.Text = Global.M_ResourceManager.GetString("TradeStr_labelCommodityID");
            this.labelCommodityName.Text = Global.M_ResourceManager.GetString("TradeStr_labelCommodityName");
            this.labelPrice.Text = Global.M_ResourceManager.GetString("TradeStr_labelPrice");
            this.labelCount.Text = Global.M_ResourceManager.GetString("TradeStr_labelCount");
            this.labeltip.Text = Global.M_ResourceManager.GetString("TradeStr_labeltip");

            buttonOrderConfirm.Text = Global.M_ResourceManager.GetString("TradeStr_buttonOrderConfirm");
            buttonOrderCancel.Text = Global.M_ResourceManager.GetString("TradeStr_buttonOrderCancel");

            labCommodityIDText.Text = info.commodityID;
            labCommodityNameText.Text = info.commodityName;
            labCountText.Text = Convert.ToString(info.count);
            labPriceText.Text = Convert.ToString(info.price);
            // Text for the order checkbox, which the designer hides; being checked, it leaves
            // confirm enabled through cbOrderInfo_CheckedChanged.
            cbOrderInfo.Text = "生成一张数量为 " + info.count.ToString() + ",单价为 " + info.price.ToString() + " 的挂单";
            cbOrderInfo.Checked = true;
            // Confirm stays disabled until the Load event enables it.
            buttonOrderConfirm.Enabled = false;
            // The refresh button has no Click handler and only displays the countdown.
            btnFreshen.Enabled = false;
            // A FreshenTime entry in the configuration replaces the default of 30 seconds; the
            // same lookup is repeated in timer_Tick on each refresh.
            if (Global.HTConfig.ContainsKey("FreshenTime") && Global.HTConfig["FreshenTime"] != null)
            {
                time = Convert.ToInt32(Global.HTConfig["FreshenTime"].ToString());
            }
            btnFreshen.Text = "刷新"+time+"s";
        }

        /// <summary>
        /// 请求可成交点客户信息
        /// </summary>
        public void QueryOrderOpponentInfoLoad()
        {
            #region -- 请求可成交点客户信息 --
            AllTradeOrderOpponentRequestVO allTradeOrderOpponentRequestVO = new AllTradeOrderOpponentRequestVO();
            allTradeOrderOpponentRequestVO.CommodityId = info.commodityID;
            allTradeOrderOpponentRequestVO.Count = info.count;
            allTradeOrderOpponentRequestVO.MarketID = info.marketID;
            allTradeOrderOpponentRequestVO.Price = info.price;
            allTradeOrderOpponentRequestVO.UserId = Global.UserID;
            allTradeOrderOpponentRequestVO.BuySell = info.buySell;
            // The query runs on a pool thread so the UI thread stays free while waiting for the
            // server.
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryAllTradeOrderOpponentInfo), allTradeOrderOpponentRequestVO);
            #endregion
        }
        #region 查询可成交点即时数据
        /// <summary>
        /// 查询可成交点即时数据
        /// </summary>
        /// <param name="_allTradeOrderOpponentRequestVO"></param>
        public void QueryAllTradeOrderOpponentInfo(object _allTradeOrderOpponentRequestVO)
        {
            // The delegate targets AllTradeOrderOpponentInfoFill so Invoke can run it on the UI
            // thread.
            dgTradeOrderOpponentFill = new OpponentInfoDataSetCallback(AllTradeOrderOpponentInfoFill);
            AllTradeOrderOpponentRequestVO allTradeOrderOpponentRequestVO = (AllTradeOrderOpponentRequestVO)_allTradeOrderOpponentRequestVO;
            DataSet tem = dataProcess.QueryAllTradeOrderOpponentInfo(allTradeOrderOpponentRequestVO);
            // Invoke needs a window handle, so the worker polls every 100 ms until one exists.
            // Invoke then blocks the worker until the fill has run on the UI thread. A dialog
            // disposed meanwhile makes Invoke throw into the catch.
            try
            {
                HandleCreated();
                this.Invoke(dgTradeOrderOpponentFill, new object[] { tem });
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充可成交点即时数据错误" + ex.Message);
            }
        }
        /// <summary>
        /// 数据集填充
        /// </summary>
        /// <param name="AllTradeOrderOpponentDataSet"></param>
        private void AllTradeOrderOpponentInfoFill(DataSet AllTradeOrderOpponentDataSet)
        {
            // Each refresh rebuilds every column. The tick column is added first so it sits at
            // index 0, which SetSelectFlag, the click handlers and confirm all rely on.
            dgvShowTradeInfo.Columns.Clear();
            DataGridViewCheckBoxColumn dgvShowTradeInfoCheckBox = new DataGridViewCheckBoxColumn();
            dgvShowTradeInfoCheckBox.HeaderText = "选择";
            dgvShowTradeInfoCheckBox.Name = "SelectFlagF2";
            dgvShowTradeInfoCheckBox.ReadOnly =false;
            this.dgvShowTradeInfo.Columns.Add(dgvShowTradeInfoCheckBox);

            // The rows come from the table named allTradeOrderOpponent in the returned DataSet.
            DataView allTradeOrderOpponentDataView = new DataView(AllTradeOrderOpponentDataSet.Tables["allTradeOrderOpponent"]);
            // Binding generates the data columns after the tick column.
            dgvShowTradeInfo.DataSource = allTradeOrderOpponentDataView;
            for (int i = 0; i < dgvShowTradeInfo.Columns.Count; i++)
            {
                // Columns with no metadata entry keep their generated defaults and are left
                // visible.
                ColItemInfo item = (ColItemInfo)allTradeOrderOpponentItemInfo.m_htItemInfo[dgvShowTradeInfo.Columns[i].Name];
                if (item != null)
                {
                    dgvShowTradeInfo.Columns[i].HeaderText = item.name;
                    // The metadata width serves both as the minimum width and as the fill weight,
                    // because the grid fills its width with columns.
                    dgvShowTradeInfo.Columns[i].MinimumWidth = item.width;
                    dgvShowTradeInfo.Columns[i].FillWeight = item.width;
                    dgvShowTradeInfo.Columns[i].DefaultCellStyle.Format = item.format;

                    // A sortID of 1 lets the user sort by clicking the header; every other value
                    // turns sorting off.
                    if (item.sortID == 1)
                    {
                        dgvShowTradeInfo.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    else
                    {
                        dgvShowTradeInfo.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    if (!allTradeOrderOpponentItemInfo.m_strItems.Contains(dgvShowTradeInfo.Columns[i].Name))
                    {
                        dgvShowTradeInfo.Columns[i].Visible = false;
                    }
                    // CustomerName, OrderNo and NickName stay hidden but keep their values, which
                    // confirm and the detail click read by name.
                    if (dgvShowTradeInfo.Columns[i].Name == "CustomerName")
                    {
                        dgvShowTradeInfo.Columns[i].Visible = false;
                    }
                    if (dgvShowTradeInfo.Columns[i].Name == "OrderNo")
                    {
                        dgvShowTradeInfo.Columns[i].Visible = false;
                    }

                    if (dgvShowTradeInfo.Columns[i].Name == "NickName")
                    {
                        dgvShowTradeInfo.Columns[i].Visible = false;
                    }

                    if (dgvShowTradeInfo.Columns[i].Name == "Price")
                    {
                        if (buySell == 1)
                        {
                            dgvShowTradeInfo.Columns[i].HeaderText = "卖价";
                        }
                        else
                        {
                            dgvShowTradeInfo.Columns[i].HeaderText = "买价";
                        }
                    }
                }               
            }

            // UseColumnTextForLinkValue shows the same link text in every row.
            DataGridViewLinkColumn dgvShowTradeInfoLinkColumn = new DataGridViewLinkColumn();
            dgvShowTradeInfoLinkColumn.UseColumnTextForLinkValue = true;
            dgvShowTradeInfoLinkColumn.Text = "订单详情";
            dgvShowTradeInfoLinkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvShowTradeInfoLinkColumn.HeaderText = "详情";
            dgvShowTradeInfoLinkColumn.Name = "Operation";
            dgvShowTradeInfoLinkColumn.MinimumWidth = 10;
            dgvShowTradeInfoLinkColumn.FillWeight = 10;
            dgvShowTradeInfoLinkColumn.Width = 10;
            dgvShowTradeInfoLinkColumn.Resizable = DataGridViewTriState.False;
            // Added last, so this is the column at ColumnCount - 1 that
            // dgvShowTradeInfo_CellMouseClick watches for.
            this.dgvShowTradeInfo.Columns.Add(dgvShowTradeInfoLinkColumn);
            // Every row starts ticked, so ticks made before a refresh do not survive it.
            SetSelectFlag();
        }

        /// <summary>
        /// 设置复选框
        /// </summary>
        private void SetSelectFlag()
        {
            if (dgvShowTradeInfo.Rows != null && dgvShowTradeInfo.Rows.Count > 0)
            {
                for (int i = 0; i < dgvShowTradeInfo.Rows.Count; i++)
                {
                    dgvShowTradeInfo[0, i].Value = true;
                }
                // Matches the rule kept by the tick handler that the last row is always ticked.
                dgvShowTradeInfo[0, dgvShowTradeInfo.Rows.Count - 1].Value = true;
            }
        }

        #endregion 查询可成交点即时数据

        #region 等待窗口句柄创建
        /// <summary>
        /// EventList_HandleCreated
        /// </summary>
        private void HandleCreated()
        {
            // The IsDisposed check ends the wait if the dialog is closed before a handle is ever
            // created; Invoke then throws into the caller's catch.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                Thread.Sleep(100);
            } 
        }

        #endregion 等待窗口句柄创建

        #region 委托
        /// <summary>
        /// 便于异步调用 数据集填充
        /// </summary>
        /// <param name="DataSet"></param>
        private delegate void OpponentInfoDataSetCallback(DataSet DataSet);
        #endregion 委托

        #region 其他

        /// <summary>
        /// OrderTitleMessage_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderTitleMessage_Load(object sender, EventArgs e)
        {
            // Loading also enables confirm, which SetTextInfo disabled.
            picInfo.Image = SystemIcons.Information.ToBitmap();
            buttonOrderConfirm.Enabled = true;
        }
        /// <summary>
        /// 确认下单按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOrderConfirm_Click(object sender, EventArgs e)
        {
            // Reset so a second confirm does not append to earlier numbers.
            tradeNo = "";
            if (dgvShowTradeInfo != null && dgvShowTradeInfo.Rows.Count > 0)
            {
                for (int i = 0; i <dgvShowTradeInfo.Rows.Count ; i++)
                {
                    // The tick column is always at index 0, as placed by the fill.
                    if ((bool)(dgvShowTradeInfo.Rows[i].Cells[0].Value))
                    {
                        tradeNo = tradeNo + dgvShowTradeInfo.Rows[i].Cells["OrderNo"].Value + ",";
                    }
                }
            }
            // Drops the trailing comma: ticked rows with OrderNo 101 and 105 give "101,105," and
            // then "101,105". With nothing ticked tradeNo stays empty, yet isOK is still set.
            if (!string.IsNullOrEmpty(tradeNo))
            {
                //去掉最后一个逗号
                tradeNo = tradeNo.Remove(tradeNo.Length - 1);
            }
            isOK = true;
            this.Close();
        }

        /// <summary>
        /// 取消下单按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOrderCancel_Click(object sender, EventArgs e)
        {
            isOK = false;
            this.Close();
        }

        /// <summary>
        /// Ties the confirm button's enabled state to the hidden order checkbox.
        /// </summary>
        private void cbOrderInfo_CheckedChanged(object sender, EventArgs e)
        {
            if (cbOrderInfo.Checked)
            {
                buttonOrderConfirm.Enabled = true;
            }
            else
            {
                buttonOrderConfirm.Enabled = false;
            }
        }

        /// <summary>
        /// Runs every 1000 ms. Starting from 30, each tick shows the current value and then
        /// decrements; the tick that finds 1 reloads the configured value, shows it and queries
        /// again, so a refresh happens every 30 ticks.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (time == 1)
            {
                time = 30;
                if (Global.HTConfig.ContainsKey("FreshenTime") && Global.HTConfig["FreshenTime"] != null)
                {
                    time = Convert.ToInt32(Global.HTConfig["FreshenTime"].ToString());
                }
                btnFreshen.Text = "刷新" + time + "s";
                QueryOrderOpponentInfoLoad();
            }
            else
            {
                btnFreshen.Text = "刷新" + time + "s";
                time--;
            }
        }

        private void OrderTitleMessage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer keeps it from starting new queries after the dialog closes.
            timer.Enabled = false;
        }

        /// <summary>
        /// 点击详情列查看详细信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShowTradeInfo_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A row index of -1 is the header row, which carries no order data.
            if (dgvShowTradeInfo.RowCount > 0 && e.RowIndex >= 0)
            {
                // Only the last column, the detail link column, opens the details.
                if (e.ColumnIndex == dgvShowTradeInfo.ColumnCount - 1)
                {
                    DetaliedInfoVO detailedInfo = new DetaliedInfoVO();
                    // These cells are read by column name, including the hidden ones, so they work
                    // whatever the display order.
                    detailedInfo.OrderNo = dgvShowTradeInfo.Rows[e.RowIndex].Cells["OrderNo"].Value.ToString();
                    detailedInfo.UserID = dgvShowTradeInfo.Rows[e.RowIndex].Cells["CustomerID"].Value.ToString();
                    detailedInfo.UserName = dgvShowTradeInfo.Rows[e.RowIndex].Cells["CustomerName"].Value.ToString();
                    detailedInfo.Price = dgvShowTradeInfo.Rows[e.RowIndex].Cells["Price"].Value.ToString();
                    detailedInfo.Count = dgvShowTradeInfo.Rows[e.RowIndex].Cells["Count"].Value.ToString();
                    detailedInfo.NickName = dgvShowTradeInfo.Rows[e.RowIndex].Cells["NickName"].Value.ToString();
                    // The details are shown modally and disposed once closed.
                    DetailedInfo detailedInfoForm = new DetailedInfo(detailedInfo);
                    detailedInfoForm.ShowDialog();
                    detailedInfoForm.Dispose();
                }              
            }
        }

        /// <summary>
        /// 选择列复选框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvShowTradeInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the tick column's data cells change the ticks.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                // Ticking a row also ticks every row below it: in five rows, clicking unticked row
                // 2 ticks rows 2, 3 and 4.
                if (dgvShowTradeInfo[0, e.RowIndex].Value == null || (bool)(dgvShowTradeInfo[0, e.RowIndex].Value) == false)
                {
                    for (int i = 0; i < dgvShowTradeInfo.Rows.Count; i++)
                    {
                        if ((i < e.RowIndex) == false)
                        {
                            dgvShowTradeInfo[0, i].Value = true;
                        }
                    }
                }
                else if (dgvShowTradeInfo[0, e.RowIndex].Value == null || (bool)(dgvShowTradeInfo[0, e.RowIndex].Value) == true)
                {
                    for (int i = 0; i < dgvShowTradeInfo.Rows.Count; i++)
                    {
                        if ((i > e.RowIndex) == false)
                        {
                            dgvShowTradeInfo[0, i].Value = false;
                        }
                    }
                }
                // The last row is ticked again whatever was clicked, so with all rows ticked at
                // first, the ticked rows always form one run ending at the last row.
                dgvShowTradeInfo[0, dgvShowTradeInfo.Rows.Count - 1].Value = true;
            }
            }
        #endregion
    }
}
