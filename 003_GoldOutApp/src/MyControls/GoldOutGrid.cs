/*
 * Grid that shows withdrawal records supplied by a caller in a DataSet with an "OutGold" table. On
 * load, columns are built from the shared column layout, the same way as in GoldOutDetail. A
 * caller on any thread calls FillOutGoldInfo, which waits for the window handle and then runs
 * FillOutGold on the UI thread. FillOutGold appends a total row and binds the table. Unlike
 * GoldOutDetail, this grid runs no query of its own, its columns stay sortable, and it sizes
 * columns to the displayed cells.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using GoldOutApp.Lib;

namespace GoldOutApp.MyControls
{
    /// <summary>
    /// 出金信息表
    /// </summary>
    public class GoldOutGrid : UserControl
    {
        #region 变量

        /// <summary>
        /// Shared instance whose outGoldItemInfo supplies the column keys and their descriptions.
        /// </summary>
        private OperationManager operationManager = OperationManager.GetInstance();

        private IContainer components = null;
        private DataGridView dgvData;

        #endregion

        #region 对象
        /// <summary>
        /// Signature matches FillOutGold, so the method can be marshalled through Control.Invoke.
        /// </summary>
        public delegate void OutGoldFill(DataSet ds);
        public OutGoldFill outGoldFill;
        #endregion

        #region 构造方法
        /// <summary>
        /// 出金信息表 构造方法
        /// </summary>
        public GoldOutGrid()
        {
            InitializeComponent();
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 装载事件
        /// </summary>
        private void GoldOutGrid_Load(object sender, EventArgs e)
        {
            // Only columns are built here; rows arrive later through FillOutGoldInfo.
            AddColumns();
        }
        #endregion

        #region 列表管理

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void AddColumns()
        {
            dgvData.AutoGenerateColumns = false;
            int wid = 0;
            int colCount = 0;
            try
            {
                // Columns are added only when a key list exists and the description table is not
                // empty.
                if (operationManager.outGoldItemInfo.m_strItems != null && operationManager.outGoldItemInfo.m_htItemInfo.Count > 0)
                {
                    String[] cols = operationManager.outGoldItemInfo.m_strItems.Split(';');
                    for (int i = 0; i < cols.Length; i++)
                    {
                        ColItemInfo info = (ColItemInfo)operationManager.outGoldItemInfo.m_htItemInfo[cols[i]];
                        dgvData.Columns.Add(cols[i], info.name);
                        dgvData.Columns[cols[i]].MinimumWidth = info.width;
                        // The grid uses DisplayedCells sizing rather than Fill, so FillWeight has
                        // no effect unless the mode changes. MinimumWidth still keeps each column
                        // at least its configured width.
                        dgvData.Columns[cols[i]].FillWeight = info.width;
                        dgvData.Columns[cols[i]].DefaultCellStyle.Format = info.format;
                        // Binds each column to the DataColumn with the same name in the supplied
                        // "OutGold" table.
                        dgvData.Columns[cols[i]].DataPropertyName = cols[i];
                        wid += info.width;
                        colCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only, so the grid can keep the columns added before the
                // error.
                HttpTrade.Zenvovel.ISSUE.Lib.WriteLog.WriteMsg(ex.ToString());
            }
        }

        /// <summary>
        /// 填充出金信息
        /// </summary>
        /// <param name="ds">待填充集</param>
        public void FillOutGoldInfo(DataSet ds)
        {
            try
            {
                // This method is meant for worker threads. It waits for the handle, then Invoke
                // runs FillOutGold on the UI thread and blocks until it finishes.
                outGoldFill = new OutGoldFill(FillOutGold);
                this.HandleCreated();
                this.Invoke(outGoldFill, new object[] { ds });//调用方法行
            }
            catch (Exception ex)
            {
                // Any error during the wait or the fill is logged here instead of reaching the
                // caller.
                HttpTrade.Zenvovel.ISSUE.Lib.WriteLog.WriteMsg("填充订货汇总错误" + ex.Message);
            }
        }

        /// <summary>
        /// 填充出金信息
        /// </summary>
        /// <param name="ds">待填充集</param>
        public void FillOutGold(DataSet ds)
        {
            DataView orderView = new DataView(ds.Tables["OutGold"]);

            // Changes the table through its DefaultView, including the appended total row, and
            // then binds the table itself.
            DataViewAddSum(orderView.Table.DefaultView);
            dgvData.DataSource = orderView.Table;
        }
        /// <summary>
        /// 添加合计行
        /// </summary>
        /// <param name="dataView"></param>
        private void DataViewAddSum(DataView dataView)
        {
            // Removes an earlier total row so that refilling the same table does not count the
            // total twice.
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
            // Totals are added only for two or more records.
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
                    dataView[j].Row["AutoID"] = 1;
                    quantity += int.Parse(dataView[j].Row["Quantity"].ToString());
                    // Quantity is summed as an int and TransPrice as a double, both parsed from
                    // their string values. Fee is not summed.
                    money += double.Parse(dataView[j].Row["TransPrice"].ToString());
                }
                DataRowView rowView = dataView.AddNew();
                rowView["BordID"] = Global.ToTraditionalChinese("合计");
                rowView["Quantity"] = quantity;
                // Stored as an "n"-formatted string with two decimals, e.g. 300.5 becomes 300.50.
                rowView["TransPrice"] = money.ToString("n");
                rowView["AutoID"] = 100;
                rowView.EndEdit();
                // Hides AutoID from the table's XML output. The grid does not show it either,
                // because no grid column is bound to it.
                dataView.Table.Columns["AutoID"].ColumnMapping = MappingType.Hidden;
            }
        }
        #endregion

        #region 帮助方法
        /// <summary>
        /// 等待控件句柄创建
        /// </summary>
        public void HandleCreated()
        {
            // Ends when the control is disposed; Invoke then throws into the caller's catch.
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
            // Disposes designer components only on an explicit Dispose, then defers to the base
            // class.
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
            this.dgvData = new DataGridView();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvData.BackgroundColor = Color.White;
            this.dgvData.BorderStyle = BorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = Color.White;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvData.DefaultCellStyle = cellStyle;
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.EnableHeadersVisualStyles = false;
            this.dgvData.Location = new Point(0, 0);
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowTemplate.Height = 23;
            this.dgvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new Size(872, 426);
            this.dgvData.TabIndex = 0;
            // 
            // GoldOutGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dgvData);
            this.Name = "GoldOutGrid";
            this.Size = new Size(872, 426);
            this.Load += new EventHandler(this.GoldOutGrid_Load);
            ((ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
