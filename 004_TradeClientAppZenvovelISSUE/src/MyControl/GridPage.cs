/*
 * Shared base for the query grid pages. A subclass passes its table name and default sort column,
 * builds columns with AddColumns and hands query results to FillInvoke. FillInvoke runs on the
 * query thread and marshals to FillData on the UI thread, which binds a copy of the named table.
 * Header clicks sort through the static Global.m_order, whose direction is shared by every page. A
 * separate ScrollBarH docked under the grid scrolls it horizontally through CallBack, sized from
 * the configured column widths.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 查询表格页的公共部分（持仓明细、当日委托、撤单、委托页共用）：
    /// 按列配置建列，查询线程的结果经 Invoke 在界面线程填充，列头点击排序，横向滚动条
    /// </summary>
    public abstract class GridPage : UserControl
    {
        #region 成员变量

        /// <summary>
        /// Shared singleton; subclasses read column settings and register query callbacks on it.
        /// </summary>
        protected OperationManager operationManager = OperationManager.GetInstance();

        /// <summary>
        /// 数据表格
        /// </summary>
        protected DataGridView dgData;

        private ScrollBarH scrollBarH;
        /// <summary>
        /// Sum of the configured column widths, 0 until AddColumns adds at least one column;
        /// dgData_SizeChanged skips the scroll bar while it is 0.
        /// </summary>
        private int wid = 0;
        /// <summary>
        /// Average configured width, passed to the scroll bar with the total.
        /// </summary>
        private int columnWidth = 0;

        /// <summary>
        /// 查询结果中要显示的表名
        /// </summary>
        private string tableName;

        /// <summary>
        /// 填充后默认倒序排列的列（最新的在前），null 为不排序
        /// </summary>
        private string sortColumn;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">查询结果中要显示的表名</param>
        /// <param name="sortColumn">填充后默认倒序排列的列</param>
        protected GridPage(string tableName, string sortColumn)
        {
            // Stored before any query result can arrive, because FillData looks the table up by
            // this name.
            this.tableName = tableName;
            this.sortColumn = sortColumn;
            // 滚动条先加入，表格后加入：两者停靠在同一区域，滚动条盖住表格自身的横向滚动条
            this.scrollBarH = new ScrollBarH();
            this.scrollBarH.Dock = DockStyle.Bottom;
            this.Controls.Add(this.scrollBarH);
            this.InitializeComponent();
            // Subscribed after InitializeComponent, so dgData exists when the scroll bar first
            // calls back.
            this.scrollBarH.callBack += new ScrollBarH.CallBack(CallBack);
        }

        #region 建列

        /// <summary>
        /// 按列配置加载列：items 为以“;”分隔的列名，htItemInfo 为列名对应的 ColItemInfo
        /// </summary>
        protected void AddColumns(string items, Hashtable htItemInfo)
        {
            // Off so only the configured columns appear, not one per table column.
            this.dgData.AutoGenerateColumns = false;
            int sumWidth = 0;
            int count = 0;
            // Missing settings leave the grid without columns and the scroll bar unset.
            if (items == null || htItemInfo == null)
            {
                return;
            }
            foreach (string itemName in items.Split(';'))
            {
                // Names with no settings entry, such as the empty piece after a trailing ";", are
                // skipped.
                ColItemInfo colItemInfo = (ColItemInfo)htItemInfo[itemName];
                if (colItemInfo == null)
                {
                    continue;
                }
                DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
                column.Name = itemName;                         //列名
                column.HeaderText = colItemInfo.name;           //列标题文本
                column.DataPropertyName = itemName;             //数据列名绑定
                // Floors keep the values valid for the grid: a configured width of 0 gives a
                // minimum width of 2 and a fill weight of 1.
                column.MinimumWidth = Math.Max(colItemInfo.width, 2);
                column.FillWeight = Math.Max(colItemInfo.width, 1);
                column.DefaultCellStyle.Format = colItemInfo.format;
                column.ReadOnly = true;
                // Programmatic, so the grid does not sort by itself; dgData_ColumnHeaderMouseClick
                // sorts the bound table.
                column.SortMode = DataGridViewColumnSortMode.Programmatic;
                this.dgData.Columns.Add(column);
                sumWidth += colItemInfo.width;
                count++;
            }
            if (count > 0)
            {
                this.wid = sumWidth;
                // Integer average: widths 100, 60 and 80 give wid = 240 and columnWidth = 80.
                this.columnWidth = sumWidth / count;
                this.scrollBarH.SetPosition(this.wid, this.columnWidth);
            }
        }

        #endregion

        #region 撤单结果

        /// <summary>
        /// 撤单结果标签（撤单的页面创建）
        /// </summary>
        protected Label labResult;

        /// <summary>
        /// 撤单结果（撤单线程调用）
        /// </summary>
        protected void ShowResultInvoke(string result)
        {
            try
            {
                // Invoke blocks the calling thread until ShowResult has run on the UI thread.
                this.Invoke(new Action<string>(ShowResult), result);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("显示撤单结果错误" + ex.Message);
            }
        }

        /// <summary>
        /// 显示撤单结果，有失败的用错误颜色
        /// </summary>
        protected void ShowResult(string result)
        {
            // Green only when the text says success and has no failure: "2 成功 1 失败" is shown in
            // the error colour.
            this.labResult.ForeColor = result.Contains("成功") && !result.Contains("失败") ? Global.RightColor : Global.ErrorColor;
            this.labResult.Text = result;
        }

        #endregion

        #region 填充

        /// <summary>
        /// 查询回调（在查询线程上）：等待句柄创建后在界面线程填充
        /// </summary>
        protected void FillInvoke(DataSet ds)
        {
            try
            {
                // 页面释放后不再等待，Invoke 抛出的异常记入日志
                while (!this.IsHandleCreated && !this.IsDisposed)
                {
                    // Polls every 100 ms; a disposed page ends the wait, and the Invoke that
                    // follows throws and is logged.
                    Thread.Sleep(100);
                }
                this.Invoke(new Action<DataSet>(FillData), ds);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充" + this.Name + "错误" + ex.Message);
            }
        }

        /// <summary>
        /// 填充表格（界面线程）。同一结果可能同时交给几页，所以每页绑定自己的副本
        /// </summary>
        protected virtual void FillData(DataSet ds)
        {
            if (ds == null || !ds.Tables.Contains(this.tableName))
            {
                return;
            }
            DataTable table = ds.Tables[this.tableName].Copy();
            if (this.sortColumn != null && table.Columns.Contains(this.sortColumn))
            {
                // The grid binds through the table's DefaultView, so this sort is what the user
                // sees first.
                table.DefaultView.Sort = " " + this.sortColumn + " Desc ";
            }
            this.dgData.DataSource = table;
        }

        /// <summary>
        /// 行对应的数据行，没有时为 null
        /// </summary>
        protected DataRowView GetRowData(int rowIndex)
        {
            // Negative indices come from header clicks and are treated as no row.
            if (rowIndex < 0 || rowIndex >= this.dgData.Rows.Count)
            {
                return null;
            }
            return this.dgData.Rows[rowIndex].DataBoundItem as DataRowView;
        }

        #endregion

        #region 事件

        /// <summary>
        /// 列头点击排序，方向按 Global.m_order 轮换
        /// </summary>
        private void dgData_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Null before the first fill, so clicks then do nothing.
            DataTable dataTable = this.dgData.DataSource as DataTable;
            DataGridViewColumn column = this.dgData.Columns[e.ColumnIndex];
            if (dataTable == null || !dataTable.Columns.Contains(column.DataPropertyName))
            {
                return;
            }
            // Global.m_order is static, so a click on one page sets the direction for the next
            // click on any page.
            dataTable.DefaultView.Sort = " " + column.DataPropertyName + Global.m_order;
            foreach (DataGridViewColumn other in this.dgData.Columns)
            {
                other.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            // The glyph shows the direction just applied, then the stored value flips: " ASC "
            // sorts ascending now and descending on the next click.
            column.HeaderCell.SortGlyphDirection = Global.m_order == " ASC " ? SortOrder.Ascending : SortOrder.Descending;
            if (Global.m_order == " ASC ")
            {
                Global.m_order = " Desc ";
            }
            else
            {
                Global.m_order = " ASC ";
            }
        }

        /// <summary>
        /// 滚动条拖动时移动表格
        /// </summary>
        public void CallBack(ScrollEventArgs e)
        {
            // Reuses the grid's scroll handler with a null sender; only horizontal events move the
            // grid.
            dgData_Scroll(null, e);
        }

        private void dgData_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                this.dgData.HorizontalScrollingOffset = e.NewValue;
            }
        }

        private void dgData_SizeChanged(object sender, EventArgs e)
        {
            // Re-sizes the scroll bar whenever the grid is resized, once columns exist.
            if (this.wid != 0)
            {
                this.scrollBarH.SetPosition(this.wid, this.columnWidth);
            }
        }

        #endregion

        #region 界面

        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            this.dgData = new DataGridView();
            ((ISupportInitialize)(this.dgData)).BeginInit();
            this.SuspendLayout();
            // 
            // dgData
            // 
            this.dgData.AllowUserToAddRows = false;
            this.dgData.AllowUserToDeleteRows = false;
            this.dgData.AllowUserToResizeRows = false;
            this.dgData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgData.BackgroundColor = SystemColors.ButtonHighlight;
            this.dgData.BorderStyle = BorderStyle.None;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = Color.FromArgb(236, 243, 246);
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgData.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgData.Dock = DockStyle.Fill;
            this.dgData.EnableHeadersVisualStyles = false;
            this.dgData.Location = new Point(0, 0);
            this.dgData.Name = "dgData";
            this.dgData.RowHeadersVisible = false;
            this.dgData.RowTemplate.Height = 23;
            this.dgData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgData.Size = new Size(769, 268);
            this.dgData.TabIndex = 0;
            this.dgData.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgData_ColumnHeaderMouseClick);
            this.dgData.Scroll += new ScrollEventHandler(this.dgData_Scroll);
            this.dgData.SizeChanged += new EventHandler(this.dgData_SizeChanged);
            // 
            // GridPage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(236, 243, 246);
            this.Controls.Add(this.dgData);
            this.Size = new Size(769, 268);
            ((ISupportInitialize)(this.dgData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
