using System.Windows.Forms;

namespace GoldOutApp.MyControls
{
    /// <summary>
    /// 出金申请
    /// </summary>
    /// <remarks>主窗体在 pnlData 中创建并停靠的面板，窗体只用到它的边框和停靠。</remarks>
    public class GoldOutApply : UserControl
    {
    }
}
