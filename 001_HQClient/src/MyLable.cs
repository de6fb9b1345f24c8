/*
 * Draws a Label's text itself, wrapping it into lines that fit the control's width, spacing them
 * by LineDistance, and then setting the control's height to fit. Setting ShowText stores the text
 * and paints at once on a Graphics made from the control. OnPaint first estimates the line count
 * from the measured text width, using IsInteger to decide whether to round up. It then walks the
 * text, cutting one line at a time at a newline or at the last character that still fits.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HQClient
{
    public class MyLable : Label
    {
        /// <summary>
        /// Extra gap added after each line, in drawing units. It enters both each line's y position
        /// and the height computed at the end of OnPaint.
        /// </summary>
        private int lineDistance = 1;
        /// <summary>
        /// 行距
        /// </summary>
        public int LineDistance
        {
            set
            {
                lineDistance = value;
            }
            get
            {
                return lineDistance;
            }
        }

        private string showText = string.Empty;
        /// <summary>
        /// 显示文本
        /// </summary>
        public string ShowText
        {
            set
            {
                showText = value;
                // Text must be set before painting, because OnPaint reads Text and never showText.
                this.Text = value;
                using (Graphics g = this.CreateGraphics())
                {
                    this.OnPaint(new PaintEventArgs(g, this.ClientRectangle));
                }
            }
            get
            {
                return showText;
            }
        }



        private System.ComponentModel.IContainer components = null;

        public MyLable()
        {
            InitializeComponent();
        }

        public MyLable(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 判断是否为数字类型
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsInteger(string s)
        {
            // Matches digits, a dot, then digits, so "2.5" matches while "3" does not. OnPaint
            // uses this to tell a fractional width ratio from a whole one.
            string _regex = @"^\d+\.\d+$";
            return Regex.IsMatch(s, _regex);
        }

        /// <summary>
        /// 盖绘制到窗体的事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                //绘图区域的宽度
                Graphics g = e.Graphics;

                string text = this.Text;
                int showLine;
                Font stringFont = this.Font;
                SolidBrush stringColor = new SolidBrush(this.ForeColor);
                SizeF stringSize = new SizeF();

                stringSize.Width = g.MeasureString(this.Text, this.Font).Width; //文本宽度

                stringSize.Height = g.MeasureString("正", this.Font).Height;      //Q返回单个字的高度
                // Convert.ToInt16 rounds a .5 tie to the even value, so a ratio of 2.5 gives 2
                // here, and the fractional case is replaced just below. A zero width makes the
                // ratio infinite, and the conversion throws into the catch.
                showLine = Convert.ToInt16(stringSize.Width / this.Width);

                string ratio = (stringSize.Width / this.Width).ToString();
                if (IsInteger(ratio))
                {
                    double f = Convert.ToDouble(ratio);
                    double f1 = Math.Ceiling(f);        //向上取整求得行数
                    // A fractional ratio becomes its ceiling plus one: text 250 wide in a control
                    // 100 wide gives 2.5, then 3, then 4 lines. An exact ratio such as 2 keeps the
                    // value computed above.
                    showLine = Convert.ToInt32(f1) + 1;
                }
                this.AutoSize = false;
                float stringX = 0;        //绘图的X及Y坐标
                StringFormat format = new StringFormat();

                int cutIndex = 1;
                int lineCount = text.Length;
                for (int i = 0; i < lineCount; i++)
                {
                    int j = 0;

                    for (; j < text.Length; j++)
                    {
                        // prefix holds the first j characters and longerPrefix holds one more. A
                        // newline first appears in prefix when it is prefix's last character, so
                        // the cut keeps the newline on this line and one more line is counted.
                        string prefix = text.Substring(0, j);
                        string longerPrefix = text.Substring(0, j + 1);

                        if (prefix.Contains("\n"))
                        {
                            showLine += 1;
                            cutIndex = j;
                            break;
                        }
                        // Cut where the text still fits but one more character would not. With j
                        // at 0 the prefix is empty, so only the longer prefix can fail the test.
                        if (g.MeasureString(prefix, Font).Width <= Width && g.MeasureString(longerPrefix, Font).Width > Width)
                        {
                            cutIndex = j;
                            break;
                        }

                    }
                    // No cut point was found, so the rest is drawn as the last line. Each line is
                    // drawn at y = round(height * i) + i * LineDistance, and the outer loop is
                    // bounded by the original text length.
                    if (j == text.Length)
                    {
                        e.Graphics.DrawString(text, stringFont, stringColor, stringX, Convert.ToInt16(stringSize.Height * i) + i * LineDistance, format);
                        break;
                    }
                    string txt = text.Substring(0, cutIndex);
                    text = text.Substring(cutIndex);
                    e.Graphics.DrawString(txt, stringFont, stringColor, stringX, Convert.ToInt16(stringSize.Height * i) + i * LineDistance, format);
                }
                // Sets the height to the estimated line count times one line's height plus the
                // gap. Empty text gives a ratio of 0, zero lines and height 0.
                this.Height = Convert.ToInt16((stringSize.Height + lineDistance) * showLine);
                stringColor.Dispose();
                format.Dispose();
            }
            catch (Exception ex)
            {
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
