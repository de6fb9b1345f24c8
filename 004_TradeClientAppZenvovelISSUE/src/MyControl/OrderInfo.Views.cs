/*
 * Reshapes one order panel for each trading screen and links it to the order operator. Each
 * ChangeTo method sets visibility, width, control positions, captions, colors and event wiring,
 * then stores a State number: 3 for two-way, 4 for market buy, 5 for market sell and 10 for
 * pre-order; 6 to 9 only hide the control. isNeedMoveUp records whether ControlMoveDown has run,
 * so the pre-order screen and the other screens shift the layout only once each way.
 * OrderInfo_Load has to run first: it registers this control's methods as delegates on
 * operationManager.orderOperator, fills the commodity combo boxes and starts the quote timer. The
 * order operator later calls SetOrderData and GetFundsInfo to write results back into the panels.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;

using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 订单view
    /// </summary>
    public partial class OrderInfo : UserControl
    {

        #region 切换视图
        /// <summary>
        /// 切换到手动交易界面
        /// </summary>
        public void ChangeToTwoWayTrust()
        {
            // Two-way layout shows both buy and sell panels, so the width is 609 instead of the
            // 419 that the single-panel screens use.
            this.Visible = true;
            panelFundInfo.Visible = true;
            panelS.Visible = true;
            this.NudPriceB.Enabled = true;
            BtnLockPriceB.Show();
            BtnLockNumB.Show();
            radPrePayB.Hide();
            radPrePayS.Hide();
            this.Width = 609;
            // Both anonymous boxes are checked, but only checkBox_Anon is hidden here. Its color
            // and position follow the left side's buy role.
            this.checkBox_Anon.Checked = true;
            this.checkBox_Anon1.Checked = true;
            this.checkBox_Anon.Visible = false;
            this.checkBox_Anon.ForeColor = Color.Red;
            panelLBuy.Show();
            panelLSale.Show();
            checkBox_Anon.Location = new System.Drawing.Point(61, 170);
            checkBox_Anon1.Location = new System.Drawing.Point(62, 170);
            // Clear the level radio buttons rad*1_2 to rad*1_5 on both sides, so no level stays
            // selected from an earlier visit to this screen.
            this.radSale1_2.Checked = false;
            this.radSale1_3.Checked = false;
            this.radSale1_4.Checked = false;
            this.radSale1_5.Checked = false;
            this.radBuy1_2.Checked = false;
            this.radBuy1_3.Checked = false;
            this.radBuy1_4.Checked = false;
            this.radBuy1_5.Checked = false;
            // isNeedMoveUp is true only after ChangeToPrePay has moved the controls down. This
            // block puts the four buttons back and moves the controls up, then clears the flag so
            // a second call does not shift them again.
            if (isNeedMoveUp)
            {
                BtnB.Location = new System.Drawing.Point(105, 180);
                BtnReset.Location = new System.Drawing.Point(2, 180);
                BtnResetS.Location = new System.Drawing.Point(6, 186);
                BtnS.Location = new System.Drawing.Point(92, 186);
                this.ControlMoveUp();
                isNeedMoveUp = false;
            }

            // Left panel becomes the buy side in red and the right panel the sell side in blue.
            // These text and color helpers run before the event wiring and the State change.
            SetBuyControlTextL();

            SetControlColorL(Color.Red); //按键颜色 红

            SetSellControlTextR();

            SetControlColorR(Color.Blue); //按键颜色 蓝

            // Two-way event wiring replaces whatever the previous screen attached, and State 3
            // marks this mode for the lock menus and the other handlers.
            SetTwoWayEvent();

            State = 3;

            // Fields are cleared only when this is not the first login and TabClearYN is 1. The
            // first two-way switch after login always falls through to DefaultSet.
            if (!Global.isFirstLogin && IniData.GetInstance().TabClearYN == 1) //不是首次登陆且设置清空项打了钩
            {
                ClearContext();
            }
            else
            {
                DefaultSet();
            }

            // Reselect the side that was last active. isPanelSBorder is set only by panelS_Click,
            // so a fresh control defaults to the buy panel. Calling the click handler directly
            // also redraws the border and refreshes the commodity data.
            if (isPanelSBorder == false)
            {
                panelB_Click(panelB, null);

            }
            else
            {
                panelS_Click(panelS, null);
            }

            // Pre-check the quantity menu item from the configured default, but only when
            // CustomNum is false.
            if (!CustomNum)
            {
                NumCheck();
            }

            // Clear the first-login flag at the end, after the TabClearYN test above has read it,
            // so later switches can honor the clear setting.
            Global.isFirstLogin = false;
        }

        /// <summary>
        /// 切换到市价买入界面
        /// </summary>
        public void ChangeToMarketOrderBuy()
        {
            // Market buy uses only the left panel. The price input is disabled and both lock
            // buttons are hidden, because no price is entered in this mode.
            this.Visible = true;
            panelFundInfo.Visible = true;
            panelS.Visible = false;
            this.NudPriceB.Enabled = false;
            BtnLockPriceB.Hide();
            BtnLockNumB.Hide();
            radPrePayB.Hide();
            radPrePayS.Hide();
            this.Width = 419;
            // Only checkBox_Anon is forced checked here; checkBox_Anon1 keeps its state. Both move
            // to y 151, the single-panel row, instead of 170.
            this.checkBox_Anon.Checked = true;
            this.checkBox_Anon.Visible = false;
            this.checkBox_Anon.ForeColor = Color.Red;
            panelLBuy.Hide();
            panelLSale.Hide();
            checkBox_Anon.Location = new System.Drawing.Point(61, 151);
            checkBox_Anon1.Location = new System.Drawing.Point(62, 151);

            // Same one-time move-up as the two-way screen, needed when the previous screen was
            // pre-order.
            if (isNeedMoveUp)
            {
                BtnB.Location = new System.Drawing.Point(105, 180);
                BtnReset.Location = new System.Drawing.Point(2, 180);
                BtnResetS.Location = new System.Drawing.Point(6, 186);
                BtnS.Location = new System.Drawing.Point(92, 186);
                this.ControlMoveUp();
                isNeedMoveUp = false;
            }
            SetBuyControlTextL();

            SetControlColorL(Color.Red);

            // Drawing with BackColor paints over any red border that panelB_Click left on the buy
            // panel.
            this.DrawLabelBorder(panelB, this.BackColor);

            // Market sell and pre-order reuse this same wiring, so a change inside
            // SetMarketBuyEvent affects all three screens.
            SetMarketBuyEvent();

            State = 4;

            // Take the commodity code from the buy combo before RefreshGN and DefaultSet run.
            currentCobComCode = cobComCodeB.Text;
            RefreshGN();
            DefaultSet();
            // With TabClearYN 1 this only deselects the commodity after the defaults are applied,
            // unlike the two-way and pre-order screens, which call ClearContext.
            if (IniData.GetInstance().TabClearYN == 1)
            {
                cobComCodeB.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 切换到市价卖出界面
        /// </summary>
        public void ChangeToMarketOrderSell()
        {
            // Same as market buy apart from the sell captions, the blue color and State 5. The
            // left panel shows sell-side text.
            this.Visible = true;
            panelFundInfo.Visible = true;
            panelS.Visible = false;
            this.NudPriceB.Enabled = false;
            BtnLockPriceB.Hide();
            BtnLockNumB.Hide();
            radPrePayB.Hide();
            radPrePayS.Hide();
            this.Width = 419;
            this.checkBox_Anon.Checked = true;
            this.checkBox_Anon.Visible = false;
            this.checkBox_Anon.ForeColor = Color.Blue;
            panelLBuy.Hide();
            panelLSale.Hide();
            checkBox_Anon.Location = new System.Drawing.Point(61, 151);
            checkBox_Anon1.Location = new System.Drawing.Point(62, 151);

            if (isNeedMoveUp)
            {
                BtnB.Location = new System.Drawing.Point(105, 180);
                BtnReset.Location = new System.Drawing.Point(2, 180);
                BtnResetS.Location = new System.Drawing.Point(6, 186);
                BtnS.Location = new System.Drawing.Point(92, 186);
                this.ControlMoveUp();
                isNeedMoveUp = false;
            }

            // Left-side sell captions are used because the right panel stays hidden in this mode.
            SetSellControlTextL();

            SetControlColorL(Color.Blue);

            // Erase any highlight border left on the buy panel.
            this.DrawLabelBorder(panelB, this.BackColor);

            // Uses the market-buy event wiring for selling as well.
            SetMarketBuyEvent();

            State = 5;

            // As in market buy, the code is taken from cobComCodeB because the sell combo is
            // hidden.
            currentCobComCode = cobComCodeB.Text;

            RefreshGN();
            DefaultSet();
            if (IniData.GetInstance().TabClearYN == 1)
            {
                // Deselects the commodity only when TabClearYN is 1.
                cobComCodeB.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// 切换到当日委托界面
        /// </summary>
        public void ChangeToDayTrust()
        {
            // Screens 6 to 9 only record State and hide the control. Nothing else is reset, so the
            // order fields keep their values for the next switch back.
            State = 6;

            this.Visible = false;
        }

        /// <summary>
        /// 切换到交易者资料界面
        /// </summary>

        public void ChangeToTrader()
        {
            // Hides the control like the other non-order screens.
            State = 7;

            this.Visible = false;
        }

        /// <summary>
        /// 切换到持仓明细界面
        /// </summary>
        public void ChangeToHolding()
        {
            // Hides the control like the other non-order screens.
            State = 8;
            this.Visible = false;
        }


        /// <summary>
        /// 切换到出资方材料界面
        /// </summary>
        public void ChangeToInvestorsInfo()
        {
            // Hides the control like the other non-order screens.
            State = 9;
            this.Visible = false;
        }

        /// <summary>
        /// 切换到预约交易界面
        /// </summary>
        public void ChangeToPrePay()
        {
            // Pre-order hides the fund panel and the lock buttons but keeps the price editable.
            // The two radio buttons choose between buy and sell on the single left panel.
            this.Visible = true;
            panelFundInfo.Visible = false;
            this.NudPriceB.Enabled = true;
            this.Width = 419;
            panelS.Visible = false;
            BtnLockPriceB.Hide();
            BtnLockNumB.Hide();
            radPrePayB.Show();
            radPrePayS.Show();
            SetPreControlText();

            // Black buttons and a green caption set this screen apart from the red buy screen and
            // the blue sell screen.
            SetControlColorL(Color.Black);

            labComOrderB.ForeColor = Color.Green;
            this.checkBox_Anon.Visible = false;
            // Buttons get positions specific to pre-order. The move-up block in the other ChangeTo
            // methods restores them.
            BtnResetS.Location = new System.Drawing.Point(6, 121);
            BtnS.Location = new System.Drawing.Point(92, 121);
            BtnB.Location = new System.Drawing.Point(105, 165);
            BtnReset.Location = new System.Drawing.Point(5, 165);

            panelLBuy.Hide();
            panelLSale.Hide();
            // Set the captions from the radio button that is already checked. They match the texts
            // that radPrePayB_CheckedChanged and radPrePayS_CheckedChanged write.
            if (this.radPrePayS.Checked)
            {

                    labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_SellPrice");
  
                    labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_SellNum");
  
                    labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanSellNum");
    
            }
            else
            {

                    labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyPrice");
 
                    labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyNum");
  
                    labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanBuyNum");

            }

            // Move the controls down only once and set isNeedMoveUp, so the next two-way or market
            // screen knows to move them back up.
            if (!isNeedMoveUp)
            {
                this.ControlMoveDown();
                isNeedMoveUp = true;
            }

            // Erase any buy-panel highlight border.
            this.DrawLabelBorder(panelB, this.BackColor);

            SetMarketBuyEvent();

            // State 10 marks pre-order. It is set after the event wiring, matching the order the
            // market screens use.
            State = 10;

            currentCobComCode = cobComCodeB.Text;
            RefreshGN();
            DefaultSet();
            if (IniData.GetInstance().TabClearYN == 1)
            {
                // Here ClearContext runs whenever TabClearYN is 1, with no first-login check,
                // after DefaultSet has already applied the defaults.
                ClearContext();
            }
        }
        #endregion

        /// <summary>
        /// 预约买入单选框值变化
        /// </summary>
        private void radPrePayB_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the buy captions. CheckedChanged also fires when a radio button becomes
            // unchecked, so this handler can run while switching to sell.
            labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyPrice");
            labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyNum");
            labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanBuyNum");
        }

        /// <summary>
        /// 预约卖出单选框值变化
        /// </summary>
        private void radPrePayS_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the sell captions; the same unchecking note applies as for the buy handler.
            labPriceB.Text = Global.M_ResourceManager.GetString("TradeStr_SellPrice");
            labNumB.Text = Global.M_ResourceManager.GetString("TradeStr_SellNum");
            labMaxNum.Text = Global.M_ResourceManager.GetString("TradeStr_CanSellNum");
        }

        /// <summary>
        /// Opens the price lock menu under BtnLockPriceB, 21 pixels down. State 1 pre-checks the
        /// item at index DefaultSellPrice, and every other state uses DefaultBuyPrice. The
        /// configured index must lie inside the menu's item range.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            //可以将价格锁定在涨停、跌停或1－5档
            if (State == 1)
            {
                AddCheck(contextMenuStripLock, contextMenuStripLock.Items[IniData.GetInstance().DefaultSellPrice] as ToolStripMenuItem);
            }
            else
            {
                AddCheck(contextMenuStripLock, contextMenuStripLock.Items[IniData.GetInstance().DefaultBuyPrice] as ToolStripMenuItem);
            }
            // Item texts are set after Show. Captions that match none of the three tests below
            // keep whatever texts the items already had.
            contextMenuStripLock.Show(this.BtnLockPriceB, 0, 21);
            // Buying locks against the sell levels one to five plus the TradeStr_LockHarden item.
            // Indexes 0 to 6 require at least seven items.
            if (labComOrderB.Text == Global.M_ResourceManager.GetString("TradeStr_BuyCommodity"))
            {
                contextMenuStripLock.Items[0].Text = Global.M_ResourceManager.GetString("TradeStr_Unlock");
                contextMenuStripLock.Items[1].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellOne");
                contextMenuStripLock.Items[2].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellTwo");
                contextMenuStripLock.Items[3].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellThree");
                contextMenuStripLock.Items[4].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellFour");
                contextMenuStripLock.Items[5].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellFive");
                contextMenuStripLock.Items[6].Text = Global.M_ResourceManager.GetString("TradeStr_LockHarden");
            }
            // Selling locks against the buy levels one to five plus limit-down.
            if (labComOrderB.Text == Global.M_ResourceManager.GetString("TradeStr_SellCommodity"))
            {
                contextMenuStripLock.Items[0].Text = Global.M_ResourceManager.GetString("TradeStr_Unlock");
                contextMenuStripLock.Items[1].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyOne");
                contextMenuStripLock.Items[2].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyTwo");
                contextMenuStripLock.Items[3].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyThree");
                contextMenuStripLock.Items[4].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyFour");
                contextMenuStripLock.Items[5].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyFive");
                contextMenuStripLock.Items[6].Text = Global.M_ResourceManager.GetString("TradeStr_LockLimitDown");
            }
            // The F1 variant of the buy caption gets the same sell-level texts as the plain buy
            // caption.
            if (labComOrderB.Text == Global.M_ResourceManager.GetString("TradeStr_BuyCommodityF1"))
            {
                contextMenuStripLock.Items[0].Text = Global.M_ResourceManager.GetString("TradeStr_Unlock");
                contextMenuStripLock.Items[1].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellOne");
                contextMenuStripLock.Items[2].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellTwo");
                contextMenuStripLock.Items[3].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellThree");
                contextMenuStripLock.Items[4].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellFour");
                contextMenuStripLock.Items[5].Text = Global.M_ResourceManager.GetString("TradeStr_LockSellFive");
                contextMenuStripLock.Items[6].Text = Global.M_ResourceManager.GetString("TradeStr_LockHarden");
            }
        }

        /// <summary>
        /// 根据配置修改单击功能委托数量的菜单状态
        /// </summary>
        private void NumCheck()
        {
            // State 1 uses the configured sell count and every other state the buy count. Both
            // mark an item on contextMenuStripNum, even for the sell state.
            if (State == 1)
            {
                AddCheck(contextMenuStripNum, contextMenuStripNum.Items[IniData.GetInstance().DefaultSellCount] as ToolStripMenuItem);
                return;
            }
            AddCheck(contextMenuStripNum, contextMenuStripNum.Items[IniData.GetInstance().DefaultBuyCount] as ToolStripMenuItem);
        }

        /// <summary>
        /// When CustomNum is set, this may first show contextMenuStripNumS or contextMenuStripNum
        /// and pre-check an item. Whatever CustomNum is, it then shows contextMenuStripNum under
        /// BtnLockNumB and relabels its seven items.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (CustomNum)
            {
                if (State == 1)
                {
                    contextMenuStripNumS.Show(this.BtnLockNumB, 0, 21);
                    AddCheck(contextMenuStripNum, contextMenuStripNum.Items[IniData.GetInstance().DefaultSellCount] as ToolStripMenuItem);
                }
                else
                {
                    contextMenuStripNum.Show(this.BtnLockNumB, 0, 21);
                    AddCheck(contextMenuStripNum, contextMenuStripNum.Items[IniData.GetInstance().DefaultBuyCount] as ToolStripMenuItem);
                }
            }
            // This Show runs on every click, after the CustomNum block has already shown a menu.
            contextMenuStripNum.Show(this.BtnLockNumB, 0, 21);

            // Item 0 unlocks; items 1 to 6 take the resource texts for one, half, third, quarter,
            // fifth and sixth.
            contextMenuStripNum.Items[0].Text = Global.M_ResourceManager.GetString("TradeStr_Unlock");
            contextMenuStripNum.Items[1].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumOne");
            contextMenuStripNum.Items[2].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumHalf");
            contextMenuStripNum.Items[3].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumThird");
            contextMenuStripNum.Items[4].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumQuarter");
            contextMenuStripNum.Items[5].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumFifth");
            contextMenuStripNum.Items[6].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumSixth");
        }

        #region Label外框线

        /// <summary>
        /// Draws a one-pixel solid frame around the control's client area through CreateGraphics.
        /// The frame is not part of Paint, so the next repaint erases it. Calling again with
        /// BackColor paints over it. Any failure, such as a sender that is not a Control, is
        /// swallowed and draws nothing.
        /// </summary>
        private void DrawLabelBorder(object obj, Color color)
        {
            try
            {
                Control c = (Control)obj;

                using (Graphics g = c.CreateGraphics())
                    System.Windows.Forms.ControlPaint.DrawBorder(g, c.ClientRectangle, color, System.Windows.Forms.ButtonBorderStyle.Solid);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hover highlight: a red frame on enter, and the background color on leave to remove it.
        /// </summary>
        private void labFiveS_MouseEnter(object sender, EventArgs e)
        {
            DrawLabelBorder(sender, Color.Red);
        }

        private void labFiveS_MouseLeave(object sender, EventArgs e)
        {
            DrawLabelBorder(sender, this.BackColor);
        }

        #endregion

        /// <summary>
        /// The sell-side price lock always pre-checks the DefaultSellPrice item, whatever State is.
        /// It always labels the buy levels plus limit-down, without checking any caption.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            //可以将价格锁定在跌停或1－5档
            AddCheck(contextMenuStripLockS, contextMenuStripLockS.Items[IniData.GetInstance().DefaultSellPrice] as ToolStripMenuItem);
            contextMenuStripLockS.Show(this.BtnLockPriceS, 0, 21);
            contextMenuStripLockS.Items[0].Text = Global.M_ResourceManager.GetString("TradeStr_Unlock");
            contextMenuStripLockS.Items[1].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyOne");
            contextMenuStripLockS.Items[2].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyTwo");
            contextMenuStripLockS.Items[3].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyThree");
            contextMenuStripLockS.Items[4].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyFour");
            contextMenuStripLockS.Items[5].Text = Global.M_ResourceManager.GetString("TradeStr_LockBuyFive");
            contextMenuStripLockS.Items[6].Text = Global.M_ResourceManager.GetString("TradeStr_LockLimitDown");
        }

        /// <summary>
        /// The sell quantity menu is shown and relabelled without pre-checking a default item.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            contextMenuStripNumS.Show(this.BtnLockNumS, 0, 21);
            contextMenuStripNumS.Items[0].Text = Global.M_ResourceManager.GetString("TradeStr_Unlock");
            contextMenuStripNumS.Items[1].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumOne");
            contextMenuStripNumS.Items[2].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumHalf");
            contextMenuStripNumS.Items[3].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumThird");
            contextMenuStripNumS.Items[4].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumQuarter");
            contextMenuStripNumS.Items[5].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumFifth");
            contextMenuStripNumS.Items[6].Text = Global.M_ResourceManager.GetString("TradeStr_LockNumSixth");
        }

        //切换买卖交易
        private void labComOrderB_Click(object sender, EventArgs e)
        {
            // Clicking the buy or sell caption switches side only when DoubleSwith is 0. It works
            // by sending a key press and release, with flag 2 marking the key-up, of F2 or F1, so
            // the hotkey handlers do the actual switch.
            if (IniData.GetInstance().DoubleSwith == 0)
            {
                // The caption is compared with the localized resource string, so the switch
                // depends on the label holding exactly that text.
                if (labComOrderB.Text == Global.M_ResourceManager.GetString("TradeStr_BuyCommodity"))
                {
                    keybd_event((byte)Keys.F2, 0, 0, 0); //按F2键
                    keybd_event((byte)Keys.F2, 0, 2, 0);
                }
                if (labComOrderB.Text == Global.M_ResourceManager.GetString("TradeStr_SellCommodity"))
                {
                    keybd_event((byte)Keys.F1, 0, 0, 0); //按F1键
                    keybd_event((byte)Keys.F1, 0, 2, 0);
                }
            }
        }

        //买入交易切换到panelB
        public void PanelB_Click()
        {
            // Only moves focus; the border, ConnectHQ and the commodity refresh are left to
            // panelB_Click.
            cobComCodeB.Focus();
        }

        /// <summary>
        /// Makes the buy panel active: updates both border flags and redraws the frames, points
        /// currentCobComCode at the buy combo and refreshes. ConnectHQ is set to false when the
        /// code is empty or the order operator finds no commodity for it. This method never sets it
        /// to true.
        /// </summary>
        public void panelB_Click(object sender, EventArgs e)
        {
                //买入交易颜色填充
                isPanelBBorder = true;
                isPanelSBorder = false;
                DrawLabelBorder(sender, Color.Red);
                DrawLabelBorder(panelS, this.BackColor);
                currentCobComCode = cobComCodeB.Text;
                RefreshGN();
                if (cobComCodeB.Text == "")
                {
                    ConnectHQ = false;
                }
                else
                {
                    if (operationManager.orderOperator.GetCommodityInfo(operationManager.orderOperator.GetCommodityID(cobComCodeB.Text)) == null)
                    {
                        ConnectHQ = false;
                    }
                }
                // Runs the selection handler with null sender and args, so that handler must not
                // rely on either.
                cobComCodeB_SelectedIndexChanged(null, null);

                // Focus goes last, after the refresh above.
                cobComCodeB.Focus();
            
        }

        //卖出交易切换到panelS
        public void PanelS_Click()
        {
            // Only moves focus to the sell combo; it does no border or data work.
            CobComCodeS.Focus();
        }

        /// <summary>
        /// This is the sell-side counterpart of panelB_Click. Here RefreshGN runs after the
        /// commodity handler instead of before it.
        /// </summary>
        public void panelS_Click(object sender, EventArgs e)
        {
                //卖出交易颜色填充
                isPanelBBorder = false;
                // The flags are the reverse of panelB_Click, and ChangeToTwoWayTrust reads
                // isPanelSBorder to restore this side.
                isPanelSBorder = true;
                DrawLabelBorder(sender, Color.Blue);
                DrawLabelBorder(panelB, this.BackColor);
                currentCobComCode = CobComCodeS.Text;

                // Same ConnectHQ rule as the buy side: an empty code, or a code with no commodity
                // info, clears it.
                if (CobComCodeS.Text == "")
                {
                    ConnectHQ = false;
                }
                else
                {
                    if (operationManager.orderOperator.GetCommodityInfo(operationManager.orderOperator.GetCommodityID(CobComCodeS.Text)) == null)
                    {
                        ConnectHQ = false;
                    }
                }

                // The buy combo's handler is rerun here as well, with currentCobComCode already
                // pointing at the sell code.
                cobComCodeB_SelectedIndexChanged(null, null);
                RefreshGN();
                CobComCodeS.Focus();
           
        }
        
        /// <summary>
        /// Runs once when the control loads. It must finish before the order operator reports
        /// anything, because every callback below is stored as a delegate on orderOperator.
        /// Callbacks ending in R serve the right-hand sell panel.
        /// </summary>
        private void OrderInfo_Load(object sender, EventArgs e)
        {
            #region 给OrcerOperator付值
            // Clearing the text leaves the lock image set by SetLockControl as the button's only
            // content.
            BtnLockPriceB.Text = null;
            // Pre-order delegate data is fetched through selectPreDelegate, not through this
            // control.
            operationManager.orderOperator.getDelegateData = new OrderOperate.GetDelegateData(operationManager.selectPreDelegate.QueryPreDelegateInfoLoad);
            operationManager.orderOperator.SetConCommNotExist = new OrderOperate.SetControlCommNotExist(SetControlCommNotExist);
            operationManager.orderOperator.SetConNumZero = new OrderOperate.SetControlNumZero(SetControlNumZero);
            operationManager.orderOperator.SetConNumError = new OrderOperate.SetControlNumError(SetControlNumError);
            operationManager.orderOperator.SetConPriceError = new OrderOperate.SetControlPriceError(SetControlPriceError);
            operationManager.orderOperator.SetConOrderInfo = new OrderOperate.SetControlOrderInfo(SetControlOrderInfo);
            operationManager.orderOperator.SetConOrderPre = new OrderOperate.SetControlOrderPre(SetControlOrderPre);
            operationManager.orderOperator.SetConCommNotExistR = new OrderOperate.SetControlCommNotExistR(SetControlCommNotExistR);
            operationManager.orderOperator.SetConNumZeroR = new OrderOperate.SetControlNumZeroR(SetControlNumZeroR);
            operationManager.orderOperator.SetConNumErrorR = new OrderOperate.SetControlNumErrorR(SetControlNumErrorR);
            operationManager.orderOperator.SetConPriceErrorR = new OrderOperate.SetControlPriceErrorR(SetControlPriceErrorR);
            operationManager.orderOperator.SetConOrderInfoR = new OrderOperate.SetControlOrderInfoR(SetControlOrderInfoR);
            // SetOrderInfos and SetFundsInfo are this control's own delegates. GetFundsInfo uses
            // SetFundsInfo with Invoke.
            this.SetOrderInfos = new SetOrderInfo(this.SetOrdInfo);
            //订单信息
            operationManager.orderOperator.getFundData = new OrderOperate.GetFundData(GetFundsInfo);
            //资金信息
            this.SetFundsInfo = new SetFundInfo(SetOrderFundInfo);
            //报单
            operationManager.orderOperator.setOrderInfo = new OrderOperate.SetOrderInfo(SetOrderData);
            #endregion

            // Fill both commodity combos with their name boxes before reading the buy code below.
            CobComCodeLoad(cobComCodeB, cobComNameB);
            CobComCodeLoad(CobComCodeS, cobComNameS);

            currentCobComCode = cobComCodeB.Text;

            // Start the quote refresh timer only after the combos are filled and currentCobComCode
            // is set.
            timerRefreshHQ.Enabled = true;
            timerRefreshHQ.Start();
            this.Focus();
            GetList();
            
            // Build the buy and sell menus before SetLockControl styles the lock buttons.
            AddMenuB();
            AddMenuS();

            SetLockControl();


            // Clear the first-logon flag once loading is complete.
            isFirstLogon = false;
        }

        /// <summary>
        /// Gives all four lock buttons their images and styling, and attaches RotateBackImage to
        /// both MouseDown and MouseUp. Each call adds the handlers again, so this runs only once,
        /// from OrderInfo_Load.
        /// </summary>
        private void SetLockControl()
        {
            BtnLockPriceB.BackgroundImage = (System.Drawing.Image)Global.M_ResourceManager.GetObject("TradeImg_Lock");
            BtnLockPriceB.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            BtnLockPriceB.FlatAppearance.BorderSize = 1;
            this.BtnLockPriceB.MouseDown += new System.Windows.Forms.MouseEventHandler(RotateBackImage);
            this.BtnLockPriceB.MouseUp += new System.Windows.Forms.MouseEventHandler(RotateBackImage);

            // Quantity buttons use the TradeImg_All image; the price buttons use TradeImg_Lock.
            BtnLockNumB.BackgroundImage = (System.Drawing.Image)Global.M_ResourceManager.GetObject("TradeImg_All");
            BtnLockNumB.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            BtnLockNumB.FlatAppearance.BorderSize = 1;
            this.BtnLockNumB.MouseDown += new System.Windows.Forms.MouseEventHandler(RotateBackImage);
            this.BtnLockNumB.MouseUp += new System.Windows.Forms.MouseEventHandler(RotateBackImage);

            BtnLockPriceS.BackgroundImage = (System.Drawing.Image)Global.M_ResourceManager.GetObject("TradeImg_Lock");
            BtnLockPriceS.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            BtnLockPriceS.FlatAppearance.BorderSize = 1;
            this.BtnLockPriceS.MouseDown += new System.Windows.Forms.MouseEventHandler(RotateBackImage);
            this.BtnLockPriceS.MouseUp += new System.Windows.Forms.MouseEventHandler(RotateBackImage);

            BtnLockNumS.BackgroundImage = (System.Drawing.Image)Global.M_ResourceManager.GetObject("TradeImg_All");
            BtnLockNumS.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
            BtnLockNumS.FlatAppearance.BorderSize = 1;
            this.BtnLockNumS.MouseDown += new System.Windows.Forms.MouseEventHandler(RotateBackImage);
            this.BtnLockNumS.MouseUp += new System.Windows.Forms.MouseEventHandler(RotateBackImage);
        }


        #region 报单信息
        /// <summary>
        /// 订单信息
        /// </summary>
        private void SetOrderData(Hashtable htOrderInfo)
        {
            // A table with more than one entry carries a selection to fill in. Otherwise only the
            // isTwoWay flag is read and the target side is reset. An isTwoWay of exactly "true"
            // chooses the right-hand sell panel.
            if (htOrderInfo.Count > 1)
            {
                //双向交易
                if (htOrderInfo["isTwoWay"].ToString() == "true")
                {
                    CobComCodeS.Text = htOrderInfo["selectItem"].ToString();
                    if (htOrderInfo["Price"] != null)
                    {
                        // Price is optional and Num is required. Both go through decimal.Parse, so
                        // a Price of "12.5" gives 12.5. NumericUpDown.Value throws if the number
                        // lies outside the control's Minimum and Maximum.
                        NudPriceS.Value = decimal.Parse(htOrderInfo["Price"].ToString());
                    }
                    NudNumS.Value = decimal.Parse(htOrderInfo["Num"].ToString());
                }
                else
                {
                    // Non-two-way data fills the left buy panel's combo, price and quantity.
                    cobComCodeB.Text = htOrderInfo["selectItem"].ToString();
                    if (htOrderInfo["Price"] != null)
                    {
                        NudPriceB.Value = decimal.Parse(htOrderInfo["Price"].ToString());
                    }
                    NudNumB.Value = decimal.Parse(htOrderInfo["Num"].ToString());
                }
            }
            else
            {
                //双向交易
                if (htOrderInfo["isTwoWay"].ToString() == "true")
                {
                    // On a lookup miss, the selection is cleared, price and quantity are set to 0,
                    // and a status message says the commodity is not in the combo list.
                    this.CobComCodeS.SelectedIndex = -1;
                    NudPriceS.Value = 0;
                    NudNumS.Value = 0;
                    setStatusStrip("藏品下拉框中不存在该藏品，请在设置中添加！", Global.ErrorColor, true);
                }
                else
                {
                    // Same reset for the left panel when the record is not two-way.
                    cobComCodeB.SelectedIndex = -1;
                    NudPriceB.Value = 0;
                    NudNumB.Value = 0;
                    setStatusStrip("藏品下拉框中不存在该藏品，请在设置中添加！", Global.ErrorColor, true);
                }
            }
        }
        #endregion

        #region 委托后查询资金
        /// <summary>
        /// 资金信息
        /// </summary>
        /// <param name="htFundInfo"></param>
        private void GetFundsInfo(Hashtable htFundInfo)
        {

            // Invoke moves the update onto the UI thread and blocks the calling thread until
            // SetOrderFundInfo returns. It throws if the control's handle has not been created
            // yet.
            this.Invoke(this.SetFundsInfo, new object[] { htFundInfo });
        }

        /// <summary>
        /// 赋值资金信息
        /// </summary>
        /// <param name="htFundInfo"></param>
        private void SetOrderFundInfo(Hashtable htFundInfo)
        {
            //提交手动交易更改后，立即请求，得到应答赋值
            lbEnableUseFunds.Text = string.Format("{0:F}", htFundInfo["UsableFund"]) + fundSuffix;
            // {0:F} uses the current culture's default of two decimals, so 1234.5 shows as
            // "1234.50" with fundSuffix appended. A missing key formats as an empty string
            // followed by fundSuffix.
            lbEnableFunds.Text = string.Format("{0:F}", htFundInfo["DesirableFund"]) + fundSuffix;
            // Market value and sum value use the same format. A value stored as a string passes
            // through unchanged, because the F specifier only applies to numeric types.
            lbHoldFunds.Text = string.Format("{0:F}", htFundInfo["MarketValue"]) + fundSuffix;
            lbSumFunds.Text = string.Format("{0:F}", htFundInfo["SumValue"]) + fundSuffix;

        }
        #endregion

    }

}
