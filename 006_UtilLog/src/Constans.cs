namespace UtilLog
{
    /// <summary>
    /// 常量声明
    /// </summary>
    public class Constans
    {
        //配置文件名称
        public const string UTILLOG_XMLNAME = "UtilLog.xml";
        //日志文件路径
        public const string UTILLOG_FILEPATH = "Log\\";
        //日志文件名
        public const string UTILLOG_FILENAME = "SysLog.log";
    }
}
