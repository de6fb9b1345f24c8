using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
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

		public const uint WM_SYSCOMMAND = 0x112;

		public const int SC_MOVE = 0xF010;
		public const int HTCAPTION = 0x0002;

		[DllImport("User32.DLL")]
		public static extern bool ReleaseCapture();

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timerDraw;
		private System.Windows.Forms.Panel panelTitle;
		private System.Windows.Forms.Panel panelLogin;
		/// <summary>
		/// 构造函数。
		/// </summary>
		public Login()
		{	
			InitializeComponent();
			// The 20x20 corner ellipses match the arcs drawn in timerDraw_Tick. Width and Height
			// are read after InitializeComponent, so the region fits the designed size and does
			// not follow later resizing.
			int roundRect3 = CreateRoundRectRgn(-1, -1, this.Width + 1, this.Height + 1, 20, 20);
			SetWindowRgn(this.Handle, roundRect3, true);//this.Handle属性对于程序员只读
		}

		private void DrawBorder(object obj, Color color)
		{		

			try
			{
				Control c = obj as Control;
				ControlPaint.DrawBorder(c.CreateGraphics(), c.ClientRectangle, color, ButtonBorderStyle.Solid);
			}
			catch { }
		}

		private void DrawRoundArc(object obj, Color color, Rectangle rec, float startAngle, float sweepAngle)
		{
			try
			{
				Graphics graPanel = (obj as Control).CreateGraphics();
				Pen pc = new Pen(color, 1);
				graPanel.DrawArc(pc, rec, startAngle, sweepAngle);
			}
			catch { }
		}

		private void timerDraw_Tick(object sender, EventArgs e)
		{			
			// Lines drawn through CreateGraphics are not part of painting, so a repaint of the
			// panel erases them.
			DrawBorder(panelTitle, Color.FromArgb(170, 183, 199));
			DrawBorder(panelLogin, Color.FromArgb(170, 183, 199));
			DrawRoundArc(panelTitle, Color.FromArgb(170, 183, 199), new Rectangle(-1, -1, 20, 20), 180, 90);
			DrawRoundArc(panelTitle, Color.FromArgb(170, 183, 199), new Rectangle(Width - 21, -1, 20, 20), 270, 90);
			DrawRoundArc(panelLogin, Color.FromArgb(170, 183, 199), new Rectangle(-1, panelLogin.Height - 21, 20, 20), 90, 90);
			DrawRoundArc(panelLogin, Color.FromArgb(170, 183, 199), new Rectangle(Width - 21, panelLogin.Height - 21, 19, 20), 0, 90);
			// Only one tick is wanted: the border is drawn once after Load.
			timerDraw.Enabled = false;
			timerDraw.Enabled = false;
		}
		private void Login_Load(object sender, EventArgs e)
		{
			// Drawing waits for the first timer tick, when the panels can be drawn on.
			timerDraw.Enabled = true;
		}

		private void panelTitle_MouseDown_1(object sender, MouseEventArgs e)
		{
			// WM_SYSCOMMAND goes to the form's own handle, so the whole borderless window is acted
			// on, not the panel.
			ReleaseCapture();
			SendMessage(this.Handle, WM_SYSCOMMAND, 0xF002, 0);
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
			this.panelLogin.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelLogin.Location = new System.Drawing.Point(0, 27);
			this.panelLogin.Name = "panelLogin";
			this.panelLogin.Size = new System.Drawing.Size(368, 259);
			this.panelLogin.TabIndex = 1;
			// 
			// Login
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(222)))), ((int)(((byte)(249)))));
			this.ClientSize = new System.Drawing.Size(368, 286);
			this.Controls.Add(this.panelLogin);
			this.Controls.Add(this.panelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "Login";
			this.Load += new System.EventHandler(this.Login_Load);
			this.ResumeLayout(false);

		}
	}
}
