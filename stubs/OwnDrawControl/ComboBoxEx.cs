// 替代外部控件库 OwnDrawControl（Zenvovel.Control.MyComboBox.ComboBoxEx）：本仓库中没有该库，
// 这里是标准下拉框加上设计器设置的属性，不自绘。
using System.Drawing;
using System.Windows.Forms;

namespace OwnDrawControl.Zenvovel.Control.MyComboBox
{
    /// <summary>
    /// 下拉框
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// 下拉箭头颜色
        /// </summary>
        public Color ArrowColor { get; set; } = Color.Black;
    }
}
