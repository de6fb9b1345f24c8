/*
 * Shows the trade summary in a read-only grid whose columns come from OperationManager's
 * tradeSumItemInfo, with a separate ScrollBarH driving horizontal scrolling. The constructor
 * registers FillTradeSumInfo as selectTrade's tradeSumCallBack. When data arrives, that method
 * waits for the window handle and marshals FillTradeSum onto the UI thread with Invoke. Load adds
 * the configured columns and records their total and average widths, which size the scrollbar.
 * Clicking a header re-sorts the bound table through its DefaultView, alternating direction
 * through the shared Global.m_order.
 */
using System;
using System.Data;
using System.Windows.Forms;

using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class TraderSum : UserControl
    {
        public delegate void TradeSumFill(DataSet ds);
        /// <summary>
        /// Reassigned to FillTradeSum on every FillTradeSumInfo call before Invoke uses it.
        /// </summary>
        public TradeSumFill tradeSumFill;

        private OperationManager operationManager = OperationManager.GetInstance();

        /// <summary>
        /// Total of the configured column widths. It stays 0 until AddTradeSumColumn succeeds, and
        /// SizeChanged uses that as its guard.
        /// </summary>
        private int wid;

        /// <summary>
        /// 内容的宽度
        /// </summary>
        public int Wid
        {
            get { return wid; }
            set { wid = value; }
        }

        /// <summary>
        /// Average column width, from integer division of wid by the column count.
        /// </summary>
        private int columnWidth;

        /// <summary>
        /// 默认列的宽度
        /// </summary>
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }
        private ScrollBarH scrollBarH;

        public TraderSum()
        {
            // Created before InitializeComponent, so it is already non-null if designer-wired grid
            // events such as SizeChanged fire during initialization.
            scrollBarH = new ScrollBarH();
            scrollBarH.Dock = DockStyle.Bottom;
            scrollBarH.BringToFront();
            this.Controls.Add(scrollBarH);
            InitializeComponent();
            // Plain assignment replaces whatever delegate was there before; Dispose removes this
            // handler with -=.
            operationManager.selectTrade.tradeSumCallBack = FillTradeSumInfo;
            scrollBarH.callBack += new ScrollBarH.CallBack(CallBack);
            // Forces the window handle to exist now, so the Invoke in FillTradeSumInfo has a
            // handle to marshal to.
            this.CreateHandle();
        }

        /// <summary>
        /// 滚动条回调函数
        /// </summary>
        /// <param name="e"></param>
        public void CallBack(ScrollEventArgs e)
        {
            // Forwards moves of the custom scrollbar to the grid's own scroll handler; that
            // handler does not use the null sender.
            dgTraderSum_Scroll(null, e);
        }

        /// <summary>
        /// 成交汇总显示
        /// </summary>
        /// <param name="ds"></param>
        public void FillTradeSumInfo(DataSet ds)
        {
            try
            {
                tradeSumFill = FillTradeSum;
                HandleCreated();
                // Invoke runs FillTradeSum on the UI thread and blocks until it finishes.
                // Exceptions from it, or from a disposed control, reach the catch and are only
                // logged.
                this.Invoke(tradeSumFill, new object[] { ds });
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("填充成交汇总错误" + ex.Message);
            }

        }
        /// <summary>
        /// 成交汇总显示
        /// </summary>
        /// <param name="tradeSumDataSet"></param>
        public void FillTradeSum(DataSet tradeSumDataSet)
        {
            // A null DataSet leaves the grid unchanged.
            if (tradeSumDataSet != null)
            {
                DataView dataView = new DataView(tradeSumDataSet.Tables["TradeSum"]);
                // The grid is bound to the DataTable itself, so it displays the table's
                // DefaultView. For that reason the sort is set on DefaultView, not on the local
                // DataView.
                this.dgTraderSum.DataSource = dataView.Table;
                dataView.Table.DefaultView.Sort = " CommodityID desc ";
            }
        }
        /// <summary>
        /// 等待句柄创建
        /// </summary>
        public void HandleCreated()
        {
            // Blocks the calling thread in 100 ms steps with no timeout until the handle exists
            // or the control is disposed (Invoke then throws into FillTradeSumInfo's catch).
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 滚动条事件Scroll
        /// </summary>
        private void dgTraderSum_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                // Only horizontal events move the grid; vertical ones are ignored here.
                dgTraderSum.HorizontalScrollingOffset = e.NewValue;
            }

        }

        /// <summary>
        /// 改变事件SizeChanged
        /// </summary>
        private void dgTraderSum_SizeChanged(object sender, EventArgs e)
        {
            // wid != 0 skips repositioning until AddTradeSumColumn has built the columns.
            if (scrollBarH != null && wid != 0)
            {
                scrollBarH.SetPosition(wid, columnWidth);
            }
        }

        /// <summary>
        /// 表头点击事件ColumnHeaderMouseClick
        /// </summary>
        private void dgTraderSum_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Before any data is bound the cast yields null, so header clicks do nothing.
            DataTable dataTable = dgTraderSum.DataSource as DataTable;
            if (dataTable == null)
            {
                return;
            }
            DataView dv = dataTable.DefaultView;
            try
            {
                // Sorts by AutoID first, then by the clicked column in the current Global.m_order
                // direction. Column Names equal their data property names, so they match the
                // table's columns.
                dv.Sort = " AutoID ASC, " +
                    dgTraderSum.Columns[e.ColumnIndex].Name.ToString() + Global.m_order;
            }
            catch (Exception)
            {
                // Setting Sort throws when a named column is missing from the table, for example
                // AutoID. This branch retries with the clicked column alone.
                dv.Sort = " " +
                       dgTraderSum.Columns[e.ColumnIndex].Name.ToString() + Global.m_order;
            }
            finally
            {
                // Flips the direction after every click, whether or not the sort succeeded: " ASC
                // " becomes " Desc " and anything else becomes " ASC ". The toggle is shared with
                // any other code that reads Global.m_order.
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

        private void TraderSum_Load(object sender, EventArgs e)
        {
            this.AddTradeSumColumn();
        }
        
        /// <summary>
        /// 动态创建成交汇总列
        /// </summary>
        private void AddTradeSumColumn()
        {
            // Turning off auto-generation means only the configured columns appear, each bound
            // through DataPropertyName.
            this.dgTraderSum.AutoGenerateColumns = false;
            int sumWidth = 0;
            int columnNumber = 0;
            try
            {
                // With a null item list or an empty item table, no columns are added and wid stays
                // 0.
                if (operationManager.tradeSumItemInfo.m_strItems != null && operationManager.tradeSumItemInfo.m_htItemInfo.Count > 0)
                {
                    // m_strItems is a ';'-separated list of keys into m_htItemInfo. A key with no
                    // entry (including the empty one left by a trailing ';') makes the loop throw.
                    // The catch logs the error, leaving earlier columns in place and the scrollbar
                    // unset.
                    string[] strItemsArray = operationManager.tradeSumItemInfo.m_strItems.Split(';');
                    for (int i = 0; i < strItemsArray.Length; i++)
                    {
                        ColItemInfo tradeSumItemInfo = (ColItemInfo)operationManager.tradeSumItemInfo.m_htItemInfo[strItemsArray[i]];
                        this.dgTraderSum.Columns.Add(strItemsArray[i], tradeSumItemInfo.name);
                        // The configured width serves as both the minimum width and the fill
                        // weight.
                        this.dgTraderSum.Columns[strItemsArray[i]].MinimumWidth = tradeSumItemInfo.width;
                        this.dgTraderSum.Columns[strItemsArray[i]].FillWeight = tradeSumItemInfo.width;
                        this.dgTraderSum.Columns[strItemsArray[i]].DefaultCellStyle.Format = tradeSumItemInfo.format;
                        this.dgTraderSum.Columns[strItemsArray[i]].DataPropertyName = strItemsArray[i];
                        sumWidth += tradeSumItemInfo.width;
                        columnNumber++;
                    }
                    wid = sumWidth;
                    // Example: widths 80, 100 and 120 give wid 300 and columnWidth 100; widths 80,
                    // 80 and 90 give 250 / 3 = 83.
                    this.columnWidth = wid / columnNumber;
                    this.scrollBarH.SetPosition(wid, columnWidth);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg(ex.ToString());
            }

        }
    }
}
