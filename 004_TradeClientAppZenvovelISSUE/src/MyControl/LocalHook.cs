/*
 * Watches keyboard and mouse messages on this program's message loop without consuming them.
 * Key-down messages raise KeyDown with the key combined with the current modifiers; any mouse
 * message raises OnMouseActivity with the current button state and cursor position.
 */
using System;
using System.Windows.Forms;

namespace TradeClientApp.MyControl
{
    /// <summary>
    /// 本程序窗口内的键盘、鼠标钩子：作为消息筛选器加入应用程序的消息循环，
    /// 有按键时触发 KeyDown，有鼠标动作时触发 OnMouseActivity（只看不拦）
    /// </summary>
    public class LocalHook : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_MOUSELAST = 0x020E;

        /// <summary>
        /// 鼠标动作
        /// </summary>
        public event MouseEventHandler OnMouseActivity;

        /// <summary>
        /// 键盘按下
        /// </summary>
        public event KeyEventHandler KeyDown;

        /// <summary>
        /// 构造函数：开始监视本程序的键盘、鼠标消息
        /// </summary>
        public LocalHook()
        {
            // Registered as soon as it is constructed; each instance adds its own filter.
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// 消息筛选：触发事件，消息照常分发
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
            {
                if (KeyDown != null)
                {
                    // The low 16 bits of WParam hold the virtual-key code; OR-ing the modifier
                    // state makes Ctrl+L arrive as Keys.L | Keys.Control.
                    KeyDown(this, new KeyEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys));
                }
            }
            else if (m.Msg >= WM_MOUSEMOVE && m.Msg <= WM_MOUSELAST)
            {
                if (OnMouseActivity != null)
                {
                    // Position is taken from Control.MousePosition in screen coordinates, not from
                    // the message; clicks and delta are passed as 0.
                    OnMouseActivity(this, new MouseEventArgs(Control.MouseButtons, 0, Control.MousePosition.X, Control.MousePosition.Y, 0));
                }
            }
            // False lets every message continue to its window.
            return false;
        }
    }
}
