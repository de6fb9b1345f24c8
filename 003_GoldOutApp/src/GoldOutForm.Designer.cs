namespace GoldOutApp
{
    partial class GoldOutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GoldOutForm));
            this.pnlMenu = new System.Windows.Forms.Panel();
            this.lblDetail = new System.Windows.Forms.Label();
            this.pnlLine = new System.Windows.Forms.Panel();
            this.lblOut = new System.Windows.Forms.Label();
            this.pnlIm = new System.Windows.Forms.Panel();
            this.picOut = new System.Windows.Forms.PictureBox();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.pnlQueryData = new System.Windows.Forms.Panel();
            this.pnlData = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlGoldLine = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlMenu.SuspendLayout();
            this.pnlIm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picOut)).BeginInit();
            this.pnlContainer.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMenu
            // 
            this.pnlMenu.BackColor = System.Drawing.Color.White;
            this.pnlMenu.Controls.Add(this.lblDetail);
            this.pnlMenu.Controls.Add(this.pnlLine);
            this.pnlMenu.Controls.Add(this.lblOut);
            this.pnlMenu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Size = new System.Drawing.Size(235, 720);
            this.pnlMenu.TabIndex = 0;
            // 
            // lblDetail
            // 
            this.lblDetail.BackColor = System.Drawing.Color.FromArgb(242, 243, 247);
            this.lblDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDetail.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDetail.ForeColor = System.Drawing.Color.FromArgb(63, 70, 86);
            this.lblDetail.Location = new System.Drawing.Point(0, 37);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Padding = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.lblDetail.Size = new System.Drawing.Size(235, 35);
            this.lblDetail.TabIndex = 1;
            this.lblDetail.Text = ">出金联名卡流水";
            this.lblDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDetail.Visible = false;
            this.lblDetail.Click += new System.EventHandler(this.lblDetail_Click);
            this.lblDetail.Paint += new System.Windows.Forms.PaintEventHandler(this.lblDetail_Paint);
            // 
            // pnlLine
            // 
            this.pnlLine.BackColor = System.Drawing.Color.FromArgb(176, 175, 188);
            this.pnlLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLine.Location = new System.Drawing.Point(0, 35);
            this.pnlLine.Name = "pnlLine";
            this.pnlLine.Size = new System.Drawing.Size(235, 2);
            this.pnlLine.TabIndex = 2;
            // 
            // lblOut
            // 
            this.lblOut.BackColor = System.Drawing.Color.FromArgb(242, 243, 247);
            this.lblOut.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOut.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblOut.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOut.ForeColor = System.Drawing.Color.FromArgb(63, 70, 86);
            this.lblOut.Location = new System.Drawing.Point(0, 0);
            this.lblOut.Name = "lblOut";
            this.lblOut.Padding = new System.Windows.Forms.Padding(5, 5, 0, 5);
            this.lblOut.Size = new System.Drawing.Size(235, 35);
            this.lblOut.TabIndex = 0;
            this.lblOut.Text = ">出金(交易账户转资金账户)";
            this.lblOut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblOut.Visible = false;
            this.lblOut.Click += new System.EventHandler(this.lblOut_Click);
            this.lblOut.Paint += new System.Windows.Forms.PaintEventHandler(this.lblOut_Paint);
            // 
            // pnlIm
            // 
            this.pnlIm.BackColor = System.Drawing.Color.White;
            this.pnlIm.Controls.Add(this.picOut);
            this.pnlIm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIm.Location = new System.Drawing.Point(1070, 0);
            this.pnlIm.Name = "pnlIm";
            this.pnlIm.Size = new System.Drawing.Size(210, 720);
            this.pnlIm.TabIndex = 1;
            // 
            // picOut
            // 
            this.picOut.Image = ((System.Drawing.Image)(resources.GetObject("picOut.Image")));
            this.picOut.Location = new System.Drawing.Point(0, 0);
            this.picOut.Name = "picOut";
            this.picOut.Size = new System.Drawing.Size(600, 471);
            this.picOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picOut.TabIndex = 0;
            this.picOut.TabStop = false;
            // 
            // pnlContainer
            // 
            this.pnlContainer.BackColor = System.Drawing.Color.White;
            this.pnlContainer.Controls.Add(this.pnlQueryData);
            this.pnlContainer.Controls.Add(this.pnlData);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlContainer.Location = new System.Drawing.Point(235, 0);
            this.pnlContainer.MinimumSize = new System.Drawing.Size(835, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(835, 720);
            this.pnlContainer.TabIndex = 2;
            // 
            // pnlQueryData
            // 
            this.pnlQueryData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlQueryData.Location = new System.Drawing.Point(0, 620);
            this.pnlQueryData.Name = "pnlQueryData";
            this.pnlQueryData.Size = new System.Drawing.Size(835, 100);
            this.pnlQueryData.TabIndex = 1;
            // 
            // pnlData
            // 
            this.pnlData.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlData.Location = new System.Drawing.Point(0, 0);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(835, 620);
            this.pnlData.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(63, 77, 104);
            this.pnlTop.Controls.Add(this.pnlGoldLine);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1280, 0);
            this.pnlTop.TabIndex = 0;
            // 
            // pnlGoldLine
            // 
            this.pnlGoldLine.BackColor = System.Drawing.Color.FromArgb(251, 146, 55);
            this.pnlGoldLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlGoldLine.Location = new System.Drawing.Point(0, -2);
            this.pnlGoldLine.Name = "pnlGoldLine";
            this.pnlGoldLine.Size = new System.Drawing.Size(1280, 2);
            this.pnlGoldLine.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.pnlIm);
            this.panel1.Controls.Add(this.pnlContainer);
            this.panel1.Controls.Add(this.pnlMenu);
            this.panel1.Controls.Add(this.pnlTop);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.MinimumSize = new System.Drawing.Size(1280, 720);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1280, 720);
            this.panel1.TabIndex = 1;
            // 
            // GoldOutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1264, 681);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(1280, 720);
            this.Name = "GoldOutForm";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.GoldOutForm_Load);
            this.pnlMenu.ResumeLayout(false);
            this.pnlIm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picOut)).EndInit();
            this.pnlContainer.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlMenu;
        private System.Windows.Forms.Panel pnlIm;
        private System.Windows.Forms.PictureBox picOut;
        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.Label lblOut;
        private System.Windows.Forms.Label lblDetail;
        private System.Windows.Forms.Panel pnlLine;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlGoldLine;
        private System.Windows.Forms.Panel pnlData;
        private System.Windows.Forms.Panel pnlQueryData;
        private System.Windows.Forms.Panel panel1;
    }
}
