/*
 * Runs the order panel's commodity lookup, price and quantity menus, and the periodic quote
 * display. Typing in a name box filters that box's items into the shared popup list lbmain, and
 * clearing the code there resets currentCobComCode and queues a quote query. timerRefreshHQ also
 * queues that query every few ticks: RefreshGN hands it to the thread pool, refreshGNCommodity
 * fetches CommData, and fillGNInfo writes it into the price and volume labels on the UI thread.
 * The price lock menus copy those labels into the price boxes, so a locked price is the one shown
 * at the last refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Diagnostics;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using ToolsLibrary.util;
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class OrderInfo : UserControl
    {

        #region 输入码支持

        /// <summary>
        /// Buy-side name box handler: keeps the code box in step with an exact pick, otherwise
        /// clears the code, requests a quote refresh and rebuilds the suggestion popup from the
        /// text before the caret.
        /// </summary>
        private void cobComNameB_TextChanged(object sender, EventArgs e)
        {
            currentComboBox = cobComNameB;
            // When the selected item's Value equals the text, the text came from a list pick, so
            // its Key is copied to the code box and no filtering is needed.
            if (cobComNameB.SelectedItem != null && ((CBListItem)cobComNameB.SelectedItem).Value == cobComNameB.Text)
            {
                cobComCodeB.Text = ((CBListItem)cobComNameB.SelectedItem).Key;
                return;
            }
            // The handler is detached while the code box is cleared, so cobComCodeB_TextChanged
            // does not run for this programmatic change; it is attached again right after.
            cobComCodeB.TextChanged -= new EventHandler(cobComCodeB_TextChanged);
            cobComCodeB.Text = "";
            cobComCodeB.TextChanged += new EventHandler(cobComCodeB_TextChanged);
            // With the code emptied, RefreshGN queues a query for an empty code, and resetting
            // timerRefreshCount restarts the timer's countdown so the next periodic refresh comes
            // a full period later.
            currentCobComCode = "";
            RefreshGN();
            timerRefreshCount = 0;

            // Text set from code, not typed by the user, arrives while the box is unfocused; the
            // popup is hidden and not rebuilt in that case.
            if (!cobComNameB.Focused)
            {
                lbmain.Visible = false;
                return;
            }

            // lbmain is one list shared by all four boxes; it is moved into this box's parent only
            // if it is not already there, and sized to the box width with a fixed height of 80.
            if (!cobComNameB.Parent.Controls.Contains(lbmain))
            {
                lbmain.Width = cobComNameB.Width;
                lbmain.Height = 80;
                lbmain.Parent = cobComNameB.Parent;
                cobComNameB.Parent.Controls.Add(lbmain);
                lbmain.BringToFront();
            }
            // Placed one pixel below the box so it reads as the box's own dropdown.
            lbmain.Top = cobComNameB.Top + cobComNameB.Height + 1;
            lbmain.Left = cobComNameB.Left;

            // Only the text left of the caret is matched, so typing in the middle of a name
            // filters by the part before the cursor.
            int strLength = cobComNameB.SelectionStart;
            // Guards the Substring below; a caret past the end would make it throw.
            if (strLength > cobComNameB.Text.Length)
            {
                return;
            }
            // An empty prefix matches every item, so the popup then lists the whole box.
            ArrayList arrayList = this.getfilllist(cobComNameB.Text.Substring(0, strLength), cobComNameB);
            lbmain.Items.Clear();
            lbmain.Items.AddRange(arrayList.ToArray());
            if (lbmain.Items.Count > 0)
            {
                // Preselects the first match so Return in the box takes it without arrow keys.
                lbmain.SelectedIndex = 0;
            }
            if (!lbmain.Visible)
            {
                lbmain.Visible = true;
            }
        }

        /// <summary>
        /// Sell-side copy of cobComNameB_TextChanged, working on cobComNameS and CobComCodeS; it
        /// also calls UpdateNumS after the code is cleared.
        /// </summary>
        private void cobComNameS_TextChanged(object sender, EventArgs e)
        {
            currentComboBox = cobComNameS;
            if (cobComNameS.SelectedItem != null && ((CBListItem)cobComNameS.SelectedItem).Value == cobComNameS.Text)
            {
                CobComCodeS.Text = ((CBListItem)cobComNameS.SelectedItem).Key;
                return;
            }
            CobComCodeS.TextChanged -= new EventHandler(CobComCodeS_TextChanged);
            CobComCodeS.Text = "";
            CobComCodeS.TextChanged += new EventHandler(CobComCodeS_TextChanged);
            currentCobComCode = "";
            RefreshGN();
            timerRefreshCount = 0;
            // Runs before the focus check, so the sell quantity is updated even when the text was
            // set by code.
            UpdateNumS();

            if (!cobComNameS.Focused)
            {
                lbmain.Visible = false;
                return;
            }
            if (!cobComNameS.Parent.Controls.Contains(lbmain))
            {
                lbmain.Width = cobComNameS.Width;
                lbmain.Height = 80;
                lbmain.Parent = cobComNameS.Parent;
                cobComNameS.Parent.Controls.Add(lbmain);
                lbmain.BringToFront();
            }
            lbmain.Top = cobComNameS.Top + cobComNameS.Height + 1;
            lbmain.Left = cobComNameS.Left;

            int strLength = cobComNameS.SelectionStart;
            if (strLength > cobComNameS.Text.Length)
            {
                return;
            }
            ArrayList arrayList = this.getfilllist(cobComNameS.Text.Substring(0, strLength), cobComNameS);
            lbmain.Items.Clear();
            lbmain.Items.AddRange(arrayList.ToArray());
            if (lbmain.Items.Count > 0)
            {
                lbmain.SelectedIndex = 0;
            }
            if (!lbmain.Visible)
            {
                lbmain.Visible = true;
            }
        }

        /// <summary>
        /// Returns the ToString text of every item in combox that starts with strvalue, compared
        /// case-insensitively, in list order. Example: prefix "ab" over items "ABC", "a", "abd"
        /// gives "ABC" and "abd"; "a" is skipped by the length check.
        /// </summary>
        private ArrayList getfilllist(string strvalue, ComboBox combox)
        {
            ArrayList arrayList = new ArrayList();
            int count = combox.Items.Count;
            int length = strvalue.Length;
            for (int i = 0; i < count; i++)
            {
                string text = combox.Items[i].ToString();
                // The length test comes first so Substring is never asked for more characters than
                // the item has.
                if (text.Length >= length && string.Compare(text.Substring(0, length), strvalue, true) == 0)
                {
                    arrayList.Add(text);
                }
            }
            return arrayList;
        }
        /// <summary>
        /// Hides the popup on leaving the code box unless focus moved into the popup itself, so
        /// clicking a suggestion still works.
        /// </summary>
        private void cobComCodeB_Leave(object sender, EventArgs e)
        {
            if (!lbmain.Focused)
            {
                lbmain.Visible = false;
            }
        }
        /// <summary>
        /// Opening the box's own dropdown hides the popup so the two lists do not overlap.
        /// </summary>
        private void cobComCodeB_DropDown(object sender, EventArgs e)
        {
            lbmain.Visible = false;
        }
        /// <summary>
        /// While the popup is open, navigation keys and Return typed in the box are routed to
        /// lbmain, so the user can pick a suggestion without leaving the box.
        /// </summary>
        private void cobComCodeB_KeyDown(object sender, KeyEventArgs e)
        {
            if (lbmain.Visible)
            {
                // Keys.Next and Keys.Prior are Page Down and Page Up; Handled stops the combo box
                // from also moving its own selection.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
                {
                    lbmain_KeyDown(lbmain, e);
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {
                    // The box is passed as sender so lbmain_Click can tell which box the choice is
                    // for.
                    lbmain_Click(cobComCodeB, e);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same routing as cobComCodeB_KeyDown, passing the buy name box to lbmain_Click.
        /// </summary>
        private void cobComNameB_KeyDown(object sender, KeyEventArgs e)
        {
            if (lbmain.Visible)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
                {
                    lbmain_KeyDown(lbmain, e);
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {
                    lbmain_Click(cobComNameB, e);
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same routing for the sell code box; the three handlers differ only in the sender given
        /// to lbmain_Click.
        /// </summary>
        private void CobComCodeS_KeyDown(object sender, KeyEventArgs e)
        {
            if (lbmain.Visible)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
                {
                    lbmain_KeyDown(lbmain, e);
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {
                    lbmain_Click(CobComCodeS, e);
                    e.Handled = true;
                }
            }
        }

        private void cobComNameS_KeyDown(object sender, KeyEventArgs e)
        {
            if (lbmain.Visible)
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Next || e.KeyCode == Keys.Prior)
                {
                    lbmain_KeyDown(lbmain, e);
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.Return)
                {
                    lbmain_Click(cobComNameS, e);
                    e.Handled = true;
                }
            }
        }

        #endregion

        #region 商品初始化
        /// <summary>
        /// 加载买、卖界面下拉商品代码控件
        /// </summary>
        /// <param name="comboBox">被加载的ComboBox控件</param>
        /// <param name="cobComName">被加载ComboBox控件，根据code查询商品名称</param>
        public void CobComCodeLoad(ComboBox comboBox, ComboBox cobComName)
        {
            // Reads the commodity list from the XML file under Global.ConfigPath and appends each
            // row to both boxes and to Global.ht_EnableCommodityInfo. The name box items and code
            // box items take code and name in opposite argument order. The boxes are not cleared
            // here, so calling it again appends the rows a second time.
            try
            {
                // The global table is rebuilt from scratch on each load, so it holds only the
                // commodities of the latest file.
                Global.ht_EnableCommodityInfo.Clear();
                XmlDataSet xmlData = new XmlDataSet(Global.ConfigPath + Global.CommCodeXml);
                DataSet ds = xmlData.GetDataSetByXml();
                // ds.Tables[0] throws when the data set has no tables; that case falls to the
                // catch below like a missing or unreadable file.
                if (null != ds.Tables[0] && 0 < ds.Tables[0].Rows.Count)
                {
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        cobComName.Items.Add(new CBListItem(row["commodityCode"].ToString(), row["commodityName"].ToString()));
                        comboBox.Items.Add(new CBListItem(row["commodityName"].ToString(), row["commodityCode"].ToString()));
                        Global.ht_EnableCommodityInfo.Add(row["commodityCode"].ToString(), row["commodityName"].ToString());
                    }
                    // Selecting the first code raises the box's SelectedIndexChanged event as the
                    // list is loaded.
                    comboBox.SelectedIndex = 0;
                }
                else
                {
                    comboBox.SelectedIndex = -1;
                }
            }
            catch (Exception)
            {
                // Any failure leaves the rows already added in place and clears the selection.
                comboBox.SelectedIndex = -1;
            }
        }
        #endregion

        /// <summary>
        /// cobComCodeB 下拉列表的SelectedIndexChanged事件处理方法
        /// </summary>
        private void cobComCodeB_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On a new code choice, hides the popup and, when the AutoDisplayMinLine setting is
            // on, shows the minute line for currentCobComCode both in the outside window and
            // through displayMinLine.
            lbmain.Visible = false;
            // ConnectHQ must already be true, so the first selection after it was false only sets
            // it, and no display happens during first logon.
            if (Tools.StrToBool((string)Global.HTConfig["AutoDisplayMinLine"]) && ConnectHQ && !isFirstLogon)
            {
                DisplayMinLine(currentCobComCode);
                displayMinLine("", currentCobComCode);
            }
            // Set after the check, so only the next selection can trigger the display.
            ConnectHQ = true;
        }
        /// <summary>
        /// 发送数据到系统定制的HQ
        /// </summary>
        /// <param name="code"></param>
        private void DisplayMinLine(string code)
        {
            // Finds every running process whose main window title contains "solsatia" and sends it
            // the code and the configured MarketId through SendData, with this control's handle as
            // the source window.
            try
            {
                IntPtr hWnd = new IntPtr();
                // Every matching process gets the message, not just the first; a failed send is
                // swallowed and the scan goes on, while an exception outside the inner try ends
                // the scan through the outer catch.
                foreach (Process p in Process.GetProcesses())
                {
                    //如果程序的标题包含该名称则为该系统的HQ
                    if (p.MainWindowTitle.Contains("solsatia"))
                    {
                        hWnd = p.MainWindowHandle;
                        try
                        {
                            SendData(code, Global.HTConfig["MarketId"].ToString(), this.Handle, hWnd);
                        }
                        catch (Exception) { }

                    }
                }
            }
            catch (Exception) { }
        }

        #region 默认点击事件
        /// <summary>
        /// 重置
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Resets the button border colour, zeroes the buy quantity, price and assign price
            // boxes, and returns focus to the code box for the next entry.
            BtnReset.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            NudNumB.Value = 0;
            NudPriceB.Value = 0;
            NudAssignPrice.Value = 0;
            cobComCodeB.Focus();
        }
        /// <summary>
        /// 买界面加锁菜单点击事件
        /// </summary>
        private void AddCheck(ContextMenuStrip obj, ToolStripMenuItem subObj)
        {
            // Makes subObj the only checked item in the menu. Every item in obj.Items must be a
            // ToolStripMenuItem, since the foreach casts each one, and subObj must not be null.
            foreach (ToolStripMenuItem tsm in obj.Items)
            {
                tsm.Checked = false;
            }
            subObj.Checked = true;
        }
        /// <summary>
        /// 获取买界面价格框的值
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public decimal StrToDecimal(string text)
        {
            // Converts label text to decimal with Convert.ToDecimal; text that does not parse
            // gives 0 instead of throwing. Example: "12.5" gives 12.5, "--" gives 0.
            decimal result;
            try
            {
                result = Convert.ToDecimal(text);
            }
            catch
            {
                result = 0;
            }
            return result;
        }
        /// <summary>
        /// Price lock "not locked": State 0 or 3 is handled as buy and State 1 as sell; the stored
        /// default becomes 0 and the price box is zeroed. Other State values change only the check
        /// mark.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 0;
                NudPriceB.Value = 0;
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 0;
                NudPriceB.Value = 0;
            }
            AddCheck(contextMenuStripLock, TsmNotLock);
        }
        /// <summary>
        /// Lock to level 1: the level number is saved as the default price, the order flag is
        /// raised and the price box takes the level 1 price of the opposite side, sell quotes for a
        /// buy and buy quotes for a sell.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 1;
                Global.OrderBuy = true;
                // The value must lie within NudPriceB's Minimum and Maximum or the NumericUpDown
                // assignment throws.
                NudPriceB.Value = StrToDecimal(labOnePriceS.Text);
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 1;
                Global.OrderSell = true;
                NudPriceB.Value = StrToDecimal(labOnePriceB.Text);
            }
            AddCheck(contextMenuStripLock, TsmOne);
        }
        /// <summary>
        /// Levels 2 to 5 repeat the level 1 handler with their own level number and price labels.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 2;
                Global.OrderBuy = true;
                NudPriceB.Value = StrToDecimal(labTwoPriceS.Text);
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 2;
                Global.OrderSell = true;
                NudPriceB.Value = StrToDecimal(labTwoPriceB.Text);
            }
            AddCheck(contextMenuStripLock, TsmTwo);
        }
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 3;
                Global.OrderBuy = true;
                NudPriceB.Value = StrToDecimal(labThreePriceS.Text);
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 3;
                Global.OrderSell = true;
                NudPriceB.Value = StrToDecimal(labThreePriceB.Text);
            }
            AddCheck(contextMenuStripLock, TsmThree);
        }
        private void toolStripMenuItem5_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 4;
                Global.OrderBuy = true;
                NudPriceB.Value = StrToDecimal(labFourPriceS.Text);
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 4;
                Global.OrderSell = true;
                NudPriceB.Value = StrToDecimal(labFourPriceB.Text);
            }
            AddCheck(contextMenuStripLock, TsmFour);
        }
        private void toolStripMenuItem6_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 5;
                Global.OrderBuy = true;
                NudPriceB.Value = StrToDecimal(labFivePriceS.Text);
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 5;
                Global.OrderSell = true;
                NudPriceB.Value = StrToDecimal(labFivePriceB.Text);
            }
            AddCheck(contextMenuStripLock, TsmFive);
        }
        /// <summary>
        /// Level 6 takes the limit-up label for a buy and the limit-down label for a sell instead
        /// of a quote level.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyPrice = 6;
                Global.OrderBuy = true;
                NudPriceB.Value = StrToDecimal(labGrowStop.Text);
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellPrice = 6;
                Global.OrderSell = true;
                NudPriceB.Value = StrToDecimal(labDownStop.Text);
            }
            AddCheck(contextMenuStripLock, TsmUpStop);
        }
        /// <summary>
        /// 买界面数量菜单点击事件
        /// </summary>
        private void contextMenuStripNum_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Maps each quantity menu item name to its position 0 to 7 for ClickItem; any other
            // name is passed on to conMenStripNum_ItemClicked with a null sender.
            switch (e.ClickedItem.Name)
            {
                case "TsmNumNotLock":
                    ClickItem(0);
                    break;
                case "TsmNumFull":
                    ClickItem(1);
                    break;
                case "TsmNumHalf":
                    ClickItem(2);
                    break;
                case "TsmNumThird":
                    ClickItem(3);
                    break;
                case "TsmNumQuarter":
                    ClickItem(4);
                    break;
                case "TsmNumFifth":
                    ClickItem(5);
                    break;
                case "TsmNumSixth":
                    ClickItem(6);
                    break;
                case "TsmNumDefine":
                    ClickItem(7);
                    break;
                default:
                    conMenStripNum_ItemClicked(null, e);
                    break;
            }
        }

        /// <summary>
        /// Applies a quantity choice: 0 unlocks the box and zeroes it, 1 to 6 locks it and
        /// recomputes it through NudNumB_Enter, and 7 opens the CustomNum dialog and then rebuilds
        /// both quantity menus.
        /// </summary>
        private void ClickItem(int number)
        {
            // The choice is saved as the buy or sell default by the same State rule as the price
            // menus; it is saved even for 7.
            if (State == 0 || State == 3)
            {
                IniData.GetInstance().DefaultBuyCount = number;
            }
            else if (State == 1)
            {
                IniData.GetInstance().DefaultSellCount = number;
            }
            if (number == 0)
            {
                NudNumB.Enabled = true;
                NudNumB.Value = 0;
            }
            else if (number < 7)
            {
                NudNumB.Enabled = false;
                // NudNumB_Enter is called directly with null arguments, so it must not depend on
                // sender or e.
                this.NudNumB_Enter(null, null);
            }
            else if (number == 7)
            {
                // ShowDialog blocks until the dialog closes, so the menus are rebuilt only after
                // it closes.
                CustomNum customNum = new CustomNum();
                customNum.ShowDialog();
                this.AddMenuB();
                this.AddMenuS();
            }
            // The item is found by position, so menu item order must match the numbers used in the
            // switch; after the rebuild, position 7 must still be the custom item.
            AddCheck(contextMenuStripNum, contextMenuStripNum.Items[number] as ToolStripMenuItem);
        }
        /// <summary>
        /// 卖界面加锁菜单点击事件
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, EventArgs e)
        {
            // Sell price lock "not locked": unlike the buy handlers, these always write
            // DefaultSellPrice and NudPriceS, whatever State is.
            IniData.GetInstance().DefaultSellPrice = 0;
            NudPriceS.Value = 0;
            AddCheck(contextMenuStripLockS, TsmNotLockS);
        }
        private void toolStripMenuItem17_Click(object sender, EventArgs e)
        {
            IniData.GetInstance().DefaultSellPrice = 1;
            Global.OrderSell = true;
            AddCheck(contextMenuStripLockS, TsmOneS);
            // The sell price takes the matching buy-side quote level.
            NudPriceS.Value = StrToDecimal(labOnePriceB.Text);
        }
        private void toolStripMenuItem18_Click(object sender, EventArgs e)
        {
            IniData.GetInstance().DefaultSellPrice = 2;
            Global.OrderSell = true;
            AddCheck(contextMenuStripLockS, TsmTwoS);
            NudPriceS.Value = StrToDecimal(labTwoPriceB.Text);
        }
        private void toolStripMenuItem19_Click(object sender, EventArgs e)
        {
            IniData.GetInstance().DefaultSellPrice = 3;
            Global.OrderSell = true;
            AddCheck(contextMenuStripLockS, TsmThreeS);
            NudPriceS.Value = StrToDecimal(labThreePriceB.Text);
        }
        private void toolStripMenuItem20_Click(object sender, EventArgs e)
        {
            IniData.GetInstance().DefaultSellPrice = 4;
            Global.OrderSell = true;
            AddCheck(contextMenuStripLockS, TsmFourS);
            NudPriceS.Value = StrToDecimal(labFourPriceB.Text);
        }
        private void toolStripMenuItem21_Click(object sender, EventArgs e)
        {
            IniData.GetInstance().DefaultSellPrice = 5;
            Global.OrderSell = true;
            AddCheck(contextMenuStripLockS, TsmFiveS);
            NudPriceS.Value = StrToDecimal(labFivePriceB.Text);
        }
        private void toolStripMenuItem22_Click(object sender, EventArgs e)
        {
            IniData.GetInstance().DefaultSellPrice = 6;
            Global.OrderSell = true;
            AddCheck(contextMenuStripLockS, TsmUpStopS);
            // Assigns the limit-down text to Text directly rather than converting it through
            // StrToDecimal like the other levels.
            NudPriceS.Text = labDownStop.Text;
        }
        /// <summary>
        /// 卖界面数量菜单点击事件
        /// </summary>
        private void contextMenuStripNumS_ItemClicked_1(object sender, ToolStripItemClickedEventArgs e)
        {
            // Same name-to-position mapping as the buy menu, using the names ending in "S" and
            // calling ClickItemS.
            switch (e.ClickedItem.Name)
            {
                case "TsmNumNotLockS":
                    ClickItemS(0);
                    break;
                case "TsmNumFullS":
                    ClickItemS(1);
                    break;
                case "TsmNumHalfS":
                    ClickItemS(2);
                    break;
                case "TsmNumThirdS":
                    ClickItemS(3);
                    break;
                case "TsmNumQuarterS":
                    ClickItemS(4);
                    break;
                case "TsmNumFifthS":
                    ClickItemS(5);
                    break;
                case "TsmNumSixthS":
                    ClickItemS(6);
                    break;
                case "TsmNumDefineS":
                    ClickItemS(7);
                    break;
                default:
                    conMenStripNum_ItemClicked(null, e);
                    break;
            }
        }
        /// <summary>
        /// Sell copy of ClickItem: saves DefaultSellCount unconditionally, works on NudNumS, and
        /// for 7 also rebuilds both menus.
        /// </summary>
        private void ClickItemS(int number)
        {
            IniData.GetInstance().DefaultSellCount = number;
            if (number == 0)
            {
                NudNumS.Enabled = true;
                NudNumS.Value = 0;
            }
            else if (number < 7)
            {
                NudNumS.Enabled = false;
                this.NudNumS_Enter(null, null);
            }
            else if (number == 7)
            {
                CustomNum customNum = new CustomNum();
                customNum.ShowDialog();
                this.AddMenuB();
                this.AddMenuS();
            }
            AddCheck(contextMenuStripNumS, contextMenuStripNumS.Items[number] as ToolStripMenuItem);
        }
        #endregion
        #region HQ操作

        #region 商品行情刷新方法
        /// <summary>
        /// Each tick counts toward two periods: a quote refresh every timerRefresh and a fund flag
        /// every MinFundRefreshTime, both measured in timer intervals.
        /// </summary>
        private void timerRefreshHQ_Tick(object sender, EventArgs e)
        {
            // Threshold is period divided by interval. With timerRefresh 3000 and Interval 500 it
            // is 6; after a reset the count goes 0, then 1 at the end of the tick, so the refresh
            // fires every 6 ticks. A period shorter than the interval gives 0 and a refresh every
            // tick.
            if (timerRefresh / timerRefreshHQ.Interval <= timerRefreshCount)
            {
                this.RefreshGN();
                timerRefreshCount = 0;
            }
            // Same counting for funds; only the flag is set here and the counter restarts.
            if (MinFundRefreshTime / timerRefreshHQ.Interval <= fundRefreshCount)
            {
                isRefreshFlag = true;//显示资金信息
                fundRefreshCount = 0;
            }
            timerRefreshCount++;
            fundRefreshCount++;
        }
        /// <summary>
        /// 分割市场信息，设置传输参数
        /// </summary>
        private void RefreshGN()
        {

            // Returns at once; the query runs on a pool thread with the global market id.
            ThreadPool.QueueUserWorkItem(refreshGNCommodity, Global.MarketID);
        }
        /// <summary>
        /// 开启线程刷新行情
        /// </summary>
        /// <param name="market">市场ID</param>
        private void refreshGNCommodity(object market)
        {
            // refreshGNFlag marks a query in progress; a request arriving while one runs is
            // dropped rather than queued.
            if (!refreshGNFlag)
            {
                return;
            }
            try
            {
                // Cleared before the query and restored in finally, so a failing query still
                // allows later refreshes.
                refreshGNFlag = false;
                // Uses currentCobComCode as it is when the pool thread runs, which may differ from
                // the code at the time RefreshGN was called.
                CommData commData = operationManager.orderOperator.QueryGNCommodityInfo((string)market, currentCobComCode);
                fillGNText = fillGNInfo;
                // Reading Handle here would create the window on this pool thread; skip until the UI has it.
                if (IsHandleCreated)
                {
                    // Invoke runs fillGNInfo on the UI thread and this pool thread waits until it
                    // finishes, so the flag is not restored while the labels are still being
                    // filled.
                    Invoke(fillGNText, commData);
                }
            }
            catch
            { }
            finally
            {
                refreshGNFlag = true;
            }
        }
        /// <summary>
        /// 更新买卖界面
        /// </summary>
        /// <param name="_commData">行情数据</param>
        private void fillGNInfo(object _commData)
        {
            // Draws a quote snapshot on the UI thread: five sell and five buy levels, last price,
            // growth, limit prices and the volume ratio bars.
            CommData commData = null;

            // The data is used only if commodity info exists for the code current at fill time;
            // otherwise nothing is drawn and the labels keep their old values.
            if (operationManager.orderOperator.GetCommodityInfo(this.currentCobComCode) != null)
                commData = (CommData)_commData;
            if (commData == null)
            {
                return;
            }
            this.labOneRatioS.Visible = true;
            this.labTwoRatioS.Visible = true;
            this.labThreeRatioS.Visible = true;
            this.labFourRatioS.Visible = true;
            this.labFiveRatioS.Visible = true;
            this.labOneRatioB.Visible = true;
            this.labTwoRatioB.Visible = true;
            this.labThreeRatioB.Visible = true;
            this.labFourRatioB.Visible = true;
            this.labFiveRatioB.Visible = true;        
            string text = commData.CommodityName.Trim();
            CommodityInfo commodityInfo = operationManager.orderOperator.GetCommodityInfo(this.currentCobComCode);
            if (commodityInfo == null)
                commodityInfo = new CommodityInfo();
            int digit = 0;
            // Decimal places come from the commodity spread. Example: Spread 0.01 gives 2 digits,
            // Spread 1 or more gives 0.
            if (commodityInfo.Spread < 1.0)
            {
                digit = 2;
            }
            //卖价格
            labFivePriceS.ForeColor = ColorSet(commData.SPrice5, commData.PrevClear);
            labFivePriceS.Text = ToString(commData.SPrice5, digit);
            labFourPriceS.ForeColor = ColorSet(commData.SPrice4, commData.PrevClear);
            labFourPriceS.Text = ToString(commData.SPrice4, digit);
            labThreePriceS.ForeColor = ColorSet(commData.SPrice3, commData.PrevClear);
            labThreePriceS.Text = ToString(commData.SPrice3, digit);
            labTwoPriceS.ForeColor = ColorSet(commData.SPrice2, commData.PrevClear);
            labTwoPriceS.Text = ToString(commData.SPrice2, digit);
            labOnePriceS.ForeColor = ColorSet(commData.SPrice1, commData.PrevClear);
            labOnePriceS.Text = ToString(commData.SPrice1, digit);
            //卖笔数
            labFiveNumS.ForeColor = ColorSet(commData.SValue5, commData.SValue5);
            labFiveNumS.Text = commData.SValue5.ToString();
            labFourNumS.ForeColor = ColorSet(commData.SValue4, commData.SValue4);
            labFourNumS.Text = commData.SValue4.ToString();
            labThreeNumS.ForeColor = ColorSet(commData.SValue3, commData.SValue3);
            labThreeNumS.Text = commData.SValue3.ToString();
            labTwoNumS.ForeColor = ColorSet(commData.SValue2, commData.SValue2);
            labTwoNumS.Text = commData.SValue2.ToString();
            labOneNumS.ForeColor = ColorSet(commData.SValue1, commData.SValue1);//卖档价1数量
            labOneNumS.Text = commData.SValue1.ToString();
            //买价格
            labOnePriceB.ForeColor = ColorSet(commData.BPrice1, commData.PrevClear);
            labOnePriceB.Text = ToString(commData.BPrice1, digit);
            labTwoPriceB.ForeColor = ColorSet(commData.BPrice2, commData.PrevClear);
            labTwoPriceB.Text = ToString(commData.BPrice2, digit);
            labThreePriceB.ForeColor = ColorSet(commData.BPrice3, commData.PrevClear);
            labThreePriceB.Text = ToString(commData.BPrice3, digit);
            labFourPriceB.ForeColor = ColorSet(commData.BPrice4, commData.PrevClear);
            labFourPriceB.Text = ToString(commData.BPrice4, digit);
            labFivePriceB.ForeColor = ColorSet(commData.BPrice5, commData.PrevClear);
            labFivePriceB.Text = ToString(commData.BPrice5, digit);
            //买笔数
            labOneNumB.ForeColor = ColorSet(commData.BValue1, commData.BValue1);
            labOneNumB.Text = commData.BValue1.ToString();
            labTwoNumB.ForeColor = ColorSet(commData.BValue2, commData.BValue2);
            labTwoNumB.Text = commData.BValue2.ToString();
            labThreeNumB.ForeColor = ColorSet(commData.BValue3, commData.BValue3);
            labThreeNumB.Text = commData.BValue3.ToString();
            labFourNumB.ForeColor = ColorSet(commData.BValue4, commData.BValue4);
            labFourNumB.Text = commData.BValue4.ToString();
            labFiveNumB.ForeColor = ColorSet(commData.BValue5, commData.BValue5);
            labFiveNumB.Text = commData.BValue5.ToString();

            //最新价
            labNewest.ForeColor = ColorSet(commData.Last, commData.PrevClear);
            labNewest.Text = ToString(commData.Last, digit);
            //涨幅
            double growDegree = GrowDegree(commData);
            // Growth is coloured against 0 and shown as a percent with two decimals. Example:
            // 0.0123 gives "1.23%"; exactly 0 is shown with ToString(0, 0).
            labGrowDegree.ForeColor = ColorSet(growDegree, 0);
            if (growDegree != 0)
            {
                labGrowDegree.Text = (growDegree * 100).ToString("0.00") + "%";
            }
            else
            {
                labGrowDegree.Text = ToString(0, 0);
            }

            #region 涨跌停价格

            // 商品涨跌停板
            labGrowStop.ForeColor = ColorSet(commodityInfo.SpreadUp, commData.PrevClear);
            labGrowStop.Text = commodityInfo.SpreadUp.ToString();
            labDownStop.ForeColor = ColorSet(commodityInfo.SpreadDown, commData.PrevClear);
            // A limit-down of 0 or less is shown as "0". Example: -5 shows "0".
            if (commodityInfo.SpreadDown > 0)
            {
                labDownStop.Text = commodityInfo.SpreadDown.ToString();
            }
            else
            {
                labDownStop.Text = "0";
            }
            #endregion

            // Both arrays run from level 1 to level 5 and feed DrawRatio, after which UpdatePrice
            // runs with the new labels in place.
            double[] arySellNum = new double[5];//买档挂卖量
            double[] aryBuyNum = new double[5];//卖档挂买量
            arySellNum[0] = commData.SValue1;//卖档价1数量
            arySellNum[1] = commData.SValue2;//卖档价2数量
            arySellNum[2] = commData.SValue3;//卖档价3数量
            arySellNum[3] = commData.SValue4;//卖档价4数量
            arySellNum[4] = commData.SValue5;//卖档价5数量
            aryBuyNum[0] = commData.BValue1;
            aryBuyNum[1] = commData.BValue2;
            aryBuyNum[2] = commData.BValue3;
            aryBuyNum[3] = commData.BValue4;
            aryBuyNum[4] = commData.BValue5;
            DrawRatio(arySellNum, aryBuyNum);
            UpdatePrice();
        }
        #endregion
        #endregion
    }
}
