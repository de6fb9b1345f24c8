// 替代外部库 UtilCommon（EnvironmentUtil）：本仓库中没有该库，这里是按调用方写的最小实现。
using System;
using System.IO;

namespace UtilCommon
{
    /// <summary>
    /// 运行环境工具
    /// </summary>
    public static class EnvironmentUtil
    {
        /// <summary>
        /// 取相对于程序所在目录的完整路径
        /// </summary>
        /// <param name="relative">相对路径</param>
        /// <returns>完整路径</returns>
        public static string GetFullPath(string relative)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, relative);
        }
    }
}
