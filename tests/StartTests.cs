using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.MyControl;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeLibrary;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        private static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        // 填写用户代码和密码，按下“登录”（Login 自己的处理方法）
        private static void LogOn(Login login, string userID, string password)
        {
            Find(login, "txtUserID").Text = userID;
            Find(login, "txtPassword").Text = password;
            typeof(Login).GetMethod("btnLogon_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(login, new object[] { login, EventArgs.Empty });
        }

        [Fact]
        public void LoginRefusesWrongPasswordThenOpensMainFormWithTitleAndFunds()
        {
            // 如同 Program：初始化、交易服务器替身、登录窗口
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            Global.Initialization();
            TradeLibraryStub server = new TradeLibraryStub();
            Global.TradeLibrary = server;
            string refused = new TradeLibraryStub().Logon(new LogonRequestVO { UserID = "1001", Password = "000000" }).RetMessage;
            string shown = null;
            bool stayed = false;
            DialogResult result;
            using (Login login = new Login())
            {
                login.Shown += delegate
                {
                    LogOn(login, "1001", "000000");
                    shown = Find(login, "labelMessage").Text;
                    stayed = login.Visible && login.DialogResult != DialogResult.OK;
                    LogOn(login, "1001", "111111");
                    // 登录未关闭窗口时结束对话框，测试不会停住
                    if (login.DialogResult != DialogResult.OK) login.DialogResult = DialogResult.Abort;
                };
                result = login.ShowDialog();
            }
            Assert.Equal(refused, shown);
            Assert.True(stayed);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("1001", Global.UserID);

            using (MainForm main = new MainForm())
            {
                main.FloatFormEvent += delegate { };
                main.LockFormEvent += delegate { main.WindowState = FormWindowState.Minimized; };
                main.Show();
                Assert.Equal("发售交易客户端", main.Text);
                // 资金由线程池查询后 Invoke 到界面线程填入下单面板
                string funds = string.Format("{0:F}", server.GetFirmInfo("1001").UsableFund);
                Control usable = Find(main, "lbEnableUseFunds");
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!usable.Text.StartsWith(funds) && DateTime.Now < end)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                Assert.StartsWith(funds, usable.Text);
            }
        }
    }
}
