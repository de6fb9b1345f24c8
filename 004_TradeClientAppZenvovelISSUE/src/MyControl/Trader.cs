/*
 * Shows trades in a grid with a pink totals row, filled from a DataSet that the shared trade query
 * delivers through FillTradeInfo. That call waits for the window handle and then marshals to
 * FillTrade on the UI thread. FillTrade removes any old totals row, sums Qty, Liqpl and Comm into
 * a new one, binds the table and sorts by descending TradeNo. Columns come from configuration at
 * Load. Header clicks re-sort through the shared Global.m_order, a bottom-docked ScrollBarH drives
 * horizontal scrolling, and Dispose detaches the query callback.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeLibrary;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    #region 成交查询窗口

    public class Trader : System.Windows.Forms.UserControl
    {
        #region 成员变量

        /// <summary>
        /// Sum of the configured column widths; it stays zero until AddTradeColumn succeeds, which
        /// keeps the size handler idle.
        /// </summary>
        private int wid = 0;
        /// <summary>
        /// Mean configured column width, passed to the scroll bar together with wid.
        /// </summary>
        private int columnWidth = 0; //列的宽度

        OperationManager operationManager = OperationManager.GetInstance();
        private ScrollBarH scrollBarH = null;
        #endregion

        #region 属性
        public int Wid
        {
            get { return this.wid; }
            set
            {
                this.wid = value;
            }
        }
        public int ColumnWidth
        {
            get { return this.columnWidth; }
            set
            {
                this.columnWidth = value;
            }
        }
        #endregion
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView dgTrade;

        #region Windows 窗体设计器生成的代码

        public Trader()
        {
            scrollBarH = new ScrollBarH();
            // Docked to the bottom and added to Controls before InitializeComponent adds the
            // fill-docked grid.
            scrollBarH.Dock = System.Windows.Forms.DockStyle.Bottom;
            scrollBarH.BringToFront();
            this.Controls.Add(scrollBarH);
            InitializeComponent();
            // Assignment replaces any earlier handler; Dispose removes this one again.
            operationManager.selectTrade.tradeCallBack = new SelectTrade.TradeCallBack(FillTradeInfo);//查询成交           
            // Scroll bar moves reach the grid's horizontal offset through CallBack.
            scrollBarH.callBack += new ScrollBarH.CallBack(CallBack);
            // Forces the handle so HandleCreated returns and Invoke works even before the control
            // is shown.
            this.CreateHandle();
        }
        public void CallBack(System.Windows.Forms.ScrollEventArgs e)
        {
            dgTrade_Scroll(null, e);
        }
        #region 填充成交
        public delegate void TradeFill(DataSet ds);
        public TradeFill tradeFill;
        /// <summary>
        /// 填充查询当天成交信息
        /// </summary>
        /// <param name="ds"></param>
        public void FillTradeInfo(DataSet ds)
        {
            try
            {
                tradeFill = new TradeFill(FillTrade);
                this.HandleCreated();
                // Runs FillTrade on the UI thread and blocks until it finishes; an exception
                // raised there surfaces here and is logged.
                this.Invoke(tradeFill, ds);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充成交错误" + ex.Message);
            }
        }
    

        /// <summary>
        /// 填充成交信息
        /// </summary>
        /// <param name="tradeDataSet"></param>
        public void FillTrade(DataSet tradeDataSet)
        {
            // A null DataSet leaves the grid unchanged.
            if (tradeDataSet != null)
            {
                // Used only to reach the Trade table; the totals row is managed through the
                // table's DefaultView.
                DataView dataView = new DataView(tradeDataSet.Tables["Trade"]);
                //先删除原有的合计行
                this.DataViewAddSum(dataView.Table.DefaultView);
                this.dgTrade.DataSource = dataView.Table;
                // Newest trades first by TradeNo in the view, then the grid is sorted descending
                // on its TradeNo column, where one is configured.
                dataView.Table.DefaultView.Sort = " TradeNo desc ";
                // The grid sort is skipped when no TradeNo column is configured.
                if (dgTrade.Columns.Contains("TradeNo"))
                {
                    this.dgTrade.Sort(dgTrade.Columns["TradeNo"], ListSortDirection.Descending);
                }
                this.SetSumRowStyle();//排序后重设合计行样式
            }
        }
        #region 增加合计行
        
        /// <summary>
        /// 增加合计行
        /// </summary>
        /// <param name="dataView"></param>
        private void DataViewAddSum(DataView dataView)
        {
            //先删除原有的合计行
            if ((dataView.Count > 1) && (dataView[dataView.Count - 1].Row["Time"].ToString() == "合计"))
            {
                // Fast path when the totals row, marked in the Time column, is last; otherwise
                // every row is scanned for the marker.
                dataView.AllowDelete = true;
                dataView.Delete(dataView.Count - 1);
            }
            else
            {
                for (int i = 0; i < dataView.Count; i++)
                {
                    if (dataView[i].Row["Time"].ToString() == "合计")
                    {
                        dataView.AllowDelete = true;
                        dataView.Delete(i);
                    }
                }
            }
            //增加合计行
            if (dataView.Count > 1)
            {
                // With fewer than two data rows, no totals row is added.
                dataView.AllowNew = true;
                int Qty = 0;
                double Liqpl = 0;
                double Comm = 0;
                // Only the totals row gets an AutoID value, 1000000. Data rows keep null, which
                // sorts before it under AutoID ASC.
                if (!dataView.Table.Columns.Contains("AutoID"))
                {

                    dataView.Table.Columns.Add(new DataColumn("AutoID", typeof(int)));
                }
                for (int i = 0; i < dataView.Count; i++)
                {
                    // Qty is cast directly, so that column must hold int values; Liqpl and Comm
                    // are parsed from their text.
                    Qty += (int)dataView[i].Row["Qty"];
                    Liqpl += double.Parse(dataView[i].Row["Liqpl"].ToString());
                    Comm += double.Parse(dataView[i].Row["Comm"].ToString());
                }

                DataRowView dr = dataView.AddNew();
                dr["Time"] = "合计";
                // The count label goes in CommodityID. Count already includes the new row, so five
                // trades give a Count of 6 and the label 共5条.
                dr["CommodityID"] = "共" + (dataView.Count - 1).ToString() + "条";
                dr["Qty"] = Qty;
                // Totals are stored as "n"-formatted strings, formatted by the current culture.
                dr["Liqpl"] = Liqpl.ToString("n");
                dr["Comm"] = Comm.ToString("n");
                dr["AutoID"] = 1000000;
                dr.EndEdit();
                dataView.Table.Columns["AutoID"].ColumnMapping = MappingType.Hidden;
                // This styles the grid's current rows; FillTrade binds the new table and calls
                // this again afterwards.
                this.SetSumRowStyle();
            }
        }
        #endregion

        #region 成交表格样式设置
        /// <summary>
        /// 成交表格样式设置
        /// </summary>

        private void SetSumRowStyle()
        {
            // The marker is looked for in the second grid column, so the configured column order
            // must put Time there. Only the last row is checked; other rows keep their style.
            if ((dgTrade.RowCount > 1) && (dgTrade.Rows[dgTrade.RowCount - 1].Cells[1].Value.ToString().Trim() == "合计"))
            {
                this.dgTrade.Rows[dgTrade.RowCount - 1].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                this.dgTrade.Rows[dgTrade.RowCount - 1].ReadOnly = true;
            }
            // When no AutoID column exists, this lookup fails and the exception is ignored.
            try
            {
                this.dgTrade.Columns["AutoID"].Visible = false;
            }
            catch (Exception ex)
            { }
        }

        #endregion

        #endregion

        public void HandleCreated()
        {
            // Ends when the panel is disposed; Invoke then throws into FillTradeInfo's catch.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        #region 事件
        #region 列头点击排序
        private void dgTrade_ColumnHeaderMouseClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            // Before the first fill nothing is bound, so the click is ignored.
            DataTable dataTable = (DataTable)dgTrade.DataSource;
            if (dataTable == null)
            {
                return;
            }
            DataView dataView = dataTable.DefaultView;
            try
            {
                // AutoID first keeps the totals row after the data rows. If the table has no
                // AutoID column this throws, and the catch sorts by the clicked column alone.
                dataView.Sort = " AutoID ASC, " + dgTrade.Columns[e.ColumnIndex].Name.ToString() + Global.m_order;
            }
            catch (Exception ex)
            {
                dataView.Sort = " " + dgTrade.Columns[e.ColumnIndex].Name.ToString() + Global.m_order;
            }
            finally
            {
                // Flips the direction even if sorting failed. HoldingSum flips the same value, so
                // clicks on either grid alternate one shared direction.
                if (Global.m_order == " ASC ")
                {
                    Global.m_order = " Desc ";
                }
                else
                {
                    Global.m_order = " ASC ";
                }
            }
            this.SetSumRowStyle();//排序后重设合计行样式
        }

        /// <summary>
        /// Restyles the totals row after every binding change, including re-sorts.
        /// </summary>
        private void dgTrade_DataBindingComplete(object sender, System.Windows.Forms.DataGridViewBindingCompleteEventArgs e)
        {
            this.SetSumRowStyle();

        }

        #endregion
        /// <summary>
        /// 重写scroll事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void dgTrade_Scroll(object sender, ScrollEventArgs e)
        {

            // 水平滚动事件     
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll)
            {
                // The scroll position becomes the grid's horizontal pixel offset; vertical scrolls
                // are left to the grid.
                this.dgTrade.HorizontalScrollingOffset = e.NewValue;
            }

        }

        private void dgTrade_SizeChanged(object sender, EventArgs e)
        {
            // Skipped until the columns are loaded.
            if (this.wid != 0)
            {
                scrollBarH.SetPosition(wid, columnWidth);
            }
        }
        #region 添加列方法
        private void Trader_Load(object sender, EventArgs e)
        {
            this.AddTradeColumn();

        }

        private void AddTradeColumn()
        {
            this.dgTrade.AutoGenerateColumns = false;
            // These locals shadow the fields until they are copied after the loop.
            int wid = 0;
            int count = 0;
            try
            {
                // A null item string or an empty item table leaves no columns and wid at zero.
                if ((operationManager.tradeItemInfo.m_strItems != null) && (operationManager.tradeItemInfo.m_htItemInfo.Count > 0))
                {
                    string[] itemName = operationManager.tradeItemInfo.m_strItems.Split(';');
                    for (int i = 0; i < itemName.Length; i++)
                    {
                        // Every semicolon-separated name must be a key of m_htItemInfo. A missing
                        // one yields null and the next line throws; earlier columns stay and the
                        // error is logged.
                        ColItemInfo colItemInfo = (ColItemInfo)operationManager.tradeItemInfo.m_htItemInfo[itemName[i]];
                        this.dgTrade.Columns.Add(itemName[i], colItemInfo.name);                        //列名和列标题文本
                        this.dgTrade.Columns[itemName[i]].MinimumWidth = colItemInfo.width;                  // 宽度                  
                        this.dgTrade.Columns[itemName[i]].FillWeight = colItemInfo.width;
                        this.dgTrade.Columns[itemName[i]].DefaultCellStyle.Format = colItemInfo.format;     // 格式化文本的格式
                        this.dgTrade.Columns[itemName[i]].DataPropertyName = itemName[i];                   //数据列名绑定
                        wid += colItemInfo.width;
                        count++;
                    }
                    this.wid = wid;
                    // Mean of the configured widths, not a share of the control's width: widths
                    // 80, 120 and 100 give wid 300 and columnWidth 100.
                    this.columnWidth = this.wid / count;
                    scrollBarH.SetPosition(wid, columnWidth);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg(ex.ToString());
            }
        }
        #endregion
        #endregion
        #region 对象的释放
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
                // Detaches this control's handler from the shared trade query, so later results
                // are no longer routed to this instance.
                operationManager.selectTrade.tradeCallBack -= FillTradeInfo;
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgTrade = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgTrade)).BeginInit();
            this.SuspendLayout();
            // 
            // dgTrade
            // 
            this.dgTrade.AllowUserToAddRows = false;
            this.dgTrade.AllowUserToDeleteRows = false;
            this.dgTrade.AllowUserToResizeRows = false;
            this.dgTrade.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgTrade.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgTrade.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgTrade.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTrade.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgTrade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTrade.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgTrade.EnableHeadersVisualStyles = false;
            this.dgTrade.Location = new System.Drawing.Point(0, 0);
            this.dgTrade.Name = "dgTrade";
            this.dgTrade.ReadOnly = true;
            this.dgTrade.RowHeadersVisible = false;
            this.dgTrade.RowTemplate.Height = 23;
            this.dgTrade.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTrade.Size = new System.Drawing.Size(769, 268);
            this.dgTrade.TabIndex = 0;
            this.dgTrade.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgTrade_DataBindingComplete);
            this.dgTrade.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTrade_ColumnHeaderMouseClick);
            this.dgTrade.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgTrade_Scroll);
            this.dgTrade.SizeChanged += new System.EventHandler(this.dgTrade_SizeChanged);
            // 
            // Trader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgTrade);
            this.Name = "Trader";
            this.Size = new System.Drawing.Size(769, 268);
            this.Load += new System.EventHandler(this.Trader_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgTrade)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    #endregion
}
