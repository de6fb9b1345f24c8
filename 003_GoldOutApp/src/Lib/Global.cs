using System.Collections;
using System.Resources;

using Microsoft.VisualBasic;

using TradeInterface.Zenvovel.ISSUE.Interface;
using ToolsLibrary.util;
namespace GoldOutApp.Lib
{
    /// <summary>
    /// 全局变量
    /// </summary>
    /// <remarks>记录一些全局变量和基本的处理方法</remarks>
    public class Global
    {
        /// <summary>
        /// 配置文件的绝对路径
        /// </summary>
        public static string ConfigPath;
        /// <summary>
        /// 交易中心编号
        /// </summary>
        public static string MarketID = "";
        /// <summary>
        /// 市场编号
        /// </summary>
        public static string FirmID = "";
        /// <summary>
        /// 用户编号
        /// </summary>
        public static string UserID = "";
        /// <summary>
        /// 交易中心HashTable
        /// </summary>
        public static Hashtable MarketHT = null;
        /// <summary>
        /// 是否记录日志
        /// </summary>
        public static bool IsWriteLog = false;
        /// <summary>
        /// 用户密码
        /// </summary>
        public static string Password = "";   
        /// <summary>
        /// 注册字符
        /// </summary>
        public static string RegisterWord = "";        

        /// <summary>
        /// 屏幕宽度
        /// </summary>
        public static int screenWidth = 1024;
        /// <summary>
        /// 屏幕高度
        /// </summary>
        public static int screenHeight = 760;
        /// <summary>
        /// 全局的支持项的容器
        /// </summary>
        public static Hashtable HTConfig = null;


        /// <summary>
        /// Resource管理器
        /// </summary>
        public static ResourceManager M_ResourceManager = null;

        /// <summary>
        /// 交易接口类的对象
        /// </summary>
        public static ITradeLibrary TradeLibrary;

        /// <summary>
        /// 显示金额格式
        /// </summary>
        public static string formatMoney = "C2";

        /// <summary>
        /// 中文转换
        /// </summary>
        /// <param name="strSimple">待转换语言</param>
        /// <returns>转换后语言</returns>
        public static string ToTraditionalChinese(string strSimple)
        {
            // Only language 1 converts to traditional characters. Any other value returns the
            // input unchanged.
            if (SysLanguage.language == 1)
            {
                // Locale 0 makes StrConv use the system locale.
                strSimple = Strings.StrConv(strSimple, VbStrConv.TraditionalChinese, 0);
            }
            // Callers compare results of this method with each other. The same input under the
            // same language always gives the same text.
            return strSimple;
        }
    }

}
