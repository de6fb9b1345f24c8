/*
 * Paints a single-commodity quote panel and reacts to the mouse over its header. Paint draws a
 * header row holding the commodity name and code, shrinking the font until both fit. Below it come
 * a bordered box, a left column of eleven localized labels and a right column of values read from
 * product.realData, with prices coloured by GetPriceColor against the previous settlement price.
 * The static codeRectangle is written by Paint and read by MouseMove and MouseDoubleClick, so the
 * mouse handlers only react to the header once a Paint has run. Because it is static, every
 * instance shares the last painted header area.
 */
using System;
using System.Drawing;
using HQClient.zenvovel.ClientForms;
using HQClient.zenvovel.MEBS.hq;
using ToolsLibrary.util;
using System.Windows.Forms;

namespace HQClient.zenvovel.MEBS.HQClient
{
    /// <summary>
    /// Holds no per-instance state; the only stored layout is the static header rectangle.
    /// </summary>
    internal class Draw_SingleQuote
    {
        /// <summary>
        /// Header hit area set by the last Paint call. Until then it is an empty rectangle, so
        /// Contains returns false for every point and neither mouse handler reacts.
        /// </summary>
        static Rectangle codeRectangle = new Rectangle();
        /// <summary>
        /// 字体的间距
        /// </summary>
        public static int fontGap = 2;
        /// <summary>
        /// The title and labels are drawn even when product is null; only the value column needs
        /// it. The pen, brush and fonts are released in the finally block.
        /// </summary>
        internal void Paint(Graphics g, Rectangle rc, ProductData product, CommodityInfo commodityInfo, HQClientMain hqClientMain)
        {
            // aFont starts as an alias of baseFont. Every "aFont != baseFont" check below releases
            // only the extra fonts, while baseFont itself is disposed once, in the finally block.
            Font baseFont = new Font("楷体_GB2312", 26, FontStyle.Bold);
            Font aFont = baseFont;
            SolidBrush brush = new SolidBrush(Global.RHColor.clProductName);
            Pen pen = new Pen(Global.RHColor.clGrid);
            try
            {
                //行高
                int fontSize = (int)baseFont.Size;
                int rowHeight = baseFont.Height;
                int xLeft, yTop;
                xLeft = rc.X;
                yTop = rc.Y;
                String value;
                CodeTable liCodeInfo = null;

                // The lookup key is marketID followed by commodityCode. A null table or a missing
                // entry leaves liCodeInfo null, and the name falls back to the dash placeholder.
                if (hqClientMain.m_htProduct != null && hqClientMain.m_htProduct[commodityInfo.marketID + commodityInfo.commodityCode] != null)
                {
                    liCodeInfo = (CodeTable)hqClientMain.m_htProduct[commodityInfo.marketID + commodityInfo.commodityCode];
                }

                if (liCodeInfo != null)
                {
                    value = liCodeInfo.sName;
                }
                else
                {
                    value = "————";
                }
                string code = commodityInfo.commodityCode;
                // When the name equals the code, the code is blanked so the same text is not drawn
                // twice. Measuring then uses the name alone.
                if (value.Equals(code))
                {
                    code = "";
                }
                //计算合适的字体大小
                // Name and code are measured together, so the font shrinks one point at a time
                // until both fit on one row, and never below 1.
                while (fontSize > 1 && g.MeasureString(value + code, aFont).Width > rc.Width)
                {
                    // Each pass drops the previous shrunk font before making a smaller one, but
                    // never disposes baseFont. For example, text that measures 300 wide at 26pt in
                    // a 200-wide panel is retried at 25, 24 and so on, until it fits or the size
                    // reaches 1.
                    fontSize--;
                    if (aFont != baseFont)
                        aFont.Dispose();
                    aFont = new Font("楷体_GB2312", fontSize, FontStyle.Bold);
                }
                // The header row height comes from the fitted font, so a smaller font gives a
                // shorter header and a smaller hit area.
                rowHeight = aFont.Height;
                // The hit area spans the full panel width and the header row height, not just the
                // drawn text. MouseMove and MouseDoubleClick test against it.
                codeRectangle.X = xLeft;
                codeRectangle.Y = yTop;
                codeRectangle.Width = rc.Width;
                codeRectangle.Height = rowHeight;

                // A row is drawn only if its bottom lies strictly above the panel's bottom edge.
                // The label rows below use the same test.
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    //画品种和合约
                    g.DrawString(value, aFont, brush, xLeft, yTop);
                }
                // The code and every label use the item colour; the value column sets its own
                // colour per row.
                brush.Color = Global.RHColor.clItem;
                //合约信息在右对齐
                value = code;
                // Right-aligns the code by subtracting its measured width from the panel's right
                // edge. For example, rc.X 10, width 200 and a 60-wide code give x = 150.
                xLeft = rc.X + rc.Width - (int)g.MeasureString(value, aFont).Width;
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(value, aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                // The shrunk font must be released here, because aFont is reassigned next and
                // would otherwise lose its last reference.
                if (aFont != baseFont)
                    aFont.Dispose();
                aFont = baseFont;
                pen.Color = Global.RHColor.clGrid;
                //画边框
                if (rowHeight < rc.Height)
                {
                    // The box starts at the bottom of the header row and covers the rest of the
                    // panel height. Its width is reduced by one so the right edge lands inside rc.
                    // It is skipped when the header alone fills the panel.
                    g.DrawRectangle(pen, rc.X, rc.Y + rowHeight, rc.Width - 1, rc.Height - rowHeight);
                }

                //画价格字段 最新 开盘 最高 最低 量比 涨跌 涨幅 现量 总量 结算价 持仓量
                aFont = new Font("宋体", 12, FontStyle.Regular);
                fontSize = (int)aFont.Size;
                rowHeight = aFont.Height;

                // The one-pixel offset keeps the labels off the border's left line.
                xLeft = rc.X + 1;

                yTop += fontGap;
                // Remembers where the value column starts, since yTop keeps moving down through
                // the labels.
                int rightYtop = yTop;
                yTop += fontGap;

                //最新
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_Newly"), aFont, brush, xLeft, yTop);
                }
                // yTop advances even when a label is skipped, so later rows keep their positions
                // and are also skipped.
                yTop += rowHeight;

                //开盘
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_Open"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //最高
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_High"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //最低
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_Low"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //量比
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_VolRate"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //涨跌
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_ChangeValue"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //涨幅
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_ChangeRate"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //现量
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_CurVol"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //总量
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_TotalVolume"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //结算价
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_Balance"), aFont, brush, xLeft, yTop);
                }
                yTop += rowHeight;

