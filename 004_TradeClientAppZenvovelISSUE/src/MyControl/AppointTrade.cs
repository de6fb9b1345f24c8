/*
 * Shows a paged grid of orders for one commodity and lets the user open an order entry window from
 * a row. The constructor stores the shared AppointTradeInfo, registers OrderQueryNewInfo as the
 * result callback on operationManager.selectHolding and forces the window handle into existence.
 * Load then builds the grid columns and sends the first query. Each query, whether from paging,
 * the 自选 button or a finished InputWindow, only changes info.StartNum and asks again. Its result
 * comes back through the callback, which uses Invoke to run FillAppointTrade on the UI thread,
 * where the table is bound and the page count is refreshed.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class AppointTrade : Form
    {
        #region 成员变量
        /// <summary>
        /// Request parameters shared with the query layer and with InputWindow; StartNum is the
        /// 1-based page number sent with every query. The constructor replaces this default
        /// instance.
        /// </summary>
        AppointTradeInfo info = new AppointTradeInfo();
        OrderConfig config = new OrderConfig();
        /// <summary>
        /// Singleton whose selectHolding both runs the queries and delivers their results back to
        /// this form.
        /// </summary>
        OperationManager operationManager = OperationManager.GetInstance();
        List<int> listSum = new List<int>();
        private int successCount = 0;
        private int falseCount = 0;
        /// <summary>
        /// Rebuilt on every callback and passed to Invoke so the fill runs on the UI thread.
        /// </summary>
        private OrderQueryNew orderQueryNew;
        /// <summary>
        /// View over the OrderNew table from the most recent result; only its Count and first row
        /// are read.
        /// </summary>
        private DataView orderNewDV;

        /// <summary>
        /// 静态属性
        /// </summary>
        public static AppointTradeInfo infosStatic;

        /// <summary>
        /// Copied from the constructor argument after InitializeComponent, and read by
        /// SetDefaultInfo to enable or disable btn_zixuan.
        /// </summary>
        private bool isShowOwnBtn = true;

        #endregion

        //声明一个代理，为异步布局服务
        private delegate void OrderQueryNew(DataSet ds);

        /// <summary>
        /// The price is written into the caller's object before it is stored, so the caller, this
        /// form and infosStatic all share one mutated instance.
        /// </summary>
        public AppointTrade(AppointTradeInfo appointTradeInfo, bool isShowOwn, string price)
        {
            appointTradeInfo.price = price;
            info = appointTradeInfo;

            infosStatic = appointTradeInfo;
            InitializeComponent();
            isShowOwnBtn = isShowOwn;

            this.Icon = (Icon)Global.M_ResourceManager.GetObject("Logo.ico");

            // Plain assignment replaces whatever delegate was stored, so this form becomes the
            // only receiver of order query results.
            operationManager.selectHolding.orderQueryNewCallBack = new SelectHolding.OrderQueryNewCallBack(
                this.OrderQueryNewInfo);
            // Creating the handle here lets Invoke in OrderQueryNewInfo work even before the form
            // is shown, so HandleCreated normally returns at once.
            CreateHandle();
            // Must run after isShowOwnBtn is assigned above, because it reads that flag.
            SetDefaultInfo();
            this.btn_BuySell.Focus();
            this.btn_BuySell.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn");
            this.btn_zixuan.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn");
            this.btn_Close.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn");
        }

        #region 成员方法

        /// <summary>
        /// 主动转让页面事件
        /// </summary>
        private void AppointTrade_Load(object sender, EventArgs e)
        {
            AddOrderNewColumns();
            // The data does not come back as a return value; it arrives later through
            // OrderQueryNewInfo.
            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }

        private void SetDefaultInfo()
        {
            btn_zixuan.Enabled = isShowOwnBtn;
            this.btn_BuySell.Text = Global.M_ResourceManager.GetString("TradeStr_SellOut");
            if (isShowOwnBtn)
            {
                this.btn_zixuan.BackColor = Color.FromArgb(236, 243, 246);
            }
        }

        /// <summary>
        /// Turns every navigation button back on, then disables only the jump button when there is
        /// at most one page. It parses lb_AllPage, so it must run after that label is set.
        /// </summary>
        private void BtnStateSet()
        {
            btnToFirst.Enabled = true;
            btnToPrevious.Enabled = true;
            btnToNext.Enabled = true;
            btnToEnd.Enabled = true;
            btnToJump.Enabled = true;
            if (Convert.ToInt32(lb_AllPage.Text) <= 1)
            {
                this.btnToJump.Enabled = false;
            }
        }

        //请求接收,开关盘通知
        private void OrderQueryNewInfo(DataSet ds)
        {
            //开启异步委托执行数据填充
            try
            {
                orderQueryNew = new OrderQueryNew(FillAppointTrade);
                HandleCreated();
                // Invoke blocks the caller until FillAppointTrade finishes, so exceptions thrown
                // while filling come back here and are logged rather than rethrown.
                this.Invoke(orderQueryNew, ds);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充主动成交错误" + ex.Message);
            }
        }

        private void FillAppointTrade(DataSet orderQueryNewDataSet)
        {
            this.btnAllCheck.Text = "全选";
            // Expects the result to hold a table named OrderNew.
            orderNewDV = new DataView(orderQueryNewDataSet.Tables["OrderNew"]);
            //生成数据列
            this.dgInitiativeTrade.DataSource = orderNewDV.Table;

            // Assigned before lb_AllPage is refreshed, so the TextChanged clamp compares it with
            // the previous page total.
            this.txbCurPage.Text = info.StartNum.ToString();
            if (orderNewDV.Count == 0)
            {
                this.lb_AllPage.Text = "0";
                this.lb_Prompt.ForeColor = Color.Red;
                this.lb_Prompt.Text = "无记录";
            }
            else
            {
                this.lb_Prompt.Text = "";
                // Ttlrec in the first row is taken as the total record count, at 10 records per
                // page: 23 records gives 23 / 10f = 2.3, and the ceiling is 3 pages. The cast
                // needs the column to hold a boxed Int32.
                this.lb_AllPage.Text = Math.Ceiling(
                    (Int32)orderNewDV[0].Row["Ttlrec"] / 10f).ToString();
            }

            BtnStateSet();
            this.btn_BuySell.Focus();
        }

        /// <summary>
        /// Paints every row whose hidden MyOrder value is "0" gray; these are the same rows that a
        /// double-click ignores. A null MyOrder value makes ToString throw.
        /// </summary>
        public void SetMyOrderBackColor()
        {
            foreach (DataGridViewRow row in this.dgInitiativeTrade.Rows)
            {
                if (row.Cells["MyOrder"].Value.ToString().Equals("0"))
                {
                    row.DefaultCellStyle.BackColor = Color.Gray;
                }
            }

        }

        //请求接收,代理方法中的一部分
        private void HandleCreated()
        {
            // Blocks the calling thread in 100 ms steps until the handle exists or the form is
            // disposed. Because the constructor creates the handle, this normally returns at once.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 添加页面数据列
        /// </summary>
        private void AddOrderNewColumns()
        {
            // With auto-generation off, only the configured columns appear, even if the table has
            // more.
            this.dgInitiativeTrade.AutoGenerateColumns = false;
            try
            {
                // m_strItems is a semicolon-separated list of column keys, and each key is looked
                // up in m_htItemInfo for its header text, width and format.
                if (operationManager.orderNewItemInfo.m_strItems != null &&
                    operationManager.orderNewItemInfo.m_htItemInfo.Count > 0)
                {
                    DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                    cellStyle.BackColor = Color.FromArgb(236, 243, 246);
                    //按平台加载订货委托数据列
                    string[] columnNames = this.operationManager.orderNewItemInfo.m_strItems.Split(';');
                    for (int i = 0; i < columnNames.Length; i++)
                    {
                        // A key missing from the table gives null and the member access throws;
                        // the catch below logs it and stops adding columns at that point.
                        ColItemInfo colItemInfo = (ColItemInfo)
                            operationManager.orderNewItemInfo.m_htItemInfo[columnNames[i]];

                        // The key is used as both the column name and the DataPropertyName, so it
                        // must match a column name in OrderNew.
                        this.dgInitiativeTrade.Columns.Add(columnNames[i], colItemInfo.name);
                        this.dgInitiativeTrade.Columns[columnNames[i]].MinimumWidth = colItemInfo.width;
                        // Width is used as both the minimum and the fill weight, so in Fill mode
                        // two columns of width 60 and 120 share the spare width 1:2.
                        this.dgInitiativeTrade.Columns[columnNames[i]].FillWeight = colItemInfo.width;
                        this.dgInitiativeTrade.Columns[columnNames[i]].DefaultCellStyle.Format = colItemInfo.format;
                        this.dgInitiativeTrade.Columns[columnNames[i]].DataPropertyName = columnNames[i];
                        this.dgInitiativeTrade.Columns[columnNames[i]].ReadOnly = true;
                        this.dgInitiativeTrade.Columns[columnNames[i]].HeaderCell.Style = cellStyle;
                        // MyOrder stays in the grid but hidden, so SetMyOrderBackColor and the
                        // double-click handler can still read it.
                        if (columnNames[i].Equals("MyOrder"))
                        {
                            this.dgInitiativeTrade.Columns[columnNames[i]].Visible = false;
                        }
                    }
                }

                DataGridViewCellStyle cdataGridViewCellStyle = new DataGridViewCellStyle();
                cdataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                // A new style replaces the one set in the loop, including its Format. Both lookups
                // throw if Price or OrderQuantity was not configured; the catch below logs that.
                this.dgInitiativeTrade.Columns["Price"].DefaultCellStyle = cdataGridViewCellStyle;
                this.dgInitiativeTrade.Columns["OrderQuantity"].DefaultCellStyle = cdataGridViewCellStyle;





            }
            catch (Exception e)
            {
                WriteLog.WriteMsg(e.ToString());
            }
        }

        /// <summary>
        /// 买卖按钮点击事件
        /// </summary>
        private void btn_BuySell_Click(object sender, EventArgs e)
        {
            // A white ForeColor marks the selected one of the three buttons. The first click hands
            // this button's current look to the other two, then marks this one as selected.
            if (this.btn_BuySell.ForeColor != Color.White)
            {
                this.btn_zixuan.BackgroundImage = this.btn_Close.BackgroundImage = this.btn_BuySell.BackgroundImage;
                this.btn_zixuan.ForeColor = this.btn_Close.ForeColor = this.btn_BuySell.ForeColor;

                this.btn_BuySell.ForeColor = Color.White;
                this.btn_BuySell.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn_select");
            }
            iszixuan = 0;
            string tipstr = string.Empty;
            int buysellindex = 0;
            // buysellindex is the opposite side of info.buySell: 1 maps to 2, any other value maps
            // to 1. It indexes Global.BuySellStrArr and sets the text color, red for 1 and green
            // for 2.
            if (info.buySell == 1)
            {
                buysellindex = 2;
            }
            else
            {
                buysellindex = 1;
            }


            tipstr += Global.M_ResourceManager.GetString("TradeStr_CommodityID") + "：" + info.CommodityID + "\r\n";
            tipstr += Global.M_ResourceManager.GetString("TradeStr_Commodity") + "价格：" + info.price + "   " + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "数量:" + info.num + "\r\n" + "买卖方式：" + Global.BuySellStrArr[buysellindex] + "   \r\n　　　确定下委托单吗？";
            // A setting of 0 asks for confirmation first; any other value accepts straight away.
            if (IniData.GetInstance().ShowDialog == 0)
            {
                MessageForm mf = new MessageForm("委托单信息", tipstr, 0);
                if (buysellindex == 1)
                {
                    mf.ForeColor = Color.Red;
                }
                else
                {
                    mf.ForeColor = Color.Green;
                }

                mf.ShowDialog();
                mf.Dispose();
                // isOK is read after Dispose, so it only relies on state the dialog set before it
                // closed.
                if (mf.isOK)
                {
                    // Setting DialogResult closes this modal form with OK, and resets the page to
                    // 1 for the next query made with this shared info.
                    DialogResult = DialogResult.OK;
                    info.StartNum = 1;
                }
            }
            else
            {
                DialogResult = DialogResult.OK;
                info.StartNum = 1;
            }
        }

        /// <summary>
        /// 取得品种代码
        /// </summary>
        public string GetCommodityID(string text)
        {
            // Returns the first space-separated token: "A01 foo" gives "A01", and an empty string
            // gives an empty result. A null text passes the check, throws in Split, and also ends
            // as an empty result.
            string CommodityID = string.Empty;
            try
            {
                if (text != string.Empty)
                {
                    string[] ID = text.Split(' ');
                    if (ID != null && ID.Length > 0)
                    {
                        CommodityID = ID[0];
                    }
                }
            }
            catch (Exception)
            {
            }
            return CommodityID;
        }



        #region 分页
        /// <summary>
        /// 首页
        /// </summary>
        private void btnToFirst_Click(object sender, EventArgs e)
        {
            // Every paging handler only adjusts StartNum and re-queries; the page label and box
            // are refreshed when the result arrives.
            info.StartNum = 1;
            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }

        /// <summary>
        /// 上一页
        /// </summary>
        private void btnToPrevious_Click(object sender, EventArgs e)
        {
            info.StartNum = info.StartNum - 1;
            // Keeps the page at 1 or above.
            if (info.StartNum <= 0)
            {
                info.StartNum = 1;
            }
            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }

        /// <summary>
        /// 下一页
        /// </summary>
        private void btnToNext_Click(object sender, EventArgs e)
        {
            info.StartNum = info.StartNum + 1;
            // Clamps to the total: on page 3 of 3 the step to 4 becomes 3. With a total of 0 the
            // page becomes 0.
            if (info.StartNum >= Convert.ToInt32(lb_AllPage.Text))
            {
                info.StartNum = Convert.ToInt32(lb_AllPage.Text);
            }
            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }

        /// <summary>
        /// 尾页
        /// </summary>
        private void btnToEnd_Click(object sender, EventArgs e)
        {
            // With a total of 0 this sends page 0.
            info.StartNum = Convert.ToInt32(lb_AllPage.Text);
            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }

        /// <summary>
        /// 跳转
        /// </summary>
        private void btnToJump_Click(object sender, EventArgs e)
        {
            int curPage;
            // No range check here; the TextChanged handler has already clamped the box.
            if (!Int32.TryParse(txbCurPage.Text, out curPage))
            {
                return;
            }
            info.StartNum = curPage;
            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }

        /// <summary>
        /// 当前页只能输入数字
        /// </summary>
        private void txbCurPage_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character code 8 is backspace, which stays allowed so digits can be erased.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 当前页验证
        /// </summary>
        private void txbCurPage_TextChanged(object sender, EventArgs e)
        {
            int curPage;
            if (!Int32.TryParse(txbCurPage.Text, out curPage))
            {
                return;
            }
            // Values below 2 become "1" and values above the total become the total; with 3 pages,
            // typing 7 becomes 3. Assigning Text raises this handler again, and on that pass the
            // value is already in range.
            if (Convert.ToInt32(txbCurPage.Text) < 2)
            {
                txbCurPage.Text = "1";
            }
            else if (Convert.ToInt32(txbCurPage.Text) > Convert.ToInt32(lb_AllPage.Text))
            {
                txbCurPage.Text = lb_AllPage.Text;
            }
        }



        private void JumpTimer_Tick(object sender, EventArgs e)
        {
        }



        #endregion

        /// <summary>
        /// 全选按钮
        /// </summary>
        private void btnAllCheck_Click(object sender, EventArgs e)
        {
            // The button text records the toggle state; FillAppointTrade resets it to 全选 after
            // each load.
            if (btnAllCheck.Text == "全选")
            {



                for (int i = 0; i < this.dgInitiativeTrade.Rows.Count; i++)
                {

                    // Requires checkboxItem and BuyQty columns from the configuration; this
                    // handler does not catch a missing column.
                    this.dgInitiativeTrade.Rows[i].Cells["checkboxItem"].Value = true;
                    WriteBuyQty(i);
                }

                btnAllCheck.Text = "全不选";
            }
            else
            {

                for (int i = 0; i < this.dgInitiativeTrade.Rows.Count; i++)
                {
                    this.dgInitiativeTrade.Rows[i].Cells["checkboxItem"].Value = false;
                    ClearBuyQty(i);
                }
                btnAllCheck.Text = "全选";
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (this.btn_Close.ForeColor != Color.White)
            {
                this.btn_BuySell.BackgroundImage = this.btn_zixuan.BackgroundImage = this.btn_Close.BackgroundImage;
                this.btn_BuySell.ForeColor = this.btn_zixuan.ForeColor = this.btn_Close.ForeColor;
                this.btn_Close.ForeColor = Color.White;
                this.btn_Close.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn_select");
            }
            infosStatic = null;
            this.Close();
        }

        /// <summary>
        /// Fills BuyQty with the full order quantity only when it is empty, so a quantity the user
        /// already typed is kept.
        /// </summary>
        private void WriteBuyQty(Int32 i)
        {

            if (this.dgInitiativeTrade.Rows[i].Cells["BuyQty"].Value == null)
            {
                this.dgInitiativeTrade.Rows[i].Cells["BuyQty"].Value = this.dgInitiativeTrade.Rows[i].Cells["OrderQuantity"].Value;
            }
        }
        private void ClearBuyQty(Int32 i)
        {
            this.dgInitiativeTrade.Rows[i].Cells["BuyQty"].Value = null;
        }
        #endregion

        private void dgInitiativeTrade_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgInitiativeTrade_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing at once makes a checkbox click take effect without the user leaving the
            // cell.
            if (this.dgInitiativeTrade.IsCurrentCellDirty)
            {
                this.dgInitiativeTrade.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        private void AppointTrade_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close path, including the OK close from btn_BuySell, so infosStatic is
            // cleared whichever way the form closes.
            if (this.btn_Close.ForeColor != Color.White)
            {
                this.btn_BuySell.BackgroundImage = this.btn_zixuan.BackgroundImage = this.btn_Close.BackgroundImage;
                this.btn_BuySell.ForeColor = this.btn_zixuan.ForeColor = this.btn_Close.ForeColor;
                this.btn_Close.ForeColor = Color.White;
                this.btn_Close.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn_select");
            }
            infosStatic = null;
        }

        private void Control_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows only digits and backspace.
            if (!Char.IsNumber(e.KeyChar) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
        }

        private void dgInitiativeTrade_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the editor of the last column gets the digit filter. Removing the handler first
            // keeps a reused editor control from holding it twice.
            if (this.dgInitiativeTrade.CurrentCell.ColumnIndex == this.dgInitiativeTrade.ColumnCount - 1)
            {
                e.Control.KeyPress -= new KeyPressEventHandler(Control_KeyPress);
                e.Control.KeyPress += new KeyPressEventHandler(Control_KeyPress);
            }
        }

        private void btn_zixuan_Click(object sender, EventArgs e)
        {
            if (this.btn_zixuan.ForeColor != Color.White)
            {
                this.btn_BuySell.BackgroundImage = this.btn_Close.BackgroundImage = this.btn_zixuan.BackgroundImage;
                this.btn_BuySell.ForeColor = this.btn_Close.ForeColor = this.btn_zixuan.ForeColor;

                this.btn_zixuan.ForeColor = Color.White;
                this.btn_zixuan.BackgroundImage = (Image)Global.M_ResourceManager.GetObject("TradeImg_btn_select");
            }
            // Restarts from page 1 and re-queries; the result arrives through the callback.
            info.StartNum = 1;
            this.btn_zixuan.Focus();

            iszixuan = 1;

            operationManager.selectHolding.QueryOrderNewInfoLoad(info);
        }
        int iszixuan = 0;

        private void dgInitiativeTrade_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row.
            if (e.RowIndex == -1)
            {
                return;
            }
            System.Windows.Forms.DataGridViewRow selectdgrow = (sender as System.Windows.Forms.DataGridView).Rows[e.RowIndex];

            AppointInputOrder appointOrder = new AppointInputOrder();
            appointOrder.TargetOrderNO = selectdgrow.Cells["OrderNo"].Value.ToString();
            appointOrder.TargetFirmID = selectdgrow.Cells["FirmID"].Value.ToString();
            // Rows whose MyOrder is "0" open nothing. This check comes after OrderNo and FirmID
            // are read, so those cells must be non-null even on ignored rows.
            if (selectdgrow.Cells["MyOrder"].Value.ToString().Equals("0"))
            {
                return;
            }
            // Price and quantity are parsed from the cells' text with the current culture; text
            // that does not parse throws.
            appointOrder.Price = Double.Parse(selectdgrow.Cells["Price"].Value.ToString());
            appointOrder.Number = Int32.Parse(selectdgrow.Cells["OrderQuantity"].Value.ToString());
            appointOrder.BuyOrSell = info.buySell;
            appointOrder.CommodityID = info.CommodityID;
            appointOrder.CustomerID = info.CustomerID;
            InputWindow InputWindow = new InputWindow(appointOrder, info);
            // Only an OK result reloads the grid, from page 1; any other result leaves the current
            // page as it is.
            if (InputWindow.ShowDialog() == DialogResult.OK)
            {
                info.StartNum = 1;

                this.btn_zixuan.Focus();
                operationManager.selectHolding.QueryOrderNewInfoLoad(info);
            }
        }

        private void dgInitiativeTrade_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Recolors all rows on every cell paint, so each paint walks the whole grid.
            SetMyOrderBackColor();
        }



    }
}
