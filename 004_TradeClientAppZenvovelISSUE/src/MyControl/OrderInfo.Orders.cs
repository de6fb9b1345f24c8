/*
 * Drives the order-entry panels of OrderInfo. GetList reads position ratios from an XML file into
 * Global.list. AddMenuS and AddMenuB turn that list into quick-quantity menu entries, and the two
 * click handlers turn a chosen entry back into a quantity. DefaultSet, DefaultSellPrice and
 * DefaultNumber fill prices and quantities from IniData settings and the quote labels. BtnB_Click
 * and BtnS_Click build an OrderConfig from a panel and hand it to orderOperator.OrderStart, and
 * the SetControl methods report the outcome on the status strip. GetList has to run before the
 * menu builders, because every menu method reads entries shaped like "name rate/ratew".
 */
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    using TradeClientApp.Zenvovel.ISSUE.Library;
    using ToolsLibrary.util;
    using TradeInterface.Zenvovel.ISSUE.DataVO;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    public partial class OrderInfo : UserControl
    {
        /// <summary>
        /// Turns each Position element into one string of the form "PositionName
        /// PositionRate/PositionRatew", e.g. name Half, rate 1, ratew 2 gives "Half 1/2". The menu
        /// code splits these strings on the space and then on the slash, so a name that contains a
        /// space shifts every later field. The list is cleared before the loop, so a second call
        /// replaces the entries instead of appending to them. SelectSingleNode returns null when a
        /// child element is absent, and reading InnerText on that null throws.
        /// </summary>
        private void GetList()
        {
            XmlDocument doc = new XmlDocument();
            string filename = Global.ConfigPath + "ISSUE_Custom.xml";
            doc.Load(filename);
            XmlNodeList nodeList = doc.GetElementsByTagName("Position");
            Global.list.Clear();
            foreach (XmlNode node in nodeList)
            {
                string element = node.SelectSingleNode("PositionName").InnerText + " " + node.SelectSingleNode("PositionRate").InnerText + "/" + node.SelectSingleNode("PositionRatew").InnerText;
                Global.list.Add(element);
            }
        }

        /// <summary>
        /// Removes the items added by the previous call before adding new ones, so rebuilding does
        /// not duplicate entries. Entry i goes in at Items index 7 + i, which needs at least seven
        /// items already in the menu. That placement is how the click handler finds entry i again
        /// at Items[7 + i]. The -= before += keeps exactly one handler subscription however often
        /// this runs. With an empty Global.list the loop body never runs, and no handler is
        /// attached by this call.
        /// </summary>
        private void AddMenuS()
        {
            for (int i1 = 0; i1 < this.ListItemS.Count; i1++)
            {
                this.contextMenuStripNumS.Items.Remove(this.ListItemS[i1]);
            }
            this.ListItemS.Clear();
            for (int i = 0; i < Global.list.Count; i++)
            {
                // The first field becomes the item Name that the click handler matches on. The
                // Text adds the ratio in brackets, e.g. "Half 1/2" shows as "Half  (1/2)".
                string value = Global.list[i].Split(new char[] { ' ' })[0];
                ToolStripMenuItem tsmItem = new ToolStripMenuItem();
                tsmItem.Name = value;
                tsmItem.Text = Global.list[i].Split(new char[] { ' ' })[0] + "  (" + Global.list[i].Split(new char[] { ' ' })[1] + ")";
                this.contextMenuStripNumS.Items.Insert(7 + i, tsmItem);
                this.ListItemS.Add(tsmItem);
                this.contextMenuStripNumS.ItemClicked -= new ToolStripItemClickedEventHandler(this.contextMenuStripNumS_ItemClicked);
                this.contextMenuStripNumS.ItemClicked += new ToolStripItemClickedEventHandler(this.contextMenuStripNumS_ItemClicked);
            }
        }

        /// <summary>
        /// Compares the clicked item's Name with the first field of every list entry. Clicks on
        /// items whose Name matches no entry change nothing. On a match the ratio is parsed and the
        /// sell quantity becomes maxNumberR * rate / ratew, e.g. maxNumberR 200 with "Half 1/2"
        /// gives 100. The loop does not stop at the first match, so with duplicate names the last
        /// match sets the value, and AddCheck runs once per match.
        /// </summary>
        private void contextMenuStripNumS_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string itemName = e.ClickedItem.Name;
            for (int i = 0; i < Global.list.Count; i++)
            {
                if (itemName == Global.list[i].Split(new char[] { ' ' })[0])
                {
                    // Field 1 of "Half 1/2" is "1/2", so rate is 1 and ratew is 2. double.Parse
                    // throws if either part is not numeric.
                    double xNum = double.Parse(Global.list[i].Split(new char[] { ' ' })[1].Split(new char[] { '/' })[0]);
                    double yNum = double.Parse(Global.list[i].Split(new char[] { ' ' })[1].Split(new char[] { '/' })[1]);
                    // Assigning Value outside the NumericUpDown's Minimum and Maximum raises
                    // ArgumentOutOfRangeException. The box is then disabled, so the quantity stays
                    // tied to the chosen ratio.
                    this.NudNumS.Value = (decimal) ((this.maxNumberR * xNum) / yNum);
                    this.NudNumS.Enabled = false;
                    this.AddCheck(this.contextMenuStripNumS, (ToolStripMenuItem) this.contextMenuStripNumS.Items[7 + i]);
                }
            }
        }

        private void AddMenuB()
        {
            for (int i1 = 0; i1 < this.ListItem.Count; i1++)
            {
                this.contextMenuStripNum.Items.Remove(this.ListItem[i1]);
            }
            this.ListItem.Clear();
            for (int i = 0; i < Global.list.Count; i++)
            {
                string value = Global.list[i].Split(new char[] { ' ' })[0];
                ToolStripMenuItem tsmItem = new ToolStripMenuItem();
                tsmItem.Name = value;
                tsmItem.Text = Global.list[i].Split(new char[] { ' ' })[0] + "  (" + Global.list[i].Split(new char[] { ' ' })[1] + ")";
                this.contextMenuStripNum.Items.Insert(7 + i, tsmItem);
                this.ListItem.Add(tsmItem);
                this.contextMenuStripNum.ItemClicked -= new ToolStripItemClickedEventHandler(this.conMenStripNum_ItemClicked);
                this.contextMenuStripNum.ItemClicked += new ToolStripItemClickedEventHandler(this.conMenStripNum_ItemClicked);
            }
        }

        /// <summary>
        /// Buy-side counterpart of the sell handler, using maxNumberL and NudNumB instead. It also
        /// clears CustomNum, runs NudNumB_Enter before writing the value, and stores the choice in
        /// IniData. The stored value is the menu index 7 + i, not the list index. DefaultNumber
        /// only handles DefaultSellCount values 0 to 6, so a stored 7 or more falls through all of
        /// its branches.
        /// </summary>
        private void conMenStripNum_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string itemName = e.ClickedItem.Name;
            for (int i = 0; i < Global.list.Count; i++)
            {
                if (itemName == Global.list[i].Split(new char[] { ' ' })[0])
                {
                    this.CustomNum = false;
                    double xNum = double.Parse(Global.list[i].Split(new char[] { ' ' })[1].Split(new char[] { '/' })[0]);
                    double yNum = double.Parse(Global.list[i].Split(new char[] { ' ' })[1].Split(new char[] { '/' })[1]);
                    this.NudNumB_Enter(null, null);
                    this.NudNumB.Value = (decimal) ((this.maxNumberL * xNum) / yNum);
                    this.NudNumB.Enabled = false;
                    // States 0 and 3 record the choice as the default buy count, state 1 as the
                    // default sell count. Any other state saves nothing but still updates the
                    // quantity and the check mark.
                    if ((this.State == 0) || (this.State == 3))
                    {
                        IniData.GetInstance().DefaultBuyCount = 7 + i;
                    }
                    else if (this.State == 1)
                    {
                        IniData.GetInstance().DefaultSellCount = 7 + i;
                    }
                    this.AddCheck(this.contextMenuStripNum, (ToolStripMenuItem) this.contextMenuStripNum.Items[7 + i]);
                }
            }
        }

        /// <summary>
        /// Rotate180FlipX gives the same result as a vertical flip. Applying it twice restores the
        /// image, so a press and a release cancel out.
        /// </summary>
        private void RotateBackImage(object sender, MouseEventArgs e)
        {
            (sender as Button).BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
        }

        /// <summary>
        /// Setting values 1 to 5 pick the matching buy-side quote label (labOnePriceB to
        /// labFivePriceB), and 6 picks labDownStop. The result is written to NudPriceB. Any other
        /// value, 0 included, leaves the price as it was. DefaultSet calls this in state 1 whenever
        /// DefaultBuyPrice is between 1 and 6.
        /// </summary>
        private void DefaultSellPrice()
        {
            if (IniData.GetInstance().DefaultSellPrice == 1)
            {
                this.NudPriceB.Value = StrToDecimal(this.labOnePriceB.Text);
            }
            else if (IniData.GetInstance().DefaultSellPrice == 2)
            {
                this.NudPriceB.Value = StrToDecimal(this.labTwoPriceB.Text);
            }
            else if (IniData.GetInstance().DefaultSellPrice == 3)
            {
                this.NudPriceB.Value = StrToDecimal(this.labThreePriceB.Text);
            }
            else if (IniData.GetInstance().DefaultSellPrice == 4)
            {
                this.NudPriceB.Value = StrToDecimal(this.labFourPriceB.Text);
            }
            else if (IniData.GetInstance().DefaultSellPrice == 5)
            {
                this.NudPriceB.Value = StrToDecimal(this.labFivePriceB.Text);
            }
            else if (IniData.GetInstance().DefaultSellPrice == 6)
            {
                this.NudPriceB.Value = StrToDecimal(this.labDownStop.Text);
            }
        }

        /// <summary>
        /// DefaultSellCount 0 leaves the buy quantity editable. Values 1 to 6 lock the box and
        /// write maxNumberR divided by that value, e.g. 2 writes half of maxNumberR. The quantity
        /// is written through Text rather than Value. Values outside 0 to 6 change neither the text
        /// nor the enabled state.
        /// </summary>
        private void DefaultNumber()
        {
            if (IniData.GetInstance().DefaultSellCount == 0)
            {
                this.NudNumB.Enabled = true;
            }
            else if (IniData.GetInstance().DefaultSellCount == 1)
            {
                this.NudNumB.Enabled = false;
                this.NudNumB.Text = this.maxNumberR.ToString();
            }
            else if (IniData.GetInstance().DefaultSellCount == 2)
            {
                this.NudNumB.Enabled = false;
                this.NudNumB.Text = (this.maxNumberR / 2).ToString();
            }
            else if (IniData.GetInstance().DefaultSellCount == 3)
            {
                this.NudNumB.Enabled = false;
                this.NudNumB.Text = (this.maxNumberR / 3).ToString();
            }
            else if (IniData.GetInstance().DefaultSellCount == 4)
            {
                this.NudNumB.Enabled = false;
                this.NudNumB.Text = (this.maxNumberR / 4).ToString();
            }
            else if (IniData.GetInstance().DefaultSellCount == 5)
            {
                this.NudNumB.Enabled = false;
                this.NudNumB.Text = (this.maxNumberR / 5).ToString();
            }
            else if (IniData.GetInstance().DefaultSellCount == 6)
            {
                this.NudNumB.Enabled = false;
                this.NudNumB.Text = (this.maxNumberR / 6).ToString();
            }
        }

        /// <summary>
        /// Press half of the press/release pair. OperateWithMouseUp repeats the same steps on
        /// release, which restores the button.
        /// </summary>
        private void buttonReset_MouseDown(object sender, MouseEventArgs e)
        {
            this.OperateWithMouseDown(sender as Button);
        }

        /// <summary>
        /// States 4 and 5 first take the first quote from the opposite side. The DefaultBuyPrice
        /// branches below only act in states 0, 1 and 3, so those state 4 and 5 values are kept.
        /// For states 0 and 3, setting 0 zeroes the buy price, 1 to 5 take sell-side quote labels
        /// one to five, and 6 takes labGrowStop. State 1 instead defers to DefaultSellPrice.
        /// </summary>
        private void DefaultSet()
        {
            if (this.State == 4)
            {
                this.NudPriceB.Value = StrToDecimal(this.labOnePriceS.Text);
            }
            if (this.State == 5)
            {
                this.NudPriceB.Value = StrToDecimal(this.labOnePriceB.Text);
            }
            if (this.iniData.DefaultBuyPrice == 0)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = 0M;
                }
            }
            else if (this.iniData.DefaultBuyPrice == 1)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = StrToDecimal(this.labOnePriceS.Text);
                }
                else if (this.State == 1)
                {
                    this.DefaultSellPrice();
                }
            }
            else if (this.iniData.DefaultBuyPrice == 2)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = StrToDecimal(this.labTwoPriceS.Text);
                }
                else if (this.State == 1)
                {
                    this.DefaultSellPrice();
                }
            }
            else if (this.iniData.DefaultBuyPrice == 3)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = StrToDecimal(this.labThreePriceS.Text);
                }
                else if (this.State == 1)
                {
                    this.DefaultSellPrice();
                }
            }
            else if (this.iniData.DefaultBuyPrice == 4)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = StrToDecimal(this.labFourPriceS.Text);
                }
                else if (this.State == 1)
                {
                    this.DefaultSellPrice();
                }
            }
            else if (this.iniData.DefaultBuyPrice == 5)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = StrToDecimal(this.labFivePriceS.Text);
                }
                else if (this.State == 1)
                {
                    this.DefaultSellPrice();
                }
            }
            else if (this.iniData.DefaultBuyPrice == 6)
            {
                if ((this.State == 0) || (this.State == 3))
                {
                    this.NudPriceB.Value = StrToDecimal(this.labGrowStop.Text);
                }
                else if (this.State == 1)
                {
                    this.DefaultSellPrice();
                }
            }
            // Runs only after the buy-side price has been settled. The sell-side block below
            // follows the same pattern, ending in UpdateNumS.
            this.UpdateNum();
            // The sell panel uses the DefaultSellPrice setting with no check on State, except that
            // setting 0 zeroes NudPriceS only in states 1 and 3. Each branch also ticks the
            // matching item in the lock menu, so the menu shows which quote the price came from.
            if (this.iniData.DefaultSellPrice == 0)
            {
                if ((this.State == 1) || (this.State == 3))
                {
                    this.NudPriceS.Value = 0M;
                }
                this.AddCheck(this.contextMenuStripLockS, this.TsmNotLockS);
            }
            else if (this.iniData.DefaultSellPrice == 1)
            {
                this.NudPriceS.Value = StrToDecimal(this.labOnePriceB.Text);
                this.AddCheck(this.contextMenuStripLockS, this.TsmOneS);
            }
            else if (this.iniData.DefaultSellPrice == 2)
            {
                this.NudPriceS.Value = StrToDecimal(this.labTwoPriceB.Text);
                this.AddCheck(this.contextMenuStripLockS, this.TsmTwoS);
            }
            else if (this.iniData.DefaultSellPrice == 3)
            {
                this.NudPriceS.Value = StrToDecimal(this.labThreePriceB.Text);
                this.AddCheck(this.contextMenuStripLockS, this.TsmThreeS);
            }
            else if (this.iniData.DefaultSellPrice == 4)
            {
                this.NudPriceS.Value = StrToDecimal(this.labFourPriceB.Text);
                this.AddCheck(this.contextMenuStripLockS, this.TsmFourS);
            }
            else if (this.iniData.DefaultSellPrice == 5)
            {
                this.NudPriceS.Value = StrToDecimal(this.labFivePriceB.Text);
                this.AddCheck(this.contextMenuStripLockS, this.TsmFiveS);
            }
            else if (this.iniData.DefaultSellPrice == 6)
            {
                this.NudPriceS.Text = this.labDownStop.Text;
                this.AddCheck(this.contextMenuStripLockS, this.TsmUpStopS);
            }
            this.UpdateNumS();
        }

        private void buttonReset_MouseUp(object sender, MouseEventArgs e)
        {
            this.OperateWithMouseUp(sender as Button);
        }

        /// <summary>
        /// Flips the background image and moves the red channel by one. OperateWithMouseUp runs
        /// exactly the same two steps. Each step undoes itself when applied a second time, so a
        /// press followed by a release leaves both the image and the colour as they were.
        /// </summary>
        private void OperateWithMouseDown(Button button)
        {
            button.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
            // Red moves by one and stays within 0 to 255: an even red goes up and an odd red
            // down, so the same step on release brings it back. A red of 255 becomes 254 on press
            // and returns to 255 on release. The three-argument FromArgb also sets alpha to 255.
            if (button.ForeColor.R % 2 == 0)
            {
                button.ForeColor = Color.FromArgb(button.ForeColor.R + 1, button.ForeColor.G, button.ForeColor.B);
            }
            else
            {
                button.ForeColor = Color.FromArgb(button.ForeColor.R - 1, button.ForeColor.G, button.ForeColor.B);
            }
        }

        /// <summary>
        /// Same body as OperateWithMouseDown. The second application is what undoes the change made
        /// on press.
        /// </summary>
        private void OperateWithMouseUp(Button button)
        {
            button.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipX);
            if (button.ForeColor.R % 2 == 0)
            {
                button.ForeColor = Color.FromArgb(button.ForeColor.R + 1, button.ForeColor.G, button.ForeColor.B);
            }
            else
            {
                button.ForeColor = Color.FromArgb(button.ForeColor.R - 1, button.ForeColor.G, button.ForeColor.B);
            }
        }

        /// <summary>
        /// Fills every caption from Global.M_ResourceManager, so the labels follow whatever culture
        /// that manager resolves. ResourceManager.GetString returns null for a key it cannot find.
        /// </summary>
        public void InitializeText()
        {
            this.BtnReset.Text = Global.M_ResourceManager.GetString("TradeStr_Reset");
            this.lbFiveS.Text = Global.M_ResourceManager.GetString("TradeStr_SellFive");
            this.lbFourS.Text = Global.M_ResourceManager.GetString("TradeStr_SellFour");
            this.lbThreeS.Text = Global.M_ResourceManager.GetString("TradeStr_SellThree");
            this.lbTwoS.Text = Global.M_ResourceManager.GetString("TradeStr_SellTwo");
            this.lbOneS.Text = Global.M_ResourceManager.GetString("TradeStr_SellOne");
            this.lbNewest.Text = Global.M_ResourceManager.GetString("HQStr_Newly");
            this.lbIncrease.Text = Global.M_ResourceManager.GetString("HQStr_upRate");
            this.lbFiveB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyFive");
            this.lbFourB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyFour");
            this.lbThreeB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyThree");
            this.lbTwoB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyTwo");
            this.lbOneB.Text = Global.M_ResourceManager.GetString("TradeStr_BuyOne");
            this.lbUpStop.Text = Global.M_ResourceManager.GetString("TradeStr_UpStop");
            this.lbDownStop.Text = Global.M_ResourceManager.GetString("TradeStr_DownStop");
            this.lbEnableUseFund.Text = Global.M_ResourceManager.GetString("TradeStr_EnableUseFund");
            this.lbEnableFund.Text = Global.M_ResourceManager.GetString("TradeStr_EnableFund");
            this.lbHoldFund.Text = Global.M_ResourceManager.GetString("TradeStr_HoldFund");
            this.lbSumFund.Text = Global.M_ResourceManager.GetString("TradeStr_SumFund");
        }

        /// <summary>
        /// Submits an order from the left panel. If the price text is empty, it shows an error in
        /// labMaxNum and focuses the price; if only the quantity is empty, it shows a message box
        /// and focuses the quantity. A quantity above BillCountUp is refused with a dialog before
        /// any order is built. Otherwise every field is copied into an OrderConfig, which goes to
        /// OrderStart with "left" and the current State.
        /// </summary>
        private void BtnB_Click(object sender, EventArgs e)
        {
            this.BtnB.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            if ((this.NudPriceB.Text.Length > 0) && (this.NudNumB.Text.Length > 0))
            {
                // The cast drops the fraction before the comparison, e.g. 10.7 is compared as 10.
                if ((int) this.NudNumB.Value > this.iniData.BillCountUp)
                {
                    MessageForm form = new MessageForm(Global.M_ResourceManager.GetString("TradeStr_ErrorNum"), Global.M_ResourceManager.GetString("TradeStr_ErrorNumInfo"), 1) {
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    form.ShowDialog();
                    // The dialog is disposed only when it closes with OK; the method returns
                    // either way.
                    if (form.DialogResult == DialogResult.OK)
                    {
                        form.Dispose();
                    }
                    return;
                }
                OrderConfig order = new OrderConfig();
                order.commodityID = this.cobComCodeB.Text;
                order.commodityName = this.cobComNameB.Text;
                // Tries the displayed text through Tools.StrToDouble first. If that throws, it
                // falls back to the control's decimal Value.
                try
                {
                    order.price = Tools.StrToDouble(this.NudPriceB.Text);
                }
                catch
                {
                    order.price = (double) this.NudPriceB.Value;
                }
                order.number = (int) this.NudNumB.Value;
                order.LPrice = (double) this.NudAssignPrice.Value;
                // Quote labels showing "-" become 0.0. Any other text goes through double.Parse,
                // which throws on text that is not a number. The same rule applies to every quote
                // label read below.
                if (!this.labDownStop.Text.Equals("-"))
                {
                    order.DownPrice = double.Parse(this.labDownStop.Text);
                }
                else
                {
                    order.DownPrice = 0.0;
                }
                if (!this.labGrowStop.Text.Equals("-"))
                {
                    order.GrowPrice = double.Parse(this.labGrowStop.Text);
                }
                else
                {
                    order.GrowPrice = 0.0;
                }
                // timeFlag is 1 when rbTodayS is checked and 2 otherwise.
                if (this.rbTodayS.Checked)
                {
                    order.timeFlag = 1;
                }
                else
                {
                    order.timeFlag = 2;
                }
                if (!this.labOnePriceS.Text.Equals("-"))
                {
                    order.SellOneprice = double.Parse(this.labOnePriceS.Text);
                }
                else
                {
                    order.SellOneprice = 0.0;
                }
                if (!this.labOnePriceB.Text.Equals("-"))
                {
                    order.BuyOneprice = double.Parse(this.labOnePriceB.Text);
                }
                else
                {
                    order.BuyOneprice = 0.0;
                }
                // The buy side is states 0, 3 and 4, plus state 10 with radPrePayB checked. The
                // sell side is states 1 and 5, plus state 10 with radPrePayS checked. Any other
                // state leaves buySell at OrderConfig's starting value.
                if (((this.State == 0) || (this.State == 3)) || ((this.State == 4) || ((this.State == 10) && this.radPrePayB.Checked)))
                {
                    order.buySell = 1;
                }
                // This test runs after the buy test, so in state 10 with both radio buttons
                // checked, buySell ends as 2.
                if (((this.State == 1) || (this.State == 5)) || ((this.State == 10) && this.radPrePayS.Checked))
                {
                    order.buySell = 2;
                }
                order.IsAnonymous = 0;
                if (this.checkBox_Anon.Checked)
                {
                    order.IsAnonymous = 1;
                }
                // The panel name "left" and the current State pass through to OrderStart along
                // with the order.
                this.operationManager.orderOperator.OrderStart(this.cobComCodeB.Text, "left", this.State, order);
            }
            else if (this.NudPriceB.Text.Length <= 0)
            {
                this.labMaxNum.ForeColor = Global.ErrorColor;
                this.labMaxNum.Text = "请输入正确的价格区间";
                this.NudPriceB.Focus();
            }
            else
            {
                MessageBox.Show("请输入数量！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.NudNumB.Focus();
            }
        }

        /// <summary>
        /// Submits from the right panel with the same empty-field and BillCountUp checks as
        /// BtnB_Click. It differs in several ways: the price comes straight from NudPriceS.Value
        /// with no text parse, buySell is always 2, the radio and anonymous boxes are the "S"/"1"
        /// variants, and OrderStart receives "right" with a fixed state of 3.
        /// </summary>
        private void BtnS_Click(object sender, EventArgs e)
        {
            this.BtnS.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            if ((this.NudPriceS.Text.Length > 0) && (this.NudNumS.Text.Length > 0))
            {
                if ((int) this.NudNumS.Value > this.iniData.BillCountUp)
                {
                    MessageForm form = new MessageForm(Global.M_ResourceManager.GetString("TradeStr_ErrorNum"), Global.M_ResourceManager.GetString("TradeStr_ErrorNumInfo"), 1) {
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    form.ShowDialog();
                    if (form.DialogResult == DialogResult.OK)
                    {
                        form.Dispose();
                    }
                    return;
                }
                OrderConfig order = new OrderConfig();
                order.commodityID = this.CobComCodeS.Text;
                order.commodityName = this.cobComNameS.Text;
                order.price = (double) this.NudPriceS.Value;
                order.number = (int) this.NudNumS.Value;
                order.LPrice = (double) this.NudAssignPriceS.Value;
                order.buySell = 2;
                if (this.rbTodaySR.Checked)
                {
                    order.timeFlag = 1;
                }
                else
                {
                    order.timeFlag = 2;
                }
                if (!this.labOnePriceB.Text.Equals("-"))
                {
                    order.BuyOneprice = double.Parse(this.labOnePriceB.Text);
                }
                else
                {
                    order.BuyOneprice = 0.0;
                }
                if (!this.labOnePriceS.Text.Equals("-"))
                {
                    order.SellOneprice = double.Parse(this.labOnePriceS.Text);
                }
                else
                {
                    order.SellOneprice = 0.0;
                }
                if (!this.labGrowStop.Text.Equals("-"))
                {
                    order.GrowPrice = double.Parse(this.labGrowStop.Text);
                }
                else
                {
                    order.GrowPrice = 0.0;
                }
                if (!this.labDownStop.Text.Equals("-"))
                {
                    order.DownPrice = double.Parse(this.labDownStop.Text);
                }
                else
                {
                    order.DownPrice = 0.0;
                }
                order.IsAnonymous = 0;
                if (this.checkBox_Anon1.Checked)
                {
                    order.IsAnonymous = 1;
                }
                this.operationManager.orderOperator.OrderStart(this.CobComCodeS.Text, "right", 3, order);
            }
            else if (this.NudPriceS.Text.Length <= 0)
            {
                this.labMaxNumS.ForeColor = Global.ErrorColor;
                this.labMaxNumS.Text = "请输入正确的价格区间";
                this.NudPriceS.Focus();
            }
            else
            {
                MessageBox.Show("请输入数量！", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.NudNumS.Focus();
            }
        }

        /// <summary>
        /// The methods ending in R report results for the right panel: they re-show BtnS and focus
        /// CobComCodeS or NudNumS. The matching methods without R do the same for BtnB and the left
        /// panel. Every message goes to setStatusStrip in Global.ErrorColor.
        /// </summary>
        private void SetControlCommNotExistR()
        {
            this.setStatusStrip("输入的" + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "不存在！", Global.ErrorColor, true);
            this.BtnS.Visible = true;
            this.CobComCodeS.Focus();
        }

        private void SetControlNumZeroR()
        {
            this.setStatusStrip("数量不能为０！", Global.ErrorColor, true);
            this.BtnS.Visible = true;
            this.NudNumS.Focus();
        }

        private void SetControlNumErrorR(string MinNum)
        {
            this.setStatusStrip("数量不符合要求！" + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "最小变动数量为【" + MinNum + "】", Global.ErrorColor, true);
            this.BtnS.Visible = true;
            this.NudNumS.Focus();
        }

        /// <summary>
        /// Price errors show the minimum price step from Spread but, unlike the other reporters, do
        /// not move focus.
        /// </summary>
        private void SetControlPriceErrorR(string Spread)
        {
            this.setStatusStrip("价格不符合要求！" + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "价格最小变动价位为【" + Spread + "】", Global.ErrorColor, true);
            this.BtnS.Visible = true;
        }

        /// <summary>
        /// Control.Invoke runs the SetOrderInfos delegate on the control's UI thread and blocks the
        /// caller until it returns. SetControlOrderInfo below does exactly the same.
        /// </summary>
        private void SetControlOrderInfoR(ResponseVO responseInfo)
        {
            this.Invoke(this.SetOrderInfos, new object[] { responseInfo });
        }

        private void SetControlCommNotExist()
        {
            this.setStatusStrip("输入的" + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "不存在！", Global.ErrorColor, true);
            this.BtnB.Visible = true;
            this.cobComCodeB.Focus();
        }

        private void SetControlNumZero()
        {
            this.setStatusStrip("数量不能为０！", Global.ErrorColor, true);
            this.BtnB.Visible = true;
            this.NudNumB.Focus();
        }

        /// <summary>
        /// Includes the minimum quantity step passed in MinNum in the message, then returns focus
        /// to the buy quantity.
        /// </summary>
        private void SetControlNumError(string MinNum)
        {
            this.setStatusStrip("数量不符合要求！" + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "最小变动数量为【" + MinNum + "】", Global.ErrorColor, true);
            this.BtnB.Visible = true;
            this.NudNumB.Focus();
        }

        private void SetControlPriceError(string Spread)
        {
            this.setStatusStrip("价格不符合要求！" + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "价格最小变动价位为【" + Spread + "】", Global.ErrorColor, true);
            this.BtnB.Visible = true;
        }

        private void SetControlOrderInfo(ResponseVO responseInfo)
        {
            this.Invoke(this.SetOrderInfos, new object[] { responseInfo });
        }

        /// <summary>
        /// Shows the result text with the given colour. Only the exact success string moves focus,
        /// chosen by SetFocus: 0 the commodity code, 1 the price, 2 the quantity. With BSFormSet 0
        /// the buy quantity and price are zeroed whatever the result. NudAssignPrice is reset in
        /// every case. Each zeroing needs 0 to lie within that control's Minimum and Maximum.
        /// </summary>
        private void SetControlOrderPre(string result, Color color)
        {
            this.setStatusStrip(result, color, true);
            if (result.Equals("添加预埋委托成功！"))
            {
                if (IniData.GetInstance().SetFocus == 0)
                {
                    this.cobComCodeB.Focus();
                }
                else if (IniData.GetInstance().SetFocus == 1)
                {
                    this.NudPriceB.Focus();
                }
                else if (IniData.GetInstance().SetFocus == 2)
                {
                    this.NudNumB.Focus();
                }
            }
            if (IniData.GetInstance().BSFormSet == 0)
            {
                this.NudNumB.Value = 0M;
                this.NudPriceB.Value = 0M;
            }
            this.NudAssignPrice.Value = 0M;
        }
    }
}