                //持仓量
                if (yTop + rowHeight < rc.Y + rc.Height)
                {
                    g.DrawString(Global.HQResourceManager.GetString("HQStr_Order1"), aFont, brush, xLeft, yTop);
                }

                // Without a product only the labels and border are shown.
                if (product == null)
                    return;

                hqClientMain.getProductType(product.commodityInfo);
                // Precision sets the decimal places for price-like fields. The volume ratio and
                // change rate always use two decimals.
                int precision = hqClientMain.GetPrecision(product.commodityInfo);
                yTop = rightYtop;
                // From here on, a row that would pass the panel bottom ends the whole method, so
                // no later value row is attempted.
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                yTop += fontGap;
                //最新
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                // A price of zero or below counts as missing and is drawn as a dash in the neutral
                // colour. Otherwise its colour compares it with the previous settlement price.
                if (product.realData != null && product.realData.curPrice > 0f)
                {
                    value = M_Common.FloatToString(product.realData.curPrice, precision);
                    brush.Color = GetPriceColor(product.realData.curPrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                // Values are left-aligned at the panel's horizontal midpoint, not right-aligned
                // like the header code.
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //开盘
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.openPrice > 0f)
                {
                    value = M_Common.FloatToString(product.realData.openPrice, precision);
                    brush.Color = GetPriceColor(product.realData.openPrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //最高
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.highPrice > 0f)
                {
                    value = M_Common.FloatToString(product.realData.highPrice, precision);
                    brush.Color = GetPriceColor(product.realData.highPrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //最低
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.lowPrice > 0f)
                {
                    value = M_Common.FloatToString(product.realData.lowPrice, precision);
                    brush.Color = GetPriceColor(product.realData.lowPrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //量比
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.amountRate > 0f)
                {
                    // The volume ratio uses the volume colour, with no up or down colouring.
                    value = M_Common.FloatToString(product.realData.amountRate, 2);
                }
                else
                {
                    value = "—";
                }
                brush.Color = Global.RHColor.clVolume;
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //涨跌

                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (
                    product.realData != null
                    && product.realData.curPrice > 0f
                    && product.realData.yesterBalancePrice > 0f
                    )
                {
                    // The change is the current price minus the previous settlement. For example,
                    // 3520 against 3500 gives 20, drawn in the increase colour.
                    value = M_Common.FloatToString(
                        product.realData.curPrice - product.realData.yesterBalancePrice, precision);
                    brush.Color = GetPriceColor(product.realData.curPrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //涨幅
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (
                    product.realData != null
                    && product.realData.curPrice > 0f
                    && product.realData.yesterBalancePrice > 0f
                    )
                {
                    // The rate is the change divided by the previous settlement, times 100. For
                    // example, 20 / 3500 * 100 is about 0.571, formatted with two decimals plus
                    // "%". The previous-settlement > 0 guard above keeps this from dividing by
                    // zero.
                    value = M_Common.FloatToString(
                        (product.realData.curPrice - product.realData.yesterBalancePrice)
                        / product.realData.yesterBalancePrice * 100,
                        2) + "%";
                    brush.Color = GetPriceColor(product.realData.curPrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //现量
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.curAmount > 0)
                {
                    // The current volume is shown only when positive; zero shows a dash.
                    value = Convert.ToString(product.realData.curAmount);
                }
                else
                {
                    value = "—";
                }
                brush.Color = Global.RHColor.clVolume;
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //总量
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.totalAmount > 0)
                {
                    // The total volume is cast to int before formatting, so any fractional part is
                    // dropped.
                    value = Convert.ToString((int)product.realData.totalAmount);
                }
                else
                {
                    value = "—";
                }
                brush.Color = Global.RHColor.clVolume;
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //结算价
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.balancePrice > 0f)
                {
                    value = M_Common.FloatToString(product.realData.balancePrice, precision);
                    // The settlement price is coloured against the previous settlement, like the
                    // other prices.
                    brush.Color = GetPriceColor(product.realData.balancePrice, product.realData.yesterBalancePrice);
                }
                else
                {
                    value = "—";
                    brush.Color = Global.RHColor.clEqual;
                }
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);
                yTop += rowHeight;

                //持仓量
                if (yTop + rowHeight > rc.Y + rc.Height)
                {
                    return;
                }
                if (product.realData != null && product.realData.reserveCount > 0)
                {
                    value = Convert.ToString(product.realData.reserveCount);
                }
                else
                {
                    value = "—";
                }
                // The open interest has its own reserve colour and is shown only when positive.
                brush.Color = Global.RHColor.clReserve;
                xLeft = rc.X + rc.Width / 2;
                g.DrawString(value, aFont, brush, xLeft, yTop);

            }
            finally
            {
                // Runs on the normal path and on every early return, so GDI objects are freed
                // however far drawing got.
                pen.Dispose();
                brush.Dispose();
                if (aFont != baseFont)
                    aFont.Dispose();
                baseFont.Dispose();
            }
        }

        /// <summary>
        /// Three-way compare of a price against a benchmark: above gives the increase colour, below
        /// the decrease colour, and equal the neutral colour. For example, 10.5 against 10 gives
        /// increase. A NaN operand fails both comparisons and also gets the neutral colour.
        /// </summary>
        public static Color GetPriceColor(float fPrice, float fBenchMark)
        {
            if (fPrice > fBenchMark)
            {
                return Global.RHColor.clIncrease;
            }
            else if (fPrice < fBenchMark)
            {
                return Global.RHColor.clDecrease;
            }
            else
            {
                return Global.RHColor.clEqual;
            }
        }

        /// <summary>
        /// Shows a hand cursor while the pointer is inside the header area from the last Paint, and
        /// the default cursor anywhere else.
        /// </summary>
        public void MouseMove(int x, int y, HQForm m_hqForm)
        {
            if (codeRectangle.Contains(x, y))
            {
                m_hqForm.M_Cursor = Cursors.Hand;
            }
            else
            {
                m_hqForm.M_Cursor = Cursors.Default;
            }
        }

        public void MouseDoubleClick(int x, int y, ProductData stock, 
            HQForm m_hqForm, HQClientMain m_hqClient)
        {
            // Reacts only inside the header area, and only when the "QuoteMouseDoubleClick" config
            // entry converts to true through Tools.StrToBool, which is given true as its second
            // argument.
            if (codeRectangle.Contains(x, y) && Tools.StrToBool((string)Global.HTConfig["QuoteMouseDoubleClick"], true))
            {
                // With no real-time data, a double-click does nothing.
                if (stock.realData != null)
                {
                    // A clone of realData is passed on, not the live object, and is wrapped in
                    // event args for the form's left-click quote handler.
                    ProductDataVO realData = (ProductDataVO)stock.realData.Clone();
                    InterFace.CommodityInfoEventArgs e = new InterFace.CommodityInfoEventArgs(realData);
                    m_hqForm.MultiQuoteMouseLeftClick(this, e);
                }
            }
        }
    }
}
