/*
 * Sets up the shared process state that the UI tests drive, and gives them helpers to wait on the
 * message loop, find controls, read grid cells, answer modal windows and call non-public handlers.
 * LogOn must run first in each test: it installs a fresh TradeLibraryStub as Global.TradeLibrary
 * and fills Global's user fields, which the forms then read. WaitFor and WhenShown depend on
 * messages being pumped on the calling thread, so they only make progress while the test thread
 * pumps messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
        /// <summary>
        /// The stub is assigned to Global.TradeLibrary before its Logon is called. Global.UserID
        /// and Global.Password are set only after RetCode 0 is asserted, so a refused logon fails
        /// the test before those user fields change.
        /// </summary>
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
            // The deadline is 20 seconds. Each pass pumps pending messages so worker threads
            // waiting in Invoke can finish, then sleeps 20 ms.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // done is checked once more, so a timeout fails the test here instead of returning
            // silently.
            Assert.True(done());
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. With no match the [0] index throws, and a control of
            // another type makes the cast throw.
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static string Cell(DataGridView grid, int row, string column)
        {
            // Convert.ToString turns a null cell value into an empty string, so empty cells
            // compare as "".
            return Convert.ToString(grid.Rows[row].Cells[column].Value);
        }

        // 模态窗口每次出现时由界面定时器处理；调用方在结束时释放返回的定时器
        public static IDisposable WhenShown(string name, Action<Form> act)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Runs on the UI thread on each 50 ms tick, so it only fires while messages are
                // pumped, for example inside a modal dialog's own loop. It acts on the first
                // visible form with that Name and repeats on every tick while that form stays
                // visible, so act should close or hide it.
                Form shown = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible);
                if (shown != null)
                {
                    act(shown);
                }
            };
            timer.Start();
            // Returned as IDisposable; disposing the timer stops further ticks.
            return timer;
        }

        // 调用窗体或控件自己的（非公开）处理方法，如同用户的操作触发它
        public static void Call(object target, string method, params object[] args)
        {
            // Only non-public instance methods are found. A missing name makes GetMethod return
            // null and the call throw, and an exception inside the method arrives wrapped in
            // TargetInvocationException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }
    }
}
