/*
 * Drives the trading client's main form as a user would: menu clicks, unlock attempts, modal
 * dialogs answered by WhenShown timers, key presses, and polls against TradeLibraryStub. Each test
 * gets a new logon, a new form and an empty timer list from the constructor. Dispose stops those
 * timers, disposes the form, and puts the ISSUE_Trade.ini text and the in-memory settings back, so
 * one test's settings do not reach the next. The constructor waits until the status bar reports a
 * connection, so every test starts from a connected form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeLibrary;
using Xunit;
using static Tests.ClientSession;

namespace Tests
{
    /// <summary>
    /// 主窗体自身的功能：锁定、设置、广播、成交回报、断线重登录和热键，经主窗体的菜单、定时器和按键处理
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// 可以按热键的主窗体（ProcessCmdKey 为受保护的方法）
        /// </summary>
        private class KeyForm : MainForm
        {
            /// <summary>
            /// Calls the protected ProcessCmdKey with an empty Message and the given key, as if
            /// that key were pressed on the form.
            /// </summary>
            public void Press(Keys key)
            {
                Message msg = new Message();
                ProcessCmdKey(ref msg, key);
            }
        }

        /// <summary>
        /// The TradeLibraryStub installed by this test's logon; tests use it to place orders
        /// directly, apart from the form.
        /// </summary>
        private readonly TradeLibraryStub server;
        private readonly KeyForm form;
        /// <summary>
        /// The settings file text read before the form starts, written back in Dispose.
        /// </summary>
        private readonly string iniText;
        /// <summary>
        /// Timers from WhenShown, disposed before the form so no tick acts on a disposed form.
        /// </summary>
        private readonly List<IDisposable> timers = new List<IDisposable>();

        public MainFormTests()
        {
            server = ClientSession.LogOn("1001", "111111");
            iniText = File.ReadAllText(Global.ConfigPath + "ISSUE_Trade.ini");
            form = new KeyForm();
            // A no-op handler gives FloatFormEvent a subscriber before the form is shown.
            form.FloatFormEvent += delegate { };
            form.Show();
            WaitFor(() => Item("status").Text.StartsWith("连接 "));
        }

        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            form.Dispose();
            // 恢复设置文件和内存中的设置
            File.WriteAllText(Global.ConfigPath + "ISSUE_Trade.ini", iniText);
            // The three settings the tests change in memory are copied back from a new IniData
            // created after the file text is restored.
            IniData saved = new IniData();
            IniData.GetInstance().SelFormAutoRrefren = saved.SelFormAutoRrefren;
            IniData.GetInstance().SuccessShowDialog = saved.SuccessShowDialog;
            IniData.GetInstance().BSFormSet = saved.BSFormSet;
        }

        private ToolStripItem Item(string name)
        {
            // Items[name] yields null when the status strip has no such item, so the lookup falls
            // back to the menu strip.
            return Find<StatusStrip>(form, "statusStrip").Items[name] ?? Find<MenuStrip>(form, "menuStrip").Items[name];
        }

        private void Unlock(string password)
        {
            Find<TextBox>(form, "txtPassword").Text = password;
            Find<Button>(form, "btnUnlock").PerformClick();
        }

        [Fact]
        public void LockUnlocksWithTheLogonPasswordAndLocksAgainWhenIdle()
        {
            Control panelMain = Find<Control>(form, "panelMain");
            Item("TsmLock").PerformClick();
            Assert.False(panelMain.Visible);

            Unlock("000000");
            // After one wrong password the form reports two attempts left out of three.
            Assert.Equal("密码错误，还可以输入2次！", Find<Label>(form, "labInfo").Text);
            Assert.False(panelMain.Visible);
            Unlock("111111");
            Assert.True(panelMain.Visible);

            // 无操作超过 LockTime（30）分钟后自动锁定：按总分钟数，整一小时也算
            Global.IdleStartTime = DateTime.Now.AddHours(-1);
            // Waits for the form's own timer to notice the idle time and hide the panel again.
            WaitFor(() => !panelMain.Visible);
        }

        [Fact]
        public void WrongPasswordsUpToTheLimitTellWhyAndExit()
        {
            string told = null;
            bool exitCalled = false;
            form.FormClosing += delegate (object sender, FormClosingEventArgs e)
            {
                // Application.Exit 先关闭各窗体：取消，不让测试进程退出
                exitCalled |= e.CloseReason == CloseReason.ApplicationExitCall;
                // Once an exit is seen, this close and every later close is cancelled, keeping the
                // form alive for Dispose.
                e.Cancel = exitCalled;
            };
            Item("TsmLock").PerformClick();
            Unlock("1");
            Unlock("2");
            // Two wrong attempts must not trigger the exit yet.
            Assert.False(exitCalled);
            // The handler is registered only before the third attempt, the one that shows the
            // message box. It records the text and closes the box so that Unlock returns.
            timers.Add(WhenShown("MessageForm", shown =>
            {
                told = Find<Label>(shown, "labelMessage").Text;
                shown.Close();
            }));
            Unlock("3");
            // Both the message and the exit happen within the third Unlock call.
            Assert.Equal("密码连续输入错误3次，系统将退出！", told);
            Assert.True(exitCalled);
        }

        [Fact]
        public void SettingsAreSavedAndTakeEffect()
        {
            // Both flags and BSFormSet start cleared, so each change below is visible.
            Global.WithHQChange = Global.TwoAsync = false;
            IniData.GetInstance().BSFormSet = 0;
            IniFile ini = new IniFile(Global.ConfigPath + "ISSUE_Trade.ini");
            bool cancelled = false;
            timers.Add(WhenShown("OrderSet", shown =>
            {
                // 第一次勾选后取消：设置文件不变
                Find<CheckBox>(shown, "chkClear").Checked = true;
                if (!cancelled)
                {
                    cancelled = true;
                    Find<Button>(shown, "btnCancel").PerformClick();
                    return;
                }
                // Reached only on the second opening; chkClear was checked again above, because
                // the handler sets it on every tick.
                Find<CheckBox>(shown, "chkHQ").Checked = true;
                Find<CheckBox>(shown, "chkTwoWay").Checked = true;
                Find<Button>(shown, "btnOk").PerformClick();
            }));
            Item("TsmSet").PerformClick();
            // The cancelled dialog left BSFormSet at "0" in the file.
            Assert.Equal("0", ini.IniReadValue("Set", "BSFormSet"));
            Item("TsmSet").PerformClick();

            Assert.True(Global.WithHQChange);
            Assert.True(Global.TwoAsync);
            // After OK, the global flags, the IniData value and the file all hold the new
            // settings; the file stores the flags as "True".
            Assert.Equal(1, IniData.GetInstance().BSFormSet);
            Assert.Equal("True", ini.IniReadValue("Set", "WithHQChange"));
            Assert.Equal("1", ini.IniReadValue("Set", "BSFormSet"));
            Assert.Equal("True", ini.IniReadValue("Set", "TwoAsync"));
        }

        [Fact]
        public void BroadcastsAreKeptAndShown()
        {
            // 查询时间时收到的广播由菜单“广播”显示，最新的在前
            Item("TsmMsg").PerformClick();
            // Single fails unless exactly one open form is named Broadcast.
            Form shown = Application.OpenForms.Cast<Form>().Single(f => f.Name == "Broadcast");
            ListView list = Find<ListView>(shown, "listBroadcast");
            WaitFor(() => list.Items.Count == 2);
            // The second subitem of each row holds the title.
            Assert.Equal(new[] { "出金提醒", "开市通知" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            Assert.Equal("出金申请请于当日 15:00 前提交，次日到账。", Find<TextBox>(shown, "txtContent").Text);
            shown.Close();
        }

        [Fact]
        public void FillIsReportedOnTheNextPoll()
        {
            IniData ini = IniData.GetInstance();
            // With SuccessShowDialog off, the fill is expected in the info item's text, with no
            // dialog to answer.
            ini.SuccessShowDialog = false;
            ini.SelFormAutoRrefren = 1;
            ToolStripItem info = Item("info");
            DataGridView holding = Find<DataGridView>(form, "dgTraderGather");
            // 用户 1001 买入，与 2001 挂出的 600004 卖单 86.50 × 50 成交
            ResponseVO response = server.Order(new OrderRequestVO { UserID = "1001", CommodityID = "600004", BuySell = 1, Price = 86.50, Quantity = 50, OperType = 1 });
            WaitFor(() => info.Text.Contains("号委托"));
            // The text names the order number the stub returned, the commodity and the filled
            // quantity of 50.
            Assert.Equal("信息提示：" + response.OrderNo + "号委托(600004)成交50 ", info.Text);
            // The holding grid gains a row whose first cell is the commodity code.
            WaitFor(() => holding.Rows.Cast<DataGridViewRow>().Any(r => "600004".Equals(r.Cells[0].Value)));
        }

        [Fact]
        public void DisconnectOffersRelogonThatLogsOnAgain()
        {
            // 会话 0.1 分钟后结束的替身
            string data = Path.Combine(Path.GetTempPath(), "MainFormTests.TradeData.xml");
            // 0.1 minutes is 6 seconds, well inside WaitFor's 20-second limit, so the session ends
            // while the test is waiting.
            File.WriteAllText(data, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TradeData.xml")).Replace("SessionMinutes=\"1440\"", "SessionMinutes=\"0.1\""));
            TradeLibraryStub ending = new TradeLibraryStub(data);
            // This stub is logged on directly and swapped into Global.TradeLibrary, replacing the
            // one set up by the constructor.
            ending.Logon(new LogonRequestVO { UserID = "1001", Password = "111111" });
            Global.TradeLibrary = ending;
            IniData.GetInstance().SelFormAutoRrefren = 1;

            string shownStatus = null, buttons = null;
            // When the disconnect message box appears, the handler records the status text and
            // both button captions, then presses the first button to log on again.
            timers.Add(WhenShown("MessageBoxEx", shown =>
            {
                shownStatus = Item("status").Text;
                buttons = Find<Button>(shown, "button0").Text + " " + Find<Button>(shown, "button1").Text;
                Find<Button>(shown, "button0").PerformClick();
            }));
            WaitFor(() => Item("info").Text == "信息提示：重新登录成功！");
            // The status read while the box was showing reports the disconnect.
            Assert.StartsWith("断开", shownStatus);
            Assert.Equal("重新登录(&O) 取消(&C)", buttons);
            // After the relogon the status returns to connected.
            WaitFor(() => Item("status").Text.StartsWith("连接"));
        }

        [Fact]
        public void FunctionKeysPickPagesByNodeKey()
        {
            TreeView tree = Find<TreeView>(form, "treeView");
            OperationManager manager = OperationManager.GetInstance();
            // F1 to F4 select Buy, Sell, Revoke and DayTrust. Pressing them out of order shows
            // that each key picks its own node by name rather than stepping through the tree.
            form.Press(Keys.F2);
            Assert.Equal("Sell", tree.SelectedNode.Name);
            form.Press(Keys.F3);
            Assert.Equal("Revoke", tree.SelectedNode.Name);
            form.Press(Keys.F1);
            Assert.Equal("Buy", tree.SelectedNode.Name);
            form.Press(Keys.F4);
            Assert.Equal("DayTrust", tree.SelectedNode.Name);
            // Selecting the node also switches OperationManager's current page.
            Assert.Equal(TreeOperator.DayOrder, manager.CurrentPage);
            // 双向委托节点已在装载时移除：F6 不改变页面
            form.Press(Keys.F6);
            Assert.Equal("DayTrust", tree.SelectedNode.Name);
            Assert.Equal(TreeOperator.DayOrder, manager.CurrentPage);
        }
    }
}
