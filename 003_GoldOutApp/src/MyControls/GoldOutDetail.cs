/*
 * Shows the withdrawal history for a date range in a grid. On load, column definitions are read
 * from the shared column layout, and a query is queued on the thread pool. The worker sends a
 * TransferAfQuery for Global.UserID with the two picker dates and turns the response into an
 * "OutGold" DataTable. It then waits for the window handle and marshals FillOutGold to the UI
 * thread, which appends a total row and binds the table. The query button repeats the query, and
 * the existing columns are kept.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using HttpTrade.Zenvovel.ISSUE.Lib;
using TradeInterface.Zenvovel.ISSUE.DataVO;

using GoldOutApp.Lib;

namespace GoldOutApp.MyControls
{
    /// <summary>
    /// 出金详情
    /// </summary>
    public class GoldOutDetail : UserControl
    {
        #region 属性

        /// <summary>
        /// Shared instance; its outGoldItemInfo supplies the column keys and their ColItemInfo
        /// descriptions.
        /// </summary>
        private OperationManager operationManager = OperationManager.GetInstance();

        /// <summary>
        /// Sum of the configured column widths, set by AddColumns.
        /// </summary>
        private int wid;

        /// <summary>
        /// 获取表格宽度
        /// </summary>
        public int Wid
        {
            get { return wid; }
            set { wid = value; }
        }

        /// <summary>
        /// Control width divided by the column count, set by AddColumns. For example, a width of
        /// 835 with 5 columns gives 167.
        /// </summary>
        private int columnWidth;

        /// <summary>
        /// 表格栏宽度
        /// </summary>
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }
        #endregion

        #region 对象

        /// <summary>
        /// Signature matches FillOutGold, so that method can be passed to Control.Invoke from the
        /// worker thread.
        /// </summary>
        public delegate void OutGoldFill(DataTable dt);
        public OutGoldFill outGoldFill;

        #endregion

        #region 控件

        private IContainer components = null;
        private Panel pnlLine;
        private Label lblTip;
        private Label lblTitle;
        private Panel pnlTop;
        private DateTimePicker dtpEnd;
        private DateTimePicker dtpBegin;
        private Button btnQuery;
        private DataGridView dgvData;

        #endregion

        #region 构造方法

        /// <summary>
        /// 出金详情构造方法
        /// </summary>
        public GoldOutDetail()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it converts the texts the designer code has
            // just set. The texts change only when SysLanguage.language is 1.
            SetText();
        }

        #endregion

        #region 转换语言

        /// <summary>
        /// 转换语言
        /// </summary>
        private void SetText()
        {
            lblTitle.Text = Global.ToTraditionalChinese(lblTitle.Text);
            lblTip.Text = Global.ToTraditionalChinese(lblTip.Text);
            btnQuery.Text = Global.ToTraditionalChinese(btnQuery.Text);
        }

        #endregion

        #region 控件事件

        /// <summary>
        /// 装载事件
        /// </summary>
        private void GoldOutDetail_Load(object sender, EventArgs e)
        {
            // Columns must exist before data is bound, because they pick table values by
            // DataPropertyName.
            AddColumns();
            QueryData();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void AddColumns()
        {
            // With auto-generation off, binding shows only the columns listed in m_strItems, not
            // every DataTable column such as AutoID.
            dgvData.AutoGenerateColumns = false;
            int wid = 0;
            int colCount = 0;
            try
            {
                if (operationManager.outGoldItemInfo.m_strItems != null
                    && operationManager.outGoldItemInfo.m_htItemInfo.Count > 0)
                {
                    // For example, "BordID;Quantity;TransPrice;Fee;Time" produces five columns in
                    // that order.
                    String[] cols = operationManager.outGoldItemInfo.m_strItems.Split(';');
                    for (int i = 0; i < cols.Length; i++)
                    {
                        ColItemInfo info = (ColItemInfo)operationManager.outGoldItemInfo.m_htItemInfo[cols[i]];
                        dgvData.Columns.Add(cols[i], info.name);
                        dgvData.Columns[cols[i]].MinimumWidth = info.width;
                        // The grid uses Fill mode, so widths are shared in the ratio of these
                        // weights, e.g. 150:80:90:90:180. MinimumWidth stops a column from
                        // shrinking below its configured width.
                        dgvData.Columns[cols[i]].FillWeight = info.width;
                        dgvData.Columns[cols[i]].DefaultCellStyle.Format = info.format;
                        // The key must match a DataColumn name created in ManageDetail, or the
                        // column stays empty.
                        dgvData.Columns[cols[i]].DataPropertyName = cols[i];
                        // Header clicks do not reorder rows, so the total row appended by
                        // DataViewAddSum stays last.
                        dgvData.Columns[cols[i]].SortMode = DataGridViewColumnSortMode.NotSortable;
                        wid += info.width;
                        colCount++;
                    }

                    this.Wid = wid;
                    // colCount is at least 1 here, because Split always returns at least one
                    // element.
                    this.ColumnWidth = this.Width / colCount;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only, so the grid can keep the columns added before the
                // error.
                WriteLog.WriteMsg(ex.ToString());
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        private void QueryData()
        {
            // Runs the remote query off the UI thread, so the control stays responsive while
            // waiting.
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryOutGoldInfo), new object());
        }

        /// <summary>
        /// 查询出金详情信息
        /// </summary>
        /// <param name="state">回调值</param>
        private void QueryOutGoldInfo(object state)
        {
            TransferAfQueryRequestVO request = new TransferAfQueryRequestVO();
            request.UserID = Global.UserID;
            // Only the date part of each picker is sent; the time of day is dropped.
            request.BeginDate = dtpBegin.Value.ToString("yyyy-MM-dd");
            request.EndDate = dtpEnd.Value.ToString("yyyy-MM-dd");
            request.StartNum = 1;
            // Asks for records from number 1 up to 100000 in a single response.
            request.RecordCount = 100000;

            TransferAfQueryResponseVO response = Global.TradeLibrary.TransferAfQuery(request);
            DataTable dt = ManageDetail(response);
            try
            {
                outGoldFill = new OutGoldFill(FillOutGold);
                this.HandleCreated();
                // Invoke blocks this worker until FillOutGold has finished on the UI thread.
                this.Invoke(outGoldFill, new object[] { dt });
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充出出金详情错误" + ex.Message);
            }
        }

        #region 数据管理
        /// <summary>
        /// 将查询所得的信息分析合并到列表中显示
        /// </summary>
        /// <param name="response">查询返回结果</param>
        /// <returns>分析后的结果保存在DataTable中</returns>
        private DataTable ManageDetail(TransferAfQueryResponseVO response)
        {
            // The list is only read when RetCode is 0.
            System.Collections.Generic.List<TransferAfInfo> info = response.DetailInfoList;
            DataTable dt = new DataTable("OutGold");

            // These names are the keys used by OutGoldItemInfo and by the grid columns'
            // DataPropertyName.
            DataColumn BordID = new DataColumn("BordID");
            DataColumn Quantity = new DataColumn("Quantity");
            DataColumn Fee = new DataColumn("Fee");
            DataColumn Time = new DataColumn("Time");
            DataColumn TransPrice = new DataColumn("TransPrice");

            dt.Columns.Add(BordID);
            dt.Columns.Add(Quantity);
            dt.Columns.Add(Fee);
            dt.Columns.Add(Time);
            dt.Columns.Add(TransPrice);

            // On a non-zero RetCode, the error is logged and an empty five-column table is
            // returned, so the grid is cleared rather than keeping older rows.
            if (response.RetCode != 0)
            {
                WriteLog.WriteMsg("出金详情查询错误：" + response.RetMessage);
            }
            else
            {
                DataRow dr;
                foreach (TransferAfInfo item in info)
                {
                    dr = dt.NewRow();
                    dr["BordID"] = item.BordID;
                    dr["Quantity"] = item.Quantity;
                    dr["Fee"] = item.Fee;
                    dr["Time"] = item.Time;
                    dr["TransPrice"] = item.TransPrice;
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }
        #endregion
        
        /// <summary>
        /// 填充列表
        /// </summary>
        /// <param name="dt">待填充表</param>
        private void FillOutGold(DataTable dt)
        {
            DataView dataView = new DataView(dt);

            // Works on the table's DefaultView, not on the new view, and then binds the table
            // itself, which now contains the total row.
            DataViewAddSum(dataView.Table.DefaultView);
            dgvData.DataSource = dataView.Table;
        }

        /// <summary>
        /// 添加合计行
        /// </summary>
        /// <param name="dataView"></param>
        private void DataViewAddSum(DataView dataView)
        {
            // Removes any earlier total row before recounting. The last row is checked first;
            // otherwise every row is scanned.
            if ((dataView.Count > 1) && (dataView[dataView.Count - 1].Row["BordID"].ToString() ==
                Global.ToTraditionalChinese("合计")))
            {
                dataView.AllowDelete = true;
                dataView.Delete(dataView.Count - 1);
            }
            else
            {
                for (int i = 0; i < dataView.Count; i++)
                {
                    if (dataView[i].Row["BordID"].ToString() == Global.ToTraditionalChinese("合计"))
                    {
                        dataView.AllowDelete = true;
                        dataView.Delete(i);
                    }
                }
            }
            // A total row is added only for two or more records; with zero or one record the table
            // is unchanged.
            if (dataView.Count > 1)
            {
                dataView.AllowNew = true;
                int quantity = 0;
                double money = 0;
                if (!dataView.Table.Columns.Contains("AutoID"))
                {
                    dataView.Table.Columns.Add(new DataColumn("AutoID", typeof(Int32)));
                }
                for (int j = 0; j < dataView.Count; j++)
                {
                    // Data rows get AutoID 1 and the total row gets 100, which marks the rows
                    // apart inside the table.
                    dataView[j].Row["AutoID"] = 1;
                    quantity += int.Parse(dataView[j].Row["Quantity"].ToString());
                    // For example, quantities 2 and 3 with prices 100.5 and 200 give a total row
                    // with Quantity 5 and TransPrice 300.50. Fee is not summed.
                    money += double.Parse(dataView[j].Row["TransPrice"].ToString());
                }
                DataRowView rowView = dataView.AddNew();
                rowView["BordID"] = Global.ToTraditionalChinese("合计");
                rowView["Quantity"] = quantity;
                // The "n" format stores a string with two decimals and the current culture's group
                // separators.
                rowView["TransPrice"] = money.ToString("n");
                rowView["AutoID"] = 100;
                rowView.EndEdit();
                // A Hidden column mapping keeps AutoID out of the table's XML output.
                dataView.Table.Columns["AutoID"].ColumnMapping = MappingType.Hidden;
            }
        }

        /// <summary>
        /// 查询按钮事件
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            // Queries again with the current picker dates. AddColumns is not rerun, so the columns
            // stay as they were.
            QueryData();
        }

        #endregion

        #region 帮助方法
        /// <summary>
        /// 等待控件句柄创建
        /// </summary>
        public void HandleCreated()
        {
            // This polls every 100 ms and returns once the handle exists or the control is
            // disposed. Call it from worker threads only, because handle creation needs the UI
            // thread.
            while (!this.IsHandleCreated && !this.IsDisposed)
                System.Threading.Thread.Sleep(100);
        }
        #endregion

        #region 组件设计

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit Dispose, then lets the base class
            // free the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.pnlLine = new Panel();
            this.lblTip = new Label();
            this.lblTitle = new Label();
            this.pnlTop = new Panel();
            this.btnQuery = new Button();
            this.dtpEnd = new DateTimePicker();
            this.dtpBegin = new DateTimePicker();
            this.dgvData = new DataGridView();
            this.pnlTop.SuspendLayout();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = Color.FromArgb(227, 229, 233);
            this.pnlLine.ForeColor = SystemColors.ControlText;
            this.pnlLine.Location = new Point(0, 78);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new Size(835, 2);
            this.pnlLine.TabIndex = 5;
            this.pnlLine.Visible = false;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.ForeColor = Color.FromArgb(67, 78, 96);
            this.lblTip.Location = new Point(379, 61);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(77, 12);
            this.lblTip.TabIndex = 4;
            this.lblTip.Text = "(联名卡流水)";
            this.lblTip.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("宋体", 22F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(67, 78, 96);
            this.lblTitle.Location = new Point(366, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(102, 22);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "出金流水";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnQuery);
            this.pnlTop.Controls.Add(this.dtpEnd);
            this.pnlTop.Controls.Add(this.dtpBegin);
            this.pnlTop.Controls.Add(this.pnlLine);
            this.pnlTop.Controls.Add(this.lblTip);
            this.pnlTop.Controls.Add(this.lblTitle);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(835, 87);
            this.pnlTop.TabIndex = 6;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = Color.FromArgb(64, 76, 106);
            this.btnQuery.FlatStyle = FlatStyle.Flat;
            this.btnQuery.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnQuery.ForeColor = Color.White;
            this.btnQuery.Location = new Point(765, 44);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new Size(70, 30);
            this.btnQuery.TabIndex = 24;
            this.btnQuery.Text = "查询";
            this.btnQuery.UseVisualStyleBackColor = false;
            this.btnQuery.Click += new EventHandler(this.btnQuery_Click);
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd";
            this.dtpEnd.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dtpEnd.Format = DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new Point(124, 48);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new Size(95, 23);
            this.dtpEnd.TabIndex = 7;
            // 
            // dtpBegin
            // 
            this.dtpBegin.CustomFormat = "yyyy-MM-dd";
            this.dtpBegin.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dtpBegin.Format = DateTimePickerFormat.Custom;
            this.dtpBegin.Location = new Point(0, 48);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new Size(95, 23);
            this.dtpBegin.TabIndex = 6;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvData.BackgroundColor = Color.White;
            this.dgvData.BorderStyle = BorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(236, 243, 246);
            headerStyle.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvData.ColumnHeadersHeight = 50;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = cellStyle;
            this.dgvData.EnableHeadersVisualStyles = false;
            this.dgvData.Location = new Point(0, 87);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgvData.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 50;
            this.dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new Size(835, 200);
            this.dgvData.TabIndex = 7;
            // 
            // GoldOutDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.dgvData);
            this.Controls.Add(this.pnlTop);
            this.Name = "GoldOutDetail";
            this.Size = new Size(835, 653);
            this.Load += new EventHandler(this.GoldOutDetail_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
