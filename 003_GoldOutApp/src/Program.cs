/*
 * Starts the gold-out module from the command line. Main checks for a user ID and password, and
 * Logon calls the trade interface. Only when RetCode is 0 does Logon fill Global with the
 * credentials, the library instance, the resources and the TradeConfig section. Main then shows
 * GoldOutForm.
 */
using System;
using System.IO;
using System.Resources;
using System.Windows.Forms;

using GoldOutApp.Lib;
using ToolsLibrary.XmlUtil;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeInterface.Zenvovel.ISSUE.Interface;

namespace GoldOutApp
{
    /// <summary>
    /// 出金模块的启动
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// 程序入口：GoldOutApp.exe 用户编号 密码
        /// </summary>
        /// <param name="args">用户编号和密码</param>
        /// <returns>0 正常退出，1 登录失败，2 参数错误</returns>
        [STAThread]
        public static int Main(string[] args)
        {
            // Arguments after the first two are ignored; with fewer than two, nothing is
            // contacted.
            if (args.Length < 2)
            {
                Console.WriteLine("用法: GoldOutApp.exe 用户编号 密码");
                return 2;
            }
            LogonResponseVO response = Logon(args[0], args[1]);
            // Any non-zero RetCode is a failure: its message goes to the console and Global stays
            // as it was.
            if (response.RetCode != 0)
            {
                Console.WriteLine(response.RetMessage);
                return 1;
            }
            Application.EnableVisualStyles();
            GoldOutForm form = new GoldOutForm();
            // 出金申请面板占上方620高，窗体铺满屏幕后下方的出金流水才有位置显示
            form.StartPosition = FormStartPosition.Manual;
            // WorkingArea leaves out the taskbar, and the Manual start position keeps these bounds
            // from being replaced when the form is shown.
            form.Bounds = Screen.PrimaryScreen.WorkingArea;
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// 通过交易接口登录，成功后填充全局变量
        /// </summary>
        /// <param name="userID">用户编号</param>
        /// <param name="password">密码</param>
        /// <returns>登录结果</returns>
        public static LogonResponseVO Logon(string userID, string password)
        {
            ITradeLibrary tradeLibrary = new TradeLibrary.TradeLibraryStub();
            LogonRequestVO request = new LogonRequestVO();
            request.UserID = userID;
            request.Password = password;
            LogonResponseVO response = tradeLibrary.Logon(request);
            if (response.RetCode == 0)
            {
                Global.UserID = userID;
                Global.Password = password;
                Global.TradeLibrary = tradeLibrary;
                Global.M_ResourceManager = new ResourceManager("GoldOutApp.Resource", typeof(Global).Assembly);
                // The path is built from the application base directory, so the file is found
                // whatever the current directory is.
                Global.HTConfig = new Configuration(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GoldOutConfig.xml")).GetSection("TradeConfig");
            }
            return response;
        }
    }
}
