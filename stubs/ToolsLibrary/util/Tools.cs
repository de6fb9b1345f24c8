// 替代外部库 ToolsLibrary（util.Tools）：本仓库中没有该库，这里是按调用方写的最小实现。
using System.Globalization;

namespace ToolsLibrary.util
{
    /// <summary>
    /// 字符串转换工具。不带默认值的方法在无法转换时抛出异常。
    /// </summary>
    public static class Tools
    {
        /// <summary>
        /// 字符串转int
        /// </summary>
        public static int StrToInt(string str)
        {
            return int.Parse(str.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 字符串转int，无法转换时返回默认值
        /// </summary>
        public static int StrToInt(string str, int defaultValue)
        {
            int value;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        /// <summary>
        /// 字符串转bool（"true"或"1"为真），无法转换时返回false
        /// </summary>
        public static bool StrToBool(string str)
        {
            return StrToBool(str, false);
        }

        /// <summary>
        /// 字符串转bool（"true"或"1"为真），无法转换时返回默认值
        /// </summary>
        public static bool StrToBool(string str, bool defaultValue)
        {
            bool value;
            if (str != null && str.Trim() == "1")
            {
                return true;
            }
            if (str != null && str.Trim() == "0")
            {
                return false;
            }
            return bool.TryParse(str, out value) ? value : defaultValue;
        }

        /// <summary>
        /// 字符串转double
        /// </summary>
        public static double StrToDouble(string str)
        {
            return double.Parse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 字符串转long
        /// </summary>
        public static long StrToLong(string str)
        {
            return long.Parse(str.Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 字符串转short
        /// </summary>
        public static short StrToShort(string str)
        {
            return short.Parse(str.Trim(), CultureInfo.InvariantCulture);
        }
    }
}
