/*
 * Shows a modal, always-on-top dialog with an information icon, a message label and two buttons
 * whose captions come from the caller, and returns OK or Cancel. The form is built in code, sized
 * from the label's preferred size, and disposed when the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TradeClientApp.MyControl
{
    /// <summary>
    /// 可自定义按钮文字的消息框
    /// </summary>
    public static class MessageBoxEx
    {
        /// <summary>
        /// 显示消息框：程序只用“确定、取消”两个按钮（MessageBoxButtons.OKCancel）和信息图标
        /// </summary>
        /// <param name="text">消息内容</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮组合（OKCancel）</param>
        /// <param name="buttonTexts">两个按钮的文字</param>
        /// <param name="icon">图标（信息）</param>
        /// <returns>所按按钮的结果</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, string[] buttonTexts, MessageBoxIcon icon)
        {
            // The two results fix the button count, so buttonTexts must hold at least two strings
            // or the indexing in the loop throws.
            DialogResult[] results = { DialogResult.OK, DialogResult.Cancel };
            using (Form form = new Form())
            {
                form.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.Name = "MessageBoxEx";
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.Text = caption;
                form.TopMost = true;

                PictureBox picIcon = new PictureBox();
                picIcon.Image = SystemIcons.Information.ToBitmap();
                picIcon.Location = new Point(15, 15);
                picIcon.Size = new Size(32, 32);
                form.Controls.Add(picIcon);
                int left = 60;
                Label labText = new Label();
                labText.AutoSize = true;
                // Width 400 with height 0 lets the auto-sized label wrap long text at 400 pixels
                // while growing in height without limit.
                labText.MaximumSize = new Size(400, 0);
                labText.Location = new Point(left, 20);
                labText.Name = "labText";
                labText.Text = text;
                form.Controls.Add(labText);

                int buttonWidth = 90;
                // The text area ends no higher than 47, the bottom edge of the icon (15 + 32).
                int textBottom = Math.Max(labText.PreferredSize.Height + 20, 47);
                // Example: a 300x12 label gives textBottom max(32, 47) = 47, clientWidth max(60 +
                // 300 + 15, 2 * 100 + 20) = 375 and x = 375 - 200 - 10 = 165, so the buttons sit
                // at x 165 and 265, y 62, and the client height is 102.
                int clientWidth = Math.Max(left + labText.PreferredSize.Width + 15, results.Length * (buttonWidth + 10) + 20);
                int x = clientWidth - results.Length * (buttonWidth + 10) - 10;
                for (int i = 0; i < results.Length; i++)
                {
                    Button button = new Button();
                    button.DialogResult = results[i];
                    button.Location = new Point(x + i * (buttonWidth + 10), textBottom + 15);
                    button.Name = "button" + i;
                    button.Size = new Size(buttonWidth, 25);
                    button.Text = buttonTexts[i];
                    button.TabIndex = i;
                    form.Controls.Add(button);
                    // Button 0 answers Enter and button 1 answers Esc; closing the window from its
                    // title bar also yields Cancel.
                    if (i == 0)
                    {
                        form.AcceptButton = button;
                    }
                    else
                    {
                        form.CancelButton = button;
                    }
                }
                form.ClientSize = new Size(clientWidth, textBottom + 55);
                return form.ShowDialog();
            }
        }
    }
}
