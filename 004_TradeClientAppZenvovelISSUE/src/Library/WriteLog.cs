using UtilLog.Enum;
using UtilLog.Log;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 写日志（通过UtilLog，配置见程序目录下 UtilLog.xml 的 IssueTrade 节）
    /// </summary>
    public class WriteLog
    {
        /// <summary>
        /// 日志记录类
        /// </summary>
        private static Logger logger = null;

        /// <summary>
        /// 锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg">日志信息</param>
        public static void WriteMsg(string msg)
        {
            lock (locker)
            {
                if (logger == null)
                {
                    logger = new Logger(ELogIdentify.IssueTrade);
                }
                logger.Error(msg);
            }
        }
    }
}
