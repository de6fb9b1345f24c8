/*
 * Sets up global state and a stub trade library, then shows the login dialog; only an OK result
 * builds the main form, whose lock event minimizes it, and runs the message loop until that form
 * closes.
 */
using System;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.MyControl;
using TradeLibrary;

namespace TradeClientApp.Zenvovel.ISSUE
{
    /// <summary>
    /// 程序入口
    /// </summary>
    static class Program
    {
        /// <summary>
        /// 启动：初始化全局信息，登录成功后打开主窗体；取消登录则程序结束
        /// </summary>
        [STAThread]
        static void Main()
        {
            Global.Initialization();
            Global.TradeLibrary = new TradeLibraryStub();
            // Any result other than OK, including closing the dialog, ends the program here.
            if (new Login().ShowDialog() != DialogResult.OK)
            {
                return;
            }
            MainForm mainForm = new MainForm();
            mainForm.FloatFormEvent += delegate { };
            // 隐藏交易窗口：最小化主窗体
            mainForm.LockFormEvent += delegate { mainForm.WindowState = FormWindowState.Minimized; };
            Application.Run(mainForm);
        }
    }
}
