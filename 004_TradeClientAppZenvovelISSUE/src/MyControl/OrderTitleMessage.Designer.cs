namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    partial class OrderTitleMessage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvShowTradeInfo = new System.Windows.Forms.DataGridView();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.buttonOrderConfirm = new System.Windows.Forms.Button();
            this.buttonOrderCancel = new System.Windows.Forms.Button();
            this.labelCommodityID = new System.Windows.Forms.Label();
            this.labelPrice = new System.Windows.Forms.Label();
            this.labelCount = new System.Windows.Forms.Label();
            this.labelCommodityName = new System.Windows.Forms.Label();
            this.labeltip = new System.Windows.Forms.Label();
            this.labCommodityIDText = new System.Windows.Forms.Label();
            this.labCommodityNameText = new System.Windows.Forms.Label();
            this.labCountText = new System.Windows.Forms.Label();
            this.labPriceText = new System.Windows.Forms.Label();
            this.cbOrderInfo = new System.Windows.Forms.CheckBox();
            this.btnFreshen = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowTradeInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvShowTradeInfo
            // 
            this.dgvShowTradeInfo.AllowUserToAddRows = false;
            this.dgvShowTradeInfo.AllowUserToDeleteRows = false;
            this.dgvShowTradeInfo.AllowUserToResizeRows = false;
            this.dgvShowTradeInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvShowTradeInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvShowTradeInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvShowTradeInfo.Location = new System.Drawing.Point(12, 109);
            this.dgvShowTradeInfo.Name = "dgvShowTradeInfo";
            this.dgvShowTradeInfo.ReadOnly = true;
            this.dgvShowTradeInfo.RowHeadersVisible = false;
            this.dgvShowTradeInfo.RowTemplate.Height = 23;
            this.dgvShowTradeInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvShowTradeInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvShowTradeInfo.Size = new System.Drawing.Size(471, 150);
            this.dgvShowTradeInfo.TabIndex = 0;
            this.dgvShowTradeInfo.TabStop = false;
            this.dgvShowTradeInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvShowTradeInfo_CellContentClick);
            this.dgvShowTradeInfo.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvShowTradeInfo_CellMouseClick);
            // 
            // picInfo
            // 
            this.picInfo.Location = new System.Drawing.Point(60, 31);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(35, 35);
            this.picInfo.TabIndex = 1;
            this.picInfo.TabStop = false;
            // 
            // buttonOrderConfirm
            // 
            this.buttonOrderConfirm.ForeColor = System.Drawing.Color.Red;
            this.buttonOrderConfirm.Location = new System.Drawing.Point(112, 299);
            this.buttonOrderConfirm.Name = "buttonOrderConfirm";
            this.buttonOrderConfirm.Size = new System.Drawing.Size(75, 23);
            this.buttonOrderConfirm.TabIndex = 2;
            this.buttonOrderConfirm.Text = "确认下单";
            this.buttonOrderConfirm.UseVisualStyleBackColor = true;
            this.buttonOrderConfirm.Click += new System.EventHandler(this.buttonOrderConfirm_Click);
            // 
            // buttonOrderCancel
            // 
            this.buttonOrderCancel.ForeColor = System.Drawing.Color.Red;
            this.buttonOrderCancel.Location = new System.Drawing.Point(278, 299);
            this.buttonOrderCancel.Name = "buttonOrderCancel";
            this.buttonOrderCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonOrderCancel.TabIndex = 3;
            this.buttonOrderCancel.Text = "取消";
            this.buttonOrderCancel.UseVisualStyleBackColor = true;
            this.buttonOrderCancel.Click += new System.EventHandler(this.buttonOrderCancel_Click);
            // 
            // labelCommodityID
            // 
            this.labelCommodityID.AutoSize = true;
            this.labelCommodityID.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCommodityID.ForeColor = System.Drawing.Color.Red;
            this.labelCommodityID.Location = new System.Drawing.Point(142, 25);
            this.labelCommodityID.Name = "labelCommodityID";
            this.labelCommodityID.Size = new System.Drawing.Size(70, 14);
            this.labelCommodityID.TabIndex = 4;
            this.labelCommodityID.Text = "商品代码:";
            // 
            // labelPrice
            // 
            this.labelPrice.AutoSize = true;
            this.labelPrice.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelPrice.ForeColor = System.Drawing.Color.Red;
            this.labelPrice.Location = new System.Drawing.Point(167, 62);
            this.labelPrice.Name = "labelPrice";
            this.labelPrice.Size = new System.Drawing.Size(42, 14);
            this.labelPrice.TabIndex = 5;
            this.labelPrice.Text = "价格:";
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCount.ForeColor = System.Drawing.Color.Red;
            this.labelCount.Location = new System.Drawing.Point(336, 62);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(42, 14);
            this.labelCount.TabIndex = 6;
            this.labelCount.Text = "数量:";
            // 
            // labelCommodityName
            // 
            this.labelCommodityName.AutoSize = true;
            this.labelCommodityName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelCommodityName.ForeColor = System.Drawing.Color.Red;
            this.labelCommodityName.Location = new System.Drawing.Point(310, 25);
            this.labelCommodityName.Name = "labelCommodityName";
            this.labelCommodityName.Size = new System.Drawing.Size(70, 14);
            this.labelCommodityName.TabIndex = 7;
            this.labelCommodityName.Text = "商品名称:";
            // 
            // labeltip
            // 
            this.labeltip.AutoSize = true;
            this.labeltip.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labeltip.Location = new System.Drawing.Point(12, 85);
            this.labeltip.Name = "labeltip";
            this.labeltip.Size = new System.Drawing.Size(112, 14);
            this.labeltip.TabIndex = 8;
            this.labeltip.Text = "当前可成交列表:";
            // 
            // labCommodityIDText
            // 
            this.labCommodityIDText.AutoSize = true;
            this.labCommodityIDText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCommodityIDText.ForeColor = System.Drawing.Color.Red;
            this.labCommodityIDText.Location = new System.Drawing.Point(213, 25);
            this.labCommodityIDText.Name = "labCommodityIDText";
            this.labCommodityIDText.Size = new System.Drawing.Size(42, 14);
            this.labCommodityIDText.TabIndex = 13;
            this.labCommodityIDText.Text = "11111";
            // 
            // labCommodityNameText
            // 
            this.labCommodityNameText.AutoSize = true;
            this.labCommodityNameText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCommodityNameText.ForeColor = System.Drawing.Color.Red;
            this.labCommodityNameText.Location = new System.Drawing.Point(386, 25);
            this.labCommodityNameText.Name = "labCommodityNameText";
            this.labCommodityNameText.Size = new System.Drawing.Size(49, 14);
            this.labCommodityNameText.TabIndex = 14;
            this.labCommodityNameText.Text = "111111";
            // 
            // labCountText
            // 
            this.labCountText.AutoSize = true;
            this.labCountText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labCountText.ForeColor = System.Drawing.Color.Red;
            this.labCountText.Location = new System.Drawing.Point(386, 60);
            this.labCountText.Name = "labCountText";
            this.labCountText.Size = new System.Drawing.Size(77, 14);
            this.labCountText.TabIndex = 15;
            this.labCountText.Text = "1111111111";
            // 
            // labPriceText
            // 
            this.labPriceText.AutoSize = true;
            this.labPriceText.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labPriceText.ForeColor = System.Drawing.Color.Red;
            this.labPriceText.Location = new System.Drawing.Point(213, 62);
            this.labPriceText.Name = "labPriceText";
            this.labPriceText.Size = new System.Drawing.Size(70, 14);
            this.labPriceText.TabIndex = 16;
            this.labPriceText.Text = "111111111";
            // 
            // cbOrderInfo
            // 
            this.cbOrderInfo.AutoSize = true;
            this.cbOrderInfo.Checked = true;
            this.cbOrderInfo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbOrderInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbOrderInfo.ForeColor = System.Drawing.Color.Red;
            this.cbOrderInfo.Location = new System.Drawing.Point(15, 268);
            this.cbOrderInfo.Name = "cbOrderInfo";
            this.cbOrderInfo.Size = new System.Drawing.Size(306, 18);
            this.cbOrderInfo.TabIndex = 17;
            this.cbOrderInfo.Text = "生成一张数量为 30,单价为 300.00 的采购单";
            this.cbOrderInfo.UseVisualStyleBackColor = true;
            this.cbOrderInfo.Visible = false;
            this.cbOrderInfo.CheckedChanged += new System.EventHandler(this.cbOrderInfo_CheckedChanged);
            // 
            // btnFreshen
            // 
            this.btnFreshen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnFreshen.Location = new System.Drawing.Point(373, 82);
            this.btnFreshen.Name = "btnFreshen";
            this.btnFreshen.Size = new System.Drawing.Size(75, 23);
            this.btnFreshen.TabIndex = 18;
            this.btnFreshen.Text = "刷新30s";
            this.btnFreshen.UseVisualStyleBackColor = true;
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // OrderTitleMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 340);
            this.ControlBox = false;
            this.Controls.Add(this.btnFreshen);
            this.Controls.Add(this.cbOrderInfo);
            this.Controls.Add(this.labPriceText);
            this.Controls.Add(this.labCountText);
            this.Controls.Add(this.labCommodityNameText);
            this.Controls.Add(this.labCommodityIDText);
            this.Controls.Add(this.labeltip);
            this.Controls.Add(this.labelCommodityName);
            this.Controls.Add(this.labelCount);
            this.Controls.Add(this.labelPrice);
            this.Controls.Add(this.labelCommodityID);
            this.Controls.Add(this.buttonOrderCancel);
            this.Controls.Add(this.buttonOrderConfirm);
            this.Controls.Add(this.picInfo);
            this.Controls.Add(this.dgvShowTradeInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderTitleMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "交易";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OrderTitleMessage_FormClosing);
            this.Load += new System.EventHandler(this.OrderTitleMessage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvShowTradeInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvShowTradeInfo;
        private System.Windows.Forms.PictureBox picInfo;
        private System.Windows.Forms.Button buttonOrderConfirm;
        private System.Windows.Forms.Button buttonOrderCancel;
        private System.Windows.Forms.Label labelCommodityID;
        private System.Windows.Forms.Label labelPrice;
        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.Label labelCommodityName;
        private System.Windows.Forms.Label labeltip;
        private System.Windows.Forms.Label labCommodityIDText;
        private System.Windows.Forms.Label labCommodityNameText;
        private System.Windows.Forms.Label labCountText;
        private System.Windows.Forms.Label labPriceText;
        private System.Windows.Forms.CheckBox cbOrderInfo;
        private System.Windows.Forms.Button btnFreshen;
        private System.Windows.Forms.Timer timer;
    }
}
