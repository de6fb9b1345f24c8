/*
 * Lock screen whose panel covers the main form while locked. LockSet resets the counter and input,
 * and shows the user. CheckPassword compares the typed text with Global.Password: a match calls
 * lockFormCallBack(false), and a third consecutive mismatch calls programExitCallBack. Enter in
 * the password box and the unlock button both run the same check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.MyControl
{
    /// <summary>
    /// 锁定界面：锁定时盖住主窗体，输入登录密码解锁，连续输错规定次数后退出程序
    /// </summary>
    public class LockControl : UserControl
    {
        #region 成员变量

        /// <summary>
        /// 允许连续输错密码的次数
        /// </summary>
        private const int MaxWrongCount = 3;

        /// <summary>
        /// 锁定/解锁主窗体
        /// </summary>
        public delegate void LockFormCallBack(bool isLock);
        /// <summary>
        /// Set by the main form; CheckPassword calls it only with false, to unlock.
        /// </summary>
        public LockFormCallBack lockFormCallBack;

        /// <summary>
        /// 密码输错次数过多，退出程序
        /// </summary>
        public delegate void ProgramExitCallBack();
        /// <summary>
        /// Null leaves the control showing the exit message with no further action.
        /// </summary>
        public ProgramExitCallBack programExitCallBack;

        /// <summary>
        /// 退出程序时的提示
        /// </summary>
        public string SecretWrongMessage = "密码连续输入错误" + MaxWrongCount + "次，系统将退出！";

        /// <summary>
        /// 锁定面板，由主窗体放在中间
        /// </summary>
        public Panel panelLock;

        private Label labTitle;
        private Label labUser;
        private Label labPassword;
        private TextBox txtPassword;
        private Button btnUnlock;
        private Label labInfo;

        /// <summary>
        /// 已连续输错的次数
        /// </summary>
        private int wrongCount = 0;

        /// <summary>
        /// Lets LockSet ignore a repeated lock, so typing in progress is not cleared.
        /// </summary>
        private bool isLocked = false;

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        public LockControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置锁定状态：锁定时清空密码框并置焦点，已锁定时重复锁定不清除输入
        /// </summary>
        public void LockSet(bool isLock)
        {
            if (isLock && this.isLocked)
            {
                return;
            }
            this.isLocked = isLock;
            // Every lock or unlock starts a new run of three attempts.
            this.wrongCount = 0;
            this.txtPassword.Text = string.Empty;
            this.labInfo.Text = string.Empty;
            if (isLock)
            {
                this.labUser.Text = "用户：" + Global.UserID;
                this.ActiveControl = this.txtPassword;
            }
        }

        /// <summary>
        /// 校验密码：正确则解锁，错误则提示，连续错误达到次数则退出程序
        /// </summary>
        private void CheckPassword()
        {
            // An empty box is not counted as a wrong attempt.
            if (this.txtPassword.Text.Length == 0)
            {
                this.labInfo.Text = "请输入密码！";
                this.txtPassword.Focus();
                return;
            }
            // A match calls back with false but does not change isLocked; the owner is expected to
            // call LockSet(false).
            if (this.txtPassword.Text == Global.Password)
            {
                if (this.lockFormCallBack != null)
                {
                    this.lockFormCallBack(false);
                }
                return;
            }
            this.wrongCount++;
            this.txtPassword.Text = string.Empty;
            // With MaxWrongCount 3, the third wrong entry in a row reaches here and exits.
            if (this.wrongCount >= MaxWrongCount)
            {
                this.labInfo.Text = this.SecretWrongMessage;
                if (this.programExitCallBack != null)
                {
                    this.programExitCallBack();
                }
                return;
            }
            // After the first wrong entry this shows 3 - 1 = 2 attempts left.
            this.labInfo.Text = "密码错误，还可以输入" + (MaxWrongCount - this.wrongCount) + "次！";
            this.txtPassword.Focus();
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            CheckPassword();
        }

        private void txtPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Suppressed so the Enter key does not also reach the text box.
                e.SuppressKeyPress = true;
                CheckPassword();
            }
        }

        private void LockControl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Refocuses the password box each time the lock screen is shown.
                this.txtPassword.Focus();
            }
        }

        #region 界面

        private void InitializeComponent()
        {
            this.panelLock = new Panel();
            this.labTitle = new Label();
            this.labUser = new Label();
            this.labPassword = new Label();
            this.txtPassword = new TextBox();
            this.btnUnlock = new Button();
            this.labInfo = new Label();
            this.panelLock.SuspendLayout();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labTitle.Location = new Point(20, 15);
            this.labTitle.Name = "labTitle";
            this.labTitle.Text = "交易系统已锁定";
            // 
            // labUser
            // 
            this.labUser.AutoSize = true;
            this.labUser.Location = new Point(22, 48);
            this.labUser.Name = "labUser";
            this.labUser.Text = "用户：";
            // 
            // labPassword
            // 
            this.labPassword.AutoSize = true;
            this.labPassword.Location = new Point(22, 78);
            this.labPassword.Name = "labPassword";
            this.labPassword.Text = "密码：";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(70, 74);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(150, 21);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.KeyDown += new KeyEventHandler(txtPassword_KeyDown);
            // 
            // btnUnlock
            // 
            this.btnUnlock.Location = new Point(230, 73);
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Size = new Size(60, 23);
            this.btnUnlock.TabIndex = 1;
            this.btnUnlock.Text = "解锁";
            this.btnUnlock.UseVisualStyleBackColor = true;
            this.btnUnlock.Click += new EventHandler(btnUnlock_Click);
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.ForeColor = Color.Red;
            this.labInfo.Location = new Point(22, 110);
            this.labInfo.Name = "labInfo";
            // 
            // panelLock
            // 
            this.panelLock.BackColor = Color.White;
            this.panelLock.BorderStyle = BorderStyle.FixedSingle;
            this.panelLock.Controls.Add(this.labTitle);
            this.panelLock.Controls.Add(this.labUser);
            this.panelLock.Controls.Add(this.labPassword);
            this.panelLock.Controls.Add(this.txtPassword);
            this.panelLock.Controls.Add(this.btnUnlock);
            this.panelLock.Controls.Add(this.labInfo);
            this.panelLock.Location = new Point(0, 0);
            this.panelLock.Name = "panelLock";
            this.panelLock.Size = new Size(310, 140);
            // 
            // LockControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(236, 243, 246);
            this.Controls.Add(this.panelLock);
            this.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "LockControl";
            this.Size = new Size(310, 140);
            this.VisibleChanged += new EventHandler(LockControl_VisibleChanged);
            this.panelLock.ResumeLayout(false);
            this.panelLock.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
