// 替代交易服务器客户端库 HttpTrade 的日志类（Lib.WriteLog）：本仓库中没有该库，这里是按调用方写的最小实现，
// 把消息追加到程序目录下的 HttpTrade.log。
using System;
using System.IO;

namespace HttpTrade.Zenvovel.ISSUE.Lib
{
    /// <summary>
    /// 交易客户端库的日志（替代品）
    /// </summary>
    public static class WriteLog
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg">日志内容</param>
        public static void WriteMsg(string msg)
        {
            try
            {
                lock (locker)
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HttpTrade.log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
