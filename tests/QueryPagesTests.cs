/*
 * Exercises the cancel, query and tab pages outside the main form where possible, each page hosted
 * on its own Form, with orders placed for user 1001 through the manager's DataProcess on a
 * TradeLibraryStub. Each test gets a fresh OperationManager whose query objects, such as
 * selectOrder and selectTrade, are started by a Load call, or a page's Fill method is called
 * directly; the test then waits for the grid or list to reach an expected count and compares cells
 * with values read from the server. Orders other firms already rest on the stub decide which of
 * the test's orders trade, as the notes on prices show.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.MyControl;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeLibrary;
using Xunit;
using static Tests.ClientSession;

namespace Tests
{
    /// <summary>
    /// 撤单、查询页和下单面板下的标签页：经 Select 类、DataProcess 和各页的填充方法显示交易服务器替身中的数据
    /// </summary>
    public class QueryPagesTests
    {
        private readonly TradeLibraryStub server;
        /// <summary>
        /// The manager created after the reset in the constructor; every helper and query below
        /// goes through it.
        /// </summary>
        private readonly OperationManager manager;

        public QueryPagesTests()
        {
            server = ClientSession.LogOn("1001", "111111");
            // 每个测试用新的操作管理类：已关闭的页面不再登记在查询回调上
            OperationManager.GetInstance().DisposeOperationManager();
            manager = OperationManager.GetInstance();
            // Fetches firm info through the new manager before any test runs.
            manager.dataProcess.GetFirmInfoList();
        }

        // 如同下单面板：用户 1001 的限价委托经 DataProcess 送到服务器
        private long Order(string commodityID, short buySell, double price, long quantity)
        {
            // Customer ID is the firm ID plus "00", SettleBasis repeats the side, and OperType 1
            // matches the orders placed on the server directly elsewhere.
            ResponseVO response = manager.dataProcess.Order(new OrderRequestVO
            {
                UserID = Global.UserID, CustomerID = Global.FirmID + "00", MarketID = Global.MarketID, BuySell = buySell,
                SettleBasis = buySell, CommodityID = commodityID, Price = price, Quantity = quantity, OperType = 1
            });
            // A non-zero RetCode fails the test at once; the returned OrderNo is used to find the
            // order's row later.
            Assert.Equal(0, response.RetCode);
            return response.OrderNo;
        }

        private static WithDrawOrderRequestVO Withdrawal(long orderNo)
        {
            // Same user and customer fields as Order.
            return new WithDrawOrderRequestVO { UserID = Global.UserID, CustomerID = Global.FirmID + "00", OrderNo = orderNo };
        }

        private static int RowOf(DataGridView grid, string column, object value)
        {
            // Compares every row's text in the column with value.ToString(); Single throws unless
            // exactly one row matches, so a missing or duplicated order fails the test.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => Cell(grid, r.Index, column) == value.ToString()).Index;
        }

        // 资金、投资人页按“项目、项目值”成对排列：取标题之后的值
        private static string ValueOf(ListView list, string label)
        {
            // SkipWhile runs to the label, Skip(1) steps over it and Take(1) keeps the next text;
            // for subitems Account, A1, Bank, B1, asking for Bank gives B1, and an absent label
            // gives null.
            return list.Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()
                .SkipWhile(s => s.Text != label).Skip(1).Take(1)).Select(s => s.Text).FirstOrDefault();
        }

        private static Form Host(Control page)
        {
            // The page fills a shown 1000×500 form, so it gets a handle; disposing the returned
            // form in the using block closes it.
            Form form = new Form();
            form.Size = new Size(1000, 500);
            page.Dock = DockStyle.Fill;
            form.Controls.Add(page);
            form.Show();
            return form;
        }

        private static MainForm ShowMainForm()
        {
            MainForm main = new MainForm();
            // FloatFormEvent gets an empty handler before Show, as in the order panel tests.
            main.FloatFormEvent += delegate { };
            main.Show();
            return main;
        }

        // 如同用户点击列头
        private static void ClickHeader(DataGridView grid, string column)
        {
            MouseEventArgs mouse = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // Calls the grid's header-click handler with the column's index, row -1 and a single
            // left click at 0,0.
            Call(grid, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns[column].Index, -1, 0, 0, mouse));
        }

        [Fact]
        public void RevokeCancelsTheTickedOrderAtTheServer()
        {
            long ticked = Order("600001", 1, 379.00, 10);
            long kept = Order("600001", 1, 378.00, 10);
            using (Revoke page = new Revoke())
            using (Host(page))
            {
                DataGridView grid = Find<DataGridView>(page, "dgData");
                manager.selectOrder.QueryOrderInfoLoad();
                WaitFor(() => grid.Rows.Count == 2);
                // Ticks SelectFlag on ticked's row only; the other order must survive.
                grid["SelectFlag", RowOf(grid, "OrderNo", ticked)].Value = true;
                Find<Button>(page, "BtnRevoke").PerformClick();
                // 撤单后重新查询可撤委托
                WaitFor(() => grid.Rows.Count == 1);
                // The result reads "--", the order number, then the success text.
                Assert.Equal("--" + ticked + "撤单成功", Find<Label>(page, "labResult").Text);
                Assert.Equal(kept.ToString(), Cell(grid, 0, "OrderNo"));
            }
        }

        [Fact]
        public void TodayOrdersShowEveryStateAndOnlyRestingOnesAreRevocable()
        {
            long resting = Order("600001", 1, 379.00, 10);
            long partly = Order("600002", 1, 5620, 15);        // 2001 只卖 10
            long filled = Order("600004", 1, 86.50, 50);        // 2001 卖 50，全部成交
            long revoked = Order("600003", 1, 118.0, 10);
            long partlyRevoked = Order("600001", 1, 380.50, 40); // 卖一 380.50 共 35
            // Both withdrawals must succeed; partlyRevoked had 35 of its 40 filled, so the 5
            // withdrawn make it partly filled and then revoked.
            Assert.Equal(0, manager.dataProcess.WithDrawOrder(Withdrawal(revoked)).RetCode);
            Assert.Equal(0, manager.dataProcess.WithDrawOrder(Withdrawal(partlyRevoked)).RetCode);
            using (DayOrder dayOrder = new DayOrder())
            using (Revoke revoke = new Revoke())
            using (Host(dayOrder))
            using (Host(revoke))
            {
                DataGridView today = Find<DataGridView>(dayOrder, "dgData");
                DataGridView revocable = Find<DataGridView>(revoke, "dgData");
                manager.selectOrder.QueryAllOrderInfoLoad();
                manager.selectOrder.QueryOrderInfoLoad();
                // All five show for today, but only resting and the unfilled rest of partly can
                // still be revoked.
                WaitFor(() => today.Rows.Count == 5 && revocable.Rows.Count == 2);
                Assert.Equal("未成交", Cell(today, RowOf(today, "OrderNo", resting), "Status"));
                Assert.Equal("部分成交", Cell(today, RowOf(today, "OrderNo", partly), "Status"));
                Assert.Equal("全部成交", Cell(today, RowOf(today, "OrderNo", filled), "Status"));
                Assert.Equal("已撤单", Cell(today, RowOf(today, "OrderNo", revoked), "Status"));
                Assert.Equal("部分成交已撤单", Cell(today, RowOf(today, "OrderNo", partlyRevoked), "Status"));
                // 新的在前
                Assert.Equal(partlyRevoked.ToString(), Cell(today, 0, "OrderNo"));
                // Revocable rows are newest first too: partly, placed after resting, comes first.
                Assert.Equal(new[] { partly, resting }.Select(n => n.ToString()), revocable.Rows.Cast<DataGridViewRow>().Select(r => Cell(revocable, r.Index, "OrderNo")));
            }
        }

        [Fact]
        public void TodayTradesEndWithTheTotalsRow()
        {
            Order("600001", 1, 380.50, 10);
            Order("600001", 2, 379.50, 10);   // 卖出 2002 的买一，按 370.00 的持仓计盈亏
            using (Trader page = new Trader())
            using (Host(page))
            {
                DataGridView grid = Find<DataGridView>(page, "dgTrade");
                manager.selectTrade.QueryTradeInfoLoad();
                // Two trades plus the totals row.
                WaitFor(() => grid.Rows.Count == 3);
                var trades = server.TradeQuery(new TradeQueryRequestVO { UserID = "1001" }).TradeInfoList;
                // Newest trade first: the highest TradeNo heads the grid.
                Assert.Equal(trades.Max(t => t.TradeNo).ToString(), Cell(grid, 0, "TradeNo"));
                Assert.Equal("合计", Cell(grid, 2, "Time"));
                Assert.Equal("共2条", Cell(grid, 2, "CommodityID"));
                Assert.Equal("20", Cell(grid, 2, "Qty"));
                // Liqpl total 95 = (379.50 - 370.00) × 10 from the sell, so the buy adds nothing.
                Assert.Equal(95.0, Convert.ToDouble(grid["Liqpl", 2].Value), 2);
                Assert.Equal(trades.Sum(t => t.Fee), Convert.ToDouble(grid["Comm", 2].Value), 2);
                Assert.Equal(Color.LightPink, grid.Rows[2].DefaultCellStyle.BackColor);
                // 按列排序后合计行仍在最后
                Global.m_order = " Desc ";
                ClickHeader(grid, "Qty");
                Assert.Equal("合计", Cell(grid, 2, "Time"));
                Assert.Equal(Color.LightPink, grid.Rows[2].DefaultCellStyle.BackColor);
            }
        }

        [Fact]
        public void HoldingDetailReloadsWhenShownAfterItsOwnFlagIsSet()
        {
            Order("600001", 1, 380.50, 10);
            using (MainForm main = ShowMainForm())
            {
                TreeView tree = Find<TreeView>(main, "treeView");
                TreeNode holding = tree.Nodes["Query"].Nodes["Holding"];
                // 资金标志不使持仓明细重新查询
                Global.IsHoldingRefresh = false;
                Global.IsFundInfoRefresh = true;
                // Left at 1 after the node is selected, this value shows no reload was started.
                Global.treeViewWaitTime = 1;
                tree.SelectedNode = holding;
                Assert.Equal(1, Global.treeViewWaitTime);
                // 成交后（IsHoldingRefresh）再显示时重新查询
                tree.SelectedNode = tree.Nodes["Buy"];
                Global.IsHoldingRefresh = true;
                tree.SelectedNode = holding;
                // Showing the page uses up the holding flag and leaves the fund flag set.
                Assert.False(Global.IsHoldingRefresh);
                Assert.True(Global.IsFundInfoRefresh);
                DataGridView grid = Find<Holding>(main, "Holding").Controls.OfType<DataGridView>().Single();
                WaitFor(() => grid.Rows.Count == 3);
                // The row at 380.5 holds the 10 bought here; the other two come from holdings
                // already on the server.
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => Cell(grid, r.Index, "Price") == "380.5").Index;
                Assert.Equal("10", Cell(grid, row, "Quantity"));
                Assert.Equal("600001", Cell(grid, row, "CommodityID"));
            }
        }

        [Fact]
        public void InvestorPageShowsTheAccountsDetails()
        {
            using (InvestorsInfor page = new InvestorsInfor())
            using (Host(page))
            {
                ListView list = Find<ListView>(page, "lstInvestors");
                manager.selectInvestorInfo.InvestorInfoLoad();
                WaitFor(() => list.Items.Count > 0);
                InvestorInfoResponseVO investor = server.GetInvestorInfo("1001");
                // Labels come from the manager's investor item table, so the test follows whatever
                // captions it holds.
                Assert.Equal(investor.Account, ValueOf(list, ((ColItemInfo)manager.investorItemInfo.m_htItemInfo["Account"]).name));
                Assert.Equal(investor.Bank, ValueOf(list, ((ColItemInfo)manager.investorItemInfo.m_htItemInfo["Bank"]).name));
                Assert.Equal(investor.AgentPhoneTwo, ValueOf(list, ((ColItemInfo)manager.investorItemInfo.m_htItemInfo["AgentPhoneTwo"]).name));
            }
        }

        [Fact]
        public void HoldingSumColoursProfitAndLossAndDoubleClickOpensTheSellPage()
        {
            Order("600002", 1, 5620, 2);
            Order("600002", 2, 5580, 1);      // 成交价低于持仓价：亏损
            Global.IsHoldingSumRefresh = true;
            using (MainForm main = ShowMainForm())
            {
                DataGridView grid = Find<DataGridView>(main, "dgTraderGather");
                // Three commodities plus the totals row at index 3.
                WaitFor(() => grid.Rows.Count == 4);
                // Loss rows are blue and profit rows red.
                Assert.Equal(Color.Blue, grid.Rows[RowOf(grid, "CommodityID", "600002")].DefaultCellStyle.ForeColor);
                int row = RowOf(grid, "CommodityID", "600001");
                Assert.Equal(Color.Red, grid.Rows[row].DefaultCellStyle.ForeColor);
                Assert.Equal("合计", Cell(grid, 3, "CommodityID"));
                Assert.Equal(Color.LightPink, grid.Rows[3].DefaultCellStyle.BackColor);

                // 先用鼠标点合计行再点商品行：合计行已提交，不多出空行
                foreach (int clicked in new[] { 3, row })
                {
                    Rectangle cell = grid.GetCellDisplayRectangle(0, clicked, false);
                    MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
                    // Press and release 5 px inside the first cell of the row, as a mouse click
                    // sends them.
                    Call(grid, "OnMouseDown", press);
                    Call(grid, "OnMouseUp", press);
                }
                Assert.Equal(4, grid.Rows.Count);
                // Double-clicking a commodity row selects the Sell node, fills the code and puts
                // the whole holding of 100 in the quantity box.
                Call(grid.Parent, "dgTraderGather_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
                Assert.Equal("Sell", Find<TreeView>(main, "treeView").SelectedNode.Name);
                Assert.Equal("600001", Find<ComboBox>(main, "cobComCodeB").Text);
                Assert.Equal(100m, Find<NumericUpDown>(main, "NudNumB").Value);
            }
        }

        [Fact]
        public void TradeSumGroupsTheTradesByCommodityAndSide()
        {
            Order("600001", 1, 380.50, 10);
            Order("600001", 1, 381.00, 10);   // 与卖一 380.50 成交
            Order("600001", 2, 379.50, 10);
            using (TraderSum page = new TraderSum())
            using (Host(page))
            {
                DataGridView grid = Find<DataGridView>(page, "dgTraderSum");
                manager.selectTrade.QueryTradeSumInfoLoad();
                // One buy row and one sell row for 600001.
                WaitFor(() => grid.Rows.Count == 2);
                int buy = RowOf(grid, "BuySell", "买入");
                Assert.Equal("20", Cell(grid, buy, "Quantity"));
                // Both buys traded at 380.50, so the average is 380.50.
                Assert.Equal(380.50, Convert.ToDouble(grid["AvgPrice", buy].Value), 2);
                Assert.Equal("10", Cell(grid, RowOf(grid, "BuySell", "卖出"), "Quantity"));
            }
        }

        [Fact]
        public void OrderTabKeysCancelTheLastOrderSellsBuysAndAll()
        {
            long buy = Order("600001", 1, 379.00, 10);
            long sell = Order("600001", 2, 385.00, 10);
            long last = Order("600001", 1, 378.00, 10);
            using (TabMain tabs = new TabMain())
            using (Revoke revoke = new Revoke())
            using (Host(tabs))
            using (Host(revoke))
            {
                // mainPageR holds the result label the key presses write to.
                Label result = Find<Label>(tabs.mainPageR, "labResult");
                DataGridView revocable = Find<DataGridView>(revoke, "dgData");
                manager.selectOrder.QueryOrderInfoLoad();
                WaitFor(() => revocable.Rows.Count == 3);
                // Each key goes through ChangeTabSelect, then the test waits for the label to show
                // the expected text.
                Action<Keys, string> press = (key, text) =>
                {
                    tabs.ChangeTabSelect(key);
                    WaitFor(() => result.Text == text);
                };
                // V cancels the newest order, last.
                press(Keys.V, "--" + last + "撤单成功");
                // 撤单页同时重新查询，不再列出撤掉的委托
                WaitFor(() => revocable.Rows.Count == 2);
                // C cancels the sell, then X the buy that remains.
                press(Keys.C, "--" + sell + "撤单成功");
                press(Keys.X, "--" + buy + "撤单成功");
                // With nothing left to cancel the message is shown in ErrorColor.
                press(Keys.OemQuestion, "没有可撤的委托单");
                Assert.Equal(result.ForeColor, Global.ErrorColor);
                long again = Order("600001", 1, 377.00, 10);
                // Z cancels the one new order, after which the server lists no orders for 1001.
                press(Keys.Z, "--" + again + "撤单成功");
            }
            Assert.Empty(manager.dataProcess.QueryOrderInfo(new OrderQueryRequestVO { UserID = "1001" }).Tables["Order"].Rows);
        }

        [Fact]
        public void FundTabShowsTheServersFunds()
        {
            Order("600001", 1, 379.00, 10);
            using (FundInfo page = new FundInfo())
            using (Host(page))
            {
                ListView list = Find<ListView>(page, "lstVFunds");
                manager.selectFundsInfo.QueryFundsInfoLoad();
                WaitFor(() => list.Items.Count > 0);
                FirmInfoResponseVO funds = server.GetFirmInfo("1001");
                Hashtable items = manager.fundsItemInfo.m_htItemInfo;
                ColItemInfo usable = (ColItemInfo)items["UsableFund"], frozen = (ColItemInfo)items["OrderFrozenFund"];
                // Expected texts use the format in each item's ColItemInfo, the same one the list
                // applies.
                Assert.Equal(funds.UsableFund.ToString(usable.format), ValueOf(list, usable.name));
                Assert.Equal(funds.OrderFrozenFund.ToString(frozen.format), ValueOf(list, frozen.name));
            }
        }

        [Fact]
        public void RefreshButtonWaitsItsTimeAndHeaderClickSorts()
        {
            long first = Order("600001", 1, 379.00, 10);
            Global.IsOrderRefresh = true;
            using (TabMain tabs = new TabMain())
            using (Host(tabs))
            {
                DataGridView grid = Find<DataGridView>(tabs.mainPageR, "dgData");
                // Tab index 2 holds the order grid; with IsOrderRefresh set, selecting it fills
                // the one order.
                Find<TabControl>(tabs, "tabControlEx1").SelectedIndex = 2;
                WaitFor(() => grid.Rows.Count == 1);
                long second = Order("600001", 1, 378.00, 10);
                Button refresh = Find<Button>(tabs, "BtnRefresh");
                Global.buttonWaitTime = 4;
                refresh.PerformClick();
                // At a wait count of 4 the click does nothing and the count stays.
                Assert.Equal(4, Global.buttonWaitTime);
                Global.buttonWaitTime = 5;
                refresh.PerformClick();
                // At 5 the click goes through, resets the count to 0 and queries again, listing
                // both orders.
                Assert.Equal(0, Global.buttonWaitTime);
                WaitFor(() => grid.Rows.Count == 2);

                // 列头点击按该列排序，再点反向
                Global.m_order = " ASC ";
                // With m_order " ASC " the first click puts first on top and the second reverses
                // the order.
                ClickHeader(grid, "OrderNo");
                Assert.Equal(first.ToString(), Cell(grid, 0, "OrderNo"));
                ClickHeader(grid, "OrderNo");
                Assert.Equal(second.ToString(), Cell(grid, 0, "OrderNo"));
            }
        }

        [Fact]
        public void TotalsRowsSumTheRowsOnlyWhenThereAreTwoOrMore()
        {
            Order("600001", 1, 380.50, 10);
            using (HoldingSum holding = new HoldingSum())
            using (Trader trader = new Trader())
            using (Host(holding))
            using (Host(trader))
            {
                DataGridView holdings = Find<DataGridView>(holding, "dgTraderGather");
                DataGridView trades = Find<DataGridView>(trader, "dgTrade");
                // Filtered to 600001 the holding grid has one row and no totals row; one trade
                // likewise gets none.
                holding.FillHolding(manager.dataProcess.QueryHoldingInfo(new HoldingQueryRequestVO { UserID = "1001", CommodityID = "600001" }));
                trader.FillTrade(manager.dataProcess.QueryTradeInfo(new TradeQueryRequestVO { UserID = "1001" }));
                Assert.Equal(1, holdings.Rows.Count);
                Assert.Equal(1, trades.Rows.Count);

                DataTable all = manager.dataProcess.QueryHoldingInfo(new HoldingQueryRequestVO { UserID = "1001", CommodityID = "" }).Tables["Holding"];
                holding.FillHolding(all.DataSet);
                // Two commodities plus a totals row counting two entries.
                Assert.Equal(3, holdings.Rows.Count);
                Assert.Equal("共2条", Cell(holdings, 2, "CommodityName"));
                foreach (string column in new[] { "GoodsQty", "Margin", "MarketValue", "NewPriceLP" })
                {
                    // Expected totals sum the query's rows, skipping any row whose CommodityID is
                    // the totals label.
                    double sum = all.Rows.Cast<DataRow>().Where(r => r["CommodityID"].ToString() != "合计").Sum(r => Convert.ToDouble(r[column]));
                    Assert.Equal(sum, Convert.ToDouble(holdings[column, 2].Value), 2);
                }
            }
        }

        [Fact]
        public void DataForClosedPagesDoesNotHoldTheQueryThread()
        {
            FundInfo funds = new FundInfo();
            Trader trader = new Trader();
            TraderSum sum = new TraderSum();
            HoldingSum holding = new HoldingSum();
            InvestorsInfor investor = new InvestorsInfor();
            foreach (Control page in new Control[] { funds, trader, sum, holding, investor })
            {
                // Pages are disposed before any data arrives, so none has a live handle.
                page.Dispose();
            }
            // 页面关闭后才到达的查询结果：填充方法返回，不再等待已释放页面的句柄
            Thread[] workers = new Action[]
            {
                () => funds.FillFundsInfo(new FirmInfoResponseVO()),
                () => trader.FillTradeInfo(new DataSet()),
                () => sum.FillTradeSumInfo(new DataSet()),
                () => holding.FillHoldingInfo(new DataSet()),
                () => investor.FillInvestorInfo(new InvestorInfoResponseVO()),
            }.Select(fill => new Thread(() => fill()) { IsBackground = true }).ToArray();
            // Each fill runs on its own background thread and must finish within 5 s, so a fill
            // that waits for a disposed page's handle fails the test.
            Array.ForEach(workers, w => w.Start());
            Assert.All(workers, w => Assert.True(w.Join(5000)));
        }

        [Fact]
        public void RevokeResultNamesTheOrdersThatSucceededAndFailed()
        {
            long resting = Order("600001", 1, 379.00, 10);
            long filled = Order("600004", 1, 86.50, 50);
            RevokeOrder revokeOrder = new RevokeOrder();
            string result = null;
            int refreshed = 0;
            // Callbacks record the result text and count refreshes; revoke waits for both, then
            // clears them for the next call.
            revokeOrder.showResultCallBack = text => result = text;
            revokeOrder.drawOrderRefresh = () => refreshed++;
            Func<long[], string> revoke = orderNos =>
            {
                result = null;
                // Withdrawal requests are passed as an ArrayList.
                revokeOrder.WithDrawOrderLoad(new ArrayList(orderNos.Select(Withdrawal).ToArray()));
                WaitFor(() => result != null && refreshed > 0);
                refreshed = 0;
                return result;
            };
            Global.Revoked = false;
            Assert.Equal("--" + filled + "撤单失败", revoke(new[] { filled }));
            // A batch of only failures leaves Global.Revoked false; one success sets it true.
            Assert.False(Global.Revoked);
            // Results are joined in request order: success for resting, then failure for filled.
            Assert.Equal("--" + resting + "撤单成功--" + filled + "撤单失败", revoke(new[] { resting, filled }));
            Assert.True(Global.Revoked);
        }
    }
}
