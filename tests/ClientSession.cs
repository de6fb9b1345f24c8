using System;
using System.IO;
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
            Global.Initialization();
            TradeLibraryStub server = new TradeLibraryStub();
            Global.TradeLibrary = server;
            LogonResponseVO response = server.Logon(new LogonRequestVO { UserID = userID, Password = password });
            Assert.Equal(0, response.RetCode);
            Global.UserID = userID;
            Global.Password = password;
            return server;
        }
    }
}
