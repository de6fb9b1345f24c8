/*
 * Shows a borderless, topmost popup that slides up from the bottom-right corner of the primary
 * screen's working area, stays, then slides down and hides. A single timer drives a four-state
 * machine: Show sets Appearing with 15 ms ticks, reaching the shown position switches the interval
 * to the stay time, the next tick starts Disappearing unless AutoHide is off, and reaching the
 * bottom hides the window. Everything is painted by hand from the optional background and close
 * bitmaps and the title and content text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TradeClientApp.MyControl
{
    /// <summary>
    /// 任务栏上方的弹出提示窗口（成交回报、重新登录）：从屏幕右下角升起，停留后降下隐藏
    /// </summary>
    public class TaskbarNotifier : Form
    {
        #region 成员变量

        /// <summary>
        /// 窗口状态：隐藏、升起、停留、降下
        /// </summary>
        private enum NotifierState
        {
            Hidden,
            Appearing,
            Visible,
            Disappearing
        }

        /// <summary>
        /// Tick length in milliseconds while sliding, and the base for the per-tick step sizes.
        /// </summary>
        private const int StepInterval = 15;
        private NotifierState state = NotifierState.Hidden;
        private Timer timer = new Timer();
        private Bitmap backgroundBitmap = null;
        private Bitmap closeBitmap = null;
        private Point closeLocation = Point.Empty;
        private string titleText = string.Empty;
        private string contentText = string.Empty;
        private int timeToStay = 3000;
        /// <summary>
        /// Pixels moved per tick while rising and falling, computed in Show from the height and the
        /// requested durations.
        /// </summary>
        private int showStep = 1;
        private int hideStep = 1;

        /// <summary>
        /// 标题显示区域
        /// </summary>
        public Rectangle TitleRectangle = new Rectangle(10, 8, 230, 20);

        /// <summary>
        /// 内容显示区域
        /// </summary>
        public Rectangle ContentRectangle = new Rectangle(10, 32, 230, 90);

        /// <summary>
        /// 停留时间到后是否自动降下隐藏
        /// </summary>
        public bool AutoHide = true;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public TaskbarNotifier()
        {
            this.BackColor = Color.FromArgb(236, 243, 246);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskbarNotifier";
            this.ShowInTaskbar = false;
            this.Size = new Size(250, 130);
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            // Double-buffered custom painting avoids flicker while the window moves on every tick.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            this.timer.Tick += new EventHandler(timer_Tick);
        }

        #region 设置

        /// <summary>
        /// 设置背景图，窗口大小取图的大小
        /// </summary>
        /// <param name="bitmap">背景图</param>
        /// <param name="transparencyColor">透明色</param>
        public void SetBackgroundBitmap(Bitmap bitmap, Color transparencyColor)
        {
            this.backgroundBitmap = bitmap;
            // Call this before Show: Show derives the step sizes from Height, which this sets to
            // the bitmap size. Pixels of transparencyColor become see-through.
            this.Size = bitmap.Size;
            this.TransparencyKey = transparencyColor;
        }

        /// <summary>
        /// 设置关闭按钮图
        /// </summary>
        /// <param name="bitmap">关闭按钮图</param>
        /// <param name="transparencyColor">透明色</param>
        /// <param name="location">在窗口中的位置</param>
        public void SetCloseBitmap(Bitmap bitmap, Color transparencyColor, Point location)
        {
            // MakeTransparent changes the caller's bitmap itself.
            bitmap.MakeTransparent(transparencyColor);
            this.closeBitmap = bitmap;
            this.closeLocation = location;
        }

        #endregion

        #region 显示

        /// <summary>
        /// 弹出提示
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="content">内容</param>
        /// <param name="timeToShow">升起用时（毫秒）</param>
        /// <param name="timeToStay">停留时间（毫秒）</param>
        /// <param name="timeToHide">降下用时（毫秒）</param>
        public void Show(string title, string content, int timeToShow, int timeToStay, int timeToHide)
        {
            this.titleText = title ?? string.Empty;
            this.contentText = content ?? string.Empty;
            this.timeToStay = Math.Max(timeToStay, 1);
            // Example: height 130 and timeToShow 500 give 130 * 15 / 500 = 3 pixels per tick after
            // integer division, about 44 ticks; Max keeps the step at least 1 and guards against a
            // zero or negative duration.
            this.showStep = Math.Max(1, this.Height * StepInterval / Math.Max(timeToShow, 1));
            this.hideStep = Math.Max(1, this.Height * StepInterval / Math.Max(timeToHide, 1));
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // The horizontal position is set again on every call, so a change of working area
            // between popups is picked up.
            this.Left = workingArea.Right - this.Width;
            // Only a hidden window restarts below the working area; a shown or falling one rises
            // again from its current Top, and Invalidate shows the new text at once.
            if (this.state == NotifierState.Hidden)
            {
                // 从工作区下边开始升起
                this.Top = workingArea.Bottom;
                base.Show();
            }
            this.state = NotifierState.Appearing;
            this.timer.Interval = StepInterval;
            this.timer.Start();
            this.Invalidate();
        }

        /// <summary>
        /// 不抢焦点
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// 升起、停留、降下
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // Recomputed on each tick from the current working area.
            int shownTop = workingArea.Bottom - this.Height;
            switch (this.state)
            {
                case NotifierState.Appearing:
                    // Moves while a full step stays above the target, then snaps exactly to
                    // shownTop, so the window never overshoots.
                    if (this.Top - this.showStep > shownTop)
                    {
                        this.Top -= this.showStep;
                    }
                    else
                    {
                        this.Top = shownTop;
                        this.state = NotifierState.Visible;
                        // The next tick comes after the stay time and lands in the Visible case.
                        this.timer.Interval = this.timeToStay;
                    }
                    break;
                case NotifierState.Visible:
                    if (this.AutoHide)
                    {
                        this.state = NotifierState.Disappearing;
                        this.timer.Interval = StepInterval;
                    }
                    else
                    {
                        // With AutoHide off the window stays until the close button is clicked or
                        // Show is called again.
                        this.timer.Stop();
                    }
                    break;
                case NotifierState.Disappearing:
                    if (this.Top + this.hideStep < workingArea.Bottom)
                    {
                        this.Top += this.hideStep;
                    }
                    else
                    {
                        // Once a full step would reach the bottom of the working area, the window
                        // is hidden instead of moved further.
                        HideNotifier();
                    }
                    break;
                default:
                    this.timer.Stop();
                    break;
            }
        }

        /// <summary>
        /// 隐藏
        /// </summary>
        private void HideNotifier()
        {
            this.timer.Stop();
            this.state = NotifierState.Hidden;
            this.Hide();
        }

        #endregion

        #region 绘制、关闭

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (this.backgroundBitmap != null)
            {
                g.DrawImage(this.backgroundBitmap, 0, 0, this.backgroundBitmap.Width, this.backgroundBitmap.Height);
            }
            else
            {
                // Without a background bitmap the form colour is filled and a one-pixel border is
                // drawn along the edges.
                g.Clear(this.BackColor);
                g.DrawRectangle(Pens.SteelBlue, 0, 0, this.Width - 1, this.Height - 1);
            }
            if (this.closeBitmap != null)
            {
                g.DrawImage(this.closeBitmap, this.closeLocation.X, this.closeLocation.Y, this.closeBitmap.Width, this.closeBitmap.Height);
            }
            else
            {
                g.DrawString("×", this.Font, Brushes.Black, GetCloseRectangle().Location);
            }
            // The bold title font is created on each paint and disposed right after drawing.
            using (Font titleFont = new Font(this.Font, FontStyle.Bold))
            {
                g.DrawString(this.titleText, titleFont, Brushes.Black, this.TitleRectangle);
            }
            // Drawing into a rectangle wraps the text and clips whatever does not fit.
            g.DrawString(this.contentText, this.Font, Brushes.Black, this.ContentRectangle);
        }

        /// <summary>
        /// 关闭按钮的区域
        /// </summary>
        private Rectangle GetCloseRectangle()
        {
            // Shared by painting and the mouse-up hit test, so the clickable area matches what is
            // drawn. Default for a 250-wide window: (232, 4, 14, 14).
            if (this.closeBitmap != null)
            {
                return new Rectangle(this.closeLocation, this.closeBitmap.Size);
            }
            return new Rectangle(this.Width - 18, 4, 14, 14);
        }

        /// <summary>
        /// 点击关闭按钮时隐藏
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (GetCloseRectangle().Contains(e.Location))
            {
                HideNotifier();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the timer ends its ticks along with the form.
                this.timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
