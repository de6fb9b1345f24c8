/*
 * Manages the order-entry panel for a single commodity, switching one shared left-hand form
 * between buy, sell and hidden modes. ChangeToBuyPanel and ChangeToSellPanel run the same
 * sequence. They reset visibility and the ratio radio buttons, shift the controls up once, apply
 * mode-specific captions, colours and event wiring, and record State. They then call RefreshGN and
 * DefaultSet, and optionally clear the inputs. ChangeToRevoke hides the control. A ListBox created
 * in the constructor serves as a pick list whose chosen entry is written into whichever ComboBoxEx
 * currentComboBox refers to. State is shared with the rest of the program through Global flags
 * (OrderBuy, OrderSell, isFirstLogin) and the OperationManager and IniData singletons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using OwnDrawControl.Zenvovel.Control.MyNumericUpDown;
using OwnDrawControl.Zenvovel.Control.MyComboBox;
using ToolsLibrary.util;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class OrderInfo : UserControl
    {
        /// <summary>
        /// Taken from OperationManager.GetInstance() once, when the control is constructed, and
        /// kept for the life of this control.
        /// </summary>
        OperationManager operationManager = OperationManager.GetInstance();

        /// <summary>
        /// Singleton settings object held by this control; the mode switch methods still call
        /// IniData.GetInstance() directly when they read TabClearYN.
        /// </summary>
        IniData iniData = IniData.GetInstance();

        #region 变量定义
        /// <summary>
        /// 0 is buy, 1 is sell, and 2 is hidden, which is set by ChangeToRevoke.
        /// </summary>
        private short State;//状态   0:买  1:卖  2：调用板类中的隐藏状态
        short B_SType;

        AppointTradeInfo appointTradeInfo = new AppointTradeInfo();

        private int maxNumberL = 0;//最大可买数量
        private int maxNumberR = 0;//最大可卖数量
        bool isRefreshFlag = true;//是否刷新商品信息 
        bool isPanelBBorder = false;
        bool isPanelSBorder = false;
        String fundSuffix = "";

        List<ToolStripMenuItem> ListItemS = new List<ToolStripMenuItem>();
        List<ToolStripMenuItem> ListItem = new List<ToolStripMenuItem>();

        public SetStatusStrip setStatusStrip;
        SetOrderInfo SetOrderInfos;
        SetFundInfo SetFundsInfo;
        bool isFirstLogon = true;
        /// <summary>
        /// Starts true and is cleared by the first ChangeToBuyPanel or ChangeToSellPanel call, so
        /// the button repositioning and the 24-pixel ControlMoveUp shift happen once per control;
        /// running them a second time would move the sixteen left-side controls another 24 pixels
        /// up.
        /// </summary>
        bool isNeedMoveUp = true;

        /// <summary>
        /// Pick list built in the constructor; its Click handler copies the chosen entry into
        /// currentComboBox and hides the list, and its KeyDown handler steps the selection one row
        /// at a time.
        /// </summary>
        ListBox lbmain;
        /// <summary>
        /// Starts true; while it stays true, both mode switch methods skip NumCheck.
        /// </summary>
        bool CustomNum = true;
        /// <summary>
        /// 下拉框当前控件指向
        /// </summary>
        ComboBoxEx currentComboBox;
        long querytimeR = 0;
        long querytimeL = 0;

        /// <summary>
        /// The configured HqRefreshTime is multiplied by 1000, so a setting of 3 becomes 3000; the
        /// lookup and parse run during field initialisation, before the constructor body.
        /// </summary>
        double timerRefresh = ToolsLibrary.util.Tools.StrToDouble(Global.HTConfig["HqRefreshTime"].ToString()) * 1000;
        /// <summary>
        /// Same scaling as timerRefresh, applied to MinFundRefreshTime, so a setting of 10 becomes
        /// 10000.
        /// </summary>
        double MinFundRefreshTime = ToolsLibrary.util.Tools.StrToDouble(Global.HTConfig["MinFundRefreshTime"].ToString()) * 1000;
        int fundRefreshCount = 5000;
        int timerRefreshCount = 5000;

        /// <summary>
        /// Snapshot of the left code box text, taken in each mode switch just before RefreshGN is
        /// called.
        /// </summary>
        string currentCobComCode = string.Empty;
        bool refreshGNFlag = true;
        bool ConnectHQ = true;

        StringObjCallback fillGNText;
        public LinkageCallBack linkageCallBack;

        /// <summary>
        /// Win32 keybd_event from user32.dll, which synthesises a key press or release for the
        /// virtual-key code bVk; dwFlags selects press or release.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "keybd_event")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);

        [DllImport("SendMessage.dll", EntryPoint = "SendData")]
        private static extern void SendData(string id, string market, IntPtr Handle, IntPtr hqHandle);

        #endregion

        #region 控件定义
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labComOrderB;
        private ButtonTemp BtnReset;
        public ButtonTemp BtnB;
        private System.Windows.Forms.TableLayoutPanel TlpOrderData;
        private System.Windows.Forms.Panel panelDataS;
        private System.Windows.Forms.Label lbOneS;
        private System.Windows.Forms.Label lbTwoS;
        private System.Windows.Forms.Label lbThreeS;
        private System.Windows.Forms.Label lbFourS;
        private System.Windows.Forms.Label lbFiveS;
        private System.Windows.Forms.Label labMaxNum;
        private System.Windows.Forms.Label labNumB;
        private System.Windows.Forms.Label labPriceB;
        private System.Windows.Forms.Label labComNameB;
        private System.Windows.Forms.Label labComCodeB;
        private System.Windows.Forms.Panel panelB;
        private NumericUpDownEx NudNumB;
        private NumericUpDownEx NudPriceB;
        private ComboBoxEx cobComCodeB;
        private System.Windows.Forms.Panel panelBDataB;
        private System.Windows.Forms.Label lbFiveB;
        private System.Windows.Forms.Label lbFourB;
        private System.Windows.Forms.Label lbThreeB;
        private System.Windows.Forms.Label lbTwoB;
        private System.Windows.Forms.Label lbOneB;
        private System.Windows.Forms.Panel panelIncrease;
        private System.Windows.Forms.Label lbNewest;
        private System.Windows.Forms.Panel panelUpAndDown;
        private System.Windows.Forms.Label lbUpStop;
        private System.Windows.Forms.Label labOneNumS;
        private System.Windows.Forms.Label labTwoNumS;
        private System.Windows.Forms.Label labThreeNumS;
        private System.Windows.Forms.Label labFourNumS;
        private System.Windows.Forms.Label labFiveNumS;
        private System.Windows.Forms.Label labOnePriceS;
        private System.Windows.Forms.Label labTwoPriceS;
        private System.Windows.Forms.Label labThreePriceS;
        private System.Windows.Forms.Label labFourPriceS;
        private System.Windows.Forms.Label labFivePriceS;
        private System.Windows.Forms.Label labFiveNumB;
        private System.Windows.Forms.Label labFourNumB;
        private System.Windows.Forms.Label labThreeNumB;
        private System.Windows.Forms.Label labTwoNumB;
        private System.Windows.Forms.Label labOneNumB;
        private System.Windows.Forms.Label labFivePriceB;
        private System.Windows.Forms.Label labFourPriceB;
        private System.Windows.Forms.Label labThreePriceB;
        private System.Windows.Forms.Label labTwoPriceB;
        private System.Windows.Forms.Label labOnePriceB;
        private System.Windows.Forms.Label labGrowDegree;
        private System.Windows.Forms.Label lbIncrease;
        private System.Windows.Forms.Label labNewest;
        private System.Windows.Forms.Label labDownStop;
        private System.Windows.Forms.Label lbDownStop;
        private System.Windows.Forms.Panel panelS;
        private ComboBoxEx CobComCodeS;
        private System.Windows.Forms.Label labComOrderS;
        private NumericUpDownEx NudNumS;
        private NumericUpDownEx NudPriceS;
        private System.Windows.Forms.Label labComCodeS;
        private System.Windows.Forms.Label labComNameS;
        private ButtonTemp BtnS;
        private ButtonTemp BtnResetS;
        private System.Windows.Forms.Label labPriceS;
        private System.Windows.Forms.Label labNumS;
        private System.Windows.Forms.Label labMaxNumS;
        private System.Windows.Forms.RadioButton radPrePayS;
        private System.Windows.Forms.RadioButton radPrePayB;
        private ButtonTemp BtnLockPriceB;
        private ButtonTemp BtnLockNumB;
        private ButtonTemp BtnLockNumS;
        private ButtonTemp BtnLockPriceS;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLock;
        private System.Windows.Forms.ToolStripMenuItem TsmNotLock;
        private System.Windows.Forms.ToolStripMenuItem TsmOne;
        private System.Windows.Forms.ToolStripMenuItem TsmTwo;
        private System.Windows.Forms.ToolStripMenuItem TsmThree;
        private System.Windows.Forms.ToolStripMenuItem TsmFour;
        private System.Windows.Forms.ToolStripMenuItem TsmFive;
        private System.Windows.Forms.ToolStripMenuItem TsmUpStop;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNum;
        private System.Windows.Forms.ToolStripMenuItem TsmNumNotLock;
        private System.Windows.Forms.ToolStripMenuItem TsmNumFull;
        private System.Windows.Forms.ToolStripMenuItem TsmNumHalf;
        private System.Windows.Forms.ToolStripMenuItem TsmNumThird;
        private System.Windows.Forms.ToolStripMenuItem TsmNumQuarter;
        private System.Windows.Forms.ToolStripMenuItem TsmNumFifth;
        private System.Windows.Forms.ToolStripMenuItem TsmNumSixth;
        private System.Windows.Forms.ToolStripMenuItem TsmNumDefine;
        private System.Windows.Forms.Label labGrowStop;
        private System.Windows.Forms.NumericUpDown NudAssignPrice;
        private System.Windows.Forms.Label lbAssignPrice;
        private System.Windows.Forms.NumericUpDown NudAssignPriceS;
        private System.Windows.Forms.Label lbAssignPriceS;
        private System.Windows.Forms.GroupBox gbTimeFlag;
        private System.Windows.Forms.RadioButton rbHistoryS;
        private System.Windows.Forms.RadioButton rbTodayS;
        private System.Windows.Forms.GroupBox gbTimeFlagR;
        private System.Windows.Forms.RadioButton rbHistorySR;
        private System.Windows.Forms.RadioButton rbTodaySR;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripLockS;
        private System.Windows.Forms.ToolStripMenuItem TsmNotLockS;
        private System.Windows.Forms.ToolStripMenuItem TsmOneS;
        private System.Windows.Forms.ToolStripMenuItem TsmTwoS;
        private System.Windows.Forms.ToolStripMenuItem TsmThreeS;
        private System.Windows.Forms.ToolStripMenuItem TsmFourS;
        private System.Windows.Forms.ToolStripMenuItem TsmFiveS;
        private System.Windows.Forms.ToolStripMenuItem TsmUpStopS;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripNumS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumNotLockS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumFullS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumHalfS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumThirdS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumQuarterS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumFifthS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumSixthS;
        private System.Windows.Forms.ToolStripMenuItem TsmNumDefineS;
        public System.Windows.Forms.Timer timerRefreshHQ;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labFourRatioS;
        private System.Windows.Forms.Label labFiveRatioS;
        private System.Windows.Forms.Label labThreeRatioS;
        private System.Windows.Forms.Label labOneRatioS;
        private System.Windows.Forms.Label labTwoRatioS;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label labFiveRatioB;
        private System.Windows.Forms.Label labFourRatioB;
        private System.Windows.Forms.Label labThreeRatioB;
        private System.Windows.Forms.Label labOneRatioB;
        private System.Windows.Forms.Label labTwoRatioB;
        private ButtonTemp BtnRefresh;
        private System.Windows.Forms.Label lbEnableUseFund;
        private System.Windows.Forms.Label lbEnableFund;
        private System.Windows.Forms.Label lbHoldFund;
        private System.Windows.Forms.Label lbEnableUseFunds;
        private System.Windows.Forms.Label lbEnableFunds;
        private System.Windows.Forms.Label lbHoldFunds;
        private System.Windows.Forms.Panel panelFundInfo;
        private System.Windows.Forms.Label lbSumFunds;
        private System.Windows.Forms.Label lbSumFund;
        private ComboBoxEx cobComNameB;
        private ComboBoxEx cobComNameS;
        private System.Windows.Forms.CheckBox checkBox_Anon;
        private System.Windows.Forms.CheckBox checkBox_Anon1;
        private System.Windows.Forms.RadioButton radSale1_5;
        private System.Windows.Forms.RadioButton radSale1_4;
        private System.Windows.Forms.RadioButton radSale1_3;
        private System.Windows.Forms.RadioButton radSale1_2;
        private System.Windows.Forms.Panel panelLSale;
        private System.Windows.Forms.Panel panelLBuy;
        private System.Windows.Forms.RadioButton radBuy1_5;
        private System.Windows.Forms.RadioButton radBuy1_2;
        private System.Windows.Forms.RadioButton radBuy1_4;
        private System.Windows.Forms.RadioButton radBuy1_3;
        private System.Windows.Forms.Label lbSellMore;
        private System.Windows.Forms.Label lbBuyMore;
        #endregion

        /// <summary>
        /// InitializeComponent must run before InitializeText so that the designer controls exist
        /// when their texts are set. The pick list is created afterwards with its two handlers;
        /// nothing here gives it a parent or makes it visible.
        /// </summary>
        public OrderInfo()
        {
            InitializeComponent();
            InitializeText();

            lbmain = new ListBox();
            lbmain.Click += new EventHandler(lbmain_Click);
            lbmain.KeyDown += new KeyEventHandler(lbmain_KeyDown);
        }

        void lbmain_Click(object sender, EventArgs e)
        {
            // A click on an empty area of the list leaves SelectedItems empty; returning here
            // keeps the list open and leaves the combo box unchanged.
            if (lbmain.SelectedItems.Count == 0)
            {
                return;
            }

            string item = lbmain.SelectedItem.ToString();
            lbmain.Text = item;
            // FindStringExact returns -1 when no item matches the whole string, ignoring case.
            // Because item comes from the list itself, this normally matches; when it does, the
            // combo box is focused before its Text is replaced.
            if (lbmain.FindStringExact(item) != -1)
            {
                // currentComboBox must already point at a combo box when the list is clicked,
                // otherwise this dereference fails.
                currentComboBox.Focus();
                currentComboBox.Text = item;
            }
            // The list is hidden whether or not the text was copied.
            lbmain.Visible = false;
        }

        void lbmain_KeyDown(object sender, KeyEventArgs e)
        {
            // Up, Left and PageUp all move only one row. At index 0 nothing happens, so the
            // selection never goes to -1 this way.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.PageUp)
            {
                if (lbmain.SelectedIndex > 0)
                {
                    lbmain.SelectedIndex = lbmain.SelectedIndex - 1;
                }
            }
            else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right || e.KeyCode == Keys.PageDown)
            {
                // Clamped at the last row. With 5 items and index 4, the test 4 < 4 fails and the
                // selection stays. With nothing selected (-1) and at least one item, Down selects
                // row 0. With an empty list, -1 < -1 fails and nothing happens.
                if (lbmain.SelectedIndex < lbmain.Items.Count - 1)
                {
                    lbmain.SelectedIndex = lbmain.SelectedIndex + 1;
                }
            }
        }
        #region 私有函数

        /// <summary>
        /// 设计时的坐标（宋体9号，6×12）按当前字体换算，与设计器自动缩放后的控件位置一致
        /// </summary>
        private Point ScalePoint(int x, int y)
        {
            // CurrentAutoScaleDimensions is a SizeF, so the arithmetic is done in float and
            // truncated by the cast. With a 6×12 font, (105,180) stays (105,180). With 7×14, x=419
            // gives 419*7/6 = 488.83, which becomes 488.
            return new Point((int)(x * CurrentAutoScaleDimensions.Width / 6), (int)(y * CurrentAutoScaleDimensions.Height / 12));
        }

        /// <summary>
        /// Moves sixteen left-side controls up by a fixed 24 pixels. The offset is not passed
        /// through ScalePoint, so it is the same at every font scale. Callers use isNeedMoveUp to
        /// apply it only once.
        /// </summary>
        private void ControlMoveUp()
        {
            labComCodeB.Location = new Point(labComCodeB.Location.X, labComCodeB.Location.Y - 24);
            cobComCodeB.Location = new Point(cobComCodeB.Location.X, cobComCodeB.Location.Y - 24);
            labComNameB.Location = new Point(labComNameB.Location.X, labComNameB.Location.Y - 24);

            labPriceB.Location = new Point(labPriceB.Location.X, labPriceB.Location.Y - 24);
            NudPriceB.Location = new Point(NudPriceB.Location.X, NudPriceB.Location.Y - 24);
            BtnLockPriceB.Location = new Point(BtnLockPriceB.Location.X, BtnLockPriceB.Location.Y - 24);

            labMaxNum.Location = new Point(labMaxNum.Location.X, labMaxNum.Location.Y - 24);
            cobComNameB.Location = new Point(cobComNameB.Location.X, cobComNameB.Location.Y - 24);

            labNumB.Location = new Point(labNumB.Location.X, labNumB.Location.Y - 24);
            NudNumB.Location = new Point(NudNumB.Location.X, NudNumB.Location.Y - 24);
            BtnLockNumB.Location = new Point(BtnLockNumB.Location.X, BtnLockNumB.Location.Y - 24);

            BtnReset.Location = new Point(BtnReset.Location.X, BtnReset.Location.Y - 24);
            BtnB.Location = new Point(BtnB.Location.X, BtnB.Location.Y - 24);
            lbAssignPrice.Location = new Point(lbAssignPrice.Location.X, lbAssignPrice.Location.Y - 24);
            NudAssignPrice.Location = new Point(NudAssignPrice.Location.X, NudAssignPrice.Location.Y - 24);
            gbTimeFlag.Location = new Point(gbTimeFlag.Location.X, gbTimeFlag.Location.Y - 24);
        }

        /// <summary>
        /// 页面控件下移
        /// </summary>
        private void ControlMoveDown()
        {
            // Exact inverse of ControlMoveUp over the same sixteen controls, so calling it after
            // ControlMoveUp returns them to where they were before the shift.
            labComCodeB.Location = new Point(labComCodeB.Location.X, labComCodeB.Location.Y + 24);
            cobComCodeB.Location = new Point(cobComCodeB.Location.X, cobComCodeB.Location.Y + 24);
            labComNameB.Location = new Point(labComNameB.Location.X, labComNameB.Location.Y + 24);

            labPriceB.Location = new Point(labPriceB.Location.X, labPriceB.Location.Y + 24);
            NudPriceB.Location = new Point(NudPriceB.Location.X, NudPriceB.Location.Y + 24);
            BtnLockPriceB.Location = new Point(BtnLockPriceB.Location.X, BtnLockPriceB.Location.Y + 24);

            labMaxNum.Location = new Point(labMaxNum.Location.X, labMaxNum.Location.Y + 24);
            cobComNameB.Location = new Point(cobComNameB.Location.X, cobComNameB.Location.Y + 24);

            labNumB.Location = new Point(labNumB.Location.X, labNumB.Location.Y + 24);
            NudNumB.Location = new Point(NudNumB.Location.X, NudNumB.Location.Y + 24);
            BtnLockNumB.Location = new Point(BtnLockNumB.Location.X, BtnLockNumB.Location.Y + 24);

            BtnReset.Location = new Point(BtnReset.Location.X, BtnReset.Location.Y + 24);
            BtnB.Location = new Point(BtnB.Location.X, BtnB.Location.Y + 24);

            lbAssignPrice.Location = new Point(lbAssignPrice.Location.X, lbAssignPrice.Location.Y + 24);
            NudAssignPrice.Location = new Point(NudAssignPrice.Location.X, NudAssignPrice.Location.Y + 24);
            gbTimeFlag.Location = new Point(gbTimeFlag.Location.X, gbTimeFlag.Location.Y + 24);
        }
        /// <summary>
        /// 设置控件的颜色
        /// </summary>
        /// <param name="color"></param>
        private void SetControlColorL(Color color)
        {
            // Only the caption labels on the left side take the colour; input boxes and buttons
            // keep theirs. The mode switches pass Red for buy and Blue for sell.
            this.labComOrderB.ForeColor = color;
            this.labComNameB.ForeColor = color;
            this.labComCodeB.ForeColor = color;
            this.labPriceB.ForeColor = color;
            this.labMaxNum.ForeColor = color;
            this.labNumB.ForeColor = color;
            this.lbAssignPrice.ForeColor = color;
        }
        /// <summary>
        /// 设置控件的颜色
        /// </summary>
        /// <param name="color"></param>
        private void SetControlColorR(Color color)
        {
            this.labComOrderS.ForeColor = Color.Blue;
            this.labComNameS.ForeColor = Color.Blue;
            this.labComCodeS.ForeColor = Color.Blue;
            this.labPriceS.ForeColor = Color.Blue;
            this.labMaxNumS.ForeColor = Color.Blue;
            this.labNumS.ForeColor = Color.Blue;
            this.lbAssignPriceS.ForeColor = Color.Blue;
        }
        /// <summary>
        /// 设置买状态Text
        /// </summary>
        private void SetBuyControlTextL()
        {
            // GetString returns null for a key missing from the resources, which would leave a
            // caption empty; the text follows the culture the resource manager resolves.
            this.BtnB.Text = Global.M_ResourceManager.GetString("TradeStr_Buy");
            this.labComNameB.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityName");
            this.labComOrderB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyCommodity");
            this.labComCodeB.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityCode");
            this.labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyPrice");
            this.labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanBuyNum");
            this.labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyNum");
        }
        /// <summary>
        ///  设置卖状态Text
        /// </summary>
        private void SetSellControlTextL()
        {
            // Uses the same left-side labels as the buy layout; only the resource keys differ. The
            // action button takes its caption from a condition-order key rather than a plain sell
            // key.
            this.BtnB.Text = Global.M_ResourceManager.GetString("TradeStr_ConditionOrder_comboBSOrderItems2");
            this.labComNameB.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityName");
            this.labComOrderB.Text = Global.M_ResourceManager.GetString("TradeStr_SellCommodity");
            this.labComCodeB.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityCode");
            this.labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_SellPrice");
            this.labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanSellNum");
            this.labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_SellNum");
        }
        /// <summary>
        ///  设置卖状态Text
        /// </summary>
        private void SetSellControlTextR()
        {
            // Fills the right-side sell panel and, at the end, also relabels the left header with
            // the key ending in F1, matching the right header's F2 key.
            this.BtnS.Text = Global.M_ResourceManager.GetString("TradeStr_ConditionOrder_comboBSOrderItems2");
            this.labComOrderS.Text = Global.M_ResourceManager.GetString("TradeStr_SellCommodityF2");
            this.labComNameS.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityName");
            this.labComCodeS.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityCode");
            this.labPriceS.Text = Global.M_ResourceManager.GetString("TradeStr_SellPrice");
            this.labMaxNumS.Text = Global.M_ResourceManager.GetString("TradeStr_CanSellNum");
            this.labNumS.Text = Global.M_ResourceManager.GetString("TradeStr_SellNum");
            
            this.labComOrderB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyCommodityF1");
        }

        /// <summary>
        /// 设置左侧鼠标事件
        /// </summary>
        private void SetBuyEventL()
        {
            // Removing before adding keeps exactly one copy of each handler, however many times
            // this runs. Removing a handler that is not attached does nothing, and method-group
            // removal matches by target and method, so the first call is harmless.
            labComOrderB.MouseEnter -= labFiveS_MouseEnter;
            labComOrderB.MouseLeave -= labFiveS_MouseLeave;
            labComOrderB.MouseEnter += labFiveS_MouseEnter;
            labComOrderB.MouseLeave += labFiveS_MouseLeave;
            labComOrderB.Click -= labComOrderB_Click;
            labComOrderB.Click += labComOrderB_Click;

            // Detaches the panel Enter and Click handlers that SetTwoWayEvent attaches, so in
            // single-side buy or sell mode, entering or clicking a panel triggers nothing.
            panelB.Enter -= new EventHandler(panelB_Click);
            panelS.Enter -= new EventHandler(panelS_Click);

            panelB.Click -= new EventHandler(panelB_Click);
            panelS.Click -= new EventHandler(panelS_Click);
        }

        private void SetMarketBuyEvent()
        {
            // Only detaches: after this the header label has no hover or click behaviour, and
            // neither panel reacts to Enter or Click.
            labComOrderB.MouseEnter -= new EventHandler(labFiveS_MouseEnter);
            labComOrderB.MouseLeave -= new EventHandler(labFiveS_MouseLeave);
            labComOrderB.Click -= new EventHandler(labComOrderB_Click);

            panelB.Enter -= new EventHandler(panelB_Click);
            panelS.Enter -= new EventHandler(panelS_Click);

            panelB.Click -= new EventHandler(panelB_Click);
            panelS.Click -= new EventHandler(panelS_Click);
        }

        private void SetPreControlText()
        {
            // Same left-side labels, with prepay captions and an add button; the price and
            // quantity captions reuse the buy keys.
            this.BtnB.Text = Global.M_ResourceManager.GetString("TradeStr_Add");
            this.labComOrderB.Text = Global.M_ResourceManager.GetString("TradeStr_PrePay");
            this.labComNameB.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityName");
            this.labComCodeB.Text = Global.M_ResourceManager.GetString("TradeStr_CommodityCode");
            this.labComCodeB.Focus();
            this.labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyPrice");
            this.labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanBuyNum");
            this.labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyNum");
        }

        /// <summary>
        /// 设置左右双边相关事件
        /// </summary>
        private void SetTwoWayEvent()
        {
            // Header label handlers are removed here and not re-added, unlike in SetBuyEventL.
            labComOrderB.MouseEnter -= new EventHandler(labFiveS_MouseEnter);
            labComOrderB.MouseLeave -= new EventHandler(labFiveS_MouseLeave);
            labComOrderB.Click -= new EventHandler(labComOrderB_Click);

            panelB.Enter -= new EventHandler(panelB_Click);
            panelS.Enter -= new EventHandler(panelS_Click);

            panelB.Click -= new EventHandler(panelB_Click);
            panelS.Click -= new EventHandler(panelS_Click);

            // Each panel hooks the same handler to both Enter and Click, so keyboard focus
            // entering a panel acts like a mouse click on it. The removals above keep this to one
            // subscription each.
            panelB.Enter += new EventHandler(panelB_Click);
            panelS.Enter += new EventHandler(panelS_Click);

            panelB.Click += new EventHandler(panelB_Click);
            panelS.Click += new EventHandler(panelS_Click);
        }

        /// <summary>
        /// 重置控件
        /// </summary>
        private void ClearContext()
        {
            // Setting SelectedIndex to -1 clears both code selections before the reset handlers
            // run.
            this.cobComCodeB.SelectedIndex = -1;
            this.CobComCodeS.SelectedIndex = -1;
            // The reset handlers are invoked directly with null sender and event args, so they
            // must not read either argument.
            this.BtnReset_Click(null, null);
            this.BtnResetS_Click(null, null);
        }
        #endregion

        #region 公开事件
        /// <summary>
        /// 子控件显示的方法
        /// </summary>
        public void ChangeToBuyPanel()
        {
            // Shows the control, shows the fund panel and hides the right-side panel, so only the
            // left form is in use.
            this.Visible = true;
            this.panelFundInfo.Visible = true;
            panelS.Visible = false;
            this.NudPriceB.Enabled = true;
            this.BtnLockPriceB.Show();
            this.BtnLockNumB.Show();
            // Prepay choices are hidden in this mode.
            radPrePayB.Hide();
            radPrePayS.Hide();
            // Buy and sell modes both use the same fixed width of 419 (design units), and the sell
            // panel stays hidden.
            this.Width = ScalePoint(419, 0).X;
            // Forced checked and then hidden, so the user cannot change it in buy mode; its colour
            // follows the mode (red here, blue in sell).
            this.checkBox_Anon.Checked = true;
            checkBox_Anon.Visible = false;
            this.checkBox_Anon.ForeColor = System.Drawing.Color.Red;
            panelLBuy.Show();
            panelLSale.Show();
            // Raw pixel positions, not passed through ScalePoint like the button positions below.
            checkBox_Anon.Location = new Point(61, 170);
            checkBox_Anon1.Location = new Point(61, 170);
            // Clears all eight ratio radio buttons on each switch, so no ratio choice carries over
            // from a previous mode.
            radSale1_2.Checked = false;
            radSale1_3.Checked = false;
            radSale1_4.Checked = false;
            radSale1_5.Checked = false;
            radBuy1_2.Checked = false;
            radBuy1_3.Checked = false;
            radBuy1_4.Checked = false;
            radBuy1_5.Checked = false;

            // On the first switch only, buttons are placed at scaled design positions and
            // ControlMoveUp then lifts BtnB and BtnReset a further 24 pixels. At 6×12 scale, BtnB
            // ends at (105, 156), while BtnResetS and BtnS stay at y 186 because ControlMoveUp
            // does not include them.
            if (isNeedMoveUp)
            {
                BtnB.Location = ScalePoint(105, 180);
                BtnReset.Location = ScalePoint(2, 180);
                BtnResetS.Location = ScalePoint(6, 186);
                BtnS.Location = ScalePoint(92, 186);

                ControlMoveUp();
                isNeedMoveUp = false;
            }

            SetBuyControlTextL();
            SetControlColorL(Color.Red);
            // Redraws the left panel's label border using the control's own back colour.
            DrawLabelBorder(panelB, this.BackColor);

            // Wires the header hover and click and detaches the panel focus handlers, so switching
            // here from a two-way layout does not leave panel handlers active.
            SetBuyEventL();

            // State selects the mode for the rest of the class: 0 is buy, 1 is sell, 2 is the
            // hidden state set by ChangeToRevoke.
            this.State = 0;//设置买状态
            // Captured after State is set and before RefreshGN, so RefreshGN runs with both the
            // mode and the current code in place.
            currentCobComCode = cobComCodeB.Text;
            RefreshGN();

            // ChangeToSellPanel sets Global.OrderSell the same way, so a saved price lock applies.
            Global.OrderBuy = true;
            DefaultSet();
            // Clearing is skipped on the first mode switch after login and runs on later switches
            // only when TabClearYN is 1. isFirstLogin is cleared at the end of this method and in
            // ChangeToRevoke, so every later switch can clear.
            if (!Global.isFirstLogin && IniData.GetInstance().TabClearYN == 1)
            {
                ClearContext();
            }

            // NumCheck only runs once CustomNum has been set to false somewhere; with the initial
            // true it is skipped.
            if (!this.CustomNum)//新增功能所谓FIVE和FULL的变色
            {
                NumCheck();
            }
            Global.isFirstLogin = false;

            // Focus goes to the left code box last, after clearing and defaults have changed the
            // field contents.
            cobComCodeB.Focus();
        }
        /// <summary>
        /// 子控件显示的方法
        /// </summary>
        public void ChangeToSellPanel()
        {
            // Mirrors ChangeToBuyPanel step for step, except for blue colours, sell captions,
            // State 1 and Global.OrderSell; it shares the same one-time isNeedMoveUp shift.
            this.Visible = true;
            this.panelFundInfo.Visible = true;
            panelS.Visible = false;
            this.NudPriceB.Enabled = true;
            this.BtnLockPriceB.Show();
            this.BtnLockNumB.Show();
            radPrePayB.Hide();
            radPrePayS.Hide();
            this.Width = ScalePoint(419, 0).X;

            // Colour is set before the captions here, the reverse of the buy path; the two steps
            // touch different properties, so the order has no effect.
            SetControlColorL(Color.Blue);
            SetSellControlTextL();
            checkBox_Anon.Checked = true;
            checkBox_Anon.Visible = false;
            this.checkBox_Anon.ForeColor = System.Drawing.Color.Blue;
            panelLBuy.Show();
            panelLSale.Show();
            checkBox_Anon.Location = new Point(61, 170);
            checkBox_Anon1.Location = new Point(62, 170);
            radSale1_2.Checked = false;
            radSale1_3.Checked = false;
            radSale1_4.Checked = false;
            radSale1_5.Checked = false;
            radBuy1_2.Checked = false;
            radBuy1_3.Checked = false;
            radBuy1_4.Checked = false;
            radBuy1_5.Checked = false;
            if (isNeedMoveUp)
            {
                BtnB.Location = ScalePoint(105, 180);
                BtnReset.Location = ScalePoint(2, 180);
                BtnResetS.Location = ScalePoint(6, 186);
                BtnS.Location = ScalePoint(92, 186);

                ControlMoveUp();
                isNeedMoveUp = false;
            }

            // Same handler wiring as buy mode; the header hover and click are active in both
            // single-side modes.
            SetBuyEventL();
            
            this.State = 1;//设置卖状态
            currentCobComCode = cobComCodeB.Text;
            RefreshGN();

            // Set before DefaultSet, as in the buy path with Global.OrderBuy, so the defaults step
            // sees the sell flag.
            Global.OrderSell = true;
            DefaultSet();
            // Same rule as in buy mode: no clearing on the first switch after login, and clearing
            // on later switches when TabClearYN is 1.
            if (!Global.isFirstLogin && IniData.GetInstance().TabClearYN == 1)
            {
                ClearContext();
            }
            if (!this.CustomNum)//新增功能所谓FIVE和FULL的变色
            {
                NumCheck();
            }
            Global.isFirstLogin = false;

            cobComCodeB.Focus();
        }

        /// <summary>
        /// 可交易品种变动时调用
        /// </summary>
        public void ChangeToRevoke()
        {
            // State 2 with the control hidden. The next ChangeToBuyPanel or ChangeToSellPanel call
            // makes it visible again and overwrites State.
            State = 2;
            Visible = false;
            // Clearing isFirstLogin here means the next buy or sell switch may clear the fields
            // when TabClearYN is 1, even if no panel was shown before.
            Global.isFirstLogin = false;
        }
        #endregion


    }
}
