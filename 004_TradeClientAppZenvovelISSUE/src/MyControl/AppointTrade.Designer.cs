namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    partial class AppointTrade
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                operationManager.selectHolding.orderQueryNewCallBack -= OrderQueryNewInfo;
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgInitiativeTrade = new System.Windows.Forms.DataGridView();
            this.pnl_Top = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_zixuan = new System.Windows.Forms.Button();
            this.btn_BuySell = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.lb_OrderPrice = new System.Windows.Forms.Label();
            this.lb_Price = new System.Windows.Forms.Label();
            this.lb_PriceTag = new System.Windows.Forms.Label();
            this.lb_OrderNos = new System.Windows.Forms.Label();
            this.lb_OrderNO = new System.Windows.Forms.Label();
            this.btnAllCheck = new System.Windows.Forms.Button();
            this.pnl_Navigator = new System.Windows.Forms.Panel();
            this.lb_Prompt = new System.Windows.Forms.Label();
            this.btnToJump = new System.Windows.Forms.Button();
            this.lb_AllPage = new System.Windows.Forms.Label();
            this.lb_Slash = new System.Windows.Forms.Label();
            this.txbCurPage = new System.Windows.Forms.TextBox();
            this.btnToEnd = new System.Windows.Forms.Button();
            this.btnToNext = new System.Windows.Forms.Button();
            this.btnToPrevious = new System.Windows.Forms.Button();
            this.btnToFirst = new System.Windows.Forms.Button();
            this.pnl_bottom = new System.Windows.Forms.Panel();
            this.checkBox_Anon = new System.Windows.Forms.CheckBox();
            this.JumpTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgInitiativeTrade)).BeginInit();
            this.pnl_Top.SuspendLayout();
            this.pnl_Navigator.SuspendLayout();
            this.pnl_bottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgInitiativeTrade
            // 
            this.dgInitiativeTrade.AllowUserToAddRows = false;
            this.dgInitiativeTrade.AllowUserToDeleteRows = false;
            this.dgInitiativeTrade.AllowUserToResizeColumns = false;
            this.dgInitiativeTrade.AllowUserToResizeRows = false;
            this.dgInitiativeTrade.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgInitiativeTrade.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgInitiativeTrade.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgInitiativeTrade.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgInitiativeTrade.ColumnHeadersHeight = 25;
            this.dgInitiativeTrade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgInitiativeTrade.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgInitiativeTrade.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgInitiativeTrade.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgInitiativeTrade.Location = new System.Drawing.Point(0, 78);
            this.dgInitiativeTrade.Name = "dgInitiativeTrade";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgInitiativeTrade.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgInitiativeTrade.RowHeadersVisible = false;
            this.dgInitiativeTrade.RowTemplate.Height = 23;
            this.dgInitiativeTrade.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgInitiativeTrade.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgInitiativeTrade.Size = new System.Drawing.Size(668, 248);
            this.dgInitiativeTrade.TabIndex = 1;
            this.dgInitiativeTrade.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInitiativeTrade_CellDoubleClick);
            this.dgInitiativeTrade.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgInitiativeTrade_CellPainting);
            this.dgInitiativeTrade.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInitiativeTrade_CellValueChanged);
            this.dgInitiativeTrade.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgInitiativeTrade_CurrentCellDirtyStateChanged);
            this.dgInitiativeTrade.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgInitiativeTrade_EditingControlShowing);
            // 
            // pnl_Top
            // 
            this.pnl_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.pnl_Top.Controls.Add(this.label2);
            this.pnl_Top.Controls.Add(this.label1);
            this.pnl_Top.Controls.Add(this.btn_zixuan);
            this.pnl_Top.Controls.Add(this.btn_BuySell);
            this.pnl_Top.Controls.Add(this.btn_Close);
            this.pnl_Top.Controls.Add(this.lb_OrderPrice);
            this.pnl_Top.Controls.Add(this.lb_Price);
            this.pnl_Top.Controls.Add(this.lb_PriceTag);
            this.pnl_Top.Controls.Add(this.lb_OrderNos);
            this.pnl_Top.Controls.Add(this.lb_OrderNO);
            this.pnl_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Top.Name = "pnl_Top";
            this.pnl_Top.Size = new System.Drawing.Size(668, 78);
            this.pnl_Top.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(43)))), ((int)(((byte)(84)))));
            this.label2.Location = new System.Drawing.Point(3, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(665, 46);
            this.label2.TabIndex = 10;
            this.label2.Text = "您在参与本中心的交易时，视为已完全知晓并认同本中心的寄售模式和交易规则，并自愿完全承担交易所产生相关风险和责任";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(43)))), ((int)(((byte)(84)))));
            this.label1.Location = new System.Drawing.Point(1, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 25);
            this.label1.TabIndex = 9;
            this.label1.Text = "风险提示：";
            // 
            // btn_zixuan
            // 
            this.btn_zixuan.BackColor = System.Drawing.Color.Silver;
            this.btn_zixuan.Enabled = false;
            this.btn_zixuan.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_zixuan.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_zixuan.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(43)))), ((int)(((byte)(84)))));
            this.btn_zixuan.Location = new System.Drawing.Point(405, 3);
            this.btn_zixuan.Name = "btn_zixuan";
            this.btn_zixuan.Size = new System.Drawing.Size(75, 28);
            this.btn_zixuan.TabIndex = 6;
            this.btn_zixuan.Text = "自选";
            this.btn_zixuan.UseVisualStyleBackColor = false;
            this.btn_zixuan.Visible = false;
            this.btn_zixuan.Click += new System.EventHandler(this.btn_zixuan_Click);
            // 
            // btn_BuySell
            // 
            this.btn_BuySell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.btn_BuySell.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_BuySell.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_BuySell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(43)))), ((int)(((byte)(84)))));
            this.btn_BuySell.Location = new System.Drawing.Point(324, 0);
            this.btn_BuySell.Name = "btn_BuySell";
            this.btn_BuySell.Size = new System.Drawing.Size(75, 28);
            this.btn_BuySell.TabIndex = 1;
            this.btn_BuySell.Text = "摘牌";
            this.btn_BuySell.UseVisualStyleBackColor = false;
            this.btn_BuySell.Visible = false;
            this.btn_BuySell.Click += new System.EventHandler(this.btn_BuySell_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.btn_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btn_Close.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_Close.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(43)))), ((int)(((byte)(84)))));
            this.btn_Close.Location = new System.Drawing.Point(572, 6);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(75, 28);
            this.btn_Close.TabIndex = 2;
            this.btn_Close.Text = "取消";
            this.btn_Close.UseVisualStyleBackColor = false;
            this.btn_Close.Visible = false;
            this.btn_Close.Click += new System.EventHandler(this.button2_Click);
            // 
            // lb_OrderPrice
            // 
            this.lb_OrderPrice.AutoSize = true;
            this.lb_OrderPrice.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_OrderPrice.Location = new System.Drawing.Point(511, 12);
            this.lb_OrderPrice.Name = "lb_OrderPrice";
            this.lb_OrderPrice.Size = new System.Drawing.Size(50, 25);
            this.lb_OrderPrice.TabIndex = 5;
            this.lb_OrderPrice.Text = "自选";
            this.lb_OrderPrice.Visible = false;
            // 
            // lb_Price
            // 
            this.lb_Price.AutoSize = true;
            this.lb_Price.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Price.Location = new System.Drawing.Point(579, 6);
            this.lb_Price.Name = "lb_Price";
            this.lb_Price.Size = new System.Drawing.Size(26, 25);
            this.lb_Price.TabIndex = 4;
            this.lb_Price.Text = " -";
            this.lb_Price.Visible = false;
            // 
            // lb_PriceTag
            // 
            this.lb_PriceTag.AutoSize = true;
            this.lb_PriceTag.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_PriceTag.Location = new System.Drawing.Point(567, 9);
            this.lb_PriceTag.Name = "lb_PriceTag";
            this.lb_PriceTag.Size = new System.Drawing.Size(69, 25);
            this.lb_PriceTag.TabIndex = 3;
            this.lb_PriceTag.Text = "取消：";
            this.lb_PriceTag.Visible = false;
            // 
            // lb_OrderNos
            // 
            this.lb_OrderNos.AutoSize = true;
            this.lb_OrderNos.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_OrderNos.Location = new System.Drawing.Point(621, 6);
            this.lb_OrderNos.Name = "lb_OrderNos";
            this.lb_OrderNos.Size = new System.Drawing.Size(26, 25);
            this.lb_OrderNos.TabIndex = 1;
            this.lb_OrderNos.Text = " -";
            this.lb_OrderNos.Visible = false;
            // 
            // lb_OrderNO
            // 
            this.lb_OrderNO.AutoSize = true;
            this.lb_OrderNO.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_OrderNO.Location = new System.Drawing.Point(497, 12);
            this.lb_OrderNO.Name = "lb_OrderNO";
            this.lb_OrderNO.Size = new System.Drawing.Size(69, 25);
            this.lb_OrderNO.TabIndex = 0;
            this.lb_OrderNO.Text = "摘单：";
            this.lb_OrderNO.Visible = false;
            // 
            // btnAllCheck
            // 
            this.btnAllCheck.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAllCheck.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAllCheck.Location = new System.Drawing.Point(0, 78);
            this.btnAllCheck.Name = "btnAllCheck";
            this.btnAllCheck.Size = new System.Drawing.Size(75, 25);
            this.btnAllCheck.TabIndex = 5;
            this.btnAllCheck.Text = "全选";
            this.btnAllCheck.UseVisualStyleBackColor = true;
            this.btnAllCheck.Visible = false;
            this.btnAllCheck.Click += new System.EventHandler(this.btnAllCheck_Click);
            // 
            // pnl_Navigator
            // 
            this.pnl_Navigator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.pnl_Navigator.Controls.Add(this.lb_Prompt);
            this.pnl_Navigator.Controls.Add(this.btnToJump);
            this.pnl_Navigator.Controls.Add(this.lb_AllPage);
            this.pnl_Navigator.Controls.Add(this.lb_Slash);
            this.pnl_Navigator.Controls.Add(this.txbCurPage);
            this.pnl_Navigator.Controls.Add(this.btnToEnd);
            this.pnl_Navigator.Controls.Add(this.btnToNext);
            this.pnl_Navigator.Controls.Add(this.btnToPrevious);
            this.pnl_Navigator.Controls.Add(this.btnToFirst);
            this.pnl_Navigator.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Navigator.Location = new System.Drawing.Point(0, 326);
            this.pnl_Navigator.Name = "pnl_Navigator";
            this.pnl_Navigator.Size = new System.Drawing.Size(668, 41);
            this.pnl_Navigator.TabIndex = 4;
            // 
            // lb_Prompt
            // 
            this.lb_Prompt.AutoSize = true;
            this.lb_Prompt.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_Prompt.ForeColor = System.Drawing.Color.Red;
            this.lb_Prompt.Location = new System.Drawing.Point(223, 2);
            this.lb_Prompt.Name = "lb_Prompt";
            this.lb_Prompt.Size = new System.Drawing.Size(50, 25);
            this.lb_Prompt.TabIndex = 8;
            this.lb_Prompt.Text = "提示";
            this.lb_Prompt.Visible = false;
            // 
            // btnToJump
            // 
            this.btnToJump.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToJump.Location = new System.Drawing.Point(121, 2);
            this.btnToJump.Name = "btnToJump";
            this.btnToJump.Size = new System.Drawing.Size(43, 26);
            this.btnToJump.TabIndex = 7;
            this.btnToJump.Text = "跳转";
            this.btnToJump.UseVisualStyleBackColor = true;
            this.btnToJump.Click += new System.EventHandler(this.btnToJump_Click);
            // 
            // lb_AllPage
            // 
            this.lb_AllPage.AutoSize = true;
            this.lb_AllPage.Location = new System.Drawing.Point(97, 9);
            this.lb_AllPage.Name = "lb_AllPage";
            this.lb_AllPage.Size = new System.Drawing.Size(23, 12);
            this.lb_AllPage.TabIndex = 6;
            this.lb_AllPage.Text = "999";
            // 
            // lb_Slash
            // 
            this.lb_Slash.AutoSize = true;
            this.lb_Slash.Location = new System.Drawing.Point(85, 9);
            this.lb_Slash.Name = "lb_Slash";
            this.lb_Slash.Size = new System.Drawing.Size(11, 12);
            this.lb_Slash.TabIndex = 5;
            this.lb_Slash.Text = "/";
            // 
            // txbCurPage
            // 
            this.txbCurPage.Location = new System.Drawing.Point(61, 5);
            this.txbCurPage.Name = "txbCurPage";
            this.txbCurPage.Size = new System.Drawing.Size(26, 21);
            this.txbCurPage.TabIndex = 4;
            this.txbCurPage.Text = "1";
            this.txbCurPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txbCurPage.TextChanged += new System.EventHandler(this.txbCurPage_TextChanged);
            this.txbCurPage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbCurPage_KeyPress);
            // 
            // btnToEnd
            // 
            this.btnToEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(247)))), ((int)(((byte)(254)))));
            this.btnToEnd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToEnd.Location = new System.Drawing.Point(194, 2);
            this.btnToEnd.Name = "btnToEnd";
            this.btnToEnd.Size = new System.Drawing.Size(26, 26);
            this.btnToEnd.TabIndex = 3;
            this.btnToEnd.Text = ">>";
            this.btnToEnd.UseVisualStyleBackColor = false;
            this.btnToEnd.Click += new System.EventHandler(this.btnToEnd_Click);
            // 
            // btnToNext
            // 
            this.btnToNext.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToNext.Location = new System.Drawing.Point(166, 2);
            this.btnToNext.Name = "btnToNext";
            this.btnToNext.Size = new System.Drawing.Size(26, 26);
            this.btnToNext.TabIndex = 2;
            this.btnToNext.Text = ">";
            this.btnToNext.UseVisualStyleBackColor = true;
            this.btnToNext.Click += new System.EventHandler(this.btnToNext_Click);
            // 
            // btnToPrevious
            // 
            this.btnToPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToPrevious.Location = new System.Drawing.Point(31, 2);
            this.btnToPrevious.Name = "btnToPrevious";
            this.btnToPrevious.Size = new System.Drawing.Size(26, 26);
            this.btnToPrevious.TabIndex = 1;
            this.btnToPrevious.Text = "<";
            this.btnToPrevious.UseVisualStyleBackColor = true;
            this.btnToPrevious.Click += new System.EventHandler(this.btnToPrevious_Click);
            // 
            // btnToFirst
            // 
            this.btnToFirst.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnToFirst.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnToFirst.Location = new System.Drawing.Point(3, 2);
            this.btnToFirst.Name = "btnToFirst";
            this.btnToFirst.Size = new System.Drawing.Size(26, 26);
            this.btnToFirst.TabIndex = 0;
            this.btnToFirst.Text = "<<";
            this.btnToFirst.UseVisualStyleBackColor = true;
            this.btnToFirst.Click += new System.EventHandler(this.btnToFirst_Click);
            // 
            // pnl_bottom
            // 
            this.pnl_bottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnl_bottom.Controls.Add(this.checkBox_Anon);
            this.pnl_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnl_bottom.Location = new System.Drawing.Point(0, 368);
            this.pnl_bottom.Name = "pnl_bottom";
            this.pnl_bottom.Size = new System.Drawing.Size(668, 0);
            this.pnl_bottom.TabIndex = 5;
            this.pnl_bottom.Visible = false;
            // 
            // checkBox_Anon
            // 
            this.checkBox_Anon.AutoSize = true;
            this.checkBox_Anon.ForeColor = System.Drawing.Color.Red;
            this.checkBox_Anon.Location = new System.Drawing.Point(12, 10);
            this.checkBox_Anon.Name = "checkBox_Anon";
            this.checkBox_Anon.Size = new System.Drawing.Size(72, 16);
            this.checkBox_Anon.TabIndex = 0;
            this.checkBox_Anon.Text = "匿名客户";
            this.checkBox_Anon.UseVisualStyleBackColor = true;
            this.checkBox_Anon.Visible = false;
            // 
            // JumpTimer
            // 
            this.JumpTimer.Interval = 1000;
            this.JumpTimer.Tick += new System.EventHandler(this.JumpTimer_Tick);
            // 
            // AppointTrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(247)))), ((int)(((byte)(254)))));
            this.CancelButton = this.btn_Close;
            this.ClientSize = new System.Drawing.Size(668, 368);
            this.Controls.Add(this.btnAllCheck);
            this.Controls.Add(this.pnl_bottom);
            this.Controls.Add(this.pnl_Navigator);
            this.Controls.Add(this.dgInitiativeTrade);
            this.Controls.Add(this.pnl_Top);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AppointTrade";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "未成交委托信息";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AppointTrade_FormClosing);
            this.Load += new System.EventHandler(this.AppointTrade_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgInitiativeTrade)).EndInit();
            this.pnl_Top.ResumeLayout(false);
            this.pnl_Top.PerformLayout();
            this.pnl_Navigator.ResumeLayout(false);
            this.pnl_Navigator.PerformLayout();
            this.pnl_bottom.ResumeLayout(false);
            this.pnl_bottom.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgInitiativeTrade;
        private System.Windows.Forms.Panel pnl_Top;
        private System.Windows.Forms.Label lb_Price;
        private System.Windows.Forms.Label lb_PriceTag;
        private System.Windows.Forms.Label lb_OrderNos;
        private System.Windows.Forms.Label lb_OrderNO;
        private System.Windows.Forms.Panel pnl_Navigator;
        private System.Windows.Forms.Panel pnl_bottom;
        private System.Windows.Forms.Button btn_BuySell;
        private System.Windows.Forms.CheckBox checkBox_Anon;
        private System.Windows.Forms.Label lb_AllPage;
        private System.Windows.Forms.Label lb_Slash;
        private System.Windows.Forms.TextBox txbCurPage;
        private System.Windows.Forms.Button btnToEnd;
        private System.Windows.Forms.Button btnToNext;
        private System.Windows.Forms.Button btnToPrevious;
        private System.Windows.Forms.Button btnToFirst;
        private System.Windows.Forms.Button btnToJump;
        private System.Windows.Forms.Button btnAllCheck;
        private System.Windows.Forms.Button btn_Close;
        private System.Windows.Forms.Label lb_Prompt;
        private System.Windows.Forms.Timer JumpTimer;
        private System.Windows.Forms.Label lb_OrderPrice;
        private System.Windows.Forms.Button btn_zixuan;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
