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
    }
}
