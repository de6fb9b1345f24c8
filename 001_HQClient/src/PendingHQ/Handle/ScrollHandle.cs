/*
 * Styles a pending panel's vertical scrollbar: it hides the side buttons, uses a shared bar image
 * and takes the track colour from the panel.
 */
namespace HQClient.PendingHQ.Handle
{
    using HQClient.PendingHQ;
    using OwnDrawControl.Zenvovel.Control.MyScrollV;
    using System.Drawing;
    using System.Windows.Forms;
    using ToolsLibrary.Handle;

    public class ScrollHandle
    {
        /// <summary>
        /// 设置滚动条样式
        /// </summary>
        /// <param name="panel"></param>
        public static void SetScrollVStyle(OwnDrawControl.Zenvovel.Control.MyPanel.PendingPanel panel)
        {
            MyScrollVStyle myStyle = new MyScrollVStyle();

            myStyle.IsLeftRightBtnShow = false;
            // Normal and hover states load the same "ScrollBar" resource into separate Bitmaps, so
            // the bar looks unchanged on hover.
            myStyle.ScrollBarBackImage = new Bitmap((Image)Config.resourceManager.GetObject("ScrollBar"));
            myStyle.ScrollBarBackImageOver = new Bitmap((Image)Config.resourceManager.GetObject("ScrollBar"));
            myStyle.ScrollBackImage = null;
            // This is read at call time, so set the panel's BackColor before calling.
            myStyle.ScrollBackColor = panel.BackColor;
            myStyle.OtherColor = Color.Transparent;

            myStyle.ScrollWidth = ControlLayout.ResizeX(12);

            panel.SetScrollVStyle(myStyle);
        }
    }
}
