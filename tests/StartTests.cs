/*
 * Runs the login dialog and main window against a TradeLibraryStub. A wrong password must show the
 * stub's refusal text and leave the dialog open. The right password must close the dialog with OK
 * and set Global.UserID. The main window must then show its title and fill the usable-funds label
 * from the same stub.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.MyControl;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeLibrary;
using Xunit;
using static Tests.ClientSession;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void LoginRefusesWrongPasswordThenOpensMainFormWithTitleAndFunds()
        {
            // 如同 Program：初始化、交易服务器替身、登录窗口
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Global.Initialization();
            TradeLibraryStub server = new TradeLibraryStub();
            Global.TradeLibrary = server;
            // The expected refusal text comes from a separate stub, so the shared server sees only
            // the dialog's own logon calls.
            string refused = new TradeLibraryStub().Logon(new LogonRequestVO { UserID = "1001", Password = "000000" }).RetMessage;
            string shown = null;
            bool stayed = false;
            DialogResult result;
            using (Login login = new Login())
            {
                // 填写用户代码和密码，按下“登录”
                Action<string> logOn = password =>
                {
                    Find<Control>(login, "txtUserID").Text = "1001";
                    Find<Control>(login, "txtPassword").Text = password;
                    Call(login, "btnLogon_Click", login, EventArgs.Empty);
                };
                // Both attempts run from Shown, after ShowDialog's modal loop has started; stayed
                // is read between them, before the correct password can close the form.
                login.Shown += delegate
                {
                    logOn("000000");
                    shown = Find<Control>(login, "labelMessage").Text;
                    stayed = login.Visible && login.DialogResult != DialogResult.OK;
                    logOn("111111");
                    // 登录未关闭窗口时结束对话框，测试不会停住
                    if (login.DialogResult != DialogResult.OK) login.DialogResult = DialogResult.Abort;
                };
                // Returns OK only if the second logon set it; otherwise the Abort set in the
                // handler ends the loop.
                result = login.ShowDialog();
            }
            Assert.Equal(refused, shown);
            Assert.True(stayed);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("1001", Global.UserID);

            using (MainForm main = new MainForm())
            {
                main.FloatFormEvent += delegate { };
                // Locking only minimizes the window.
                main.LockFormEvent += delegate { main.WindowState = FormWindowState.Minimized; };
                main.Show();
                Assert.Equal("发售交易客户端", main.Text);
                // 资金由线程池查询后 Invoke 到界面线程填入下单面板
                string funds = string.Format("{0:F}", server.GetFirmInfo("1001").UsableFund);
                Control usable = Find<Control>(main, "lbEnableUseFunds");
                WaitFor(() => usable.Text.StartsWith(funds));
            }
        }
    }
}
