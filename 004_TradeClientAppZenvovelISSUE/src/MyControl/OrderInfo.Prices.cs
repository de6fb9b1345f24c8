/*
 * Fills, watches and presents the order prices of the OrderInfo control, and routes its keys.
 * UpdatePrice copies one of the displayed price-level labels into NudPriceB or NudPriceS, chosen
 * by State, the shared IniData default-price settings and the Global.OrderBuy/OrderSell flags. The
 * two ValueChanged handlers watch those boxes; when a box no longer equals the label the setting
 * points at, they reset the setting to 0 and clear the flag, so later UpdatePrice calls stop
 * overwriting the price. State and isPanelBBorder also drive the panel borders. ProcessCmdKey
 * sends keys either to focus navigation or to the combo boxes' own key handlers, depending on
 * whether lbmain is visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;


namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class OrderInfo : UserControl
    {
        /// <summary>
        /// Builds the commodity key and raises a "MinLineEvent" request through linkageCallBack;
        /// the combo-box scan below does not change commodityCode or args.
        /// </summary>
        private void displayMinLine(string market, string commodityCode)
        {
            TradeClientApp.Zenvovel.ISSUE.Library.InterFace.CommodityInfoEventArgs args;
            for (int i = 0; i < cobComCodeB.Items.Count; i++)
            {
                if (commodityCode.Equals(cobComCodeB.Items[i].ToString()))
                    break;
            }
            // With more than one entry in Global.MarketHT, the key gets the market as a prefix,
            // e.g. market "M1" and code "C100" become "M1_C100"; with zero or one entry the bare
            // code is sent.
            if (Library.Global.MarketHT.Count > 1)
                commodityCode = market + "_" + commodityCode;
            args = new Library.InterFace.CommodityInfoEventArgs(commodityCode, "MinLineEvent");
            linkageCallBack(args);
        }


        /// <summary>
        /// Picks the global colour by comparing a price with the previous close, e.g. 10.2 against
        /// 10 gives HighColor and 9.8 gives LowColor. A NaN value fails both comparisons and so
        /// gets EqualsColor.
        /// </summary>
        private System.Drawing.Color ColorSet(double value, double PrevClear)
        {
            Color color = new Color();

            if (value > PrevClear)
                color = Library.Global.HighColor;
            else if (value < PrevClear)
                color = Library.Global.LowColor;
            else
                color = Library.Global.EqualsColor;

            return color;
        }


        /// <summary>
        /// Returns the change from the previous close as a fraction, not a percentage: Last 10.5
        /// and PrevClear 10 give (10.5 - 10) / 10 = 0.05.
        /// </summary>
        private double GrowDegree(TradeInterface.Zenvovel.ISSUE.DataVO.CommData  commData)
        {
            double growDegree = 0;

            // A zero PrevClear skips the division, so the result stays 0 rather than becoming
            // infinity or NaN.
            if (commData.PrevClear != 0)
            {
                growDegree = (commData.Last - commData.PrevClear) / commData.PrevClear;
            }
            // Checked after the division so that it overrides it: with Last 0 and PrevClear 10 the
            // formula would give -1, but 0 is returned instead.
            if (commData.Last == 0)
            {
                growDegree = 0;
            }
            return growDegree;

        }


        /// <summary>
        /// Writes a default order price into the price boxes from the level labels. Each write goes
        /// through StrToDecimal into NumericUpDown.Value, which raises ValueChanged when the value
        /// changes and throws if it falls outside the box's Minimum and Maximum. Because the box
        /// then equals the label the setting names, the ValueChanged handlers leave the setting in
        /// place.
        /// </summary>
        private void UpdatePrice()
        {
            // States 4 and 5 ignore the default-price settings and always take the first level:
            // State 4 copies labOnePriceS and State 5 copies labOnePriceB into NudPriceB.
            if (this.State == 4)
            {
                this.NudPriceB.Value = this.StrToDecimal(this.labOnePriceS.Text);
            }
            if (this.State == 5)
            {
                this.NudPriceB.Value = this.StrToDecimal(this.labOnePriceB.Text);
            }
            // In State 0, DefaultBuyPrice 1 to 5 selects the matching S-side level label and 6
            // selects labGrowStop, but only while Global.OrderBuy is true. Any other value, such
            // as the 0 that NudPriceB_ValueChanged writes, leaves NudPriceB unchanged.
            if (this.State == 0)
            {
                if (Library.IniData.GetInstance().DefaultBuyPrice == 1 && Library.Global.OrderBuy)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labOnePriceS.Text);
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 2 && Library.Global.OrderBuy)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labTwoPriceS.Text);
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 3 && Library.Global.OrderBuy)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labThreePriceS.Text);
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 4 && Library.Global.OrderBuy)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labFourPriceS.Text);
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 5 && Library.Global.OrderBuy)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labFivePriceS.Text);
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 6 && Library.Global.OrderBuy)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labGrowStop.Text);
                }
            }
            // State 1 mirrors State 0 for the sell settings: DefaultSellPrice 1 to 5 reads the
            // B-side level labels and 6 reads labDownStop, gated by Global.OrderSell, and the
            // result still goes into NudPriceB.
            if (this.State == 1)
            {
                if (Library.IniData.GetInstance().DefaultSellPrice == 1 && Library.Global.OrderSell)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labOnePriceB.Text);
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 2 && Library.Global.OrderSell)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labTwoPriceB.Text);
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 3 && Library.Global.OrderSell)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labThreePriceB.Text);
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 4 && Library.Global.OrderSell)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labFourPriceB.Text);
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 5 && Library.Global.OrderSell)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labFivePriceB.Text);
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 6 && Library.Global.OrderSell)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labDownStop.Text);
                }
            }
            // State 3 fills both sides, split by isPanelBBorder. When it is true, only NudPriceB
            // gets the buy default. When it is false, only NudPriceS gets the sell default. So a
            // single call never updates both boxes.
            if (this.State == 3)
            {
                if (Library.IniData.GetInstance().DefaultBuyPrice == 1 && Library.Global.OrderBuy)
                {
                    if (this.isPanelBBorder)
                    {
                        this.NudPriceB.Value = this.StrToDecimal(this.labOnePriceS.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 2 && Library.Global.OrderBuy)
                {
                    if (this.isPanelBBorder)
                    {
                        this.NudPriceB.Value = this.StrToDecimal(this.labTwoPriceS.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 3 && Library.Global.OrderBuy)
                {
                    if (this.isPanelBBorder)
                    {
                        this.NudPriceB.Value = this.StrToDecimal(this.labThreePriceS.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 4 && Library.Global.OrderBuy)
                {
                    if (this.isPanelBBorder)
                    {
                        this.NudPriceB.Value = this.StrToDecimal(this.labFourPriceS.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 5 && Library.Global.OrderBuy)
                {
                    if (this.isPanelBBorder)
                    {
                        this.NudPriceB.Value = this.StrToDecimal(this.labFivePriceS.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 6 && Library.Global.OrderBuy && this.isPanelBBorder)
                {
                    this.NudPriceB.Value = this.StrToDecimal(this.labGrowStop.Text);
                }


                // The sell half is a separate if chain, so it is evaluated even when the buy chain
                // above matched; the !isPanelBBorder test is what keeps it from writing in the
                // same call.
                if (Library.IniData.GetInstance().DefaultSellPrice == 1 && Library.Global.OrderSell)
                {
                    if (!this.isPanelBBorder)
                    {
                        this.NudPriceS.Value = this.StrToDecimal(this.labOnePriceB.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 2 && Library.Global.OrderSell)
                {
                    if (!this.isPanelBBorder)
                    {
                        this.NudPriceS.Value = this.StrToDecimal(this.labTwoPriceB.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 3 && Library.Global.OrderSell)
                {
                    if (!this.isPanelBBorder)
                    {
                        this.NudPriceS.Value = this.StrToDecimal(this.labThreePriceB.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 4 && Library.Global.OrderSell)
                {
                    if (!this.isPanelBBorder)
                    {
                        this.NudPriceS.Value = this.StrToDecimal(this.labFourPriceB.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 5 && Library.Global.OrderSell)
                {
                    if (!this.isPanelBBorder)
                    {
                        this.NudPriceS.Value = this.StrToDecimal(this.labFivePriceB.Text);
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 6 && Library.Global.OrderSell && !this.isPanelBBorder)
                {
                    this.NudPriceS.Value = this.StrToDecimal(this.labDownStop.Text);
                }
            }
        }


        /// <summary>
        /// Places the ten ratio labels as bars whose right edge lines up with the right edge of
        /// panel2's width: blue for the S values, red for the B values. GetRandWidth supplies one
        /// width per level. Its returned array must have at least five entries, or the indexing
        /// below throws.
        /// </summary>
        private void DrawRatio(double[] arrValueS,double[] arrValueB)
        {
            int width = this.panel2.Width;
            // The widths come from arrValueS and the panel width, and index 0 to 4 map to levels
            // One to Five.
            int[] randWidth = DrawLabel.RandomGencs.GetRandWidth(arrValueS, width);
            this.labOneRatioS.BackColor = System.Drawing.Color.Blue;
            // The x position is the panel width minus the bar width, e.g. width 200 and
            // randWidth[0] 50 put the bar at x 150. The y is copied from the matching Num label,
            // so each bar sits on its level's row.
            this.labOneRatioS.Location = new System.Drawing.Point(width - randWidth[0], this.labOneNumS.Location.Y);
            this.labTwoRatioS.BackColor = System.Drawing.Color.Blue;
            this.labTwoRatioS.Location = new System.Drawing.Point(width - randWidth[1], this.labTwoNumS.Location.Y);
            this.labThreeRatioS.BackColor = System.Drawing.Color.Blue;
            this.labThreeRatioS.Location = new System.Drawing.Point(width - randWidth[2], this.labThreeNumS.Location.Y);
            this.labFourRatioS.BackColor = System.Drawing.Color.Blue;
            this.labFourRatioS.Location = new System.Drawing.Point(width - randWidth[3], this.labFourNumS.Location.Y);
            this.labFiveRatioS.BackColor = System.Drawing.Color.Blue;
            this.labFiveRatioS.Location = new System.Drawing.Point(width - randWidth[4], this.labFiveNumS.Location.Y);

            // The panel width is read again for the B side, and the same placement is repeated
            // with arrValueB.
            int width1 = this.panel2.Width;
            int[] randWidth1 = DrawLabel.RandomGencs.GetRandWidth(arrValueB, width1);
            this.labOneRatioB.BackColor = System.Drawing.Color.Red;
            this.labOneRatioB.Location = new System.Drawing.Point(width1 - randWidth1[0], this.labOneNumB.Location.Y);
            this.labTwoRatioB.BackColor = System.Drawing.Color.Red;
            this.labTwoRatioB.Location = new System.Drawing.Point(width1 - randWidth1[1], this.labTwoNumB.Location.Y);
            this.labThreeRatioB.BackColor = System.Drawing.Color.Red;
            this.labThreeRatioB.Location = new System.Drawing.Point(width1 - randWidth1[2], this.labThreeNumB.Location.Y);
            this.labFourRatioB.BackColor = System.Drawing.Color.Red;
            this.labFourRatioB.Location = new System.Drawing.Point(width1 - randWidth1[3], this.labFourNumB.Location.Y);
            this.labFiveRatioB.BackColor = System.Drawing.Color.Red;
            this.labFiveRatioB.Location = new System.Drawing.Point(width1 - randWidth1[4], this.labFiveNumB.Location.Y);
        }


        /// <summary>
        /// Formats a value with a fixed number of decimals in the current culture, e.g. 3.14159
        /// with len 2 gives "3.14". An exact 0 is shown as "-" instead of "0.00".
        /// </summary>
        private string ToString(double value, int len)
        {
            string str = string.Empty;
            if (value != 0)
                str = value.ToString("f" + len);
            else
                str = "-";
            return str;
        }


        /// <summary>
        /// Clears the S-side entry fields and returns focus to the S commodity code box. Setting
        /// NudNumS to zero requires its Minimum to allow 0. Zeroing NudPriceS raises
        /// NudPriceS_ValueChanged when the price was not already zero, which in State 3 can reset
        /// the sell default setting.
        /// </summary>
        private void BtnResetS_Click(object sender, EventArgs e)
        {
            // Resets the button's flat border to a light grey.
            this.BtnResetS.FlatAppearance.BorderColor = Color.FromArgb(240, 240, 240);
            this.NudNumS.Value = decimal.Zero;
            this.NudPriceS.Value = decimal.Zero;
            this.NudAssignPriceS.Value = decimal.Zero;
            this.CobComCodeS.Focus();
        }

        /// <summary>
        /// Runs on every NudPriceB change, whether from the user or from UpdatePrice. It detects a
        /// price that no longer matches the level the default setting names and then switches
        /// automatic pricing off. The reset is made on the shared IniData instance and Global
        /// flags, so every other reader of them sees 0 and false afterwards.
        /// </summary>
        private void NudPriceB_ValueChanged(object sender, EventArgs e)
        {
            // The quantity is recalculated only while NudNumB is disabled; when the user can edit
            // the quantity, a price change leaves it alone.
            if (!this.NudNumB.Enabled)
            {
                this.UpdateNum();
            }
            // Example: DefaultBuyPrice 2 and labTwoPriceS "10.50". If the user types 10.60,
            // DefaultBuyPrice becomes 0 and OrderBuy false, so the next State 0 UpdatePrice
            // matches no branch and keeps 10.60. The flag is cleared whatever its previous value.
            if (this.State == 0)
            {
                if (Library.IniData.GetInstance().DefaultBuyPrice == 1)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labOnePriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 2)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labTwoPriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 3)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labThreePriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 4)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labFourPriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 5)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labFivePriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 6 && this.NudPriceB.Value != this.StrToDecimal(this.labGrowStop.Text))
                {
                    Library.IniData.GetInstance().DefaultBuyPrice = 0;
                    Library.Global.OrderBuy = false;
                }
            }
            // In State 1, NudPriceB holds the sell price, so it is checked against the B-side
            // labels and labDownStop, and the sell setting and Global.OrderSell are the ones
            // reset.
            if (this.State == 1)
            {
                if (Library.IniData.GetInstance().DefaultSellPrice == 1)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labOnePriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 2)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labTwoPriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 3)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labThreePriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 4)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labFourPriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 5)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labFivePriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 6 && this.NudPriceB.Value != this.StrToDecimal(this.labDownStop.Text))
                {
                    Library.IniData.GetInstance().DefaultSellPrice = 0;
                    Library.Global.OrderSell = false;
                }
            }
            // In State 3 this handler checks only the buy default; the sell default is checked on
            // NudPriceS in NudPriceS_ValueChanged.
            if (this.State == 3)
            {
                if (Library.IniData.GetInstance().DefaultBuyPrice == 1)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labOnePriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 2)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labTwoPriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 3)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labThreePriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 4)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labFourPriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 5)
                {
                    if (this.NudPriceB.Value != this.StrToDecimal(this.labFivePriceS.Text))
                    {
                        Library.IniData.GetInstance().DefaultBuyPrice = 0;
                        Library.Global.OrderBuy = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultBuyPrice == 6 && this.NudPriceB.Value != this.StrToDecimal(this.labGrowStop.Text))
                {
                    Library.IniData.GetInstance().DefaultBuyPrice = 0;
                    Library.Global.OrderBuy = false;
                }
            }
        }



        /// <summary>
        /// Same check as NudPriceB_ValueChanged, for the sell box, but it acts only in State 3.
        /// There DefaultSellPrice 1 to 5 names a B-side level label and 6 names labDownStop.
        /// </summary>
        private void NudPriceS_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the B side, the S quantity is recalculated on every price change, with no
            // check on whether NudNumS is enabled.
            this.UpdateNumS();

            // A mismatch resets DefaultSellPrice to 0 and clears Global.OrderSell, so later State
            // 3 UpdatePrice calls no longer write NudPriceS.
            if (this.State == 3)
            {
                if (Library.IniData.GetInstance().DefaultSellPrice == 1)
                {
                    if (this.NudPriceS.Value != this.StrToDecimal(this.labOnePriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 2)
                {
                    if (this.NudPriceS.Value != this.StrToDecimal(this.labTwoPriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 3)
                {
                    if (this.NudPriceS.Value != this.StrToDecimal(this.labThreePriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 4)
                {
                    if (this.NudPriceS.Value != this.StrToDecimal(this.labFourPriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 5)
                {
                    if (this.NudPriceS.Value != this.StrToDecimal(this.labFivePriceB.Text))
                    {
                        Library.IniData.GetInstance().DefaultSellPrice = 0;
                        Library.Global.OrderSell = false;
                        return;
                    }
                }
                else if (Library.IniData.GetInstance().DefaultSellPrice == 6 && this.NudPriceS.Value != this.StrToDecimal(this.labDownStop.Text))
                {
                    Library.IniData.GetInstance().DefaultSellPrice = 0;
                    Library.Global.OrderSell = false;
                }
            }
        }


        /// <summary>
        /// Marks the active B panel in State 3 with a red border drawn around the panel that raised
        /// Paint. It then refreshes the panel's entry controls so they are redrawn over the painted
        /// surface.
        /// </summary>
        private void panelB_Paint(object sender, PaintEventArgs e)
        {
            if (this.State == 3 && this.isPanelBBorder)
            {
                this.DrawLabelBorder(sender, Color.Red);
            }
            this.cobComCodeB.Refresh();
            this.NudNumB.Refresh();
            this.NudPriceB.Refresh();
        }


        /// <summary>
        /// Same as panelB_Paint for the S side, with a blue border, gated by isPanelSBorder.
        /// </summary>
        private void panelS_Paint(object sender, PaintEventArgs e)
        {
            if (this.State == 3 && this.isPanelSBorder)
            {
                this.DrawLabelBorder(sender, Color.Blue);
            }
            this.CobComCodeS.Refresh();
            this.NudNumS.Refresh();
            this.NudPriceS.Refresh();
        }


 
        /// <summary>
        /// Intercepts command keys before the focused child control sees them. The result tells
        /// WinForms whether the key was consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool handled = false;
            // With lbmain hidden, Return, Up, Down, Left, Right and Tab all go to SetFocus for
            // field-to-field movement; every other key takes the normal base path.
            if (!this.lbmain.Visible)
            {
                switch (keyData)
                {
                    case Keys.Return:
                    case Keys.Up:
                    case Keys.Down:
                        handled = this.SetFocus(ref msg, keyData);
                        break;
                    case Keys.Right:
                        handled = this.SetFocus(ref msg, keyData);
                        break;
                    case Keys.Left:
                        handled = this.SetFocus(ref msg, keyData);
                        break;
                    default:
                        // Tab is matched in this inner switch, but it ends up with the same
                        // SetFocus handling as the arrow and Return keys.
                        switch (keyData)
                        {
                            case Keys.Tab:
                                handled = this.SetFocus(ref msg, keyData);
                                break;
                            default:
                                handled = base.ProcessCmdKey(ref msg, keyData);
                                break;
                        }
                        break;
                }
            }
            else
            {
                // With lbmain visible, the key is replayed as a KeyDown on whichever of the four
                // commodity combo boxes has focus, with a null sender; if none has focus, no
                // handler runs.
                KeyEventArgs keyEvent = new KeyEventArgs(keyData);
                if (this.cobComCodeB.Focused) cobComCodeB_KeyDown(null, keyEvent);
                else if (this.cobComNameB.Focused) cobComNameB_KeyDown(null, keyEvent);
                else if (this.CobComCodeS.Focused) CobComCodeS_KeyDown(null, keyEvent);
                else if (this.cobComNameS.Focused) cobComNameS_KeyDown(null, keyEvent);
                // A key the combo box handler marks as Handled is consumed here, and the
                // short-circuit skips base.ProcessCmdKey; otherwise the base method decides.
                handled = keyEvent.Handled || base.ProcessCmdKey(ref msg, keyData);
            }
            return handled;
        }

    }
}
