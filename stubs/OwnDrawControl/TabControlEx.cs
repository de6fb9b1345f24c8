// 替代外部控件库 OwnDrawControl（Zenvovel.Control.MyTabControl.TabControlEx）：本仓库中没有该库，
// 这里是标准标签页控件加上设计器设置的属性，不自绘。
using System.Drawing;
using System.Windows.Forms;

namespace OwnDrawControl.Zenvovel.Control.MyTabControl
{
    /// <summary>
    /// 标签页控件
    /// </summary>
    public class TabControlEx : TabControl
    {
        /// <summary>
        /// 滚动箭头颜色
        /// </summary>
        public Color ArrowColor { get; set; } = Color.Black;

        /// <summary>
        /// 标签头背景图
        /// </summary>
        public Image HeaderBackGroundImage { get; set; }

        /// <summary>
        /// 选中标签的背景图
        /// </summary>
        public Image SelectImage { get; set; }
    }
}
