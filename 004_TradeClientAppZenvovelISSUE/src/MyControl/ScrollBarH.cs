/*
 * Replaces a grid's own horizontal scrollbar: SetPosition sizes it from the total column width and
 * shows or hides it, and each scroll, including a forced clamp, goes to callBack as a horizontal
 * offset.
 */
using System;
using System.Windows.Forms;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 表格横向滚动条：停靠在表格底部，盖住表格自身的横向滚动条，
    /// 拖动时通过 callBack 把位置交给表格设置 HorizontalScrollingOffset
    /// </summary>
    public class ScrollBarH : HScrollBar
    {
        /// <summary>
        /// 滚动回调
        /// </summary>
        /// <param name="e">滚动参数，NewValue 为表格应滚动到的横向偏移</param>
        public delegate void CallBack(ScrollEventArgs e);

        /// <summary>
        /// 滚动时调用
        /// </summary>
        public CallBack callBack;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ScrollBarH()
        {
            // The bar starts hidden with an empty range until SetPosition is first called.
            this.Minimum = 0;
            this.Maximum = 0;
            this.Visible = false;
        }

        /// <summary>
        /// 设置滚动范围：列总宽超过可见宽度时显示，否则隐藏
        /// </summary>
        /// <param name="totalWidth">所有列的总宽度</param>
        /// <param name="columnWidth">列的宽度，作为点击箭头时的滚动步长</param>
        public void SetPosition(int totalWidth, int columnWidth)
        {
            // 隐藏时不参加停靠布局，宽度不再变化，所以可见宽度取父控件的宽度
            int visibleWidth = this.Parent != null ? this.Parent.ClientSize.Width : this.Width;
            if (visibleWidth <= 0 || totalWidth <= visibleWidth)
            {
                this.Value = 0;
                this.Visible = false;
                return;
            }
            int maxValue = totalWidth - visibleWidth;
            int oldValue = this.Value;
            // Maximum total - 1 with LargeChange equal to the visible width makes the highest
            // reachable Value total - visible. Example: total 1000 and visible 600 give Maximum
            // 999, LargeChange 600 and a top Value of 400.
            this.Maximum = totalWidth - 1;
            this.LargeChange = visibleWidth;
            this.SmallChange = Math.Max(1, Math.Min(columnWidth, maxValue));
            // Example: at Value 400, widening the parent to 800 gives maxValue 200; the bar moves
            // to 200 and the callback moves the grid with an EndScroll event.
            if (oldValue > maxValue)
            {
                // 变宽后原位置超出范围：退回最大位置，表格随之移动
                this.Value = maxValue;
                if (this.callBack != null)
                {
                    this.callBack(new ScrollEventArgs(ScrollEventType.EndScroll, oldValue, maxValue, ScrollOrientation.HorizontalScroll));
                }
            }
            this.Visible = true;
        }

        /// <summary>
        /// 滚动时把横向位置交给回调
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            if (this.callBack != null)
            {
                this.callBack(new ScrollEventArgs(se.Type, se.OldValue, se.NewValue, ScrollOrientation.HorizontalScroll));
            }
        }
    }
}
