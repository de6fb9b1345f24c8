namespace UtilLog.Enum
{
    /// <summary>
    /// log文件类型
    /// </summary>
    public enum ELogType
    {
        /// <summary>
        /// 每天一归档
        /// </summary>
        Day,

        /// <summary>
        /// 每周以周一开始的一周为单位归档
        /// </summary>
        Week,

        /// <summary>
        /// 每月一归档
        /// </summary>
        Month,

        /// <summary>
        /// 每年一月一号开始归档
        /// </summary>
        Year
    }

}
