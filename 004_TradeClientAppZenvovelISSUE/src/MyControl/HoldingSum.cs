/*
 * Shows a holding summary grid with a pink totals row after the data rows, and turns a
 * double-click on a holding into order-entry settings. Query objects on the shared
 * OperationManager deliver a DataSet through FillHoldingInfo. It waits for the window handle and
 * marshals to FillHolding on the UI thread. FillHolding removes any old totals row, sums the data
 * rows into a new one, binds the table and colours rows by the sign of profit or loss. Columns
 * come from configuration at Load. Header clicks re-sort the table's default view, with a hidden
 * AutoID key keeping the totals row last and the direction toggled in the shared Global.m_order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeLibrary;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    #region 订货汇总

    ///<summary>
    ///订货汇总显示   
    ///</summary>
    public class HoldingSum : System.Windows.Forms.UserControl
    {
        #region 成员变量
        /// <summary>
        /// Sum of the configured column widths, set when columns are added; it stays zero until
        /// then, which keeps the size-change handler from moving the scroll bar.
        /// </summary>
        private int wid = 0;
        /// <summary>
        /// The control's width divided by the number of configured columns; it is passed to the
        /// scroll bar together with wid.
        /// </summary>
        private int columnWidth = 0; //列的宽度

        /// <summary>
        /// Shared singleton whose query objects, column configuration, current page and order
        /// operator this control reads and registers with.
        /// </summary>
        private OperationManager operationManager = OperationManager.GetInstance();

        public delegate void CellDoubleClickCallBack();
        /// <summary>
        /// Invoked on a double-click when the current page is neither two-way nor sell order entry;
        /// if it is unassigned, that call throws and the double-click is only logged.
        /// </summary>
        public CellDoubleClickCallBack cellDoubleClickCallBack = null;

        private ScrollBarH scrollBarH = null;
        #endregion

        #region 属性
        public int Wid
        {
            get { return this.wid; }
            set { this.wid = value; }
        }
        public int ColumnWidth
        {
            get { return this.columnWidth; }
            set { this.columnWidth = value; }
        }
        #endregion
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dgTraderGather;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        public HoldingSum()
        {
            scrollBarH = new ScrollBarH();
            InitializeComponent();
            // Plain assignment replaces any handler already set, so both holding queries feed
            // whichever HoldingSum was constructed last.
            operationManager.selectHolding.holdingCallBack = new Zenvovel.ISSUE.Operator.Select.SelectHolding.HoldingCallBack(FillHoldingInfo);
            operationManager.selectHolding.oederQueryHoldingSum.holdingCallBack = new Zenvovel.ISSUE.Operator.Select.OederQueryHoldingSum.HoldingCallBack(FillHoldingInfo);
            // Forces the window handle now, so HandleCreated's wait ends and Invoke can marshal
            // results that arrive before the control is shown.
            this.CreateHandle();
        }

        public void CallBack(System.Windows.Forms.ScrollEventArgs e)
        {
            dgTraderGather_Scroll(null, e);
        }

        #region 填充订货汇总

        public delegate void HoldingFill(DataSet ds);
        public HoldingFill holdingFill;
        /// <summary>
        /// 填充查询当天订货汇总信息
        /// </summary>
        /// <param name="ds"></param>
        public void FillHoldingInfo(DataSet ds)
        {
            try
            {
                holdingFill = new HoldingFill(this.FillHolding);
                // Blocks the calling thread until a handle exists, because Invoke needs one.
                this.HandleCreated();               
                // Runs FillHolding on the control's UI thread and waits for it; an exception
                // raised there, such as a failed number parse, comes back here and is logged.
                this.Invoke(holdingFill, new object[] { ds });
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充订货汇总错误" + ex.Message);
            }
        }


        /// <summary>
        /// 填充订货汇总信息
        /// </summary>
        /// <param name="holdingDataSet"></param>
        public void FillHolding(DataSet holdingDataSet)
        {
            // The DataView only reaches the Holding table; edits and sorting go through the
            // table's DefaultView, which is what the grid shows once the table is bound.
            DataView dataView = new DataView(holdingDataSet.Tables["Holding"]);
            //先删除原有的合计行
            this.DataViewAddHoldingSum(dataView.Table.DefaultView);
            this.dgTraderGather.DataSource = dataView.Table;
            SetProfitLossColors(this.dgTraderGather);
        }

        #region 增加合计行

        /// <summary>
        /// 增加合计行
        /// </summary>
        /// <param name="dataView"></param>
        private void DataViewAddHoldingSum(DataView dataView)
        {
            //先删除原有的合计行
            if ((dataView.Count > 1) && (dataView[dataView.Count - 1].Row["CommodityID"].ToString() == "合计"))
            {
                // Fast path: when the totals row is last, one delete removes it; otherwise every
                // row is scanned for the marker.
                dataView.AllowDelete = true;
                dataView.Delete(dataView.Count - 1);
            }
            else
            {
                for (int i = 0; i < dataView.Count; i++)
                {
                    if (dataView[i].Row["CommodityID"].ToString() == "合计")
                    {
                        dataView.AllowDelete = true;
                        dataView.Delete(i);
                    }
                }
            }
            //增加合计行
            if (dataView.Count > 1)
            {
                dataView.AllowNew = true;
                // Running sums over the data rows; the old totals row was removed above, so it is
                // not added in again.
                int goodsQty = 0;
                double Margin = 0;
                double NewPriceLP = 0;
                double MarketValue = 0;
                double fuKui = 0;
                // AutoID keeps the totals row last: data rows get 1 and the totals row 100, so an
                // ascending AutoID sort puts it after them whatever the other keys are.
                if (!dataView.Table.Columns.Contains("AutoID"))
                {
                    dataView.Table.Columns.Add(new DataColumn("AutoID", typeof(int)));
                }
                for (int i = 0; i < dataView.Count; i++)
                {
                    dataView[i].Row["AutoID"] = 1;
                    // Each value is parsed from its text, so an empty or non-numeric cell throws
                    // and aborts the whole fill.
                    goodsQty += int.Parse(dataView[i].Row["GoodsQty"].ToString());
                    Margin += double.Parse(dataView[i].Row["Margin"].ToString());
                    NewPriceLP += double.Parse(dataView[i].Row["NewPriceLP"].ToString());
                    MarketValue += double.Parse(dataView[i].Row["MarketValue"].ToString());
                    fuKui += double.Parse(dataView[i].Row["FuKui"].ToString());
                }

                DataRowView dr = dataView.AddNew();
                dr["CommodityID"] = "合计";
                // AddNew has already put the new row into the view, so Count - 1 is the number of
                // data rows: three holdings give a Count of 4 and the label 共3条.
                dr["CommodityName"] = "共" + (dataView.Count - 1).ToString() + "条";
                dr["GoodsQty"] = goodsQty;
                // Money totals are stored as "n"-formatted strings, which are grouped and
                // formatted by the current culture.
                dr["Margin"] = Margin.ToString("n");
                dr["NewPriceLP"] = NewPriceLP.ToString("n");
                dr["MarketValue"] = MarketValue.ToString("n");
                dr["FuKui"] = fuKui.ToString("n");
                dr["AutoID"] = 100;
                dr.EndEdit();
                // Hidden mapping keeps AutoID out of the table's XML form; the grid column is
                // hidden separately in SetSumRowStyle.
                dataView.Table.Columns["AutoID"].ColumnMapping = MappingType.Hidden;
                // Ties among data rows are ordered by TransactionsCode, then by CommodityID.
                dataView.Sort = " AutoID ASC,  TransactionsCode ASC,  CommodityID ASC ";
                // This styles the rows the grid holds right now; FillHolding binds the table only
                // after this method returns.
                this.SetSumRowStyle(this.dgTraderGather);
            }
        }
        #endregion

        #endregion

        #region 汇总表格样式设置
        /// <summary>
        /// Text colour follows profit or loss, red for zero or more and blue for negative. The
        /// totals row uses its NewPriceLP sum and gets a pink background; other rows use LPRatio,
        /// read as a percentage by Global.PercentToDouble.
        /// </summary>
        private void SetProfitLossColors(System.Windows.Forms.DataGridView dg)//订货汇总表格样式设置
        {
            if (dg.RowCount > 0)
            {
                for (int i = 0; i < dg.Rows.Count; i++)
                {
                    if (dg.Rows[i].Cells[0].Value.ToString().Trim() == "合计")
                    {
                        double val = System.Convert.ToDouble(dg.Rows[i].Cells["NewPriceLP"].Value.ToString());
                        dg.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        if (val >= 0)
                        {
                            dg.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        }
                        else
                        {
                            dg.Rows[i].DefaultCellStyle.ForeColor = Color.Blue;
                        }
                    }
                    else
                    {
                        if (Global.PercentToDouble(dg.Rows[i].Cells["LPRatio"].Value.ToString()) >= 0)
                        {
                            dg.Rows[i].DefaultCellStyle.ForeColor = Color.Red;
                        }
                        else
                        {
                            dg.Rows[i].DefaultCellStyle.ForeColor = Color.Blue;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Makes totals rows pink and read-only and hides AutoID. When the totals row is last, only
        /// that row is touched; otherwise every row is repainted pink or white.
        /// </summary>
        private void SetSumRowStyle(System.Windows.Forms.DataGridView dg)//订货汇总表格样式设置
        {
            if ((dg.RowCount > 1) && (dg.Rows[dg.RowCount - 1].Cells[0].Value.ToString().Trim() == "合计"))
            {
                dg.Rows[dg.RowCount - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                dg.Rows[dg.RowCount - 1].ReadOnly = true;
            }
            else
            {
                for (int i = 0; i < dg.RowCount; i++)
                {
                    if (dg.Rows[i].Cells[0].Value.ToString().Trim() == "合计")
                    {
                        dg.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                        dg.Rows[i].ReadOnly = true;
                    }
                    else
                    {
                        dg.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.White;
                    }
                }
            }
            // AutoID is absent until a totals row has been built; the lookup then yields null and
            // the resulting exception is ignored.
            try
            {
                dg.Columns["AutoID"].Visible = false;
            }
            catch (Exception ex)
            { }
        }
        #endregion

        public void HandleCreated()
        {
            // Polls on the calling thread until the handle exists or the control is disposed. If
            // this runs on the UI thread before the handle exists, it never returns.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                System.Threading.Thread.Sleep(100);
            }
        }
        /// <summary>
        /// A header sort moves rows, so the totals style and the profit/loss colours are reapplied
        /// after it.
        /// </summary>
        private void dgTraderGather_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {

            columnHeaderClickSort(this.dgTraderGather, e);
            this.SetSumRowStyle(this.dgTraderGather);
            this.SetProfitLossColors(this.dgTraderGather);
        }
        #region 
        /// <summary>
        /// Sorts the bound table's default view by the clicked column in the direction held in
        /// Global.m_order, then flips that direction for the next click. For example, if it was "
        /// ASC ", this click sorts ascending and the next one sorts descending.
        /// </summary>
        private void columnHeaderClickSort(System.Windows.Forms.DataGridView dg, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            DataTable dt = (DataTable)dg.DataSource;
            if (dt == null)
            {
                return;
            }
            DataView dataView = dt.DefaultView;
            try
            {
                // Builds an expression such as " AutoID ASC, GoodsQty ASC "; it throws when the
                // table has no AutoID column.
                dataView.Sort = " AutoID ASC, " + dg.Columns[e.ColumnIndex].Name.ToString() + Global.m_order;
            }
            catch (Exception ex)
            {
                // Fallback without AutoID, used when the table has never had a totals row.
                dataView.Sort = " " + dg.Columns[e.ColumnIndex].Name.ToString() + Global.m_order;
            }
            finally
            {
                // Runs even if the first sort failed; any value other than " ASC " becomes " ASC
                // ".
                if (Global.m_order == " ASC ")
                {
                    Global.m_order = " Desc ";
                }
                else
                {
                    Global.m_order = " ASC ";
                }
            }
        }
        #endregion
        #region 事件

        /// <summary>
        /// 重写scroll事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgTraderGather_Scroll(object sender, ScrollEventArgs e)
        {
            // 水平滚动条
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll)
            {
                // The new scroll position becomes the grid's horizontal pixel offset; vertical
                // scrolls are left to the grid.
                this.dgTraderGather.HorizontalScrollingOffset = e.NewValue;
            }
        }

        private void dgTraderGather_SizeChanged(object sender, EventArgs e)
        {
            if (this.wid != 0)
            {
                scrollBarH.SetPosition(wid, columnWidth);
            }
        }
        #region 添加列方法
        private void MainPageA_Load(object sender, EventArgs e)
        {
            this.AddHoldingSumColumns();
        }


        private void AddHoldingSumColumns()
        {
            dgTraderGather.AutoGenerateColumns = false;
            int wid = 0;
            int count = 0;
            try
            {
                // A null item string or an empty item table leaves the grid without columns and
                // wid at zero.
                if ((operationManager.holdingItemInfo.m_strItems != null) && (operationManager.holdingItemInfo.m_htItemInfo.Count > 0))
                {
                    //根据配置文件加载列
                    string[] itemName = operationManager.holdingItemInfo.m_strItems.Split(';');
                    for (int i = 0; i < itemName.Length; i++)
                    {
                        // Every semicolon-separated name must be a key of m_htItemInfo. A missing
                        // one yields null and the next line throws, so the columns added so far
                        // stay, the rest are skipped and the error is logged.
                        ColItemInfo colItemInfo = (ColItemInfo)operationManager.holdingItemInfo.m_htItemInfo[itemName[i]];
                        dgTraderGather.Columns.Add(itemName[i], colItemInfo.name);//列名和列标题文本
                        dgTraderGather.Columns[itemName[i]].MinimumWidth = colItemInfo.width; // 宽度                  
                        // The configured width serves as both the minimum width and the fill
                        // weight.
                        dgTraderGather.Columns[itemName[i]].FillWeight = colItemInfo.width;
                        dgTraderGather.Columns[itemName[i]].DefaultCellStyle.Format = colItemInfo.format;// 格式化文本的格式
                        dgTraderGather.Columns[itemName[i]].DataPropertyName = itemName[i];//数据列名绑定
                        wid += colItemInfo.width;
                        count++;
                    }
                    this.wid = wid;
                    // Integer share of the control's width per column: a 725-pixel control with
                    // five columns gives 145.
                    this.columnWidth = this.Width / count;
                    scrollBarH.SetPosition(wid, columnWidth);
                }

            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg(ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Returns the trimmed CommodityID of the clicked row only if it is a key of
        /// Global.ht_EnableCommodityInfo; otherwise, or when that table is null, it returns null.
        /// </summary>
        private string GetEnabledCommodityID(DataGridViewCellEventArgs e)
        {
            string commodityId = null; //商品
            if (Global.ht_EnableCommodityInfo != null)
            {
                if (Global.ht_EnableCommodityInfo.ContainsKey(dgTraderGather["CommodityID", e.RowIndex].Value.ToString().Trim()))
                {
                    commodityId = dgTraderGather["CommodityID", e.RowIndex].Value.ToString().Trim();
                }
            }
            return commodityId;
        }
        #region 双击单元格

        /// <summary>
        /// 下单操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void dgTraderGather_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Builds an order-entry Hashtable from the clicked holding and hands it to the order
            // operator; any failure is only logged.
            try
            {
                // Double-clicking the totals row does nothing. A header double-click (RowIndex -1)
                // throws and is logged by the catch.
                if (dgTraderGather[0, e.RowIndex].Value.ToString().Trim() == "合计")
                    return;
                string merGoodsId = GetEnabledCommodityID(e);
                Hashtable ht = new Hashtable();
                // isTwoWay depends on the current page; on the two-way page, an F2 keystroke is
                // also sent to the active window.
                if (operationManager.CurrentPage == TreeOperator.OrderTwoWay)
                {
                    ht.Add("isTwoWay", "true");

                    System.Windows.Forms.SendKeys.Send("{F2}");
                }
                else if (operationManager.CurrentPage == TreeOperator.OrderSell)
                {
                    ht.Add("isTwoWay", "false");
                }
                else
                {
                    //直接平仓处理
                    cellDoubleClickCallBack();
                    // On any other page, the external callback has already run above, and a
                    // failure there means no order info is set.
                    ht.Add("isTwoWay", "false");
                }
                // For a commodity that is not enabled, the Hashtable carries only isTwoWay.
                if (merGoodsId != null)
                {
                    operationManager.orderOperator.QueryGNCommodityInfo(Global.MarketID, merGoodsId);
                    ht.Add("selectItem", merGoodsId);
                    ht.Add("Price", null);
                    // The quantity comes from the row's BuyVHolding cell, which must be bound;
                    // Price is left null.
                    ht.Add("Num", dgTraderGather["BuyVHolding", e.RowIndex].Value.ToString());
                }
                operationManager.orderOperator.setOrderInfo(ht);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg(ex.ToString());
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Colours are reapplied on every paint of the control, so they are restored after
        /// rebinding and sorting.
        /// </summary>
        private void HoldingSum_Paint(object sender, PaintEventArgs e)
        {
            SetProfitLossColors(dgTraderGather);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgTraderGather = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgTraderGather)).BeginInit();
            this.SuspendLayout();
            // 
            // dgTraderGather
            // 
            this.dgTraderGather.AllowUserToAddRows = false;
            this.dgTraderGather.AllowUserToDeleteRows = false;
            this.dgTraderGather.AllowUserToResizeRows = false;
            this.dgTraderGather.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgTraderGather.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgTraderGather.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgTraderGather.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTraderGather.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgTraderGather.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgTraderGather.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgTraderGather.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgTraderGather.EnableHeadersVisualStyles = false;
            this.dgTraderGather.Location = new System.Drawing.Point(0, 0);
            this.dgTraderGather.Name = "dgTraderGather";
            this.dgTraderGather.ReadOnly = true;
            this.dgTraderGather.RowHeadersVisible = false;
            this.dgTraderGather.RowTemplate.Height = 23;
            this.dgTraderGather.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTraderGather.Size = new System.Drawing.Size(725, 241);
            this.dgTraderGather.TabIndex = 0;
            this.dgTraderGather.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTraderGather_CellDoubleClick);
            this.dgTraderGather.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTraderGather_ColumnHeaderMouseClick);
            this.dgTraderGather.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgTraderGather_Scroll);
            this.dgTraderGather.SizeChanged += new System.EventHandler(this.dgTraderGather_SizeChanged);
            // 
            // HoldingSum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.dgTraderGather);
            this.Name = "HoldingSum";
            this.Size = new System.Drawing.Size(725, 241);
            this.Load += new System.EventHandler(this.MainPageA_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HoldingSum_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.dgTraderGather)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
    #endregion
}
