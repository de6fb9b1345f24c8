/*
 * Main trading window that builds the navigation tree, switches the right-hand panels through
 * TreeNodeChange, and keeps the session in step with the server. The constructor reads the title
 * and prepares the lock overlay, the page switcher and the market data. Load then localises the
 * tree, reads the XML datasets, switches to the compact docked layout, and starts two timers and
 * the input hook. timerSysTime periodically queues refreshTime on the thread pool, which reads
 * server time, connection state, broadcasts and new-trade notices and marshals UI changes back
 * with Invoke. timerTrade advances the shown clock and the idle counters every second, and these
 * counters and the shared Global refresh flags decide whether a page reloads when its node is
 * selected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using TradeClientApp.Zenvovel.ISSUE.Library;
using static TradeClientApp.Zenvovel.ISSUE.Library.InterFace;
using TradeClientApp.Zenvovel.ISSUE.MyControl;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeClientApp.MyControl;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using ToolsLibrary.util;

namespace TradeClientApp.Zenvovel.ISSUE
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region 变量存取

        /// <summary>
        /// 交易日
        /// </summary>
        private string tradeDay = null;

        /// <summary>
        /// 精简界面前窗体状态
        /// </summary>
        private FormWindowState State = new FormWindowState();

        /// <summary>
        /// 广播显示
        /// </summary>
        private MyControl.Broadcast broadcast = new MyControl.Broadcast();

        /// <summary>
        /// 操作类: 主窗体相关操作
        /// </summary>
        private TreeNodeChange treeNodeChange = null;

        /// <summary>
        /// 主窗体盛放图标ToolStrip
        /// </summary>
        public ToolStrip toolStrip = new ToolStrip();

        /// <summary>
        /// 判断是不是锁定状态
        /// </summary>
        private bool isLockState = false;

        /// <summary>
        /// True when configuration allows the hide button; set in SetMenuChange and read by
        /// TsmLock_Click to decide whether locking also raises LockFormEvent.
        /// </summary>
        private bool isAllowHide; 
        
        /// <summary>
        /// 成交回报弹出窗口
        /// </summary>
        TaskbarNotifier Notifier = new TaskbarNotifier();

        /// <summary>
        /// 键盘鼠标钩子类
        /// </summary>
        private LocalHook hook = null;

        /// <summary>
        /// 三联线方法管理操作类
        /// </summary>
        private OperationManager operationManager = OperationManager.GetInstance();

        /// <summary>
        /// 锁屏操作类
        /// </summary>
        private LockControl lockControl = new LockControl();

        /// <summary>
        /// 用于判断连接中断、正常连接
        /// 0 正常连接
        /// 1 断开连接
        /// 2 未登陆
        /// </summary>
        private int connectStatus = 0;

        /// <summary>
        /// Default window caption; GetTitle may replace it from the configuration file, and
        /// status_DoubleClick uses it as the caption of the reconnect prompt.
        /// </summary>
        private string title = "交易界面";

        /// <summary>
        /// Polling period of the server-time query in milliseconds, taken from the configured
        /// auto-refresh seconds; LockForm replaces it with 60000 while the form is locked.
        /// </summary>
        double timeRefresh = IniData.GetInstance().SelFormAutoRrefren * 1000;
        /// <summary>
        /// Ticks of timerSysTime since the last server query; starting at 10000 makes the first
        /// tick query at once unless the period needs more than 10000 ticks.
        /// </summary>
        int timeCount = 10000;
        /// <summary>
        /// While true, every timerSysTime tick reloads timeRefresh from the settings so a changed
        /// value takes effect; LockForm clears it so the locked 60-second period is not
        /// overwritten.
        /// </summary>
        bool refreshTimeRefresh = true;
        /// <summary>
        /// Set to false while refreshTime is running and back to true when it finishes or throws,
        /// so a tick that fires during a slow query returns without starting a second one.
        /// </summary>
        bool refreshTimeFlag = true;

        //声明委托
        private delegate void StringObjCallback(object _commodityItem);
        /// <summary>
        /// Raised by Linkage when the order panel's linkage callback fires, handing the commodity
        /// arguments to the subscriber; it is raised only when someone has subscribed.
        /// </summary>
        public event CommodityInfoEventHander MinLineEvent = null;
        public event CommodityInfoEventHander KLineEvent = null;
        /// <summary>
        /// Raised by the hide button and, when hiding is allowed, also by the lock button.
        /// </summary>
        public event EventHandler LockFormEvent = null;
        /// <summary>
        /// Raised on entering and on leaving compact mode, before the layout is switched.
        /// </summary>
        public event EventHandler FloatFormEvent = null;
        /// <summary>
        /// Trade notices counted since the last full order reload; QueryOrderInfo reloads once it
        /// reaches RefreshOrderNum.
        /// </summary>
        public int CurOrderNum = 0;
        public int RefreshOrderNum = 100;
        /// <summary>
        /// Seconds after the start of a batch after which QueryOrderInfo reloads even if fewer than
        /// RefreshOrderNum notices arrived.
        /// </summary>
        public int RefreshOrderTime = 20;
        /// <summary>
        /// Start time of the current batch; refreshTime sets it only when CurOrderNum goes from
        /// zero to a positive count.
        /// </summary>
        public DateTime CurOrderTime = DateTime.Now;

        #endregion

        #region 主窗体进入、退出

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainForm()
        {
            // Global setup comes first because later constructor steps read Global values such as
            // UserID and ConfigPath.
            Global.Initialization();
            // Must run before InitTreeNodeChange, which hands splitContainer1 to TreeNodeChange,
            // and before FillLockControl adds the lock overlay next to panelMain.
            InitializeComponent();
            IniData fileData = new IniData();
            GetTitle();
            FillLockControl();
            InitTreeNodeChange();
            // Queries commodities, firms and markets, and writes the per-user pre-delegate file
            // that MainForm_Load reads later.
            GetTradeInfo();
            // Gives the public toolStrip a single item with empty text.
            toolStrip.Items.Add("");
        }

        /// <summary>
        /// 获取标题
        /// </summary>
        private void GetTitle()
        {
            // Any failure while reading ZENVOVEL.xml (missing file, missing node or attribute)
            // leaves the default title "交易界面".
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load("ZENVOVEL.xml");
                // Without a CONFIG root this is null and the following access throws into the
                // empty catch.
                XmlNode rootNode = xmlDoc.SelectSingleNode("CONFIG");

                if (rootNode.HasChildNodes)
                {
                    foreach (XmlNode childNode in rootNode.ChildNodes)
                    {
                        if ("COMPONENT".Equals(childNode.Name))
                        {
                            // Only the first COMPONENT whose NAME is "Systems" and that has
                            // children is searched; the outer break below stops the scan after it
                            // even if it holds no Title element.
                            if ("Systems".Equals(childNode.Attributes["NAME"].Value.ToString()) && childNode.HasChildNodes)
                            {
                                foreach (XmlNode childNode1 in childNode.ChildNodes)
                                {
                                    if ("Title".Equals(childNode1.Name))
                                    {
                                        // The first Title child wins; its inner text becomes the
                                        // caption applied in MainForm_Load.
                                        this.title = childNode1.InnerText.ToString();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Double-clicking a row in the holding summary or the holding detail grid selects the
            // Sell node, which opens the sell panel through treeView_AfterSelect.
            treeNodeChange.tabMain.mainPageA.cellDoubleClickCallBack = new MyControl.HoldingSum.CellDoubleClickCallBack(ChangeToSellNode);
            treeNodeChange.holding.cellDoubleClickCallBack = new MyControl.Holding.CellDoubleClickCallBack(ChangeToSellNode);
            this.Icon = (Icon)Global.M_ResourceManager.GetObject("Logo.ico");
            this.Text = this.title;
            SetControlText();
            // LogDefaultPag indexes the full designer tree of seven roots, since the three nodes
            // removed at the end of this method are still present; assigning SelectedNode raises
            // AfterSelect at once.
            this.treeView.SelectedNode = treeView.Nodes[IniData.GetInstance().LogDefaultPag];
            this.treeView.Select();
            // The per-user pre-delegate file name is UserID placed before PreDelegateXml, the same
            // path GetTradeInfo wrote to during construction.
            Global.XmlCommodity = new XmlDataSet(Global.ConfigPath + Global.CommCodeXml);
            Global.dsCommodity = Global.XmlCommodity.GetDataSetByXml();
            Global.XmlPreDelegate = new XmlDataSet(Global.ConfigPath + Global.UserID + Global.PreDelegateXml);
            Global.dsPreDelegate = Global.XmlPreDelegate.GetDataSetByXml();
            // The form always opens in compact mode, with the vertical menu and the bottom strip
            // layout.
            SetMenuChange();
            SetPanelChange();
            // Initial loads of fund information, all of today's orders and today's trades before
            // polling starts.
            operationManager.orderOperator.GetFundInfo();
            operationManager.selectOrder.QueryAllOrderInfoLoad();
            operationManager.selectTrade.QueryTradeInfoLoad();
            // Starts both timers and installs the input hook that feeds the idle-lock clock.
            HookStart();
            // Removal must follow SetControlText, which looks up these nodes by key and by index;
            // once removed, F6 finds no TwoWayTrust node.
            this.treeView.Nodes.RemoveByKey("PrePay");
            this.treeView.Nodes.RemoveByKey("TwoWayTrust");
            this.treeView.Nodes.RemoveByKey("MarketOrder");
        }

        private void ChangeToSellNode()
        {
            // Assigning SelectedNode raises AfterSelect, which switches to the sell panel and
            // refreshes its tab.
            this.treeView.SelectedNode = treeView.Nodes["Sell"];
        }

        /// <summary>
        /// 设置控件文本
        /// </summary>
        private void SetControlText()
        {
            // Every caption, menu image and tree label is taken from Global.M_ResourceManager,
            // replacing the designer text.
            this.TsmSet.Text = Global.M_ResourceManager.GetString("TradeStr_toolStripButtonSet");
            this.TsmMsg.Text = Global.M_ResourceManager.GetString("TradeStr_toolStripButtonMsg");
            this.TsmLock.Text = Global.M_ResourceManager.GetString("TradeStr_toolStripButtonLock");
            this.TsmHide.Text = Global.M_ResourceManager.GetString("TradeStr_Hide");
            this.TsmReturn.Text = Global.M_ResourceManager.GetString("TradeStr_toolStripButtonReturn");
            this.TsmSimp.Text = Global.M_ResourceManager.GetString("TradeStr_TsmSimp");
            this.TsmSet.Image = (Image)Global.M_ResourceManager.GetObject("TradeImg_TsmSet");
            this.TsmMsg.Image = (Image)Global.M_ResourceManager.GetObject("TradeImg_TsmMsg");
            this.TsmLock.Image = (Image)Global.M_ResourceManager.GetObject("TradeImg_TsmLock");
            this.TsmHide.Image = (Image)Global.M_ResourceManager.GetObject("TradeImg_TsmHide");
            this.TsmReturn.Image = (Image)Global.M_ResourceManager.GetObject("TradeImg_TsmReturn");
            this.TsmSimp.Image = (Image)Global.M_ResourceManager.GetObject("TradeImg_TsmSimp");
            // Lookups use the node Names set in the designer, so all seven root nodes must still
            // exist when this runs.
            this.treeView.Nodes["Buy"].Text = Global.M_ResourceManager.GetString("TradeStr_Buy[F1]");
            this.treeView.Nodes["Sell"].Text = Global.M_ResourceManager.GetString("TradeStr_Sell[F2]");
            this.treeView.Nodes["Revoke"].Text = Global.M_ResourceManager.GetString("TradeStr_Revoke[F3]");
            this.treeView.Nodes["TwoWayTrust"].Text = Global.M_ResourceManager.GetString("TradeStr_TwoWayTrust[F6]");
            this.treeView.Nodes["MarketOrder"].Text = Global.M_ResourceManager.GetString("TradeStr_T8MainForm_Order-market");
            this.treeView.Nodes["MarketOrder"].Nodes["MarketOrder_Buy"].Text = Global.M_ResourceManager.GetString("TradeStr_Buy1");
            this.treeView.Nodes["MarketOrder"].Nodes["MarketOrder_Sell"].Text = Global.M_ResourceManager.GetString("Global_BuySellStrArr2");
            this.treeView.Nodes["Query"].Text = Global.M_ResourceManager.GetString("TradeStr_Query[F4]");
            this.treeView.Nodes["Query"].Nodes["DayTrust"].Text = Global.M_ResourceManager.GetString("TradeStr_T1MainForm_PageF2");
            this.treeView.Nodes["Query"].Nodes["DayTrader"].Text = Global.M_ResourceManager.GetString("TradeStr_LabelVolToday");
            this.treeView.Nodes["Query"].Nodes["Holding"].Text = Global.M_ResourceManager.GetString("TradeStr_Holding");
            this.treeView.Nodes["Query"].Nodes["Investors"].Text = Global.M_ResourceManager.GetString("TradeStr_InvestorsInfo");
            this.treeView.Nodes["PrePay"].Text = Global.M_ResourceManager.GetString("TradeStr_PrePay");
            // 设置树节点的图标
            ImageList imageList = new ImageList();
            // The order of these Add calls fixes indexes 0 to 7, which must match the ImageIndex
            // values given to the nodes in the designer.
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_Buy"));     //0
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_Sell"));    //1
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_Revoke"));  //2
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_TwoWayTrust"));  //3
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_MarketOrder"));  //4
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_Query"));   //5
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_QueryInfo"));   //6
            imageList.Images.Add((Image)Global.M_ResourceManager.GetObject("TradeImg_Pre"));     //7
            this.treeView.ImageList = imageList;
            // Positional indexes assume the designer order Buy, Sell, Revoke, TwoWayTrust,
            // MarketOrder, Query, PrePay, with MarketOrder holding two children and Query four.
            this.treeView.Nodes[0].SelectedImageIndex = 0;
            this.treeView.Nodes[1].SelectedImageIndex = 1;
            this.treeView.Nodes[2].SelectedImageIndex = 2;
            this.treeView.Nodes[3].SelectedImageIndex = 3;
            this.treeView.Nodes[4].SelectedImageIndex = 4;
            this.treeView.Nodes[4].Nodes[0].SelectedImageIndex = 0;
            this.treeView.Nodes[4].Nodes[1].SelectedImageIndex = 1;
            this.treeView.Nodes[5].SelectedImageIndex = 5;
            this.treeView.Nodes[5].Nodes[0].SelectedImageIndex = 6;
            this.treeView.Nodes[5].Nodes[1].SelectedImageIndex = 6;
            this.treeView.Nodes[5].Nodes[2].SelectedImageIndex = 6;
            this.treeView.Nodes[5].Nodes[3].SelectedImageIndex = 6;
            this.treeView.Nodes[6].SelectedImageIndex = 7;
            // Appends the user id to the label's existing prefix text.
            this.user.Text += Global.UserID;
            Image imgPopWindow = (Image)Global.M_ResourceManager.GetObject("TradeImg_InfoPic");
            Image imgPopWindowClose = (Image)Global.M_ResourceManager.GetObject("TradeImg_InfoClose");
            // The trade-notice popup is styled only when both images are found; otherwise it keeps
            // its own defaults.
            if (imgPopWindow != null && imgPopWindowClose != null)
            {
                System.Drawing.Bitmap newImgPopWindow = new Bitmap(imgPopWindow);
                System.Drawing.Bitmap newImgPopWindowClose = new Bitmap(imgPopWindowClose);
                Notifier.SetBackgroundBitmap(newImgPopWindow, Color.FromArgb(0, 0, 255));
                // The close button is placed at (155, 88), and the title and content rectangles
                // below are in the same coordinates as the background bitmap.
                Notifier.SetCloseBitmap(newImgPopWindowClose, Color.FromArgb(0, 0, 255), new Point(155, 88));
                Notifier.TitleRectangle = new Rectangle(70, 100, 85, 22);
                Notifier.ContentRectangle = new Rectangle(20, 120, 200, 80);
                Notifier.AutoHide = true;
            }
        }

        private void GetTradeInfo()
        {
            this.operationManager.dataProcess.GetCommodity();
            this.operationManager.dataProcess.GetFirmInfoList();
            MarketQueryRequestVO marketVo = new MarketQueryRequestVO();
            marketVo.UserID = Global.UserID;
            Global.MarketHT = this.operationManager.dataProcess.QueryMarketInfo(marketVo);
            // MarketID is assigned only when exactly one market comes back; with none or several,
            // Global.MarketID keeps its earlier value.
            if (Global.MarketHT != null && Global.MarketHT.Count == 1)
            {
                foreach (DictionaryEntry item in Global.MarketHT)
                {
                    TradeInterface.Zenvovel.ISSUE.DataVO.MarkeInfo market = (TradeInterface.Zenvovel.ISSUE.DataVO.MarkeInfo)item.Value;
                    if (market != null)
                    {
                        Global.MarketID = market.MarketID;
                    }
                }
            }

            // The shared template at ConfigPath + PreDelegateXml is written out under ConfigPath +
            // UserID + PreDelegateXml, the file MainForm_Load loads.
            XmlDataSet xmlOperator = new XmlDataSet(Global.ConfigPath + Global.PreDelegateXml);
            xmlOperator.WriteNewXml(Global.ConfigPath + Global.PreDelegateXml, Global.ConfigPath + Global.UserID + Global.PreDelegateXml);
        }

        /// <summary>
        /// 初始化树形节点改变操作类
        /// </summary>
        private void InitTreeNodeChange()
        {
            // TreeNodeChange receives splitContainer1 and builds the order and tab panels that the
            // tree switches between.
            treeNodeChange = new TreeNodeChange(splitContainer1);
            // Status messages from the order panel go to FillInfoText, and its commodity linkage
            // goes to Linkage.
            treeNodeChange.orderInfo.setStatusStrip = new MyControl.OrderInfo.SetStatusStrip(FillInfoText);
            treeNodeChange.orderInfo.linkageCallBack = new MyControl.OrderInfo.LinkageCallBack(Linkage);
        }

        /// <summary>
        /// 填充锁定界面
        /// </summary>
        private void FillLockControl()
        {
            lockControl.Dock = DockStyle.Fill;
            // Kept hidden and docked over the whole client area until LockForm shows it.
            lockControl.Visible = false;
            this.Controls.Add(lockControl);
            // Unlocking from the overlay calls LockForm, and its exit request calls Exit.
            lockControl.lockFormCallBack = new LockControl.LockFormCallBack(LockForm);
            lockControl.programExitCallBack = new LockControl.ProgramExitCallBack(Exit);
        }

        /// <summary>
        /// 退出程序
        /// </summary>
        private void Exit()
        {
            // Called by the lock control through programExitCallBack. It shows the lock control's
            // wrong-password message, then exits the application.
            MessageForm fm = new MessageForm("错误提示", this.lockControl.SecretWrongMessage, 1);
            fm.ShowDialog();
            fm.Dispose();
            Application.Exit();
        }

        #endregion

        #region 触发事件

        /// <summary>
        /// 更新状态栏信息
        /// </summary>
        /// <param name="infoMessage">待显示的信息</param>
        /// <param name="color">颜色</param>
        /// <param name="display">显示控制参数</param>
        private void FillInfoText(String infoMessage, Color color, bool display)
        {
            // With display false the call does nothing, leaving the previous message and colour.
            if (display)
            {
                info.ForeColor = color;
                info.Text = "信息提示：" + infoMessage;
            }
        }

        /// <summary>
        /// 触发treeView树形控件节点改变事件
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Expands the selected node first, so choosing Query shows its four children even
            // though Query itself has no case below.
            ClickExpand(sender);
            // Switches on Name rather than Text, because SetControlText replaces the text with
            // localised strings.
            String nodeName = this.treeView.SelectedNode.Name;
            switch (nodeName)
            {
                case "Buy":
                    //显示买入页面
                    treeNodeChange.ChangeToBuyPanel();
                    operationManager.CurrentPage = TreeOperator.OrderBuy;
                    // Order pages refresh the lower tab content by calling its selection handler
                    // with null arguments.
                    treeNodeChange.tabMain.tabControlEx1_SelectedIndexChanged(null,null);
                    break;
                case "Sell":
                    //显示卖出页面
                    treeNodeChange.ChangeToSellPanel();
                    operationManager.CurrentPage = TreeOperator.OrderSell;
                    treeNodeChange.tabMain.tabControlEx1_SelectedIndexChanged(null, null);
                    break;
                case "Revoke":
                    //显示撤单页面
                    operationManager.CurrentPage = TreeOperator.OrderRevoke;
                    treeNodeChange.ChangeToRevoke();
                    // Query pages reload only when their Global flag is set or treeViewWaitTime,
                    // which timerTrade raises by one each second, has reached MaxIdleOnMoudel (5
                    // is passed as the StrToInt fallback); e.g. with 5, revisiting six seconds
                    // after the last reload queries again, revisiting after two seconds keeps the
                    // shown rows.
                    if (Global.IsRevokeRefresh || Global.treeViewWaitTime >= Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        operationManager.selectOrder.QueryOrderInfoLoad();
                        // Clearing the flag and the shared counter means the next selection of any
                        // query page within the idle window reuses its data.
                        Global.IsRevokeRefresh = false;
                        Global.treeViewWaitTime = 0;
                    }
                    break;
                case "TwoWayTrust":
                    //显示双向委托页面
                    treeNodeChange.ChangeToTwoWayTrust();
                    operationManager.CurrentPage = TreeOperator.OrderTwoWay;
                    treeNodeChange.tabMain.tabControlEx1_SelectedIndexChanged(null, null);
                    break;
                case "MarketOrder_Buy":
                    //显示市价委托买入页面
                    treeNodeChange.ChangeToMarketOrderBuy();
                    operationManager.CurrentPage = TreeOperator.MarketOrderBuy;
                    treeNodeChange.tabMain.tabControlEx1_SelectedIndexChanged(null, null);
                    break;
                case "MarketOrder_Sell":
                    //显示市价委托卖出页面
                    treeNodeChange.ChangeToMarketOrderSell();
                    operationManager.CurrentPage = TreeOperator.MarketOrderSell;
                    treeNodeChange.tabMain.tabControlEx1_SelectedIndexChanged(null, null);
                    break;
                case "DayTrust":
                    //显示当天委托页面
                    treeNodeChange.ChangeToDayTrust();
                    operationManager.CurrentPage = TreeOperator.DayOrder;
                    if (Global.IsDayOrderRefresh || Global.treeViewWaitTime >= Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        operationManager.selectOrder.QueryAllOrderInfoLoad();
                        Global.IsDayOrderRefresh = false;
                        Global.treeViewWaitTime = 0;
                    }
                    break;
                case "DayTrader":
                    //显示当前成交页面
                    treeNodeChange.ChangeToTrader();
                    operationManager.CurrentPage = TreeOperator.DayTrade;
                    if (Global.IsTraderRefresh || Global.treeViewWaitTime >= Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        operationManager.selectTrade.QueryTradeInfoLoad();
                        Global.IsTraderRefresh = false;
                        Global.treeViewWaitTime = 0;
                    }
                    break;
                case "Holding":
                    //显示持仓明细页面
                    treeNodeChange.ChangeToHolding();
                    operationManager.CurrentPage = TreeOperator.Holding;
                    if (Global.IsHoldingRefresh || Global.treeViewWaitTime >= Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        operationManager.selectHolding.QueryHoldingDetailInfoLoad();
                        Global.IsHoldingRefresh = false;
                        Global.treeViewWaitTime = 0;
                    }
                    break;
                case "Investors":
                    //显示投资人信息页面
                    treeNodeChange.ChangeToInvestorsInfo();
                    operationManager.CurrentPage = TreeOperator.InvestorsInfo;
                    if (Global.IsInvestorsRefresh || Global.treeViewWaitTime >= Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        operationManager.selectInvestorInfo.InvestorInfoLoad();
                        Global.IsInvestorsRefresh = false;
                        Global.treeViewWaitTime = 0;
                    }
                    break;
                case "PrePay":
                    //预埋单
                    operationManager.CurrentPage = TreeOperator.PrePay;
                    treeNodeChange.ChangeToPrePay();
                    // The pre-delegate page reloads on every selection, without the flag or idle
                    // check.
                    operationManager.selectPreDelegate.QueryPreDelegateInfoLoad();
                    break;
                // The Query parent and any unknown name only expand the node.
                default:
                    break;
            }

        }

        /// <summary>
        /// 开始操作
        /// </summary>
        private void HookStart()
        {
            // timerSysTime drives polling and the idle lock; timerTrade, at 1000 ms, drives the
            // clock and idle counters.
            timerSysTime.Start();
            timerTrade.Start();
            AddHook();
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        private bool AddHook()
        {
            // The idle clock starts when the hook is installed, so the lock time counts from here.
            Global.IdleStartTime = DateTime.Now;
            //实例化一个键盘钩子类
            this.hook = new LocalHook();
            //绑定一个鼠标事件捕获此类中OnMouseActivty事件
            hook.OnMouseActivity += new MouseEventHandler(hook_OnMouseActivity);
            //捕获键盘按下事件
            hook.KeyDown += new KeyEventHandler(hook_KeyDown);
            return true;
        }

        /// <summary>
        /// 重新设置锁定时间
        /// </summary>
        private void hook_OnMouseActivity(object sender, MouseEventArgs e)
        {
            Global.IdleStartTime = DateTime.Now;
        }

        /// <summary>
        /// 重新设置锁定时间
        /// </summary>
        private void hook_KeyDown(object sender, KeyEventArgs e)
        {
            Global.IdleStartTime = DateTime.Now;
        }

        /// <summary>
        /// 系统时间更新事件
        /// </summary>
        private void timerSysTime_Tick(object sender, EventArgs e)
        {
            // Reloading each tick lets a changed auto-refresh setting from the settings dialog
            // apply without a restart.
            if (this.refreshTimeRefresh)
            {
                this.timeRefresh = IniData.GetInstance().SelFormAutoRrefren * 1000;
            }

            // Converts the period to ticks; timerSysTime keeps the default 100 ms interval, so a
            // 5-second setting gives 5000 / 100 = 50 and a query every 50th tick, and while locked
            // 60000 / 100 = 600 ticks.
            if (timeRefresh / timerSysTime.Interval <= timeCount)
            {
                QuerySysTime();
                // Acts only when connectStatus is 1, so a disconnect found by an earlier query
                // leads to the reconnect prompt on the next query tick.
                status_DoubleClick(this, null);

                timeCount = 0;
            }

            TimeSpan OverTime = System.DateTime.Now.Subtract(Global.IdleStartTime);
            // LockTime is in minutes; while the user stays idle past it, LockForm(true) is called
            // again on every tick.
            if (OverTime.TotalMinutes >= IniData.GetInstance().LockTime)
            {
                LockForm(true);
            }

            // Counting after the reset means the next query comes once the threshold number of
            // ticks has passed again.
            timeCount++;
        }

        /// <summary>
        /// 锁定窗体
        /// </summary>
        /// <param name="isLock"></param>
        private void LockForm(bool isLock)
        {
            // Centres the lock panel only when the form is larger than it in both directions; e.g.
            // a 942x565 form and a 300x200 panel give (321, 182).
            if (this.Width - this.lockControl.panelLock.Width > 0 && this.Height - this.lockControl.panelLock.Height > 0)
            {
                this.lockControl.panelLock.Location = new System.Drawing.Point((this.Width - this.lockControl.panelLock.Width) / 2, (this.Height - this.lockControl.panelLock.Height) / 2);
            }
            lockControl.LockSet(isLock);
            // The overlay and the main panel are always shown opposite to each other.
            lockControl.Visible = isLock;
            panelMain.Visible = !isLock;
            if (isLock)
            {
                lockControl.BringToFront();
                // While locked, the server is polled once a minute and the tick is stopped from
                // restoring the configured period.
                this.timeRefresh = 60000;
                this.refreshTimeRefresh = false;
                // ProcessCmdKey ignores the hotkeys while this is true.
                isLockState = true;
            }
            else
            {
                lockControl.SendToBack();
                this.panelMain.BringToFront();
                treeView.Focus();
                // Unlocking restores the configured period and lets ticks reload it again.
                this.timeRefresh = IniData.GetInstance().SelFormAutoRrefren * 1000;
                this.refreshTimeRefresh = true;
                isLockState = false;
            }
        }

        /// <summary>
        /// 查询时间
        /// </summary>
        private void QuerySysTime()
        {
            // Runs the server query on a pool thread so the network call does not block the UI
            // thread; refreshTime reaches controls through Invoke.
            ThreadPool.QueueUserWorkItem(new WaitCallback(refreshTime));
        }

        /// <summary>
        /// 刷新时间界面状态
        /// </summary>
        private void refreshTime(object obj)
        {
            try
            {
                // Returns at once if an earlier query has not finished yet.
                if (!refreshTimeFlag)
                {
                    return;
                }
                else
                {
                    refreshTimeFlag = false;
                }
                DateTime _curTime = new DateTime();
                SysTimeQueryRequestVO request = new SysTimeQueryRequestVO();
                request.UserID = Global.UserID;
                SysTimeQueryResponseVO response = Global.TradeLibrary.GetSysTime(request);
                String _date = string.Empty;
                String _time = string.Empty;
                // The first response records the trade day; a later different day reloads the
                // commodity list. This check runs before RetCode is examined.
                if (tradeDay == null)
                {
                    tradeDay = response.TradeDay;
                }
                else if (tradeDay != response.TradeDay)
                {
                    operationManager.dataProcess.GetCommodity();
                    tradeDay = response.TradeDay;
                }
                if (response.RetCode == 0)
                {
                    // SetStatus runs only on the change back to connected, not on every successful
                    // poll.
                    if (connectStatus != 0)
                    {
                        connectStatus = 0;
                        WaitCallback wcSetStatus = new WaitCallback(this.SetStatus);
                        // Invoke needs a window handle, so each call waits until the handle
                        // exists.
                        this.HandleCreated();
                        this.Invoke(wcSetStatus, response.TradeSite);
                    }
                    // An unparsable server date and time falls back to the local clock.
                    if (!String.IsNullOrEmpty(response.CurrentDate) && !response.CurrentTime.Equals(""))
                    {
                        _date = response.CurrentDate;
                        _time = response.CurrentTime;
                        try
                        {
                            _curTime = DateTime.Parse(_date + " " + _time);
                        }
                        catch
                        {
                            _curTime = DateTime.Now;
                        }
                        // timerTrade advances this value by one second per tick between polls.
                        Global.ServerTime = _curTime;
                        // The status text is rewritten only when the trade site changed, and the
                        // info label is then refitted to the new width.
                        if (status.Text != "连接 " + response.TradeSite)
                        {
                            this.HandleCreated();
                            this.Invoke(new MethodInvoker(() => { status.Text = "连接 " + response.TradeSite; statusStrip_SizeChanged(this, EventArgs.Empty); }));
                        }
                    }

                    StringObjCallback callback1 = new StringObjCallback(this.displayBroadcast);//显示广播
                    this.HandleCreated();
                    // The broadcast list is handed to the UI thread on every successful poll;
                    // displayBroadcast ignores null or empty lists.
                    this.Invoke(callback1, response.BroadcastList);

                    //委托成交回报
                    if (response.NewTrade == 1)
                    {
                        //刷新委托及持仓
                        DelegateRefresh();

                        // A TradeReturn setting of 0 enables the text notice for new trades.
                        if (IniData.GetInstance().TradeReturn == 0)
                        {
                            String info = string.Empty;
                            if (response.TradeMessageList != null && response.TradeMessageList.Count > 0)
                            {
                                for (int nIndex = 0; nIndex < response.TradeMessageList.Count; nIndex++)
                                {
                                    // Each message adds one line, e.g. order 12 with quantity 3
                                    // gives "12号委托成交3" without a commodity id and "12号委托(A01)成交3"
                                    // with id A01.
                                    if (response.TradeMessageList[nIndex].CommodityID == "")
                                    {
                                        info += "" + response.TradeMessageList[nIndex].OrderNO + "号委托成交" + response.TradeMessageList[nIndex].TradeQuatity + "\n";
                                    }
                                    else
                                    {
                                        info += "" + response.TradeMessageList[nIndex].OrderNO + "号委托(" + response.TradeMessageList[nIndex].CommodityID + ")成交" + response.TradeMessageList[nIndex].TradeQuatity + "\n";
                                    }
                                }
                                // New trade messages also reload the newest order details through
                                // QueryOrderNewInfoLoad.
                                this.QueryOrderNewInfoLoad();
                            }
                            StringObjCallback callback2 = new StringObjCallback(this.displayTradeInfo);
                            // Invoked even when no line was built; displayTradeInfo does nothing
                            // for an empty string.
                            this.Invoke(callback2, info);
                        }
                        // Batch counting runs only when the first message carries an order number
                        // above zero.
                        if (response.TradeMessageList != null && response.TradeMessageList.Count > 0 && response.TradeMessageList[0].OrderNO > 0)
                        {
                            Global.IsRefreshOrderInfoBuffer = true;
                            Global.IsRefreshTradeInfoBuffer = true;
                            // E.g. 3 notices at 09:00:00 set CurOrderTime and CurOrderNum 3; 2
                            // more at 09:00:25 make it 5, and QueryOrderInfo then sees 25 s >= 20
                            // s and reloads.
                            if (CurOrderNum == 0)
                            {
                                CurOrderTime = System.DateTime.Now;
                            }
                            CurOrderNum += response.TradeMessageList.Count;
                            this.QueryOrderInfo();
                        }
                    }
                }
                else
                { 
                    // The error is logged on every failing poll, but the status bar changes only
                    // on the first failure after a connected state.
                    WriteLog.WriteMsg("主窗体获取服务器系统时间错误：" + response.RetMessage);
                    if (connectStatus == 0)
                    {
                        // A non-empty message sets state 1, the only state status_DoubleClick
                        // reacts to; an empty one sets state 2.
                        if (response.RetMessage != null && response.RetMessage.Length > 0)
                        {
                            connectStatus = 1;
                        }
                        else
                        {
                            connectStatus = 2;
                        }
                        WaitCallback wcSetStatus=new WaitCallback(this.SetStatus);
                        this.HandleCreated();
                        this.Invoke(wcSetStatus, response.TradeSite);
                    }
                }
                // The guard is released on both the normal and the exception path so later ticks
                // can query again.
                this.refreshTimeFlag = true;
            }
            catch (Exception ex)
            {
                this.refreshTimeFlag = true;
                WriteLog.WriteMsg("查询时间错误错误：" + ex.Message + ex.StackTrace);
            }
        }

        private void QueryOrderInfo()
        {
            try
            {
                // Elapsed time since the batch began, used in whole seconds below.
                TimeSpan sp = System.DateTime.Now - CurOrderTime;
                if (CurOrderNum != 0)
                {
                    // Reloads all orders when the batch holds at least 100 notices or is at least
                    // 20 seconds old with the default values; e.g. 5 notices after 7 s wait, 5
                    // notices after 21 s reload. It is checked only when new trades arrive.
                    if (CurOrderNum >= RefreshOrderNum || (int)sp.TotalSeconds >= RefreshOrderTime)
                    {
                        CurOrderNum = 0;
                        this.operationManager.selectOrder.QueryAllOrderInfoLoad();
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg(ex.StackTrace + ex.Message);
            }
        }

        private void QueryOrderNewInfoLoad()
        {
            try
            {
                // Reloads from the first record when AppointTrade.infosStatic is set and does
                // nothing otherwise; errors are only logged.
                if (AppointTrade.infosStatic != null)
                {
                    AppointTrade.infosStatic.StartNum = 1;
                    this.operationManager.selectHolding.QueryOrderNewInfoLoad(AppointTrade.infosStatic);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg(ex.StackTrace + ex.Message);
            }
        }

        /// <summary>
        /// 等待窗口句柄创建
        /// </summary>
        private void HandleCreated()
        {
            // Polls every 100 ms on the calling thread and blocks until the form's handle exists.
            while (!this.IsHandleCreated)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// 设置状态
        /// </summary>
        private void SetStatus(object o)
        {
            // Runs on the UI thread through Invoke, with the trade site as argument.
            if (connectStatus != 0)
            {
                // Disconnected: shows red and clears every page flag, so query pages reload only
                // through the idle-time rule.
                this.status.BackColor = Color.Red;
                this.status.Text = "断开 " + o.ToString();
                Global.IsHoldingRefresh = false;
                Global.IsTraderRefresh = false;
                Global.IsOrderRefresh = false;
                Global.IsHoldingSumRefresh = false;
                Global.IsRevokeRefresh = false;
                Global.IsDayOrderRefresh = false;
                Global.IsTraderSumRefresh = false;
                Global.IsFundInfoRefresh = false;
                Global.IsInvestorsRefresh = false;
            }
            else
            {
                if (connectStatus == 0)
                {
                    // Connected: shows green and sets every page flag, so each page reloads once
                    // on its next selection.
                    this.status.BackColor = Color.Lime;
                    this.status.Text = "连接 " + o.ToString();
                    Global.IsHoldingRefresh = true;
                    Global.IsTraderRefresh = true;
                    Global.IsOrderRefresh = true;
                    Global.IsHoldingSumRefresh = true;
                    Global.IsRevokeRefresh = true;
                    Global.IsDayOrderRefresh = true;
                    Global.IsTraderSumRefresh = true;
                    Global.IsFundInfoRefresh = true;
                    Global.IsInvestorsRefresh = true;
                }
            }
            // Refits the info label because the status text width may have changed.
            statusStrip_SizeChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// 刷新委托及持仓
        /// </summary>
        private void DelegateRefresh()
        {
            // After new trades, refreshes order information and marks every page as needing a
            // reload on its next selection.
            this.operationManager.RefreshOrderInfo(false);
            Global.IsHoldingRefresh = true;
            Global.IsTraderRefresh = true;
            Global.IsOrderRefresh = true;
            Global.IsHoldingSumRefresh = true;
            Global.IsRevokeRefresh = true;
            Global.IsDayOrderRefresh = true;
            Global.IsTraderSumRefresh = true;
            Global.IsFundInfoRefresh = true;
            Global.IsInvestorsRefresh = true;
        }
        /// <summary>
        /// 广播信息绑定动作调用
        /// </summary>
        /// <param name="obj"></param>
        private void displayBroadcast(object obj)
        {
            // The argument is the broadcast list from the server response; only a non-empty list
            // reaches the broadcast buffer.
            List<TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast> broadcastdt = (List<TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast>)obj;

            if (broadcastdt != null && broadcastdt.Count > 0)
            {
                this.broadcast.broadCastBuffer(broadcastdt);
            }
        }

        /// <summary>
        /// 成交回报信息显示
        /// </summary>
        /// <param name="obj"></param>
        private void displayTradeInfo(object obj)
        {
            String infostr = (String)obj;
            if (!infostr.Equals(""))
            {
                // Plays the notice sound for every non-empty notice, whichever display is chosen.
                PlayWav.PlayWavResource("ring.wav", 0);
                if (IniData.GetInstance().SuccessShowDialog)
                {
                    // PopStay is in seconds, e.g. 3 gives a 3000 ms stay for the popup.
                    int intNotifyTime = IniData.GetInstance().PopStay * 1000;
                    Notifier.Show("成交回报", infostr,500, intNotifyTime, 500);
                }
                else
                {
                    // Without the popup, newlines become spaces so all messages fit on the
                    // one-line status label.
                    infostr = infostr.Replace("\n", " ");
                    info.Text = "信息提示：" + infostr;
                    info.ForeColor = Global.RightColor;
                }
            }
        }

        #endregion

        #region 控件动作事件

        /// <summary>
        /// 树形控件中的精简信息
        /// </summary>
        private void SetPanelOrderLeft()
        {
            // In compact mode the order panel docks left, beside the tab panel that fills the
            // rest.
            this.treeNodeChange.panelOrder.Dock = DockStyle.Left;
        }

        /// <summary>
        /// 精简人机界面选择动作
        /// </summary>
        private void toolStripMenuItemSimp_Click(object sender, EventArgs e)
        {
            // Raises FloatFormEvent, then switches to the vertical menu and the compact strip
            // layout.
            this.FloatFormEvent.Invoke( sender, e);
            SetMenuChange();
            SetPanelChange();
        }

        /// <summary>
        /// 精简人机界面还原选择动作
        /// </summary>
        private void toolStripMenuItemReturn_Click(object sender, EventArgs e)
        {
            // Raises FloatFormEvent, then restores the horizontal menu and the normal window
            // layout.
            this.FloatFormEvent.Invoke(sender, e);
            SetMenuChangeReturn();
            SetPanelChangeReturn();
        }

        /// <summary>
        /// 隐藏选项菜单动作
        /// </summary>
        private void TsmHide_Click(object sender, EventArgs e)
        {
            // Raised only when a handler is subscribed.
            if (LockFormEvent != null)
            {
                this.LockFormEvent.Invoke(sender, e);
            }
        }

        /// <summary>
        /// 参数设置选项菜单动作
        /// </summary>
        private void toolStripMenuSet_Click(object sender, EventArgs e)
        {
            // Opens the settings dialog modally and topmost; timerSysTime_Tick picks up a changed
            // refresh period on its next tick.
            OrderSet us = new OrderSet();
            us.TopMost = true;
            us.ShowDialog();
        }

        private void TsmLock_Click(object sender, EventArgs e)
        {
            // When hiding is allowed, locking also raises LockFormEvent before the overlay is
            // shown.
            if (this.isAllowHide)
            {
                if (LockFormEvent != null)
                {
                    this.LockFormEvent.Invoke(sender, e);
                }
            }
            LockForm(true);
        }

        /// <summary>
        /// 面板改变
        /// </summary>
        private void SetPanelChange()
        {
            SetPanelOrderLeft();
            // The tab panel fills the space left of the 53-pixel vertical menu docked on the
            // right.
            this.treeNodeChange.panelTab.Dock = DockStyle.Fill;
            this.panelTitle.Dock = DockStyle.Right;
            this.panelTitle.Width = 53;
            this.menuStrip.BackColor = Color.FromArgb(236, 243, 246);
            // Leaves the maximized state so the explicit size and location below apply, recording
            // it in State so SetPanelChangeReturn can maximize again.
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                State = FormWindowState.Maximized;
            }
            this.FormBorderStyle = FormBorderStyle.None;
            // Compact mode is a borderless strip 260 px high at the order panel's design font
            // (scaled like its controls), spanning the full width of the primary screen's
            // working area and sitting on its bottom edge.
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = (int)(260 * this.treeNodeChange.orderInfo.CurrentAutoScaleDimensions.Height / 12);
            this.Location = new Point(0, Screen.PrimaryScreen.WorkingArea.Height - this.Height);
        }

        /// <summary>
        /// 面板还原改变
        /// </summary>
        private void SetPanelChangeReturn()
        {
            // Re-maximizes only if the window was maximized when compact mode began.
            if (State == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Maximized;
            }
            this.FormBorderStyle = FormBorderStyle.Sizable;
            // Otherwise the window returns to a fixed 958x603 at (150, 150), with the order panel
            // back above the tabs.
            this.Width = 958;
            this.Height = 603;
            this.Location = new Point(150, 150);
            this.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this.treeNodeChange.panelOrder.Dock = DockStyle.Top;
            this.treeNodeChange.panelTab.Dock = DockStyle.Fill;
            this.panelTitle.Dock = DockStyle.Top;
            this.panelTitle.Width = this.Width;
        }

        /// <summary>
        /// 设置TOP菜单选项显示
        /// </summary>
        private void SetMenuChange()
        {
            this.menuStrip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.menuStrip.BackgroundImage = null;
            // The hide button is shown unless the isHide setting exists and parses as false; a
            // missing key shows it.
            if (Global.HTConfig.ContainsKey("isHide")  && Tools.StrToBool(Global.HTConfig["isHide"].ToString(), false)==false)
            {
                this.isAllowHide = false;
                this.TsmHide.Visible = false;
            }
            else
            {
                this.isAllowHide = true;
                this.TsmHide.Visible = true;
            }
            this.TsmReturn.Visible = true;
            this.TsmSimp.Visible = false;
            // The broadcast button appears only when ShowBroadcast is exactly "true".
            if (Global.HTConfig.ContainsKey("ShowBroadcast") && Global.HTConfig["ShowBroadcast"].ToString() == "true")
            {
                this.TsmMsg.Visible = true;
            }
            else
            {
                this.TsmMsg.Visible = false;
            }
        }

        /// <summary>
        /// 设置TOP菜单选项显示
        /// </summary>
        private void SetMenuChangeReturn()
        {
            this.TsmReturn.Visible = false;
            this.TsmHide.Visible = false;
            this.TsmSimp.Visible = true;
            this.menuStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            // Reloads the menu background from the form resources, because SetMenuChange cleared
            // it.
            this.menuStrip.BackgroundImage = ((Image)(new System.ComponentModel.ComponentResourceManager(typeof(MainForm)).GetObject("menuStrip.BackgroundImage")));
        }

        /// <summary>
        /// 设置分割线位置
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Every resize resets the splitter to 110 pixels, overriding the designer's 100.
            this.splitContainer1.SplitterDistance = 110;

        }

        /// <summary>
        /// statusStrip size 变化
        /// </summary>

        private void statusStrip_SizeChanged(object sender, EventArgs e)
        {
            // The info label takes the width left by the other three labels plus 24 pixels; with
            // the designer sizes 940 - 68 - 32 - 70 - 24 = 746.
            info.Width = statusStrip.Width - user.Width - status.Width - time.Width - 22 - 2;
        }
        /// <summary>
        /// 刷新用时间
        /// </summary>

        private void timerTrade_Tick(object sender, EventArgs e)
        {
            // Idle counters for tree, tab and button refreshes rise by one each second;
            // treeView_AfterSelect resets treeViewWaitTime after a reload.
            Global.treeViewWaitTime++;
            Global.tabWaitTime++;
            Global.buttonWaitTime++;
            TimeSpan second = new TimeSpan(0, 0, 1);
            // Keeps the shown clock moving between server polls, which reset ServerTime to the
            // server's value.
            Global.ServerTime += second;
            // Shown in the current culture's long time format.
            time.Text = Global.ServerTime.ToLongTimeString();
        }

        public void SetOrderInfo(string CommodityCode, float BuyPrice, float SellPrice)
        {
            // Keeps only the text after the last underscore, e.g. "X_600001" gives "600001";
            // without an underscore LastIndexOf returns -1 and the whole code is kept.
            treeNodeChange.orderInfo.SetComText(CommodityCode.Substring(CommodityCode.LastIndexOf("_") + 1), BuyPrice, SellPrice);
        }

        /// <summary>
        /// 重写ProcessCmdKey用于热键选择
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // While locked no hotkey is handled here and every key only goes to the base class.
            if (!this.isLockState)
            {
                if (keyData == Keys.F1)
                {
                    // On the two-way page F1 and F2 go to the panel through GetF1 and GetF2
                    // instead of changing nodes.
                    if (operationManager.CurrentPage != TreeOperator.OrderTwoWay)
                    {
                        this.treeView.SelectedNode = treeView.Nodes["Buy"];
                        this.treeView.Select();
                    }
                    else
                    {
                        this.treeNodeChange.GetF1();
                        this.treeView.Focus();
                    }
                }
                else if (keyData == Keys.F2)
                {
                    if (operationManager.CurrentPage != TreeOperator.OrderTwoWay)
                    {
                        this.treeView.SelectedNode = treeView.Nodes["Sell"];
                        this.treeView.Select();
                    }
                    else
                    {
                        this.treeNodeChange.GetF2();
                        this.treeView.Focus();
                    }
                }
                else if (keyData == Keys.F3)
                {
                    this.treeView.SelectedNode = treeView.Nodes["Revoke"];
                    this.treeView.Select();
                }
                else if (keyData == Keys.F6)
                {
                    // The TwoWayTrust node is removed in MainForm_Load, so the lookup gives null
                    // and the current selection is kept.
                    this.treeView.SelectedNode = treeView.Nodes["TwoWayTrust"] ?? this.treeView.SelectedNode;
                    this.treeView.Select();
                }
                else if (keyData == Keys.F4)
                {
                    // F4 opens the first Query child, the day-orders page.
                    this.treeView.SelectedNode = treeView.Nodes["Query"].Nodes[0];
                    this.treeView.Select();
                }
                else
                {
                    // All other keys are passed to the current panel through GetKey.
                    this.treeNodeChange.GetKey(keyData);
                }
            }
            // The base class is always called, so keys also keep their normal handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// 绘制树形控件节点样式
        /// </summary>
        private void treeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            DrawNode(treeView.Nodes, e);
        }

        /// <summary>
        /// 绘制节点
        /// </summary>
        private void DrawNode(TreeNodeCollection nodes, DrawTreeNodeEventArgs e)
        {
            // Selected nodes are drawn by hand as yellow text on a blue background; the brushes
            // are disposed after each paint.
            if ((e.State & TreeNodeStates.Selected) != 0)
            {
                SolidBrush backColrSel = new SolidBrush(Color.FromArgb(43, 106, 197));
                SolidBrush foreColrSel = new SolidBrush(Color.FromArgb(255, 231, 111));
                Font nodeFont = e.Node.NodeFont;
                String nodeStr = e.Node.Text;

                if (nodeFont == null)
                {
                    nodeFont = treeView.Font;
                }
                e.Graphics.FillRectangle(backColrSel, e.Bounds);
                e.Graphics.DrawString(nodeStr, nodeFont, foreColrSel, e.Bounds);
                backColrSel.Dispose();
                foreColrSel.Dispose();
            }
            else
            {
                // Other nodes use default drawing.
                e.DrawDefault = true;
                // Mono repaints the tree on every BackColor assignment, even of the same colour.
                if (e.Node.BackColor != Color.FromArgb(235, 243, 246))
                    e.Node.BackColor = Color.FromArgb(235, 243, 246);
            }
        }

        /// <summary>
        /// 单击打开树形控件当前节点的孩子节点
        /// </summary>
        private void ClickExpand(object sender)
        {
            // The sender is the tree whose selection changed; an already expanded node is left as
            // it is.
            TreeNode treeNode = (sender as TreeView).SelectedNode;
            if (treeNode != null && !treeNode.IsExpanded)
            {
                treeNode.Expand();
            }
        }

        /// <summary>
        /// 与分时和k线窗体联动
        /// </summary>
        private void Linkage(CommodityInfoEventArgs e)
        {
            // Only the minute-line event is raised for a linkage request.
            if (this.MinLineEvent != null)
            {
                this.MinLineEvent.Invoke(this, e);
            }
        }
        public void CloseMainForm()
        {
            // Public entry for other forms to close this window.
            this.Close();
        }
        #endregion

        private void status_DoubleClick(object sender, EventArgs e)
        {
            // Only state 1, a disconnect reported with a server message, leads to the prompt;
            // state 2 does nothing here.
            if (this.connectStatus == 1)
            {
                // The three timers are stopped while the prompt is open, so no polls or clock
                // ticks run during it; on Cancel they stay stopped.
                this.timerSysTime.Enabled = false;
                this.timerTrade.Enabled = false;
                this.treeNodeChange.orderInfo.timerRefreshHQ.Enabled = false;

                if (MessageBoxEx.Show("连接中断，请检查网络状态，重新登录！", this.title ?? "", MessageBoxButtons.OKCancel,
                    new string[] { "重新登录(&O)", "取消(&C)" }, System.Windows.Forms.MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    LogonRequestVO request = new LogonRequestVO();
                    request.UserID = Global.UserID;
                    request.Password = Global.Password;
                    request.RegisterWord = Global.RegisterWord;
                    // Logs on again with the stored credentials.
                    LogonResponseVO response = Global.TradeLibrary.Logon(request);
                    if (response.RetCode != 0)
                    {
                        // On failure the message goes to the status bar and the timers stay
                        // stopped.
                        this.FillInfoText(response.RetMessage, Global.ErrorColor, true);
                    }
                    else
                    {
                        // On success the timers restart, and the next successful poll sets
                        // connectStatus back to 0 and the status bar to green.
                        if (!this.timerSysTime.Enabled)
                        {
                            this.timerSysTime.Enabled = true;
                        }
                        if (!this.timerTrade.Enabled)
                        {
                            this.timerTrade.Enabled = true;
                        }
                        if (!this.treeNodeChange.orderInfo.timerRefreshHQ.Enabled)
                        {
                            this.treeNodeChange.orderInfo.timerRefreshHQ.Enabled = true;
                        }

                        Notifier.Show("重新登录成功", "上次登录时间：" + response.LastTime + "\r\n上次登录IP：" + response.LastIP, 200, 6000, 500);
                        this.FillInfoText("重新登录成功！", Global.RightColor, true);
                    }
                }
            }
        }
        #region 快捷菜单

        /// <summary>
        /// TsmMsg
        /// </summary>
        private void TsmMsg_Click(object sender, EventArgs e)
        {
            // Opens the broadcast display, which holds the messages buffered by displayBroadcast.
            this.broadcast.showBroadcast();
        }
        #endregion

    }
}
