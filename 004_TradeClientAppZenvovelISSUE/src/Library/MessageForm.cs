/*
 * Shows a fixed-size prompt with a message and either OK and Cancel or OK alone, centred on its
 * parent. The constructor passes the title, message and button texts through
 * Global.ToTraditionalChinese, and each button handler records the answer in isOK and DialogResult
 * before closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 提示窗口：kind 为0时询问（确定、取消），为1时提示（确定）
    /// </summary>
    public class MessageForm : Form
    {
        #region [声明]

        private Label labelMessage;
        private Button btnOk;
        private Button btnCancel;

        /// <summary>
        /// 是否点了确定
        /// </summary>
        public bool isOK = false;

        #endregion

        #region [初始化]

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="text">提示内容</param>
        /// <param name="kind">0 询问，1 提示</param>
        public MessageForm(string title, string text, short kind)
        {
            // InitializeComponent must run first, because it creates the controls that the
            // following lines change.
            InitializeComponent();
            Text = Global.ToTraditionalChinese(title);
            labelMessage.Text = Global.ToTraditionalChinese(text);
            btnOk.Text = Global.ToTraditionalChinese(btnOk.Text);
            btnCancel.Text = Global.ToTraditionalChinese(btnCancel.Text);
            // Any nonzero kind, not only 1, hides Cancel.
            if (kind != 0)
            {
                btnCancel.Visible = false;
                // Centres OK in the 320-wide client area: (320 - 75) / 2 = 122.
                btnOk.Location = new Point((ClientSize.Width - btnOk.Width) / 2, btnOk.Top);
            }
        }

        #endregion

        #region [控件事件]

        /// <summary>
        /// 确定
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            isOK = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 取消
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // isOK is also false when the window is closed some other way, since it starts false.
            isOK = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region [窗体设计]

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            labelMessage = new Label();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // labelMessage
            // 
            labelMessage.Location = new Point(12, 12);
            labelMessage.Name = "labelMessage";
            labelMessage.Size = new Size(296, 100);
            labelMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            btnOk.ForeColor = SystemColors.ControlText;
            btnOk.Location = new Point(72, 122);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 25);
            btnOk.Text = "确定";
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.ForeColor = SystemColors.ControlText;
            btnCancel.Location = new Point(173, 122);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 25);
            btnCancel.Text = "取消";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // MessageForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 160);
            Controls.Add(labelMessage);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MessageForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        #endregion
    }
}
