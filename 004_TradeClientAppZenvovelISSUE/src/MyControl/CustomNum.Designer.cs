namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    partial class CustomNum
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomNum));
            this.labCustomNum = new System.Windows.Forms.Label();
            this.cobCustomList = new System.Windows.Forms.ComboBox();
            this.BtnAdd = new TradeClientApp.Zenvovel.ISSUE.MyControl.ButtonTemp();
            this.btnDelete = new TradeClientApp.Zenvovel.ISSUE.MyControl.ButtonTemp();
            this.BtnSure = new TradeClientApp.Zenvovel.ISSUE.MyControl.ButtonTemp();
            this.SuspendLayout();
            // 
            // labCustomNum
            // 
            this.labCustomNum.AutoSize = true;
            this.labCustomNum.Location = new System.Drawing.Point(21, 21);
            this.labCustomNum.Name = "labCustomNum";
            this.labCustomNum.Size = new System.Drawing.Size(89, 12);
            this.labCustomNum.TabIndex = 0;
            this.labCustomNum.Text = "自定义仓位列表";
            // 
            // cobCustomList
            // 
            this.cobCustomList.FormattingEnabled = true;
            this.cobCustomList.Location = new System.Drawing.Point(116, 18);
            this.cobCustomList.Name = "cobCustomList";
            this.cobCustomList.Size = new System.Drawing.Size(128, 20);
            this.cobCustomList.TabIndex = 1;
            // 
            // BtnAdd
            // 
            this.BtnAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnAdd.BackgroundImage")));
            this.BtnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnAdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.BtnAdd.FlatAppearance.BorderSize = 0;
            this.BtnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnAdd.Location = new System.Drawing.Point(12, 68);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(69, 28);
            this.BtnAdd.TabIndex = 6;
            this.BtnAdd.Text = "增加";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDelete.BackgroundImage")));
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(99, 68);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(69, 28);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // BtnSure
            // 
            this.BtnSure.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BtnSure.BackgroundImage")));
            this.BtnSure.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.BtnSure.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.BtnSure.FlatAppearance.BorderSize = 0;
            this.BtnSure.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnSure.Location = new System.Drawing.Point(190, 68);
            this.BtnSure.Name = "BtnSure";
            this.BtnSure.Size = new System.Drawing.Size(69, 28);
            this.BtnSure.TabIndex = 8;
            this.BtnSure.Text = "确定";
            this.BtnSure.UseVisualStyleBackColor = true;
            this.BtnSure.Click += new System.EventHandler(this.BtnSure_Click);
            // 
            // CustomNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(236, 243, 246);
            this.ClientSize = new System.Drawing.Size(284, 122);
            this.Controls.Add(this.BtnSure);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.BtnAdd);
            this.Controls.Add(this.cobCustomList);
            this.Controls.Add(this.labCustomNum);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomNum";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "自定义仓位设置";
            this.Load += new System.EventHandler(this.CustomNum_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labCustomNum;
        private System.Windows.Forms.ComboBox cobCustomList;
        private ButtonTemp BtnAdd;
        private ButtonTemp btnDelete;
        private ButtonTemp BtnSure;
    }
}
