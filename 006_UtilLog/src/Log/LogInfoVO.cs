/*
 * Holds one log entry's message text and its caller location, and renders both as a timestamped
 * block; Logger fills it in, and WriteLog writes its ToString output as a line in the file.
 */
using System;

namespace UtilLog.Log
{
    /// <summary>
    /// logInfoVO
    /// </summary>
    public class LogInfoVO
    {
        //日志内容
        private string logContent = string.Empty;
        //错误的位置
        private string errorLocation = string.Empty;

        public LogInfoVO()
        {
        }

        /// <summary>
        /// 构造log信息
        /// </summary>
        /// <param name="_logContent">log内容</param>
        /// <param name="_errorLocation">错误位置</param>
        public LogInfoVO(string _logContent, string _errorLocation)
        {
            this.logContent = _logContent;
            this.errorLocation = _errorLocation;
        }

        /// <summary>
        /// 重写ToString方法
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The timestamp is taken when ToString runs, not when the object is built, and the
            // leading line break separates each entry from the one before it in the file.
            return string.Format("\r\n({0}) {1}\r\n{2}", DateTime.Now.ToString(), logContent, errorLocation);
        }

        /// <summary>
        /// 获取设置错误的位置
        /// </summary>
        public string ErrorLocation
        {
            get { return errorLocation; }
            set { errorLocation = value; }
        }
        /// <summary>
        /// 获取设置日志内容
        /// </summary>
        public string LogContent
        {
            get { return logContent; }
            set { logContent = value; }
        }
    }
}
