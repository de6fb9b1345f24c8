/*
 * Hosts the four trading views in one tab control and routes shortcut keys and toolbar buttons to
 * them. The constructor builds the holding, trade-summary, order and fund pages and docks each
 * into its tab. ChangeTabSelect either switches tabs or forwards cancel commands to the order
 * page, the same methods the cancel buttons call. Switching tabs records the active page in the
 * shared OperationManager and asks it to refresh only when that page's Global refresh flag is set
 * or the idle counter has reached its configured limit. The refresh button applies a similar
 * throttle with its own counter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class TabMain : UserControl
    {
        /// <summary>
        /// Shared OperationManager from GetInstance; tab switches and the refresh button both
        /// report through it.
        /// </summary>
        private OperationManager operationManager = OperationManager.GetInstance();

        /// <summary>
        /// Public fields, assigned once in the constructor and never replaced in this class.
        /// </summary>
        public FundInfo mainPageW;
        public TraderSum mainPageE;
        public Order mainPageR;
        public HoldingSum mainPageA;


        public TabMain()
        {
            // InitializeComponent must run first, because the tab pages the constructor indexes
            // into are created there.
            InitializeComponent();

            this.mainPageA = new HoldingSum();
            this.mainPageE = new TraderSum();
            this.mainPageR = new Order();
            this.mainPageW = new FundInfo();
            
            // Page index order must match ChangeTabSelect and the SelectedIndexChanged switch: 0
            // holdings, 1 trade summary, 2 orders, 3 funds.
            this.tabControlEx1.TabPages[3].Controls.Add(this.mainPageW);
            this.tabControlEx1.TabPages[1].Controls.Add(this.mainPageE);
            this.tabControlEx1.TabPages[2].Controls.Add(this.mainPageR);
            this.tabControlEx1.TabPages[0].Controls.Add(this.mainPageA);
            // Fill docking makes each page follow its tab page's size.
            mainPageW.Dock = DockStyle.Fill;
            mainPageE.Dock = DockStyle.Fill;
            mainPageA.Dock = DockStyle.Fill;
            mainPageR.Dock = DockStyle.Fill;
        }

         
        private void TabMain_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 改变tabControl.SelectIndex
        /// </summary>
        /// <param name="keyData"></param>
        public void ChangeTabSelect(Keys keyData)
        {

            // Keys not listed fall to default and do nothing. A, E, R and W only set
            // SelectedIndex; the refresh logic for the new page is in
            // tabControlEx1_SelectedIndexChanged, wired in the designer.
            switch (keyData)
            {
                case Keys.A:
                    this.tabControlEx1.SelectedIndex = 0;
                    break;
                case Keys.E:
                    this.tabControlEx1.SelectedIndex = 1;
                    break;
                case Keys.R:
                    this.tabControlEx1.SelectedIndex = 2;
                    break;
                case Keys.W:
                    this.tabControlEx1.SelectedIndex = 3;
                    break;
                // Z and OemQuestion both cancel all orders, matching the label of the cancel-all
                // button.
                case Keys.Z://全撤
                case Keys.OemQuestion:
                    this.mainPageR.CancelALL();
                    break;
                case Keys.X://撤买
                    this.mainPageR.CancelBuy();
                    break;
                case Keys.C://撤卖
                    this.mainPageR.CancelSell();
                    break;
                case Keys.V://撤上一笔
                    this.mainPageR.CancelLastBill();
                    break;
                default:
                    break;
            }


        }

        /// <summary>
        /// Tab页切换方法
        /// </summary>
        public void tabControlEx1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Each case records the page as CurrentSelectIndex. If that page's refresh flag is
            // set, or tabWaitTime has reached MaxIdleOnMoudel (read through StrToInt with 5 as its
            // second argument), the case clears the flag and zeroes tabWaitTime.
            switch (this.tabControlEx1.SelectedIndex)
            {

                //HoldingSum
                case 0:
                    operationManager.CurrentSelectIndex = RefreshQueryInfo.HoldingSum;
                    if (Global.IsHoldingSumRefresh || Global.tabWaitTime >= ToolsLibrary.util.Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        Global.IsHoldingSumRefresh = false;
                        Global.tabWaitTime = 0;
                    }
                    break;

                //交易汇总
                case 1:
                    operationManager.CurrentSelectIndex = RefreshQueryInfo.TradeSum;
                    if (Global.IsTraderSumRefresh || Global.tabWaitTime >= ToolsLibrary.util.Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        Global.IsTraderSumRefresh = false;
                        Global.tabWaitTime = 0;
                    }
                    break;

                //委托单
                case 2:
                    operationManager.CurrentSelectIndex = RefreshQueryInfo.AllOrder;
                    if (Global.IsOrderRefresh || Global.tabWaitTime >= ToolsLibrary.util.Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        Global.IsOrderRefresh = false;
                        Global.tabWaitTime = 0;
                    }
                    break;
                    
                //资金页
                case 3:
                    operationManager.CurrentSelectIndex = RefreshQueryInfo.FundInfo;
                    if (Global.IsFundInfoRefresh || Global.tabWaitTime >= ToolsLibrary.util.Tools.StrToInt((string)Global.HTConfig["MaxIdleOnMoudel"], 5))
                    {
                        Global.IsFundInfoRefresh = false;
                        Global.tabWaitTime = 0;
                    }
                    break;
                default:
                    break;
            }
            // tabWaitTime == 0 is the refresh signal. With a limit of 5, tabWaitTime 3 and no flag
            // set, the counter stays at 3 and no query runs; with tabWaitTime 7 it is zeroed and
            // the query runs. A counter that is already 0 also triggers the query, even for an
            // index outside 0–3.
            if (Global.tabWaitTime == 0)
            {
                operationManager.TabMainSelectIndexChanged(false);
            }
        }

        /// <summary>
        /// 全部撤单事件
        /// </summary>
        private void BtnRevokeAll_Click(object sender, EventArgs e)
        {
            // Restores the border color set in the designer before cancelling; the other cancel
            // buttons and the refresh button do the same.
            this.BtnRevokeAll.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            this.mainPageR.CancelALL();
        }
        /// <summary>
        /// 撤买事件
        /// </summary>
        private void BtnRevokeBuy_Click(object sender, EventArgs e)
        {
            this.BtnRevokeBuy.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            this.mainPageR.CancelBuy();
        }
        /// <summary>
        /// 撤卖事件
        /// </summary>
        private void BtnRevokeSell_Click(object sender, EventArgs e)
        {
            this.BtnRevokeSell.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            mainPageR.CancelSell();
        }
        /// <summary>
        /// 撤上一笔事件
        /// </summary>
        private void BtnRevokeLast_Click(object sender, EventArgs e)
        {
            this.BtnRevokeLast.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            this.mainPageR.CancelLastBill();
        }
        /// <summary>
        /// Tab 页刷新事件
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            this.BtnRefresh.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            // The refresh query runs only when buttonWaitTime has reached MaxIdleRefreshButton
            // (StrToInt, second argument 5). The counter is then zeroed, so clicks do nothing
            // until it reaches the limit again.
            if (Global.buttonWaitTime >= ToolsLibrary.util.Tools.StrToInt((string)Global.HTConfig["MaxIdleRefreshButton"], 5))
            {
                operationManager.TabMainSelectIndexChanged(false);
                Global.buttonWaitTime = 0;
            }
        }

        /// <summary>
        /// 刷新按钮鼠标按下事件
        /// </summary>
        private void BtnRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            // RotateFlip changes the background Image object in place. Applying Rotate180FlipX
            // twice restores the original, so MouseUp undoes this step; the 1-pixel shift gives
            // the button a pressed look.
            this.BtnRefresh.BackgroundImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            this.BtnRefresh.Location = new Point(this.BtnRefresh.Location.X + 1, this.BtnRefresh.Location.Y + 1);
        }

        /// <summary>
        /// 刷新按钮鼠标放开事件
        /// </summary>
        private void BtnRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            // Exactly reverses MouseDown. The two handlers must stay paired, or the image and
            // position drift further with every click.
            this.BtnRefresh.BackgroundImage.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            this.BtnRefresh.Location = new Point(this.BtnRefresh.Location.X - 1, this.BtnRefresh.Location.Y - 1);
        }



       
    }
}
