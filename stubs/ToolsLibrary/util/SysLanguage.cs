// 替代外部库 ToolsLibrary（util.SysLanguage）：本仓库中没有该库，这里是按调用方写的最小实现。
namespace ToolsLibrary.util
{
    /// <summary>
    /// 系统语言设置
    /// </summary>
    public static class SysLanguage
    {
        /// <summary>
        /// 当前语言：0 简体中文（默认），1 繁体中文
        /// </summary>
        public static int language = 0;
    }
}
