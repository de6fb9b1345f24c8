// 替代外部控件库 OwnDrawControl（Zenvovel.Control.MyNumericUpDown.NumericUpDownEx）：本仓库中没有该库，
// 这里是标准数字框加上设计器设置的属性，不自绘。
using System.Drawing;
using System.Windows.Forms;

namespace OwnDrawControl.Zenvovel.Control.MyNumericUpDown
{
    /// <summary>
    /// 数字输入框
    /// </summary>
    public class NumericUpDownEx : NumericUpDown
    {
        /// <summary>
        /// 上下箭头颜色
        /// </summary>
        public Color ArrowColor { get; set; } = Color.Black;

        /// <summary>
        /// 按当前值重写文本。如同 .NET 的数字框，之后总是清除“程序正在改文本”的标志：Mono 的数字框在
        /// 文本未变（如值 0 时再设 0）时留下该标志，用户接着键入的第一处改动就不算输入，值不随之确认
        /// </summary>
        protected override void UpdateEditText()
        {
            base.UpdateEditText();
            ChangingText = false;
        }
    }
}
