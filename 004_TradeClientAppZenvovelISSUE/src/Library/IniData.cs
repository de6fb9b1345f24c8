using ToolsLibrary.util;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 交易设置（配置文件 ISSUE_Trade.ini 的 [Set] 节，键名同属性名；可设置的项除 BSFormSet（由设置窗口的确定保存）外设置时写回文件）
    /// </summary>
    public class IniData
    {
        #region 声明

        /// <summary>
        /// 配置文件中的节名
        /// </summary>
        private const string Section = "Set";

        /// <summary>
        /// 单例
        /// </summary>
        private static IniData instance = null;

        /// <summary>
        /// 单例锁
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// 配置文件
        /// </summary>
        private IniFile iniFile;

        /// <summary>
        /// 自动刷新间隔（秒）
        /// </summary>
        private int selFormAutoRrefren;

        /// <summary>
        /// 登录后默认显示的页（树形菜单根节点序号）
        /// </summary>
        private int logDefaultPag;

        /// <summary>
        /// 无操作自动锁屏时间（分钟）
        /// </summary>
        private int lockTime;

        /// <summary>
        /// 成交回报提示（0 提示，1 不提示）
        /// </summary>
        private int tradeReturn;

        /// <summary>
        /// 成交回报是否弹出窗口（否则显示在状态栏）
        /// </summary>
        private bool successShowDialog;

        /// <summary>
        /// 成交回报弹出窗口停留时间（秒）
        /// </summary>
        private int popStay;

        /// <summary>
        /// 单笔委托数量上限
        /// </summary>
        private int billCountUp;

        /// <summary>
        /// 平仓方式（1 自动平仓，2 指定时间平仓，3 指定价格平仓）
        /// </summary>
        private int closeMode;

        /// <summary>
        /// 委托前确认（0 确认，1 不确认）
        /// </summary>
        private int showDialog;

        /// <summary>
        /// 委托成功后清空（0 清空，1 不清空）
        /// </summary>
        private int bSFormSet;

        /// <summary>
        /// 自动计算可买卖数量（0 计算，1 不计算）
        /// </summary>
        private int calculationBuyCountYN;

        /// <summary>
        /// 买入默认数量（数量菜单序号，0 不锁定）
        /// </summary>
        private int defaultBuyCount;

        /// <summary>
        /// 卖出默认数量（数量菜单序号，0 不锁定）
        /// </summary>
        private int defaultSellCount;

        /// <summary>
        /// 买入默认价格（0 不锁定，1-5 档位，6 涨跌停价）
        /// </summary>
        private int defaultBuyPrice;

        /// <summary>
        /// 卖出默认价格（0 不锁定，1-5 档位，6 涨跌停价）
        /// </summary>
        private int defaultSellPrice;

        /// <summary>
        /// 委托成功后弹出提示（0 弹出，1 不弹出）
        /// </summary>
        private int delegateSucessConfirmYN;

        /// <summary>
        /// 买卖标签切换买卖页（0 切换，1 不切换）
        /// </summary>
        private int doubleSwith;

        /// <summary>
        /// 委托失败是否弹出窗口（否则显示在状态栏）
        /// </summary>
        private bool failShowDialog;

        /// <summary>
        /// 委托成功后焦点位置（0 商品代码，1 价格，2 数量）
        /// </summary>
        private int setFocus;

        /// <summary>
        /// 切换买卖页时清空输入（1 清空）
        /// </summary>
        private int tabClearYN;

        #endregion

        #region 构造

        /// <summary>
        /// 取得唯一实例
        /// </summary>
        /// <returns>交易设置</returns>
        public static IniData GetInstance()
        {
            lock (locker)
            {
                if (instance == null)
                {
                    instance = new IniData();
                }
                return instance;
            }
        }

        /// <summary>
        /// 构造函数：读取 Global.ConfigPath 下的 ISSUE_Trade.ini，键不存在或无法转换时用默认值
        /// </summary>
        public IniData()
        {
            iniFile = new IniFile(Global.ConfigPath + "ISSUE_Trade.ini");
            selFormAutoRrefren = Tools.StrToInt(Read("SelFormAutoRrefren"), 5);
            logDefaultPag = Tools.StrToInt(Read("LogDefaultPag"), 0);
            lockTime = Tools.StrToInt(Read("LockTime"), 30);
            tradeReturn = Tools.StrToInt(Read("TradeReturn"), 0);
            successShowDialog = Tools.StrToBool(Read("SuccessShowDialog"), true);
            popStay = Tools.StrToInt(Read("PopStay"), 5);
            billCountUp = Tools.StrToInt(Read("BillCountUp"), 9999);
            closeMode = Tools.StrToInt(Read("CloseMode"), 1);
            showDialog = Tools.StrToInt(Read("ShowDialog"), 0);
            bSFormSet = Tools.StrToInt(Read("BSFormSet"), 0);
            calculationBuyCountYN = Tools.StrToInt(Read("CalculationBuyCountYN"), 0);
            defaultBuyCount = Tools.StrToInt(Read("DefaultBuyCount"), 0);
            defaultSellCount = Tools.StrToInt(Read("DefaultSellCount"), 0);
            defaultBuyPrice = Tools.StrToInt(Read("DefaultBuyPrice"), 0);
            defaultSellPrice = Tools.StrToInt(Read("DefaultSellPrice"), 0);
            delegateSucessConfirmYN = Tools.StrToInt(Read("DelegateSucessConfirmYN"), 1);
            doubleSwith = Tools.StrToInt(Read("DoubleSwith"), 0);
            failShowDialog = Tools.StrToBool(Read("FailShowDialog"), true);
            setFocus = Tools.StrToInt(Read("SetFocus"), 0);
            tabClearYN = Tools.StrToInt(Read("TabClearYN"), 0);
            // 交易设置窗口（OrderSet）写入的另两项
            Global.TwoAsync = Tools.StrToBool(Read("TwoAsync"), false);
            Global.WithHQChange = Tools.StrToBool(Read("WithHQChange"), false);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 自动刷新间隔（秒）
        /// </summary>
        public int SelFormAutoRrefren
        {
            get { return selFormAutoRrefren; }
            set { selFormAutoRrefren = value; Write("SelFormAutoRrefren", value.ToString()); }
        }

        /// <summary>
        /// 登录后默认显示的页（树形菜单根节点序号）
        /// </summary>
        public int LogDefaultPag
        {
            get { return logDefaultPag; }
        }

        /// <summary>
        /// 无操作自动锁屏时间（分钟）
        /// </summary>
        public int LockTime
        {
            get { return lockTime; }
        }

        /// <summary>
        /// 成交回报提示（0 提示，1 不提示）
        /// </summary>
        public int TradeReturn
        {
            get { return tradeReturn; }
        }

        /// <summary>
        /// 成交回报是否弹出窗口（否则显示在状态栏）
        /// </summary>
        public bool SuccessShowDialog
        {
            get { return successShowDialog; }
            set { successShowDialog = value; Write("SuccessShowDialog", value.ToString()); }
        }

        /// <summary>
        /// 成交回报弹出窗口停留时间（秒）
        /// </summary>
        public int PopStay
        {
            get { return popStay; }
        }

        /// <summary>
        /// 单笔委托数量上限
        /// </summary>
        public int BillCountUp
        {
            get { return billCountUp; }
        }

        /// <summary>
        /// 平仓方式（1 自动平仓，2 指定时间平仓，3 指定价格平仓）
        /// </summary>
        public int CloseMode
        {
            get { return closeMode; }
        }

        /// <summary>
        /// 委托前确认（0 确认，1 不确认）
        /// </summary>
        public int ShowDialog
        {
            get { return showDialog; }
        }

        /// <summary>
        /// 委托成功后清空（0 清空，1 不清空）；只保留值，由设置窗口的“确定”写入文件
        /// </summary>
        public int BSFormSet
        {
            get { return bSFormSet; }
            set { bSFormSet = value; }
        }

        /// <summary>
        /// 自动计算可买卖数量（0 计算，1 不计算）
        /// </summary>
        public int CalculationBuyCountYN
        {
            get { return calculationBuyCountYN; }
        }

        /// <summary>
        /// 买入默认数量（数量菜单序号，0 不锁定）
        /// </summary>
        public int DefaultBuyCount
        {
            get { return defaultBuyCount; }
            set { defaultBuyCount = value; Write("DefaultBuyCount", value.ToString()); }
        }

        /// <summary>
        /// 卖出默认数量（数量菜单序号，0 不锁定）
        /// </summary>
        public int DefaultSellCount
        {
            get { return defaultSellCount; }
            set { defaultSellCount = value; Write("DefaultSellCount", value.ToString()); }
        }

        /// <summary>
        /// 买入默认价格（0 不锁定，1-5 档位，6 涨跌停价）
        /// </summary>
        public int DefaultBuyPrice
        {
            get { return defaultBuyPrice; }
            set { defaultBuyPrice = value; Write("DefaultBuyPrice", value.ToString()); }
        }

        /// <summary>
        /// 卖出默认价格（0 不锁定，1-5 档位，6 涨跌停价）
        /// </summary>
        public int DefaultSellPrice
        {
            get { return defaultSellPrice; }
            set { defaultSellPrice = value; Write("DefaultSellPrice", value.ToString()); }
        }

        /// <summary>
        /// 委托成功后弹出提示（0 弹出，1 不弹出）
        /// </summary>
        public int DelegateSucessConfirmYN
        {
            get { return delegateSucessConfirmYN; }
        }

        /// <summary>
        /// 买卖标签切换买卖页（0 切换，1 不切换）
        /// </summary>
        public int DoubleSwith
        {
            get { return doubleSwith; }
        }

        /// <summary>
        /// 委托失败是否弹出窗口（否则显示在状态栏）
        /// </summary>
        public bool FailShowDialog
        {
            get { return failShowDialog; }
        }

        /// <summary>
        /// 委托成功后焦点位置（0 商品代码，1 价格，2 数量）
        /// </summary>
        public int SetFocus
        {
            get { return setFocus; }
        }

        /// <summary>
        /// 切换买卖页时清空输入（1 清空）
        /// </summary>
        public int TabClearYN
        {
            get { return tabClearYN; }
        }

        #endregion

        #region 读写

        /// <summary>
        /// 读取一项
        /// </summary>
        private string Read(string key)
        {
            return iniFile.IniReadValue(Section, key);
        }

        /// <summary>
        /// 写回一项
        /// </summary>
        private void Write(string key, string value)
        {
            iniFile.IniWriteValue(Section, key, value);
        }

        #endregion
    }
}
