using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;

using Microsoft.VisualBasic;

using TradeInterface.Zenvovel.ISSUE.Interface;
using ToolsLibrary.util;
using ToolsLibrary.XmlUtil;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 全局变量
    /// </summary>
    /// <remarks>记录一些全局变量和基本的处理方法</remarks>
    public class Global
    {
        #region 路径、配置

        /// <summary>
        /// 配置文件的绝对路径（以路径分隔符结尾）
        /// </summary>
        public static string ConfigPath;
        /// <summary>
        /// 商品列表文件名（位于ConfigPath下）
        /// </summary>
        public static string CommCodeXml = "CommCode.xml";
        /// <summary>
        /// 预埋委托模板文件名（位于ConfigPath下，用户文件为UserID加此名）
        /// </summary>
        public static string PreDelegateXml = "PreDelegate.xml";
        /// <summary>
        /// 全局的支持项的容器
        /// </summary>
        public static Hashtable HTConfig = null;
        /// <summary>
        /// Resource管理器
        /// </summary>
        public static ResourceManager M_ResourceManager = null;

        #endregion

        #region 用户、交易接口

        /// <summary>
        /// 交易中心编号
        /// </summary>
        public static string MarketID = "";
        /// <summary>
        /// 查询预埋委托时的市场编号
        /// </summary>
        public static string queryMarketID = "";
        /// <summary>
        /// 交易商编号
        /// </summary>
        public static string FirmID = "";
        /// <summary>
        /// 用户编号
        /// </summary>
        public static string UserID = "";
        /// <summary>
        /// 用户密码
        /// </summary>
        public static string Password = "";
        /// <summary>
        /// 注册字符
        /// </summary>
        public static string RegisterWord = "";
        /// <summary>
        /// 交易接口类的对象
        /// </summary>
        public static ITradeLibrary TradeLibrary;

        #endregion

        #region 市场、商品

        /// <summary>
        /// 交易中心HashTable
        /// </summary>
        public static Hashtable MarketHT = new Hashtable();
        /// <summary>
        /// 商品信息（商品代码 -> CommodityInfo）
        /// </summary>
        public static Hashtable ht_CommodityInfo = new Hashtable();
        /// <summary>
        /// 可交易商品（商品代码 -> 商品名称）
        /// </summary>
        public static Hashtable ht_EnableCommodityInfo = new Hashtable();
        /// <summary>
        /// 商品列表文件操作类
        /// </summary>
        public static XmlDataSet XmlCommodity;
        /// <summary>
        /// 商品列表数据
        /// </summary>
        public static DataSet dsCommodity;
        /// <summary>
        /// 预埋委托文件操作类
        /// </summary>
        public static XmlDataSet XmlPreDelegate;
        /// <summary>
        /// 预埋委托数据
        /// </summary>
        public static DataSet dsPreDelegate;
        /// <summary>
        /// 当前预埋委托条数
        /// </summary>
        public static int PreOrderCount = 0;
        /// <summary>
        /// 预埋委托最大条数
        /// </summary>
        public static int PreOrderMaxCount = 50;

        #endregion

        #region 颜色

        /// <summary>
        /// 正确提示颜色
        /// </summary>
        public static Color RightColor = Color.Blue;
        /// <summary>
        /// 错误提示颜色
        /// </summary>
        public static Color ErrorColor = Color.Red;
        /// <summary>
        /// 提示信息颜色
        /// </summary>
        public static Color LightColor = Color.Blue;
        /// <summary>
        /// 上涨颜色
        /// </summary>
        public static Color HighColor = Color.Red;
        /// <summary>
        /// 下跌颜色
        /// </summary>
        public static Color LowColor = Color.Green;
        /// <summary>
        /// 平盘颜色
        /// </summary>
        public static Color EqualsColor = Color.Black;

        #endregion

        #region 显示文字

        /// <summary>
        /// 买卖方向（1 买入，2 卖出）
        /// </summary>
        public static string[] BuySellStrArr = { "", "买入", "卖出" };
        /// <summary>
        /// 开平仓（1 开仓，2 平仓）
        /// </summary>
        public static string[] SettleBasisStrArr = { "", "开仓", "平仓" };
        /// <summary>
        /// 平仓时间标志（0 平今仓，1 平历史仓）
        /// </summary>
        public static string[] TimeFlagStrArr = { "平今仓", "平历史仓" };
        /// <summary>
        /// 平仓方式（0 自动平仓，1 指定时间平仓，2 指定价格平仓）
        /// </summary>
        public static string[] CloseModeStrArr = { "自动平仓", "指定时间平仓", "指定价格平仓" };
        /// <summary>
        /// 交易商状态（0 正常，1 禁止交易，2 已注销）
        /// </summary>
        public static string[] FirmStatusStrArr = { "正常", "禁止交易", "已注销" };
        /// <summary>
        /// 显示金额格式
        /// </summary>
        public static string formatMoney = "N2";
        /// <summary>
        /// 列表排序方向（" ASC " 或 " Desc "）
        /// </summary>
        public static string m_order = " ASC ";
        /// <summary>
        /// 自定义仓位（"名称 分子/分母"）
        /// </summary>
        public static List<string> list = new List<string>();

        #endregion

        #region 刷新标志、计时

        /// <summary>
        /// 树形菜单等待时间（秒）
        /// </summary>
        public static int treeViewWaitTime = 0;
        /// <summary>
        /// 标签页等待时间（秒）
        /// </summary>
        public static int tabWaitTime = 0;
        /// <summary>
        /// 刷新按钮等待时间（秒）
        /// </summary>
        public static int buttonWaitTime = 0;
        /// <summary>
        /// 持仓明细是否需要刷新
        /// </summary>
        public static bool IsHoldingRefresh = true;
        /// <summary>
        /// 当日成交是否需要刷新
        /// </summary>
        public static bool IsTraderRefresh = true;
        /// <summary>
        /// 委托是否需要刷新
        /// </summary>
        public static bool IsOrderRefresh = true;
        /// <summary>
        /// 持仓汇总是否需要刷新
        /// </summary>
        public static bool IsHoldingSumRefresh = true;
        /// <summary>
        /// 撤单是否需要刷新
        /// </summary>
        public static bool IsRevokeRefresh = true;
        /// <summary>
        /// 当日委托是否需要刷新
        /// </summary>
        public static bool IsDayOrderRefresh = true;
        /// <summary>
        /// 成交汇总是否需要刷新
        /// </summary>
        public static bool IsTraderSumRefresh = true;
        /// <summary>
        /// 资金信息是否需要刷新
        /// </summary>
        public static bool IsFundInfoRefresh = true;
        /// <summary>
        /// 投资人信息是否需要刷新
        /// </summary>
        public static bool IsInvestorsRefresh = true;
        /// <summary>
        /// 委托缓存是否需要刷新
        /// </summary>
        public static bool IsRefreshOrderInfoBuffer = false;
        /// <summary>
        /// 成交缓存是否需要刷新
        /// </summary>
        public static bool IsRefreshTradeInfoBuffer = false;
        /// <summary>
        /// 是否撤过单
        /// </summary>
        public static bool Revoked = false;
        /// <summary>
        /// 最后一次键盘鼠标操作时间
        /// </summary>
        public static DateTime IdleStartTime = DateTime.Now;
        /// <summary>
        /// 服务器时间
        /// </summary>
        public static DateTime ServerTime = DateTime.Now;

        #endregion

        #region 界面设置

        /// <summary>
        /// 买价锁定
        /// </summary>
        public static bool OrderBuy = false;
        /// <summary>
        /// 卖价锁定
        /// </summary>
        public static bool OrderSell = false;
        /// <summary>
        /// 是否首次登录
        /// </summary>
        public static bool isFirstLogin = true;
        /// <summary>
        /// 与行情一致
        /// </summary>
        public static bool WithHQChange = false;
        /// <summary>
        /// 双向委托买卖代码保持一致
        /// </summary>
        public static bool TwoAsync = false;

        #endregion

        #region 公共方法

        /// <summary>
        /// 初始化：配置路径、资源管理器和配置项，已初始化的项不再重复
        /// </summary>
        public static void Initialization()
        {
            if (ConfigPath == null)
            {
                ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config") + Path.DirectorySeparatorChar;
            }
            if (M_ResourceManager == null)
            {
                M_ResourceManager = new ResourceManager("TradeClientApp.Resource", typeof(Global).Assembly);
            }
            if (HTConfig == null)
            {
                HTConfig = new Configuration(ConfigPath + "TradeConfig.xml").GetSection("TradeConfig");
            }
        }

        /// <summary>
        /// 中文转换
        /// </summary>
        /// <param name="strSimple">待转换语言</param>
        /// <returns>转换后语言</returns>
        public static string ToTraditionalChinese(string strSimple)
        {
            if (SysLanguage.language == 1)
            {
                strSimple = Strings.StrConv(strSimple, VbStrConv.TraditionalChinese, 0);
            }
            return strSimple;
        }

        /// <summary>
        /// 整理金额字符串：括号表示的负数改为负号，例如 "(¥1.00)" 返回 "-¥1.00"
        /// </summary>
        /// <param name="str">格式化后的金额</param>
        /// <returns>整理后的金额</returns>
        public static string BuilderString(string str)
        {
            if (str != null && str.Length > 1 && str.StartsWith("(") && str.EndsWith(")"))
            {
                str = "-" + str.Substring(1, str.Length - 2);
            }
            return str;
        }

        /// <summary>
        /// 百分数转小数，例如 "12.5%" 返回 0.125，无法转换时返回0
        /// </summary>
        /// <param name="str">百分数字符串</param>
        /// <returns>小数</returns>
        public static double PercentToDouble(string str)
        {
            double value;
            if (str != null && double.TryParse(str.Trim().TrimEnd('%'), out value))
            {
                return value / 100;
            }
            return 0;
        }

        /// <summary>
        /// 取文字在数组中的下标，例如 (BuySellStrArr, "卖出") 返回 2，找不到时返回0
        /// </summary>
        /// <param name="arr">文字数组</param>
        /// <param name="str">文字</param>
        /// <returns>下标</returns>
        public static short StrToShort(string[] arr, string str)
        {
            for (short i = 0; i < arr.Length; i++)
            {
                if (arr[i] == str)
                {
                    return i;
                }
            }
            return 0;
        }

        #endregion
    }
}
