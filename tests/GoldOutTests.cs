/*
 * Exercises GoldOutApp: the program's logon and exit code, the ledger form's query with its totals
 * row, and GoldOutGrid filling from a worker thread. xUnit builds a new instance for each test, so
 * the constructor logs on through Program.Logon before every test. That leaves the global state
 * the forms read.
 */
using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using GoldOutApp;
using GoldOutApp.Lib;
using GoldOutApp.MyControls;
using Xunit;
using static Tests.ClientSession;

namespace Tests
{
    public class GoldOutTests
    {
        public GoldOutTests()
        {
            // 如同程序启动：通过交易服务器替身登录并填充全局变量
            Assert.Equal(0, Program.Logon("1001", "111111").RetCode);
        }

        [Fact]
        public void RefusedLogonExitsNonZero()
        {
            // Main takes the user ID and password as arguments and returns 1 when the logon is
            // refused.
            Assert.Equal(1, Program.Main(new[] { "1001", "wrong" }));
        }

        [Fact]
        public void LedgerQueryShowsTheRecordsOfTheDatesWithTotals()
        {
            using (GoldOutForm form = new GoldOutForm())
            {
                form.Show();
                DataGridView grid = Find<DataGridView>(form, "dgvData");
                // 装载时查询市场、交易商，并以今天为范围查询出金流水
                WaitFor(() => grid.DataSource != null);
                // After loading, the firm ID equals the user ID that logged on.
                Assert.Equal("1001", Global.FirmID);

                // The current DataSource is kept so the wait below can tell when the query has
                // replaced it.
                object shown = grid.DataSource;
                Find<DateTimePicker>(form, "dtpBegin").Value = DateTime.Today.AddDays(-7);
                Find<DateTimePicker>(form, "dtpEnd").Value = DateTime.Today;
                Find<Button>(form, "btnQuery").PerformClick();
                WaitFor(() => grid.DataSource != shown);
                // 替身数据中 7 天内有两笔：5 天前的 CJ1001002 和 1 天前的 CJ1001001
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("CJ1001002", Cell(grid, 0, "BordID"));
                Assert.Equal("CJ1001001", Cell(grid, 1, "BordID"));
                Assert.Equal("合计", Cell(grid, 2, "BordID"));
                Assert.Equal("30", Cell(grid, 2, "Quantity"));
                // The "n" format depends on the current culture, so the expected value is
                // formatted the same way rather than written out.
                Assert.Equal((11380.0).ToString("n"), Cell(grid, 2, "TransPrice"));
            }
        }

        [Fact]
        public void GridFillAddsTheTotalsRowOnce()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("OutGold");
            foreach (string col in new[] { "BordID", "Quantity", "Fee", "Time", "TransPrice" })
            {
                dt.Columns.Add(col);
            }
            // Amounts go through ToString so they use the current culture's decimal separator.
            dt.Rows.Add("A1", "4", "2", "2024-01-02 10:00:00", (1000.5).ToString());
            dt.Rows.Add("A2", "6", "3", "2024-01-03 10:00:00", (2000.25).ToString());

            using (Form form = new Form())
            {
                GoldOutGrid outGrid = new GoldOutGrid();
                form.Controls.Add(outGrid);
                form.Show();
                DataGridView grid = Find<DataGridView>(outGrid, "dgvData");
                // 填充两次，如同每次查询得到新的表：第二次的表带着上次的合计行，先去掉再合计
                for (int i = 0; i < 2; i++)
                {
                    // This per-pass copy matters: the lambda would otherwise read ds after it is
                    // reassigned below, and could fill from the copy.
                    DataSet data = ds;
                    // FillOutGoldInfo runs off the UI thread. WaitFor pumps messages meanwhile, so
                    // its Invoke calls into the grid can complete.
                    Thread worker = new Thread(() => outGrid.FillOutGoldInfo(data));
                    worker.Start();
                    WaitFor(() => !worker.IsAlive);
                    // The copy carries the totals row the first fill added, so the second pass
                    // checks that this row is not counted twice.
                    ds = ds.Copy();
                }
                Assert.Equal(3, grid.Rows.Count);
                Assert.Equal("合计", Cell(grid, 2, "BordID"));
                // The totals are 4 + 6 = 10 and 1000.5 + 2000.25 = 3000.75.
                Assert.Equal("10", Cell(grid, 2, "Quantity"));
                Assert.Equal((3000.75).ToString("n"), Cell(grid, 2, "TransPrice"));
            }
        }
    }
}
