/*
 * Shows pending pre-placed orders from a DataTable in a grid and lets the user check rows to send
 * or delete. The constructor registers FillPreDelegateInfo with the shared SelectPreDelegate, so
 * query results arrive there, possibly off the UI thread, and are marshalled through Invoke to
 * FillPreDelegate, which binds the table, appends a totals row and applies column settings.
 * Sending turns checked rows into order requests and, after confirmation, submits them on a pool
 * thread that reports through messageCallBack, deletes the sent ids from the XML store and queries
 * again. The widths computed on each fill position the custom horizontal scroll bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TradeInterface.Zenvovel.ISSUE.DataVO;
using ToolsLibrary.util;

using TradeClientApp.Zenvovel.ISSUE.Library;
using static TradeClientApp.Zenvovel.ISSUE.Library.InterFace;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using System.Drawing.Drawing2D;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class PreDelegate : UserControl
    {

        /// <summary>
        /// The worker thread calls this through Invoke, so the message box opens on the UI thread;
        /// the constructor sets it to ShowMessage.
        /// </summary>
        public MessageCallBack messageCallBack;
        public delegate void MessageCallBack(string result);

        public PreDelegate()
        {
            // The custom horizontal bar is created and added before the designer controls, and its
            // scroll events are then routed to the grid through CallBack.
            this.scrollBarH = new ScrollBarH();
            scrollBarH.Dock = DockStyle.Bottom;
            scrollBarH.BringToFront();
            this.Controls.Add(scrollBarH);
            InitializeComponent();
            scrollBarH.callBack += CallBack;
            // Plain assignment, not +=, so the most recently constructed PreDelegate replaces any
            // earlier receiver of query results on the shared selector.
            operationManager.selectPreDelegate.preDelegateCallBack = new SelectPreDelegate.PreDelegateCallBack(FillPreDelegateInfo);
            messageCallBack = ShowMessage;
            // Forces the window handle to exist now, because Invoke from another thread fails on a
            // control without a handle.
            this.CreateHandle();

        }
        /// <summary>
        /// 显示委托信息
        /// </summary>
        /// <param name="message"></param>
        private void ShowMessage(string message)
        {
            MessageBox.Show(message, "委托信息提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #region 横向滚动条位置
        /// <summary>
        /// Sum of the configured widths of the visible columns, set by FillPreDelegate; it stays 0
        /// until the first fill, which dgPreDelegate_SizeChanged uses to skip repositioning.
        /// </summary>
        private int wid;
        /// <summary>
        /// 横向滚动条位置信息
        /// </summary>
        public int Wid
        {
            get { return wid; }
            set { wid = value; }
        }
        /// <summary>
        /// Average width of a visible column (wid / visible count), passed with wid to the scroll
        /// bar.
        /// </summary>
        private int columnWidth;
        /// <summary>
        /// 列宽为信息
        /// </summary>
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }
        /// <summary>
        /// 滚动条
        /// </summary>
        ScrollBarH scrollBarH;

        /// <summary>
        /// Shared manager instance that supplies the data access, the column configuration and the
        /// pre-order selector used throughout this control.
        /// </summary>
        OperationManager operationManager = OperationManager.GetInstance();
        /// <summary>
        /// Forwards the custom bar's scroll events to the grid handler with a null sender; only
        /// horizontal events move the grid.
        /// </summary>
        public void CallBack(ScrollEventArgs e)
        {
            dgPreDelegate_Scroll(null, e);

        }
        #endregion
        /// <summary>
        /// FillPreDelegateInfo calls this before Invoke, so a fill that arrives before the handle
        /// exists waits instead of failing.
        /// </summary>
        public void HandleCreated()
        {
            // Blocks the calling thread, polling every 100 ms, until the handle exists or the
            // control is disposed.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                Thread.Sleep(100);
            }
        }
        #region 跨线程访问
        public PreDelegateFill preDelegateFill;
        public delegate void PreDelegateFill(DataTable dTable);
        /// <summary>
        /// 填充预埋委托信息
        /// </summary>
        /// <param name="dTable"></param>
        public void FillPreDelegateInfo(DataTable dTable)
        {
            // Entry point for the selector's results. Invoke runs FillPreDelegate on the UI thread
            // and blocks the caller until it finishes; any exception, including one thrown inside
            // FillPreDelegate, is only logged here.
            try
            {
                preDelegateFill = FillPreDelegate;
                this.HandleCreated();
                this.Invoke(preDelegateFill, dTable);
            }
            catch (Exception e)
            {
                WriteLog.WriteMsg("填充预埋委托错误" + e.Message);
            }
        }
        #endregion
        /// <summary>
        /// 填充预埋委托信息
        /// </summary>
        /// <param name="dTable"></param>
        public void FillPreDelegate(DataTable dTable)
        {
            int count = 0;
            int iwidth = 0;
            // Binds first, then adds the totals row to that same DataTable, so the row reaches the
            // grid through data binding rather than being inserted into the grid directly.
            this.dgPreDelegate.DataSource = dTable;
            DataViewAddQueryF8Sum(this.dgPreDelegate);
            for (int i = 0; i < dgPreDelegate.Columns.Count; i++)
            {
                // Settings are looked up by the grid column's name; a column with no entry keeps
                // its defaults and adds nothing to the width totals.
                ColItemInfo ci = (ColItemInfo)operationManager.preOrderItemInfo.m_htItemInfo[dgPreDelegate.Columns[i].Name];
                if (ci != null)
                {
                    dgPreDelegate.Columns[i].HeaderText = ci.name;
                    dgPreDelegate.Columns[i].MinimumWidth = ci.width;
                    dgPreDelegate.Columns[i].FillWeight = ci.width;
                    dgPreDelegate.Columns[i].DefaultCellStyle.Format = ci.format;
                    // Only sortID 1 enables the grid's built-in sorting for that column; any other
                    // value disables it.
                    if (ci.sortID == 1)
                    {
                        dgPreDelegate.Columns[i].SortMode = DataGridViewColumnSortMode.Automatic;
                    }
                    else
                    {
                        dgPreDelegate.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    }
                    // Visibility comes from membership in m_strItems; only visible columns count
                    // toward wid and count.
                    if (!operationManager.preOrderItemInfo.m_strItems.Contains(dgPreDelegate.Columns[i].Name))
                    {
                        this.dgPreDelegate.Columns[i].Visible = false;
                    }
                    else
                    {
                        iwidth += ci.width;
                        count++;
                    }
                    // Index 0, where the designer's SelectFlag checkbox column sits, stays
                    // editable so rows can be checked; every other configured column is read-only.
                    if (i == 0)
                        this.dgPreDelegate.Columns[i].ReadOnly = false;
                    else
                        this.dgPreDelegate.Columns[i].ReadOnly = true;

                }
            }
            // Example: visible widths 60, 80 and 100 give wid 240 and columnWidth 80. If no column
            // is visible, count is 0, the division throws, and FillPreDelegateInfo logs the
            // exception.
            wid = iwidth;
            columnWidth = wid / count;
            scrollBarH.SetPosition(wid, columnWidth);
            // The totals row, added only for two or more orders, is not counted.
            Global.PreOrderCount = dgPreDelegate.Rows.Count < 2 ? dgPreDelegate.Rows.Count : dgPreDelegate.Rows.Count - 1;
        }
        /// <summary>
        /// 预埋委托添加合计行
        /// </summary>
        /// <param name="dataGridView"></param>
        private void DataViewAddQueryF8Sum(DataGridView dataGridView)
        {
            // Works on the bound DataTable itself. With fewer than two rows it adds neither the
            // totals row nor the AutoID column, which the header sort handler has to allow for.
            if (dataGridView.DataSource == null)
                return;
            DataTable dt = (DataTable)dataGridView.DataSource;
            if (dt.Rows.Count < 2)
                return;
            // AutoID marks data rows "1" and the totals row "2", so sorting "AutoID ASC" first
            // keeps the totals row at the bottom.
            dt.Columns.Add("AutoID");
            int qty = 0;
            foreach (DataRow dr in dt.Rows)
            {
                // Qty must parse as an int; otherwise the exception propagates to
                // FillPreDelegateInfo and is logged.
                qty += int.Parse(dr["Qty"].ToString());
                dr["AutoId"] = "1";
            }
            DataRow dr1 = dt.NewRow();
            dr1["TransactionsCode"] = "合计";
            // The row count is read before the totals row is added, so quantities 3 and 5 give Qty
            // 8 and the text "共2条".
            dr1["CommodityCode"] = "共" + dt.Rows.Count + "条";
            dr1["Qty"] = qty;
            dr1["AutoID"] = "2";
            dt.Rows.Add(dr1);
            // Hides the helper column, which appears in the grid because the bound table gained
            // it.
            dgPreDelegate.Columns["AutoId"].Visible = false;
        }

        /// <summary>
        /// 提交预埋委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSend_Click(object sender, EventArgs e)
        {
            BtnSend.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            //下单对象
            ArrayList arrListRequestVo = new ArrayList(); 
            //选择
            string selectID = string.Empty;
           
            int sendCount = 0;
            // With one row there is no totals row, so it counts; otherwise the totals row is
            // excluded. Both are capped at Global.PreOrderMaxCount, so 6 rows with a cap of 3 give
            // 3. With 0 rows sendCount is -1 and nothing is added.
            if (dgPreDelegate.Rows.Count == 1)
            {
                sendCount = dgPreDelegate.Rows.Count > Global.PreOrderMaxCount ? Global.PreOrderMaxCount : dgPreDelegate.Rows.Count;;
            }
            else
            {
                sendCount = dgPreDelegate.Rows.Count - 1 > Global.PreOrderMaxCount ? Global.PreOrderMaxCount : dgPreDelegate.Rows.Count - 1;
            }
            // Checked rows are taken top to bottom; once the list reaches sendCount, later checked
            // rows are skipped.
            for (int i = 0; i <= dgPreDelegate.Rows.Count - 1; i++)
            {
                if (dgPreDelegate["SelectFlag", i].Value != null && Convert.ToBoolean(dgPreDelegate["SelectFlag", i].Value) && arrListRequestVo.Count < sendCount)
                {
                    OrderRequestVO requestOrderVo = new OrderRequestVO();
                    requestOrderVo.UserID = Global.UserID;
                    requestOrderVo.CustomerID = dgPreDelegate["TransactionsCode", i].Value.ToString();
                    // The buy/sell and open/close texts are turned into codes by looking them up
                    // in Global's string arrays.
                    requestOrderVo.BuySell = Global.StrToShort(Global.BuySellStrArr, dgPreDelegate["B_S", i].Value.ToString());
                    requestOrderVo.MarketID = dgPreDelegate["MarKet", i].Value.ToString();
                    requestOrderVo.CommodityID = dgPreDelegate["commodityCode", i].Value.ToString();
                    requestOrderVo.Price = Tools.StrToDouble(dgPreDelegate["price", i].Value.ToString());
                    requestOrderVo.Quantity = Tools.StrToLong(dgPreDelegate["qty", i].Value.ToString());
                    requestOrderVo.SettleBasis = Global.StrToShort(Global.SettleBasisStrArr, dgPreDelegate["O_L", i].Value.ToString());
                    requestOrderVo.LPrice = Tools.StrToDouble(dgPreDelegate["LPrice", i].Value.ToString());
                    requestOrderVo.CloseMode = Tools.StrToShort(dgPreDelegate["CloseMode", i].Value.ToString());
                    requestOrderVo.TimeFlag = Tools.StrToShort(dgPreDelegate["TimeFlag", i].Value.ToString());
                    requestOrderVo.BillType = 0;
                    arrListRequestVo.Add(requestOrderVo);
                    // Cell 1 holds the order id. Ids are appended in the same order as the request
                    // list, and the worker relies on this to pair idColumns[i] with the i-th
                    // order.
                    selectID = selectID + dgPreDelegate.Rows[i].Cells[1].Value.ToString() + "_";
                }

            }
            if (!selectID.Equals(""))
            {
                MessageForm messageForm = new MessageForm("委托操作", "确定提交所选预埋委托吗？", 0);
                messageForm.Owner = this.ParentForm;
                messageForm.ShowDialog();
                messageForm.Dispose();
                if (messageForm.isOK)
                {
                    // Drops the trailing separator so that Split yields exactly one id per order,
                    // e.g. "12_15_" becomes ["12","15"].
                    selectID = selectID.Remove(selectID.Length - 1);
                    // Each send hands the worker its own ids, so a later send cannot replace them.
                    string[] idColumns = selectID.Split('_');
                    // Orders are submitted on a pool thread so the UI stays responsive.
                    ThreadPool.QueueUserWorkItem(delegate(object orders) { OrderPreDelegateThread(orders, idColumns); }, arrListRequestVo);
                }
            }
            else
            {
                MessageForm messageForm = new MessageForm("委托", "请至少选择一条记录！", 1);
                messageForm.Owner = this.ParentForm;
                messageForm.ShowDialog();
                messageForm.Dispose();
            }
        }

        /// <summary>
        /// 多线程预埋委托处理方法
        /// </summary>
        /// <param name="_orderArr"></param>
        /// <param name="idColumns">提交的预埋单号</param>
        private void OrderPreDelegateThread(Object _orderArr, string[] idColumns)
        {
            // Runs on a pool thread. Orders are submitted one at a time in list order, and each
            // response is matched to its id by index.
            string failID = string.Empty;
            string succID = string.Empty;
            List<OrderRequestVO> successRequestVOList = new List<OrderRequestVO>();
            List<OrderRequestVO> failedRequestVOList = new List<OrderRequestVO>();
            ArrayList idArr = new ArrayList();
            ArrayList _orders = (ArrayList)_orderArr;
            ResponseVO[] respon = new ResponseVO[_orders.Count];
            for (int i = 0; i < _orders.Count; i++)
            {
                OrderRequestVO orderRequestVO = (OrderRequestVO)_orders[i];
                respon[i] = operationManager.dataProcess.Order(orderRequestVO);
                // A RetCode of 0 is treated as success; any other value puts the order on the
                // failure list.
                if (respon[i].RetCode == 0)
                {
                    // Any single success raises this shared flag for refreshing the order views.
                    Global.IsOrderRefresh = true;
                    //成功预埋ID
                    succID = succID + "预埋单号" + idColumns[i];
                    successRequestVOList.Add(orderRequestVO);
                    //需要删除的预埋ID
                    idArr.Add(idColumns[i]);
                }
                else
                {
                    //不成功预埋ID
                    failID = failID + "预埋单号" + idColumns[i];
                    failedRequestVOList.Add(orderRequestVO);
                }
            }
            
            // The three conditions are mutually exclusive, so at most one message is shown; an
            // empty order list shows none.
            if (successRequestVOList.Count>0 && failedRequestVOList.Count > 0)
            {
                // Invoke is synchronous, so the worker waits until the user closes the message
                // box.
                this.Invoke(messageCallBack, succID + "委托成功\r\n" + failID + "委托失败");
            }
            if (successRequestVOList.Count>0 && failedRequestVOList.Count == 0)
            {
                this.Invoke(messageCallBack, succID + "委托成功");
            }
            if (failedRequestVOList.Count>0 && successRequestVOList.Count==0)
            {
                this.Invoke(messageCallBack, failID + "委托失败");
            }
            // Only the ids that succeeded are removed from the XML store, so failed orders remain
            // listed; the re-query follows the deletion.
            if (idArr.Count > 0)
            {
                SelectPreDelegate.XmlPreDelegate.DeleteXmlRows("id", (string[])idArr.ToArray(typeof(string)));
                operationManager.selectPreDelegate.QueryPreDelegateInfo(null);
            }
            // Unchecks every row on the UI thread, whether the orders succeeded or not.
            this.Invoke(new EventHandler(BtnNoAll_Click), null, null);
        }
        private void InitializeText()
        {
            // Replaces the designer captions with strings loaded from Global.M_ResourceManager.
            BtnDelete.Text = Global.M_ResourceManager.GetString("TradeStr_ButtonDel");
            BtnSelAll.Text = Global.M_ResourceManager.GetString("TradeStr_SelAll");
            BtnNoAll.Text = Global.M_ResourceManager.GetString("TradeStr_MainFormF3_AllNotCheck");
            BtnSend.Text = Global.M_ResourceManager.GetString("TradeStr_Send");
        }
        #region dagridview事件函数
         
        /// <summary>
        /// 控件失去焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSend_LostFocus(object sender, EventArgs e)
        {
            (sender as Button).ForeColor = Color.Black;

        }
        /// <summary>
        /// 控件获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void BtnSend_GotFocus(object sender, EventArgs e)
        {
            (sender as Button).ForeColor = Color.Red;
        }
        //全部选中
        private void BtnSelAll_Click(object sender, EventArgs e)
        {
            BtnSelAll.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            for (int i = 0; i < dgPreDelegate.Rows.Count; i++)
            {
                // The totals row, identified by its "合计" code, is never checked; cell 0 is the
                // checkbox.
                if (dgPreDelegate.Rows[i].Cells["TransactionsCode"].Value.ToString() != "合计")
                {
                    (dgPreDelegate.Rows[i].Cells[0].Value) = true;
                }
            }
        }
        //全部不选
        private void BtnNoAll_Click(object sender, EventArgs e)
        {
            BtnNoAll.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            for (int i = 0; i < dgPreDelegate.Rows.Count; i++)
            {

                (dgPreDelegate.Rows[i].Cells[0].Value) = false;

            }
        }
        /// <summary>
        /// 删除预埋委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDelete_Click(object sender, EventArgs e)
        {
            BtnDelete.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);

            string selectId = string.Empty;
            string remindStr = string.Empty;
            // Unlike sending, deletion has no count cap; ids are collected from the last row to
            // the first.
            for (int i = dgPreDelegate.Rows.Count - 1; i >= 0; i--)
            {
                if (dgPreDelegate["SelectFlag", i].Value != null && Convert.ToBoolean(dgPreDelegate["SelectFlag", i].Value))
                {
                    selectId += dgPreDelegate.Rows[i].Cells[1].Value.ToString() + "_";
                }
            }
            if (!selectId.Equals(""))
            {
                MessageForm messageForm = new MessageForm("删除预埋委托信息提示", "确定要删除选定的预埋委托单吗？", 0);
                messageForm.Owner = this.ParentForm;
                messageForm.ShowDialog();
                messageForm.Dispose();
                //确定
                if (messageForm.isOK)
                {
                    selectId = selectId.Remove(selectId.Length - 1);
                    string[] isSelect = selectId.Split('_');
                    // DeleteXmlRows returns a string, and only "true" counts as success. The list
                    // is queried again either way.
                    if (SelectPreDelegate.XmlPreDelegate.DeleteXmlRows("id", isSelect).Equals("true"))
                    {
                        remindStr = "删除成功！";
                    }
                    else
                    {
                        remindStr = "删除失败！";
                    }
                    operationManager.selectPreDelegate.QueryPreDelegateInfo(null);
                }
            }
            else
            {
                remindStr = "请至少选择一条记录！";
            }
            // remindStr stays empty only when the confirmation was declined, and then no result
            // box appears.
            if (!remindStr.Equals(""))
            {
                MessageForm messageForm = new MessageForm("删除预埋委托结果", remindStr, 1);
                messageForm.Owner = this.ParentForm;
                messageForm.ShowDialog();
                messageForm.Dispose();
            }
        }

        #endregion

        private void dgPreDelegate_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for (int i = 0; i < dgPreDelegate.Rows.Count; i++)
            {

                // Finds the totals row by its trimmed "合计" code, colors it and makes it read-only;
                // this runs after each binding completes.
                if (dgPreDelegate.Rows[i].Cells["TransactionsCode"].Value.ToString().Trim() == "合计")
                {
                    dgPreDelegate.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    dgPreDelegate.Rows[i].ReadOnly = true;
                }
            }
        }
        /// <summary>
        /// 点击列头排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgPreDelegate_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            
            
            DataTable dt = (DataTable)dgPreDelegate.DataSource;
            try
            {
                // Sorts the table's default view, which the grid displays. With fewer than two
                // rows there is no AutoID column, this assignment throws, and the catch sorts by
                // the clicked column alone.
                dt.DefaultView.Sort = " AutoID ASC, " + dgPreDelegate.Columns[e.ColumnIndex].Name + Global.m_order;
            }
            catch (Exception )
            {
               
                dt.DefaultView.Sort = " "+ dgPreDelegate.Columns[e.ColumnIndex].Name + Global.m_order;
            }

            finally
            {
                // Runs whether or not the sort succeeded, so each click reverses the direction.
                // The direction lives in Global.m_order, so any other code that reads or sets it
                // shares the state.
                if (Global.m_order == " ASC ")
                    Global.m_order = " Desc ";
                else
                    Global.m_order = " ASC ";
            }
        }

        private void dgPreDelegate_Scroll(object sender, ScrollEventArgs e)
        {
            // Handles both the grid's own scrolling and the custom bar's events, moving the grid
            // horizontally to the pixel offset in NewValue.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                dgPreDelegate.HorizontalScrollingOffset = e.NewValue;
            }
        }
        private void dgPreDelegate_SizeChanged(object sender, EventArgs e)
        {
            // Repositions the bar from the last fill's widths; before the first fill wid is 0 and
            // nothing is done.
            if (scrollBarH != null && wid != 0)
            {
                scrollBarH.SetPosition(wid, columnWidth);
            }

        }


    }
}
