/*
 * A borderless login form with rounded corners. The constructor clips the window to a
 * rounded-rectangle region. A one-shot timer, started on Load, draws the panel borders and corner
 * arcs once the form is up, and pressing on the title panel drags the window through a system move
 * command. Logon sends the user ID and password through Global.TradeLibrary and shows the server's
 * message on failure. On success it stores the credentials in Global and returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeInterface.Zenvovel.ISSUE.DataVO;
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
	/// <summary>
	/// 登录窗口。
	/// </summary>
	public class Login : Form
	{
		[DllImport("gdi32.dll")]
		public static extern int CreateRoundRectRgn(int Left,int Top,int Right, int Bottom,int Width,int Height);


		[DllImport("user32.dll")]
		public static extern int SetWindowRgn(IntPtr hWnd, int handle, Boolean b);

		[DllImport("User32.DLL")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		/// <summary>
		/// SC_MOVE + HTCAPTION (0xF012) sent as WM_SYSCOMMAND makes the system treat the mouse
		/// press as a drag of the window.
		/// </summary>
		public const uint WM_SYSCOMMAND = 0x112;

		public const int SC_MOVE = 0xF010;
		public const int HTCAPTION = 0x0002;

		[DllImport("User32.DLL")]
		public static extern bool ReleaseCapture();

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timerDraw;
		private System.Windows.Forms.Panel panelTitle;
		private System.Windows.Forms.Panel panelLogin;
		private System.Windows.Forms.Label labelUserID;
		private System.Windows.Forms.TextBox txtUserID;
		private System.Windows.Forms.Label labelPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label labelMessage;
		private System.Windows.Forms.Button btnLogon;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// 构造函数。
		/// </summary>
		public Login()
		{	
			InitializeComponent();
			// The region extends one pixel past each edge and uses 20-pixel corner ellipses.
			// Reading Handle creates the window so that the region can be applied.
			int roundRect3 = CreateRoundRectRgn(-1, -1, this.Width + 1, this.Height + 1, 20, 20);
			SetWindowRgn(this.Handle, roundRect3, true);//this.Handle属性对于程序员只读
		}

		/// <summary>
		/// Exceptions are swallowed, so a drawing failure only leaves the border undrawn.
		/// </summary>
		private void DrawBorder(object obj, Color color)
		{		

			try
			{
				Control c = obj as Control;
				// Drawing through CreateGraphics is not kept; the next repaint of the panel erases
				// it.
				using (Graphics graphics = c.CreateGraphics())
				{
					ControlPaint.DrawBorder(graphics, c.ClientRectangle, color, ButtonBorderStyle.Solid);
				}
			}
			catch { }
		}

		private void DrawRoundArc(object obj, Color color, Rectangle rec, float startAngle, float sweepAngle)
		{
			try
			{
				using (Graphics graPanel = (obj as Control).CreateGraphics())
				using (Pen pc = new Pen(color, 1))
				{
					graPanel.DrawArc(pc, rec, startAngle, sweepAngle);
				}
			}
			catch { }
		}

		private void timerDraw_Tick(object sender, EventArgs e)
		{			
			// The arcs trace the rounded corners to match the 20-pixel region: top-left and
			// top-right on the title panel, bottom-left and bottom-right on the login panel.
			DrawBorder(panelTitle, Color.FromArgb(170, 183, 199));
			DrawBorder(panelLogin, Color.FromArgb(170, 183, 199));
			DrawRoundArc(panelTitle, Color.FromArgb(170, 183, 199), new Rectangle(-1, -1, 20, 20), 180, 90);
			DrawRoundArc(panelTitle, Color.FromArgb(170, 183, 199), new Rectangle(Width - 21, -1, 20, 20), 270, 90);
			DrawRoundArc(panelLogin, Color.FromArgb(170, 183, 199), new Rectangle(-1, panelLogin.Height - 21, 20, 20), 90, 90);
			DrawRoundArc(panelLogin, Color.FromArgb(170, 183, 199), new Rectangle(Width - 21, panelLogin.Height - 21, 19, 20), 0, 90);
			// Disabling the timer on its first tick makes it fire only once; the 1 ms interval
			// just defers drawing until after Load.
			timerDraw.Enabled = false;
			timerDraw.Enabled = false;
		}
		private void Login_Load(object sender, EventArgs e)
		{
			timerDraw.Enabled = true;
		}

		private void panelTitle_MouseDown_1(object sender, MouseEventArgs e)
		{
			// The mouse capture is released first so the system move loop can take the mouse.
			ReleaseCapture();
			SendMessage(this.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
		}

		/// <summary>
		/// 登录：成功后保存用户信息并关闭窗口，失败时在窗口中显示服务器返回的信息
		/// </summary>
		private void btnLogon_Click(object sender, EventArgs e)
		{
			LogonRequestVO request = new LogonRequestVO();
			// The ID is trimmed, but the password is sent exactly as typed.
			request.UserID = txtUserID.Text.Trim();
			request.Password = txtPassword.Text;
			request.RegisterWord = Global.RegisterWord;
			LogonResponseVO response = Global.TradeLibrary.Logon(request);
			// A nonzero RetCode counts as failure: the server message is shown and the form stays
			// open for another try.
			if (response.RetCode != 0)
			{
				labelMessage.Text = response.RetMessage;
				return;
			}
			Global.UserID = request.UserID;
			Global.Password = request.Password;
			// Setting DialogResult closes the form when it is shown modally, returning OK to the
			// caller.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// 取消：关闭窗口，程序结束
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		private void toolStripMenuItem2_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
			this.timerDraw = new System.Windows.Forms.Timer(this.components);
			this.panelTitle = new System.Windows.Forms.Panel();
			this.panelLogin = new System.Windows.Forms.Panel();
			this.labelUserID = new System.Windows.Forms.Label();
			this.txtUserID = new System.Windows.Forms.TextBox();
			this.labelPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.btnLogon = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelLogin.SuspendLayout();
			this.SuspendLayout();
			// 
			// timerDraw
			// 
			this.timerDraw.Interval = 1;
			this.timerDraw.Tick += new System.EventHandler(this.timerDraw_Tick);
			// 
			// panelTitle
			// 
			this.panelTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTitle.BackgroundImage")));
			this.panelTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTitle.Location = new System.Drawing.Point(0, 0);
			this.panelTitle.Name = "panelTitle";
			this.panelTitle.Size = new System.Drawing.Size(368, 28);
			this.panelTitle.TabIndex = 0;
			this.panelTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelTitle_MouseDown_1);
			// 
			// panelLogin
			// 
			this.panelLogin.Controls.Add(this.labelUserID);
			this.panelLogin.Controls.Add(this.txtUserID);
			this.panelLogin.Controls.Add(this.labelPassword);
			this.panelLogin.Controls.Add(this.txtPassword);
			this.panelLogin.Controls.Add(this.labelMessage);
			this.panelLogin.Controls.Add(this.btnLogon);
			this.panelLogin.Controls.Add(this.btnCancel);
			this.panelLogin.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelLogin.Location = new System.Drawing.Point(0, 27);
			this.panelLogin.Name = "panelLogin";
			this.panelLogin.Size = new System.Drawing.Size(368, 259);
			this.panelLogin.TabIndex = 1;
			// 
			// labelUserID
			// 
			this.labelUserID.AutoSize = true;
			this.labelUserID.Location = new System.Drawing.Point(70, 58);
			this.labelUserID.Name = "labelUserID";
			this.labelUserID.Size = new System.Drawing.Size(65, 12);
			this.labelUserID.TabIndex = 4;
			this.labelUserID.Text = "用户代码：";
			// 
			// txtUserID
			// 
			this.txtUserID.Location = new System.Drawing.Point(140, 54);
			this.txtUserID.Name = "txtUserID";
			this.txtUserID.Size = new System.Drawing.Size(150, 21);
			this.txtUserID.TabIndex = 0;
			// 
			// labelPassword
			// 
			this.labelPassword.AutoSize = true;
			this.labelPassword.Location = new System.Drawing.Point(70, 98);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(65, 12);
			this.labelPassword.TabIndex = 5;
			this.labelPassword.Text = "密    码：";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(140, 94);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new System.Drawing.Size(150, 21);
			this.txtPassword.TabIndex = 1;
			// 
			// labelMessage
			// 
			this.labelMessage.ForeColor = System.Drawing.Color.Red;
			this.labelMessage.Location = new System.Drawing.Point(70, 132);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(230, 36);
			this.labelMessage.TabIndex = 6;
			// 
			// btnLogon
			// 
			this.btnLogon.Location = new System.Drawing.Point(90, 180);
			this.btnLogon.Name = "btnLogon";
			this.btnLogon.Size = new System.Drawing.Size(73, 23);
			this.btnLogon.TabIndex = 2;
			this.btnLogon.Text = "登录";
			this.btnLogon.UseVisualStyleBackColor = true;
			this.btnLogon.Click += new System.EventHandler(this.btnLogon_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(205, 180);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(73, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// Login
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(222)))), ((int)(((byte)(249)))));
			this.AcceptButton = this.btnLogon;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(368, 286);
			this.Controls.Add(this.panelLogin);
			this.Controls.Add(this.panelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Login";
			this.Load += new System.EventHandler(this.Login_Load);
			this.panelLogin.ResumeLayout(false);
			this.panelLogin.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
