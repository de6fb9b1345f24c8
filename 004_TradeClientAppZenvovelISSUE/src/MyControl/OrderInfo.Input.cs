/*
 * Handles keyboard navigation, quick-fill clicks and quantity presets for the buy (B) and sell (S)
 * order-entry panels of OrderInfo. SetFocus moves focus through a fixed cycle in each panel, from
 * code combo to name combo, price box, quantity box and order button, and can also fire the order
 * or reset button handlers directly. Clicks on market labels copy prices or quantities into one
 * panel's boxes, and the State and isPanelSBorder fields decide which panel. The fraction radio
 * buttons divide the largest tradable quantity from GetTradeNum, which asks
 * operationManager.orderOperator to compute it. Other handlers run the refresh button's press
 * effect and fund refresh, and open the AppointTrade dialog through the shared appointTradeInfo
 * field.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using TradeInterface;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp;
using TradeClientApp.Zenvovel.ISSUE;
using TradeClientApp.Zenvovel.ISSUE.Operator;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeClientApp.Zenvovel.ISSUE.Library;


namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class OrderInfo : UserControl
    {
        #region 响应左右上下，回车按钮
        /// <summary>
        /// 设置各控件的焦点状态
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        private bool SetFocus(ref Message msg, Keys keyData)
        {
            // Stays true for every non-Tab key, even when no branch below moves focus, so false is
            // returned only when Tab is pressed outside the two reset buttons.
            bool KeyStatus = true;//如果不是指定控件，通知其他控件进行响应
            if (keyData == Keys.Tab)
            {
                // Tab from a reset button jumps back to the first field of the same panel.
                if (BtnReset.Focused == true)
                {
                    this.cobComCodeB.Focus();
                }
                else if (this.BtnResetS.Focused == true)
                {
                    this.CobComCodeS.Focus();
                }
                else
                {
                    KeyStatus = false;
                }
            }
            else if ((keyData == Keys.Return) || (keyData == Keys.Down))
            {
                // Return and Down share one chain, so within a panel both keys step forward
                // through code, name, price, quantity and order button.
                if (cobComCodeB.Focused == true)
                {
                    this.cobComNameB.Focus();
                }
                else if (cobComNameB.Focused == true)
                {
                    this.NudPriceB.Focus();
                }
                else if (this.NudPriceB.Focused == true)
                {
                    this.NudNumB.Focus();
                }
                else if (this.NudNumB.Focused == true)
                {
                    this.BtnB.Focus();
                }
                else if ((this.BtnB.Focused == true) && (keyData == Keys.Return))
                {
                    // Return on the buy button places the order by calling the click handler
                    // directly with null event args, so BtnB_Click must not read e.
                    BtnB_Click(this.BtnB, null);
                }
                else if ((this.BtnB.Focused == true) && (keyData == Keys.Down))
                {
                    // Down on the order button wraps back to the code combo, closing the cycle.
                    this.cobComCodeB.Focus();
                }
                else if ((this.BtnReset.Focused == true) && (keyData == Keys.Return))
                {
                    // Only Return acts on a reset button, and Down on it is ignored.
                    BtnReset_Click(this.BtnReset, null);
                }
                else if (CobComCodeS.Focused == true)
                {
                    this.cobComNameS.Focus();
                }
                else if (cobComNameS.Focused == true)
                {
                    this.NudPriceS.Focus();
                }
                else if (this.NudPriceS.Focused == true)
                {
                    this.NudNumS.Focus();
                }
                else if (this.NudNumS.Focused == true)
                {
                    this.BtnS.Focus();
                }
                else if ((this.BtnS.Focused == true) && (keyData == Keys.Return))
                {
                    BtnS_Click(this.BtnS, null);
                }
                else if ((this.BtnS.Focused == true) && (keyData == Keys.Down))
                {
                    this.CobComCodeS.Focus();
                }
                else if ((this.BtnResetS.Focused == true) && (keyData == Keys.Return))
                {
                    BtnResetS_Click(this.BtnResetS, null);
                }
            }
            else if (keyData == Keys.Up)
            {
                // Up walks the same cycle backwards, and Up on a code combo wraps to that panel's
                // order button.
                if (this.BtnB.Focused == true)
                {
                    this.NudNumB.Focus();
                }
                else if (this.NudNumB.Focused == true)
                {
                    this.NudPriceB.Focus();
                }
                else if (this.NudPriceB.Focused == true)
                {
                    this.cobComNameB.Focus();
                }
                else if (cobComNameB.Focused == true)
                {
                    this.cobComCodeB.Focus();
                }
                else if (this.cobComCodeB.Focused == true)
                {
                    this.BtnB.Focus();
                }
                else if (this.BtnS.Focused == true)
                {
                    this.NudNumS.Focus();
                }
                else if (NudNumS.Focused == true)
                {
                    this.NudPriceS.Focus();
                }
                else if (NudPriceS.Focused == true)
                {
                    cobComNameS.Focus();
                }
                else if (cobComNameS.Focused == true)
                {
                    CobComCodeS.Focus();
                }
                else if (CobComCodeS.Focused == true)
                {
                    this.BtnS.Focus();
                }
            }
            else if ((keyData == Keys.Left) || (keyData == Keys.Right))
            {
                //对于价格和数量文本框而言，移动的左右不是触发焦点的转移，而是文字范围的移动
                if (this.BtnB.Focused == true)
                {

                    // Left and Right both toggle between a panel's order button and its reset
                    // button, so direction does not matter here.
                    this.BtnReset.Focus();
                }
                else if (this.BtnReset.Focused == true)
                {
                    this.BtnB.Focus();
                }
                else if (this.BtnResetS.Focused == true)
                {

                    this.BtnS.Focus();
                }
                else if (this.BtnS.Focused == true)
                {
                    this.BtnResetS.Focus();
                }
                else if (NudPriceB.Focused == true)
                {
                    // In numeric boxes Left and Right move the caret instead of the focus.
                    this.SetPosition(this.NudPriceB, keyData);
                }
                else if (this.NudNumB.Focused == true)
                {
                    this.SetPosition(this.NudNumB, keyData);
                }

                else if (this.NudPriceS.Focused == true)
                {
                    this.SetPosition(this.NudPriceS, keyData);
                }
                else if (this.NudNumS.Focused == true)
                {
                    this.SetPosition(this.NudNumS, keyData);
                }

            }

            return KeyStatus;
        }
        /// <summary>
        /// 设置NumericUpDown的选中文字范围
        /// 左右方法时移动到文字范围的左右方
        /// </summary>
        /// <param name="nud">资金面板中的价格输入框对象</param>
        /// <param name="keyData">键盘事件对象</param>
        private void SetPosition(NumericUpDown nud, Keys keyData)
        {
            // Moves the caret one character left or right inside a NumericUpDown and leaves no
            // text selected.
            int Position = 0;
            if (nud != null)
            {
                // Relies on the second child control being the inner text box, because the caret
                // position is read from it, and the cast throws if it is not a TextBox.
                TextBox Textbox = (TextBox)nud.Controls[1];
                // When the whole text is selected, as after focus arrives, the caret is treated as
                // sitting at the end: with "12.5" fully selected, Left gives 4 - 1 = 3.
                if (Textbox.SelectedText == nud.Text)
                {
                    Position = nud.Text.Length;
                }
                else
                {
                    Position = Textbox.SelectionStart;
                }
                if (keyData == Keys.Right)
                {
                    Position += 1;
                    // Clamped to the text length, so Right at the end of "12.5" stays at 4.
                    if (Position > nud.Text.Length)
                    {
                        Position = nud.Text.Length;
                    }
                }
                else if (keyData == Keys.Left)
                {
                    Position -= 1;
                    // Clamped at 0 so Left at the start stays put.
                    if (Position < 0)
                    {
                        Position = 0;
                    }
                }
                // A zero-length selection collapses any highlight and only places the caret.
                nud.Select(Position, 0);
            }
        }
#endregion
        /// <summary>
        /// 联动查看行情时响应的事件
        /// </summary>
        /// <param name="CommodityCode">当前行情表格中被选中的商品编号</param>
        /// <param name="BuyPrice">当前行情表格中的现买价</param>
        /// <param name="SellPrice">当前行情表格中的现卖价</param>
        public void SetComText(String CommodityCode, float BuyPrice, float SellPrice)
        {
            // With State 3, each panel whose border flag is set takes the new code, so both can
            // change on one call; in every other state only the buy panel's code box is updated.
            if (State == 3)
            {
                // ●●●●●●商品代码改变●●●●●●
                if (cobComCodeB.Text != CommodityCode && this.isPanelBBorder)
                {
                    // ConnectHQ is cleared before the Text assignment, so any TextChanged handler
                    // that the assignment fires already sees it false.
                    ConnectHQ = false;
                    cobComCodeB.Text = CommodityCode;
                }
                if (this.CobComCodeS.Text != CommodityCode && this.isPanelSBorder)
                {
                    ConnectHQ = false;
                    CobComCodeS.Text = CommodityCode;
                }
            }
            else
            {
                // The check skips the assignment when the code is unchanged, so re-selecting the
                // same commodity does not clear ConnectHQ or refire text events.
                if (this.cobComCodeB.Text != CommodityCode)
                {
                    ConnectHQ = false;
                    this.cobComCodeB.Text = CommodityCode;
                }
            }
        }

        #region 刷新事件

        /// <summary>
        /// 刷新按钮按下时翻转背景图片并向右下移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            // Rotate180FlipX amounts to a vertical flip, and together with the 1-pixel shift it
            // makes the button look pressed; MouseUp undoes both, so the two handlers must run in
            // pairs.
            BtnRefresh.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
            BtnRefresh.Location = new Point(this.BtnRefresh.Location.X + 1, this.BtnRefresh.Location.Y + 1);
        }

        /// <summary>
        /// 刷新按钮松开时翻转回背景图片并移回原位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            // A second identical flip restores the original image orientation.
            BtnRefresh.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
            BtnRefresh.Location = new Point(this.BtnRefresh.Location.X - 1, this.BtnRefresh.Location.Y - 1);
        }

        /// <summary>
        /// 点击刷新图标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            // isRefreshFlag gates the request: after one fund-info call it is cleared, so further
            // clicks do nothing until the flag is set true again.
            if (isRefreshFlag)
            {
                this.operationManager.orderOperator.GetFundInfo();
                isRefreshFlag = false;
            }

        }
        private void labFiveNumS_Click(object sender, EventArgs e)
        {
        }

        private void labFourNumS_Click(object sender, EventArgs e)
        {
        }

        private void labThreeNumS_Click(object sender, EventArgs e)
        {
        }

        private void labTwoNumS_Click(object sender, EventArgs e)
        {
        }

        private void labOneNumS_Click(object sender, EventArgs e)
        {
            // Fills the shared appointTradeInfo with the query for the first sell level, buySell
            // 2, starting at record 1 with 10 records per page, and passes the level price to the
            // dialog.
            this.appointTradeInfo.UserID = Global.UserID;
            // The customer ID is the firm ID with "00" appended.
            this.appointTradeInfo.CustomerID = Global.FirmID + "00";
            this.appointTradeInfo.CommodityID = this.cobComCodeB.Text;
            this.appointTradeInfo.buySell = 2;
            this.appointTradeInfo.StartNum = 1;
            this.appointTradeInfo.RecordCount = 10;
            AppointTrade appointForm = new AppointTrade(this.appointTradeInfo, false, labOnePriceS.Text);
            // The dialog is modal, so the control waits here and disposes the form only after it
            // closes.
            appointForm.ShowDialog();
            appointForm.Dispose();
        }

        private void labOneNumB_Click(object sender, EventArgs e)
        {
            this.appointTradeInfo.UserID = Global.UserID;
            this.appointTradeInfo.CustomerID = Global.FirmID + "00";
            this.appointTradeInfo.CommodityID = this.cobComCodeB.Text;
            // Same query as the sell-side handler, but with buySell 1 and the first buy price.
            this.appointTradeInfo.buySell = 1;
            this.appointTradeInfo.StartNum = 1;
            this.appointTradeInfo.RecordCount = 10;
            AppointTrade appointForm = new AppointTrade(this.appointTradeInfo, false, labOnePriceB.Text);
            appointForm.ShowDialog();
            appointForm.Dispose();
        }

        private void labTwoNumB_Click(object sender, EventArgs e)
        {
        }

        private void labThreeNumB_Click(object sender, EventArgs e)
        {
        }

        private void labFourNumB_Click(object sender, EventArgs e)
        {
        }

        private void labFiveNumB_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Copies a label's quantity into the sell quantity box when State is 3 and the sell panel
        /// has its border, and otherwise into the buy box.
        /// </summary>
        private void SetNumWithHQ(Label label)
        {
            if ((this.State == 3) && this.isPanelSBorder)
            {
                // Any failure, such as non-numeric label text or a value outside the box's range,
                // falls back to zero instead of throwing.
                try
                {
                    this.NudNumS.Value = Convert.ToDecimal(label.Text);
                }
                catch
                {
                    this.NudNumS.Value = decimal.Zero;
                }
            }
            else
            {
                try
                {
                    this.NudNumB.Value = Convert.ToDecimal(label.Text);
                }
                catch
                {
                    this.NudNumB.Value = decimal.Zero;
                }
            }
        }

        private void labFivePriceS_Click(object sender, EventArgs e)
        {
            // Every price label handler funnels into SetPriceWithHQ, which picks the target panel
            // itself.
            this.SetPriceWithHQ(sender as Label);
        }

        private void labFourPriceS_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labThreePriceS_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labTwoPriceS_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labOnePriceS_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labNewest_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labOnePriceB_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labTwoPriceB_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labThreePriceB_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labFourPriceB_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labFivePriceB_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labGrowStop_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }

        private void labDownStop_Click(object sender, EventArgs e)
        {
            this.SetPriceWithHQ(sender as Label);
        }
        /// <summary>
        /// Uses the same panel choice and zero fallback as SetNumWithHQ, but fills the price boxes:
        /// a label reading "--" fails conversion and sets the price to 0.
        /// </summary>
        private void SetPriceWithHQ(Label label)
        {
            if ((this.State == 3) && this.isPanelSBorder)
            {
                try
                {
                    this.NudPriceS.Value = Convert.ToDecimal(label.Text);
                }
                catch
                {
                    this.NudPriceS.Value = decimal.Zero;
                }
            }
            else
            {
                try
                {
                    this.NudPriceB.Value = Convert.ToDecimal(label.Text);
                }
                catch
                {
                    this.NudPriceB.Value = decimal.Zero;
                }
            }
        }

        private void NudNumS_ValueChanged(object sender, EventArgs e)
        {

        }

        private void radSale1_2_Click(object sender, EventArgs e)
        {
            // GetTradeNum(2) gives the largest sellable quantity, and integer division rounds
            // down: 17 / 2 gives 8.
            int TradeNum = this.GetTradeNum(2);
            this.NudNumS.Text = (TradeNum / 2).ToString();

        }

        private void radSale1_3_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(2);
            // With a maximum of 17, one third gives 5.
            this.NudNumS.Text = (TradeNum / 3).ToString();
        }

        private void radSale1_4_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(2);
            this.NudNumS.Text = (TradeNum / 4).ToString();
        }

        private void radSale1_5_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(2);
            this.NudNumS.Text = (TradeNum / 5).ToString();
        }

        /// <summary>
        /// Clears the fraction radios before writing the full maximum into the quantity box.
        /// </summary>
        private void radSaleAll_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(2);
            this.radSale1_2.Checked = false;
            this.radSale1_3.Checked = false;
            this.radSale1_4.Checked = false;
            this.radSale1_5.Checked = false;
            this.NudNumS.Text = TradeNum.ToString();
        }

        private void radBuy1_2_Click(object sender, EventArgs e)
        {
            // Buy-side presets divide the largest buyable quantity from GetTradeNum(1) the same
            // way.
            int TradeNum = this.GetTradeNum(1);
            this.NudNumB.Text = (TradeNum / 2).ToString();
        }

        private void radBuy1_3_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(1);
            this.NudNumB.Text = (TradeNum / 3).ToString();
        }

        private void radBuy1_4_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(1);
            this.NudNumB.Text = (TradeNum / 4).ToString();
        }

        private void radBuy1_5_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(1);
            this.NudNumB.Text = (TradeNum / 5).ToString();
        }

        private void radBuyAll_Click(object sender, EventArgs e)
        {
            int TradeNum = this.GetTradeNum(1);
            this.radBuy1_2.Checked = false;
            this.radBuy1_3.Checked = false;
            this.radBuy1_4.Checked = false;
            this.radBuy1_5.Checked = false;
            this.NudNumB.Text = TradeNum.ToString();
        }

        /// <summary>
        /// Returns the largest tradable quantity for side 1 (buy) or any other value (sell), based
        /// on the panel's commodity code and current price.
        /// </summary>
        private int GetTradeNum(int sellOrBuy)
        {
            int tradeNum = 0;

            if (sellOrBuy == 1)
            {
                // Selecting the whole quantity text first means the next typed digit replaces the
                // old value.
                this.NudNumB.Select(0, this.NudNumB.Text.Length);
                short operType = 0;
                short orderType = 0;
                // Because && binds tighter than ||, State 10 qualifies only when radPrePayB is
                // checked, while States 0, 3 and 4 always qualify.
                if (State == 0 || State == 3 || State == 4 || State == 10 && this.radPrePayB.Checked)
                {
                    operType = 1;
                    orderType = 1;
                    // B_SType is also set as a side effect, so calling this method changes that
                    // field before any order is built.
                    this.B_SType = 1;
                }
                else
                {
                    operType = 2;
                    orderType = 2;
                    this.B_SType = 2;
                }
                // The combo text is first turned into a commodity ID, then into a CommodityInfo,
                // and that object is passed to the calculation together with the price converted
                // to double.
                CommodityInfo ci = this.operationManager.orderOperator.GetCommodityInfo(this.operationManager.orderOperator.GetCommodityID(this.cobComCodeB.Text));
                tradeNum = operationManager.orderOperator.CalculateLargestTradeNum(ci, Convert.ToDouble(this.NudPriceB.Value), operType, orderType, 0, Global.MarketID, Global.UserID + "00");
            }
            else
            {
                this.NudNumS.Select(0, this.NudNumS.Text.Length);
                // The sell side always uses type 2 for both arguments and leaves B_SType
                // untouched.
                short operType = 2;
                short orderType = 2;
                CommodityInfo ci = this.operationManager.orderOperator.GetCommodityInfo(this.operationManager.orderOperator.GetCommodityID(this.CobComCodeS.Text));
                tradeNum = operationManager.orderOperator.CalculateLargestTradeNum(ci, Convert.ToDouble(this.NudPriceS.Value), operType, orderType, 0, Global.MarketID, Global.UserID + "00");
            }
            return tradeNum;
        }

        #endregion 刷新事件

        #region 四大立柱中的成交查询和挂单查询
        /// <summary>
        /// 卖出的挂单查询按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbSellMore_Click(object sender, EventArgs e)
        {
            // Opens the same order-query dialog as the first-level label, but passes an empty
            // price string.
            this.appointTradeInfo.UserID = Global.UserID;
            this.appointTradeInfo.CustomerID = Global.FirmID + "00";
            this.appointTradeInfo.CommodityID = this.cobComCodeB.Text;
            this.appointTradeInfo.buySell = 2;
            this.appointTradeInfo.StartNum = 1;
            this.appointTradeInfo.RecordCount = 10;
            AppointTrade appointForm = new AppointTrade(this.appointTradeInfo, false, "");
            appointForm.ShowDialog();
            appointForm.Dispose();
        }
        /// <summary>
        /// 买入的挂单查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbBuyMore_Click(object sender, EventArgs e)
        {
            // Buy-side counterpart of the handler above, with buySell set to 1.
            this.appointTradeInfo.UserID = Global.UserID;
            this.appointTradeInfo.CustomerID = Global.FirmID + "00";
            this.appointTradeInfo.CommodityID = this.cobComCodeB.Text;
            this.appointTradeInfo.buySell = 1;
            this.appointTradeInfo.StartNum = 1;
            this.appointTradeInfo.RecordCount = 10;
            AppointTrade appointForm = new AppointTrade(this.appointTradeInfo, false, "");
            appointForm.ShowDialog();
            appointForm.Dispose();
        }
        #endregion 四大立柱的显示

        /// <summary>   
        /// 重写资源释放方法   
        /// </summary>   
        /// <param name="disposing">是否进行清理</param>   
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on explicit disposal and not when run from a
            // finalizer, and always calls the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
