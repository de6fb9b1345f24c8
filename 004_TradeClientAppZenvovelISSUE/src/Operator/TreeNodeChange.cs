/*
 * Swaps the right-hand side of a SplitContainer between trading views. Each view control is
 * created once with this object and then reused, so its state survives switching. Every ChangeTo
 * method first empties splitContainer.Panel2 and panelTab, places the chosen view in panelTab,
 * adds panelTab and, in order entry modes, panelOrder with the OrderInfo form, then tells
 * orderInfo which mode is active. GetF1, GetF2 and GetKey forward keyboard input to orderInfo and
 * tabMain.
 */
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.MyControl;

namespace TradeClientApp.Zenvovel.ISSUE.Operator
{
    /// <summary>
    /// 节点变化
    /// </summary>
    internal class TreeNodeChange
    {
        /// <summary>
        /// panelTab holds the current view; panelOrder always holds orderInfo and is added only in
        /// order entry modes.
        /// </summary>
        public Panel panelOrder = new Panel();
        public Panel panelTab = new Panel();

        public OrderInfo orderInfo = new OrderInfo();       //下单界面
        public TabMain tabMain = new TabMain();             //交易界面
        public DayOrder dayOrder = new DayOrder();          //当日委托界面
        public Trader trader = new Trader();                //当日成交界面
        public Holding holding = new Holding();             //持仓查询
        public InvestorsInfor investorsInfo = new InvestorsInfor(); //投资者资金
        public PreDelegate preDelegate = new PreDelegate();
        public Revoke revoke = new Revoke();                //正常撤单

        /// <summary>
        /// Supplied by the constructor; only its Panel2 is changed.
        /// </summary>
        private SplitContainer splitContainer;

        public TreeNodeChange(SplitContainer splitContainer)
        {
            this.orderInfo.Show();
            this.splitContainer = splitContainer;

            this.panelOrder.Controls.Add(orderInfo);
            this.panelOrder.Dock = DockStyle.Top;
            this.panelOrder.Name = "panelOrder";
            // With AutoSize on, the panel can grow past 265 pixels to fit orderInfo.
            this.panelOrder.Height = 265;
            this.panelOrder.AutoSize = true; 
            this.panelTab.Dock = DockStyle.Fill;
            this.panelTab.Name = "panelTab";
            this.panelTab.AutoSize = true;
            // Views other than orderInfo are set to Fill once here, so each fills panelTab
            // whenever it is placed there.
            this.SetControlDock();

        }

        public void GetF1()
        {
            this.orderInfo.PanelB_Click();
        }

        public void GetF2()
        {
            this.orderInfo.PanelS_Click();
        }

        /// <summary>
        /// Any key passed in goes to tabMain, even while tabMain is not shown.
        /// </summary>
        public void GetKey(Keys keyData)
        {
            this.tabMain.ChangeTabSelect(keyData);
        }

        private void SetControlDock()
        {
            this.tabMain.Dock = DockStyle.Fill;
            this.dayOrder.Dock = DockStyle.Fill;
            this.trader.Dock = DockStyle.Fill;
            this.holding.Dock = DockStyle.Fill;
            this.investorsInfo.Dock = DockStyle.Fill;
            this.preDelegate.Dock = DockStyle.Fill;
            this.revoke.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// PanelTab 控件清除
        /// </summary>
        public void PanelTabControlClear()
        {

            // The count is read once and index 0 is removed on each pass, because every removal
            // shifts the rest down. Removed controls are not disposed, so the same view can be
            // added again later.
            int count = panelTab.Controls.Count;
            for (int i = 0; i < count; i++)
            {
                panelTab.Controls.RemoveAt(0);
            }

        }

        /// <summary>
        /// Panle2Control 清除
        /// </summary>
        public void PanelControlClear()
        {
            // Same pattern as PanelTabControlClear, applied to Panel2 itself.
            int count = this.splitContainer.Panel2.Controls.Count;

            for (int i = 0; i < count; i++)
            {
                this.splitContainer.Panel2.Controls.RemoveAt(0);
            }


        }

        //买入
        public void ChangeToBuyPanel()
        {
            // Both containers are cleared first so the previous view and panels do not stay behind
            // the new ones.
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(tabMain);
            // panelTab is added before panelOrder. Windows Forms docks the last-added control
            // first, so panelOrder takes its top strip and panelTab fills the rest.
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.splitContainer.Panel2.Controls.Add(panelOrder);
            this.orderInfo.ChangeToBuyPanel();
        }
        
        //卖出
        public void ChangeToSellPanel()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(tabMain);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.splitContainer.Panel2.Controls.Add(panelOrder);
            this.orderInfo.ChangeToSellPanel();
        }

        //撤单
        public void ChangeToRevoke()
        {
            // Cancel mode shows only panelTab, so orderInfo is hidden but is still switched to its
            // cancel mode.
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(revoke);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.orderInfo.ChangeToRevoke();
        }

        //双向交易
        public void ChangeToTwoWayTrust()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            // Two-way trading reuses tabMain with the order panel, like buy and sell.
            this.panelTab.Controls.Add(tabMain);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.splitContainer.Panel2.Controls.Add(panelOrder);
            this.orderInfo.ChangeToTwoWayTrust();
        }

        //市价买入
        public void ChangeToMarketOrderBuy()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            // Market orders use the same layout as buy and sell; only the orderInfo mode differs.
            this.panelTab.Controls.Add(tabMain);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.splitContainer.Panel2.Controls.Add(panelOrder);
            this.orderInfo.ChangeToMarketOrderBuy();
        }
        //市价卖出
        public void ChangeToMarketOrderSell()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(tabMain);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.splitContainer.Panel2.Controls.Add(panelOrder);
            this.orderInfo.ChangeToMarketOrderSell();
        }

        /// <summary>
        /// 当日委托
        /// </summary>
        public void ChangeToDayTrust()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            // Query views like this one fill the whole area with no order panel.
            this.panelTab.Controls.Add(dayOrder);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.orderInfo.ChangeToDayTrust();
        }

        /// <summary>
        /// 当日成交
        /// </summary>
        public void ChangeToTrader()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(trader);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.orderInfo.ChangeToTrader();
        }

        /// <summary>
        /// 持仓查询
        /// </summary>
        public void ChangeToHolding()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(holding);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.orderInfo.ChangeToHolding();
        }

        /// <summary>
        /// 投资者资金
        /// </summary>
        public void ChangeToInvestorsInfo()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(investorsInfo);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            this.orderInfo.ChangeToInvestorsInfo();
        }

        /// <summary>
        /// 预受
        /// </summary>
        public void ChangeToPrePay()
        {
            this.PanelControlClear();
            this.PanelTabControlClear();
            this.panelTab.Controls.Add(preDelegate);
            this.splitContainer.Panel2.Controls.Add(panelTab);
            // Pre-pay is the only view other than tabMain that also shows the order panel.
            this.splitContainer.Panel2.Controls.Add(panelOrder);
            this.orderInfo.ChangeToPrePay();
        }
    }
}
