/*
 * Drives the order panel of a shown MainForm against a TradeLibraryStub server logged on as user
 * 1001, and reads results from named controls, the status strip, the server's order and trade
 * queries and the ini file. The constructor resets the OperationManager, builds and shows the
 * form, then waits until the first ask shows 380.50 so every test starts from the same quote.
 * Dialog handlers from WhenShown and any WinForms timers go into timers, which Dispose clears
 * first, before the form is disposed and the ini text and shared IniData price defaults are put
 * back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.MyControl;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeLibrary;
using Xunit;
using static Tests.ClientSession;

namespace Tests
{
    /// <summary>
    /// 下单面板（OrderInfo）的各项功能：经主窗体中的下单面板、OrderOperate 和交易服务器替身
    /// </summary>
    public class OrderEntryTests : IDisposable
    {
        /// <summary>
        /// Stub returned by LogOn; tests place other users' orders on it directly and query user
        /// 1001's orders and trades from it.
        /// </summary>
        private readonly TradeLibraryStub server;
        private readonly MainForm form;
        private readonly OrderInfo order;
        /// <summary>
        /// Text of ISSUE_Trade.ini read at construction; Dispose writes it back so settings a test
        /// saves, such as the price lock, do not carry into later tests.
        /// </summary>
        private readonly string iniText;
        /// <summary>
        /// Everything returned by WhenShown plus any WinForms timers a test starts; they are
        /// disposed before the form so no handler runs against a disposed window.
        /// </summary>
        private readonly List<IDisposable> timers = new List<IDisposable>();

        public OrderEntryTests()
        {
            server = LogOn("1001", "111111");
            iniText = File.ReadAllText(Global.ConfigPath + "ISSUE_Trade.ini");
            // 新的操作管理类：回调登记到本测试的下单面板
            OperationManager.GetInstance().DisposeOperationManager();
            form = new MainForm();
            form.FloatFormEvent += delegate { };
            form.Show();
            order = Find<OrderInfo>(form, "OrderInfo");
            // The first ask reaching 380.50 shows the panel has received a quote; tests below read
            // the rest of that book.
            WaitFor(() => Text("labOnePriceS") == "380.50");
        }

        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            form.Dispose();
            File.WriteAllText(Global.ConfigPath + "ISSUE_Trade.ini", iniText);
            // A new IniData is made after the file is written back, and only its two default price
            // fields are copied to the shared instance, undoing tests that set DefaultBuyPrice or
            // DefaultSellPrice.
            IniData saved = new IniData();
            IniData.GetInstance().DefaultBuyPrice = saved.DefaultBuyPrice;
            IniData.GetInstance().DefaultSellPrice = saved.DefaultSellPrice;
        }

        private string Text(string name)
        {
            // Looks only inside the order panel; the status strip and tree are searched on the
            // form through Info and SelectNode.
            return Find<Control>(order, name).Text;
        }

        private NumericUpDown Nud(string name)
        {
            return Find<NumericUpDown>(order, name);
        }

        private string Info()
        {
            // Status messages go to the item named info; tests compare its whole text, prefix
            // included.
            return Find<StatusStrip>(form, "statusStrip").Items["info"].Text;
        }

        private void SelectNode(string name)
        {
            TreeView tree = Find<TreeView>(form, "treeView");
            // Nodes are found by key, so Buy and Sell must be node names at the tree's top level.
            tree.SelectedNode = tree.Nodes[name];
        }

        // 如同用户选中框内的数字后键入新值，焦点不离开
        private void Type(string name, decimal value)
        {
            // Writing the inner TextBox instead of Value is what a keystroke does; Single fails
            // unless the NumericUpDown has exactly one TextBox child.
            Nud(name).Controls.OfType<TextBox>().Single().Text = value.ToString();
        }

        // 键入价格和数量后就按下按钮
        private void Buy(decimal price, decimal quantity)
        {
            Type("NudPriceB", price);
            Type("NudNumB", quantity);
            // BtnB is the one order button; its caption and side follow whichever of the Buy or
            // Sell pages is selected.
            Find<Button>(order, "BtnB").PerformClick();
        }

        private List<M_OrderInfo> Orders()
        {
            // User 1001's orders as the server holds them; tests that expect nothing sent assert
            // this list is empty.
            return server.OrderQuery(new OrderQueryRequestVO { UserID = "1001" }).OrderInfoList;
        }

        [Fact]
        public void BuyAndSellPagesChangeTextsAndColours()
        {
            // Selecting the Sell node relabels the shared panel with sell texts in blue; selecting
            // Buy again restores the buy texts in red.
            SelectNode("Sell");
            Assert.Equal("卖出商品", Text("labComOrderB"));
            Assert.Equal(Color.Blue, Find<Label>(order, "labComOrderB").ForeColor);
            Assert.Equal("卖出", Text("BtnB"));
            // 按钮在数量框之下，行情表在面板宽度之内
            Assert.True(Find<Control>(order, "BtnB").Top >= Find<Control>(order, "NudNumB").Bottom);
            Assert.True(Find<Control>(order, "TlpOrderData").Right <= order.Width);
            SelectNode("Buy");
            Assert.Equal("买入商品", Text("labComOrderB"));
            Assert.Equal(Color.Red, Find<Label>(order, "labComOrderB").ForeColor);
            Assert.Equal("买入", Text("BtnB"));
        }

        [Fact]
        public void TypedNameSuggestsCommoditiesAndReturnFillsCodeNameAndPriceRange()
        {
            ComboBox name = Find<ComboBox>(order, "cobComNameB");
            name.Focus();
            name.SelectedText = "紫";
            // The suggestion list is a private field, read by reflection; it is visible once a
            // matching character is typed.
            ListBox list = (ListBox)typeof(OrderInfo).GetField("lbmain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(order);
            Assert.True(list.Visible);
            // Return in the name box takes the suggestion, fills code 600004 and the full name,
            // and writes name and price range to the status strip.
            Call(order, "cobComNameB_KeyDown", name, new KeyEventArgs(Keys.Return));
            Assert.Equal("600004", Text("cobComCodeB"));
            Assert.Equal("紫砂壶", name.Text);
            Assert.Equal("信息提示：商品名称:紫砂壶  价格区间:77.4 – 94.6", Info());
        }

        [Fact]
        public void QuoteFollowsTheServersBookAndAClickedPriceFillsThePriceBox()
        {
            Assert.Equal("35", Text("labOneNumS"));
            Assert.Equal("379.00", Text("labTwoPriceB"));
            Assert.Equal("60", Text("labTwoNumB"));
            Assert.Equal("418", Text("labGrowStop"));
            Assert.Equal("342", Text("labDownStop"));
            // 另一用户挂出的卖单在下一次行情刷新时出现在卖四
            server.Order(new OrderRequestVO { UserID = "1002", CommodityID = "600001", BuySell = 2, Price = 383, Quantity = 7, OperType = 1 });
            WaitFor(() => Text("labFourPriceS") == "383.00" && Text("labFourNumS") == "7");
            // Clicking the second bid label copies its price, 379.00, into the price box.
            Call(order, "labTwoPriceB_Click", Find<Label>(order, "labTwoPriceB"), EventArgs.Empty);
            Assert.Equal(379.00m, Nud("NudPriceB").Value);
        }

        [Fact]
        public void ConfirmedBuyIsSentReportedAndHoldingsRefresh()
        {
            string asked = null;
            // Records the confirmation text and presses OK so the order goes through.
            timers.Add(WhenShown("MessageForm", f =>
            {
                asked = Find<Label>(f, "labelMessage").Text;
                Find<Button>(f, "btnOk").PerformClick();
            }));
            Buy(380.50m, 10);
            // The confirmation prints the price as 380.5, without the trailing zero typed.
            Assert.Contains("买入价格：380.5   买入数量:10", asked);
            WaitFor(() => Info() == "信息提示：成功委托");
            DataGridView holding = Find<DataGridView>(form, "dgTraderGather");
            // The holding summary reaches 110 for 600001: the 10 just bought on top of the 100
            // held before.
            WaitFor(() => holding.Rows.Cast<DataGridViewRow>().Any(r => "600001".Equals(r.Cells[0].Value) && "110" == Convert.ToString(r.Cells[2].Value)));
        }

        /// <summary>
        /// Each row fails a different check: 999999 is unknown, 86.52 is not a multiple of the 0.05
        /// tick, the quantity is 0, and 7 is not a multiple of the lot of 5; the empty order list
        /// shows none reached the server.
        /// </summary>
        [Theory]
        [InlineData("999999", 1, 1, "输入的商品不存在！")]
        [InlineData("600004", 86.52, 5, "价格不符合要求！商品价格最小变动价位为【0.05】")]
        [InlineData("600004", 86.50, 0, "数量不能为０！")]
        [InlineData("600004", 86.50, 7, "数量不符合要求！商品最小变动数量为【5】")]
        public void OrderChecksShowTheirMessageAndSendNothing(string code, double price, int quantity, string message)
        {
            Find<ComboBox>(order, "cobComCodeB").Text = code;
            Buy((decimal)price, quantity);
            Assert.Equal("信息提示：" + message, Info());
            Assert.Empty(Orders());
        }

        [Fact]
        public void OrderForACommodityNotEnabledIsToldItDoesNotExist()
        {
            // 商品在商品列表中，但没有启用（没有商品信息）
            object name = Global.ht_EnableCommodityInfo["600004"];
            // Removing 600004 from the enabled table alone gives the not-exist message though the
            // code is still listed; finally restores the entry for later tests.
            Global.ht_EnableCommodityInfo.Remove("600004");
            try
            {
                Find<ComboBox>(order, "cobComCodeB").Text = "600004";
                Buy(86.50m, 5);
                Assert.Equal("信息提示：输入的商品不存在！", Info());
                Assert.Empty(Orders());
            }
            finally
            {
                Global.ht_EnableCommodityInfo["600004"] = name;
            }
        }

        [Fact]
        public void CodeSetBeforeThePanelHasAWindowShowsTheCommodity()
        {
            // 面板还没有窗口句柄时代码框就改变，界面线程不能等待句柄
            string shown = null;
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                using (OrderInfo panel = new OrderInfo())
                {
                    // The callback gets the bare message; on the main form the status strip shows
                    // it after a prefix.
                    panel.setStatusStrip = (text, color, display) => shown = text;
                    Find<ComboBox>(panel, "cobComCodeB").Text = "600004";
                }
            });
            // A background thread cannot keep the test process alive if the panel blocks, and
            // Join(5000) turns a hang into a failure.
            thread.IsBackground = true;
            // WinForms controls need an STA thread.
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(5000));
            Assert.Equal("商品名称:紫砂壶  价格区间:77.4 – 94.6", shown);
        }

        [Fact]
        public void QuantityAboveTheLimitIsToldInADialogAndNotSent()
        {
            string told = null;
            timers.Add(WhenShown("MessageForm", f =>
            {
                told = Find<Label>(f, "labelMessage").Text;
                // Closes without OK, so nothing depends on confirming.
                f.Close();
            }));
            // One above BillCountUp, the single-order limit, is refused in a dialog and nothing is
            // sent.
            Buy(380.50m, IniData.GetInstance().BillCountUp + 1);
            Assert.Equal("委托数量超过单笔委托上限！", told);
            Assert.Empty(Orders());
        }

        [Fact]
        public void PrePayOrderAtTheMaximumIsNotSavedHoweverItsMessageCloses()
        {
            // 上限的提示未经确认就关掉；其后的预埋确认（若出现）按确定
            timers.Add(WhenShown("MessageForm", f =>
            {
                // Only the limit message is closed unconfirmed; any other dialog gets OK so the
                // test cannot stall on it.
                if (Find<Label>(f, "labelMessage").Text == "超过最大预埋委托数量")
                    f.Close();
                else
                    Find<Button>(f, "btnOk").PerformClick();
            }));
            int max = Global.PreOrderMaxCount;
            // A maximum of 0 puts even the first pre-pay order over the limit; finally restores it
            // for other tests.
            Global.PreOrderMaxCount = 0;
            try
            {
                order.ChangeToPrePay();
                Buy(380.50m, 10);
            }
            finally
            {
                Global.PreOrderMaxCount = max;
            }
            // Pre-pay orders are kept in a per-user XML file built from ConfigPath, UserID and
            // PreDelegateXml; zero rows in its first table shows nothing was saved.
            XmlDataSet saved = new XmlDataSet(Global.ConfigPath + Global.UserID + Global.PreDelegateXml);
            Assert.Equal(0, saved.GetDataSetByXml().Tables[0].Rows.Count);
        }

        [Fact]
        public void ClickOnTheOpponentListsSelectHeaderKeepsTheTicks()
        {
            // Opponent dialog for the 35 at 380.50 on the first ask; its grid lists the two
            // resting orders behind it.
            using (OrderTitleMessage dialog = new OrderTitleMessage(new OrderOpponentInfo { commodityID = "600001", marketID = Global.MarketID, price = 380.50, count = 35, buySell = 1 }))
            {
                dialog.Show();
                DataGridView grid = Find<DataGridView>(dialog, "dgvShowTradeInfo");
                WaitFor(() => grid.Rows.Count == 2);
                Func<object[]> ticks = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray();
                object[] before = ticks();
                // Row -1 is the header; a click there must leave the tick cells in column 0 as
                // they were.
                Call(dialog, "dgvShowTradeInfo_CellContentClick", grid, new DataGridViewCellEventArgs(0, -1));
                Assert.Equal(before, ticks());
            }
        }

        [Fact]
        public void QuantityBoxShowsTheLargestQuantityAndTheButtonsSetAllOrAPart()
        {
            // 可用资金 961500，每件保证金 380.5（100%）加手续费 1.1415（0.3%）
            Nud("NudPriceB").Value = 380.50m;
            // Entering the quantity box works out the largest quantity: 961500 / (380.5 + 1.1415)
            // = 961500 / 381.6415 ≈ 2519.4, shown as 2519.
            Call(order, "NudNumB_Enter", null, null);
            WaitFor(() => Text("labMaxNum") == "参考可买量：2519");
            // The one-third button gives 2519 / 3 ≈ 839.7, cut down to 839.
            Call(order, "radBuy1_3_Click", null, null);
            Assert.Equal("839", Nud("NudNumB").Text);
            // The lock button fills the whole 2519.
            Find<Button>(order, "BtnLockNumB").PerformClick();
            Assert.Equal("2519", Nud("NudNumB").Text);
        }

        [Theory]
        [InlineData("600003", 121.0, 1, 32049)]   // 每件固定保证金 30，每笔固定手续费 5：(961500 - 5) / 30
        [InlineData("600004", 86.50, 1, 11060)]   // 保证金 -1 为全额：961500 / (86.5 + 0.4325)
        [InlineData("600003", 121.0, 2, 50)]      // 卖出以可卖持仓为限
        public void LargestQuantityFollowsFundsMarginAndFeeOrTheHolding(string code, double price, short side, int largest)
        {
            // Called straight on the manager's order operator without the panel; the result is
            // truncated, so (961500 - 5) / 30 ≈ 32049.8 gives 32049.
            CommodityInfo info = (CommodityInfo)Global.ht_CommodityInfo[code];
            Assert.Equal(largest, OperationManager.GetInstance().orderOperator.CalculateLargestTradeNum(info, price, side, side, 0, Global.MarketID, "100100"));
        }

        [Fact]
        public void PriceLockIsSavedFollowsTheQuoteAndEndsWhenThePriceIsEdited()
        {
            IniFile ini = new IniFile(Global.ConfigPath + "ISSUE_Trade.ini");
            // The menu item locks the buy price to the first ask: the box takes 380.50 and
            // DefaultBuyPrice is saved as 1.
            Call(order, "toolStripMenuItem2_Click", null, EventArgs.Empty);
            Assert.Equal(380.50m, Nud("NudPriceB").Value);
            Assert.Equal("1", ini.IniReadValue("Set", "DefaultBuyPrice"));
            // A new sell at 380 from user 1002 becomes the first ask, and the locked box follows
            // it to 380.00.
            server.Order(new OrderRequestVO { UserID = "1002", CommodityID = "600001", BuySell = 2, Price = 380, Quantity = 5, OperType = 1 });
            WaitFor(() => Nud("NudPriceB").Value == 380.00m);
            // Setting a price by hand ends the lock and saves DefaultBuyPrice as 0.
            Nud("NudPriceB").Value = 381;
            Assert.Equal("0", ini.IniReadValue("Set", "DefaultBuyPrice"));

            // 保存的卖出锁定（买二价）在打开卖出页后随行情填入
            IniData.GetInstance().DefaultSellPrice = 2;
            Global.OrderSell = false;
            SelectNode("Sell");
            WaitFor(() => Nud("NudPriceB").Value == 379.00m);
        }

        [Fact]
        public void FirstAskQuantityOpensRestingOrdersAndARowIsTaken()
        {
            string[] rows = null;
            string largest = null;
            // rows == null makes the handler record the grid and pick the first row only once,
            // however often the dialog is seen.
            timers.Add(WhenShown("AppointTrade", f =>
            {
                DataGridView grid = Find<DataGridView>(f, "dgInitiativeTrade");
                if (rows == null && grid.Rows.Count > 0)
                {
                    // Each row as firm×quantity, such as 2001×20; the two rows add up to the 35 on
                    // the first ask.
                    rows = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FirmID"].Value + "×" + r.Cells["OrderQuantity"].Value).ToArray();
                    Call(f, "dgInitiativeTrade_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, 0));
                    f.Close();
                }
            }));
            timers.Add(WhenShown("InputWindow", f =>
            {
                // Waits until the input window's largest quantity is filled in, then records it
                // once and confirms.
                if (largest == null && Find<Label>(f, "lbMaxNumber").Text != "0")
                {
                    largest = Find<Label>(f, "lbMaxNumber").Text;
                    Find<Button>(f, "ConfirmBtn").PerformClick();
                }
            }));
            // Presses OK on any message, such as the order confirmation.
            timers.Add(WhenShown("MessageForm", f => Find<Button>(f, "btnOk").PerformClick()));
            Call(order, "labOneNumS_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "2001×20", "2002×15" }, rows);
            // The same 2519 as the funds calculation at 380.50.
            Assert.Equal("2519", largest);
            // The server records a trade of 20 at 380.5, the quantity of the first row taken.
            WaitFor(() => server.TradeQuery(new TradeQueryRequestVO { UserID = "1001" }).TradeInfoList.Any(t => t.Quantity == 20 && t.Price == 380.5));
        }

        [Fact]
        public void OrderQueryJumpsToTheTypedPageAndIgnoresAnEmptyBox()
        {
            // 2001 再挂 7 笔卖单：600001 共 11 笔卖单，两页
            for (int i = 0; i < 7; i++)
            {
                // Seven sells at 383 to 389 make 11 on 600001; with RecordCount 10 that is two
                // pages.
                server.Order(new OrderRequestVO { UserID = "2001", CommodityID = "600001", BuySell = 2, Price = 383 + i, Quantity = 1, OperType = 1 });
            }
            AppointTradeInfo info = new AppointTradeInfo { UserID = "1001", CustomerID = "100100", CommodityID = "600001", buySell = 2, StartNum = 1, RecordCount = 10 };
            using (AppointTrade dialog = new AppointTrade(info, false, ""))
            {
                dialog.Show();
                DataGridView grid = Find<DataGridView>(dialog, "dgInitiativeTrade");
                TextBox page = Find<TextBox>(dialog, "txbCurPage");
                Button jump = Find<Button>(dialog, "btnToJump");
                WaitFor(() => Find<Label>(dialog, "lb_AllPage").Text == "2" && jump.Enabled);
                page.Text = "";
                // An empty page box leaves StartNum at 1, so no jump happens.
                jump.PerformClick();
                Assert.Equal(1, info.StartNum);
                page.Text = "2";
                jump.PerformClick();
                // Page 2 holds the one order left after the first ten.
                WaitFor(() => grid.Rows.Count == 1);
            }
        }

        [Fact]
        public void CustomRatioIsRefusedUnlessItIsANumber()
        {
            string custom = File.ReadAllText(Global.ConfigPath + "ISSUE_Custom.xml");
            int shown = 0;
            // A WinForms timer also ticks inside a message box's modal loop, so a box shown during
            // the click is counted and closed and the click returns.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
            closer.Tick += delegate
            {
                // 提示框（MessageBox）出现一次记一次并关闭
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    shown++;
                    f.Close();
                }
            };
            closer.Start();
            timers.Add(closer);
            using (CustomAdd add = new CustomAdd())
            {
                add.Show();
                Find<TextBox>(add, "txtPositionsName").Text = "三成";
                Find<TextBox>(add, "txtNum").Text = "3";
                // A non-numeric ratio is refused with one message, and the custom XML file must
                // read the same as before.
                Find<TextBox>(add, "txtBig").Text = "十";
                Find<Button>(add, "BtnSure").PerformClick();
                Assert.Equal(1, shown);
            }
            Assert.Equal(custom, File.ReadAllText(Global.ConfigPath + "ISSUE_Custom.xml"));
        }

        [Fact]
        public void RefreshButtonShowsTheServersFunds()
        {
            // 挂出的买单冻结资金
            server.Order(new OrderRequestVO { UserID = "1001", CommodityID = "600002", BuySell = 1, Price = 5500, Quantity = 1, OperType = 1 });
            // Funds are read after the order so the expected values include what it froze.
            FirmInfoResponseVO firm = server.GetFirmInfo("1001");
            Find<Button>(order, "BtnRefresh").PerformClick();
            WaitFor(() => Text("lbEnableUseFunds") == string.Format("{0:F}", firm.UsableFund));
            Assert.Equal(string.Format("{0:F}", firm.DesirableFund), Text("lbEnableFunds"));
            Assert.Equal(string.Format("{0:F}", firm.MarketValue), Text("lbHoldFunds"));
            // Each label is the server value in F format; the total is RealFund plus ImpawnFund.
            Assert.Equal(string.Format("{0:F}", firm.RealFund + firm.ImpawnFund), Text("lbSumFunds"));
        }

        [Fact]
        public void BuySellLabelSwitchesToTheSellPageByKey()
        {
            // 鼠标在标签上单击，按键送到其下的窗口；热键要经程序的消息循环（ProcessCmdKey）
            Label label = Find<Label>(order, "labComOrderB");
            // Pointer saved here and put back after the loop.
            Point pointer = Cursor.Position;
            Cursor.Position = label.PointToScreen(new Point(label.Width / 2, label.Height / 2));
            // A separate message loop lets key messages pass through ProcessCmdKey as in the
            // running program.
            ApplicationContext loop = new ApplicationContext();
            int ticks = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The second tick clicks the label; the loop ends once the caption reads the sell
                // text or after 100 ticks, about 10 s at 100 ms.
                if (++ticks == 2)
                    Call(order, "labComOrderB_Click", label, EventArgs.Empty);
                else if (Text("labComOrderB") == "卖出商品" || ticks > 100)
                    loop.ExitThread();
            };
            timers.Add(timer);
            timer.Start();
            Application.Run(loop);
            // 指针放回原处：留在之后测试的窗口上时，它的鼠标消息会使空闲计时不断重来
            Cursor.Position = pointer;
            Assert.Equal("卖出商品", Text("labComOrderB"));
        }

        [Fact]
        public void ResetClearsPriceAndQuantity()
        {
            Nud("NudPriceB").Value = 380.50m;
            Nud("NudNumB").Value = 10;
            // Reset sets both boxes back to 0.
            Find<Button>(order, "BtnReset").PerformClick();
            Assert.Equal(0, Nud("NudPriceB").Value);
            Assert.Equal(0, Nud("NudNumB").Value);
        }
    }
}
