namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    partial class TraderSum
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                operationManager.selectTrade.tradeSumCallBack -= FillTradeSumInfo;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgTraderSum = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgTraderSum)).BeginInit();
            this.SuspendLayout();
            // 
            // dgTraderSum
            // 
            this.dgTraderSum.AllowUserToAddRows = false;
            this.dgTraderSum.AllowUserToDeleteRows = false;
            this.dgTraderSum.AllowUserToResizeRows = false;
            this.dgTraderSum.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgTraderSum.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgTraderSum.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgTraderSum.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgTraderSum.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(236, 243, 246);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgTraderSum.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgTraderSum.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTraderSum.EnableHeadersVisualStyles = false;
            this.dgTraderSum.Location = new System.Drawing.Point(0, 0);
            this.dgTraderSum.Name = "dgTraderSum";
            this.dgTraderSum.ReadOnly = true;
            this.dgTraderSum.RowHeadersVisible = false;
            this.dgTraderSum.RowTemplate.Height = 23;
            this.dgTraderSum.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgTraderSum.Size = new System.Drawing.Size(1028, 553);
            this.dgTraderSum.TabIndex = 0;
            this.dgTraderSum.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgTraderSum_ColumnHeaderMouseClick);
            this.dgTraderSum.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgTraderSum_Scroll);
            this.dgTraderSum.SizeChanged += new System.EventHandler(this.dgTraderSum_SizeChanged);
            // 
            // TraderSum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgTraderSum);
            this.Name = "TraderSum";
            this.Size = new System.Drawing.Size(1028, 553);
            this.Load += new System.EventHandler(this.TraderSum_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgTraderSum)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgTraderSum;
    }
}
