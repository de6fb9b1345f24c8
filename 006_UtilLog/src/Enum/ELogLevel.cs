namespace UtilLog.Enum
{
    /// <summary>
    /// log级别
    /// </summary>
    public enum ELogLevel
    {
        /// <summary>
        /// 重大错误
        /// </summary>
        Fatal,

        /// <summary>
        /// 错误
        /// </summary>
        Error,

        /// <summary>
        /// 警告
        /// </summary>
        Warn,

        /// <summary>
        /// 信息
        /// </summary>
        Info,

        /// <summary>
        /// 调试
        /// </summary>
        Debug
    }
}
