/*
 * Dialog that shows one order's details as caption and value label pairs, built when it is
 * constructed, with a single button that closes it and also answers Enter and Esc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.MyControlp
{
    /// <summary>
    /// 订单详情窗口
    /// </summary>
    public class DetailedInfo : Form
    {
        private DetaliedInfoVO detailedInfo;
        private Button btnClose;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="detailedInfo">订单详情</param>
        public DetailedInfo(DetaliedInfoVO detailedInfo)
        {
            // Must be stored before InitializeComponent, which builds the rows from it; null
            // leaves only the close button.
            this.detailedInfo = detailedInfo;
            InitializeComponent();
        }

        private void DetailedInfo_Load(object sender, EventArgs e)
        {
            this.Icon = (Icon)Global.M_ResourceManager.GetObject("Logo.ico");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 加一行：标题和值
        /// </summary>
        private void AddLine(int index, string caption, string value)
        {
            Label labCaption = new Label();
            labCaption.AutoSize = true;
            // Rows sit 30 pixels apart from y = 20, so the sixth row (index 5) is at y = 170,
            // above the button at y = 205; captions sit at x = 20 and values at x = 120.
            labCaption.Location = new Point(20, 20 + index * 30);
            labCaption.Text = caption;
            Label labValue = new Label();
            labValue.AutoSize = true;
            labValue.Location = new Point(120, 20 + index * 30);
            labValue.Name = "lb" + index;
            labValue.Text = value;
            this.Controls.Add(labCaption);
            this.Controls.Add(labValue);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            if (this.detailedInfo != null)
            {
                AddLine(0, "委托单号：", this.detailedInfo.OrderNo);
                AddLine(1, "交易商ID：", this.detailedInfo.UserID);
                AddLine(2, "交易商名称：", this.detailedInfo.UserName);
                AddLine(3, "昵称：", this.detailedInfo.NickName);
                AddLine(4, "价格：", this.detailedInfo.Price);
                AddLine(5, "数量：", this.detailedInfo.Count);
            }
            // 
            // btnClose
            // 
            this.btnClose = new Button();
            this.btnClose.Location = new Point(110, 205);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 25);
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.Add(this.btnClose);
            // 
            // DetailedInfo
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(300, 245);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetailedInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "订单详情";
            this.Load += new EventHandler(DetailedInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
