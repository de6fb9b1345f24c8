using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeLibrary;
using Xunit;

// 界面与全局状态（Global、IniData）为进程共享，测试逐个运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// 交易客户端的测试会话：如同 Program 启动并登录，每次使用新的交易服务器替身
    /// </summary>
    public static class ClientSession
    {
        public static TradeLibraryStub LogOn(string userID = "1001", string password = "111111")
        {
            // MainForm 从当前目录读取 ZENVOVEL.xml，与从输出目录启动程序相同
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // 窗体释放后仍在等待其句柄的工作线程一直占着线程池；Mono 增加线程很慢，预留足够的线程
            ThreadPool.SetMinThreads(64, 64);
            Global.Initialization();
            TradeLibraryStub server = new TradeLibraryStub();
            Global.TradeLibrary = server;
            LogonResponseVO response = server.Logon(new LogonRequestVO { UserID = userID, Password = password });
            Assert.Equal(0, response.RetCode);
            Global.UserID = userID;
            Global.Password = password;
            return server;
        }

        // 处理界面消息，直到工作线程 Invoke 的填充完成
        public static void WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done());
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static string Cell(DataGridView grid, int row, string column)
        {
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }
    }
}
