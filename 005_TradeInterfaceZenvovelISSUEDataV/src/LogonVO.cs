namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 登录请求参数
    /// </summary>
    public class LogonRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 登录密码
        /// </summary>
        public string Password = string.Empty;
        /// <summary>
        /// 注册码
        /// </summary>
        public string RegisterWord = string.Empty;
    }

    /// <summary>
    /// 登录响应参数
    /// </summary>
    public class LogonResponseVO : ResponseVO
    {
        /// <summary>
        /// 上次登录时间
        /// </summary>
        public string LastTime = string.Empty;
        /// <summary>
        /// 上次登录IP
        /// </summary>
        public string LastIP = string.Empty;
    }
}
