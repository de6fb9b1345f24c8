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
        /// 显示消息框
        /// </summary>
        /// <param name="text">消息内容</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮组合</param>
        /// <param name="buttonTexts">按钮文字，按按钮顺序；缺少的用默认文字</param>
        /// <param name="icon">图标</param>
        /// <returns>所按按钮的结果</returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, string[] buttonTexts, MessageBoxIcon icon)
        {
            DialogResult[] results = GetResults(buttons);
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

                int left = 15;
                Image iconImage = GetIcon(icon);
                if (iconImage != null)
                {
                    PictureBox picIcon = new PictureBox();
                    picIcon.Image = iconImage;
                    picIcon.Location = new Point(15, 15);
                    picIcon.Size = new Size(32, 32);
                    form.Controls.Add(picIcon);
                    left = 60;
                }
                Label labText = new Label();
                labText.AutoSize = true;
                labText.MaximumSize = new Size(400, 0);
                labText.Location = new Point(left, 20);
                labText.Name = "labText";
                labText.Text = text;
                form.Controls.Add(labText);

                int buttonWidth = 90;
                int textBottom = Math.Max(labText.PreferredSize.Height + 20, 47);
                int clientWidth = Math.Max(left + labText.PreferredSize.Width + 15, results.Length * (buttonWidth + 10) + 20);
                int x = clientWidth - results.Length * (buttonWidth + 10) - 10;
                for (int i = 0; i < results.Length; i++)
                {
                    Button button = new Button();
                    button.DialogResult = results[i];
                    button.Location = new Point(x + i * (buttonWidth + 10), textBottom + 15);
                    button.Name = "button" + i;
                    button.Size = new Size(buttonWidth, 25);
                    button.Text = buttonTexts != null && i < buttonTexts.Length && buttonTexts[i] != null ? buttonTexts[i] : GetDefaultText(results[i]);
                    button.TabIndex = i;
                    form.Controls.Add(button);
                    if (i == 0)
                    {
                        form.AcceptButton = button;
                    }
                    if (results[i] == DialogResult.Cancel || results[i] == DialogResult.No || results.Length == 1)
                    {
                        form.CancelButton = button;
                    }
                }
                form.ClientSize = new Size(clientWidth, textBottom + 55);
                return form.ShowDialog();
            }
        }

        /// <summary>
        /// 按钮组合对应的结果，按显示顺序
        /// </summary>
        private static DialogResult[] GetResults(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    return new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new DialogResult[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
                default:
                    return new DialogResult[] { DialogResult.OK };
            }
        }

        private static string GetDefaultText(DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Cancel:
                    return "取消";
                case DialogResult.Abort:
                    return "中止";
                case DialogResult.Retry:
                    return "重试";
                case DialogResult.Ignore:
                    return "忽略";
                case DialogResult.Yes:
                    return "是";
                case DialogResult.No:
                    return "否";
                default:
                    return "确定";
            }
        }

        private static Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Information:
                    return SystemIcons.Information.ToBitmap();
                case MessageBoxIcon.Error:
                    return SystemIcons.Error.ToBitmap();
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning.ToBitmap();
                case MessageBoxIcon.Question:
                    return SystemIcons.Question.ToBitmap();
                default:
                    return null;
            }
        }
    }
}
