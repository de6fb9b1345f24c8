namespace TradeClientApp.Zenvovel.ISSUE
{
    partial class MainForm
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("买入[F1]", 0, 0);
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("卖出[F2]", 1, 1);
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("撤单[F3]", 2, 2);
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("双向委托[F6]", 3, 3);
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("买入", 0, 0);
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("卖出", 1, 1);
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("市价委托", 4, 4, new System.Windows.Forms.TreeNode[] {
            treeNode5,
            treeNode6});
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("当日委托", 6, 6);
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("当日成交", 6, 6);
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("持仓明细", 6, 6);
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("投资人信息", 6, 6);
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("查询[F4]", 5, 5, new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("预埋单", 7, 7);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelTreeView = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView = new System.Windows.Forms.TreeView();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.info = new System.Windows.Forms.ToolStripStatusLabel();
            this.user = new System.Windows.Forms.ToolStripStatusLabel();
            this.status = new System.Windows.Forms.ToolStripStatusLabel();
            this.time = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.TsmReturn = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmHide = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmLock = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmSet = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmMsg = new System.Windows.Forms.ToolStripMenuItem();
            this.TsmSimp = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTab = new System.Windows.Forms.Panel();
            this.panelOrder = new System.Windows.Forms.Panel();
            this.timerSysTime = new System.Windows.Forms.Timer(this.components);
            this.timerTrade = new System.Windows.Forms.Timer(this.components);
            this.panelMain.SuspendLayout();
            this.panelTreeView.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMain.Controls.Add(this.panelTreeView);
            this.panelMain.Controls.Add(this.statusStrip);
            this.panelMain.Controls.Add(this.panelTitle);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(942, 565);
            this.panelMain.TabIndex = 0;
            // 
            // panelTreeView
            // 
            this.panelTreeView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.panelTreeView.Controls.Add(this.splitContainer1);
            this.panelTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTreeView.Location = new System.Drawing.Point(0, 46);
            this.panelTreeView.Name = "panelTreeView";
            this.panelTreeView.Size = new System.Drawing.Size(940, 495);
            this.panelTreeView.TabIndex = 1;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(224)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            this.splitContainer1.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.splitContainer1.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.splitContainer1.Size = new System.Drawing.Size(940, 495);
            this.splitContainer1.SplitterDistance = 100;
            this.splitContainer1.TabIndex = 1;
            // 
            // treeView
            // 
            this.treeView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeView.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            treeNode1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode1.ImageIndex = 0;
            treeNode1.Name = "Buy";
            treeNode1.SelectedImageIndex = 0;
            treeNode1.Text = "买入[F1]";
            treeNode2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode2.ImageIndex = 1;
            treeNode2.Name = "Sell";
            treeNode2.SelectedImageIndex = 1;
            treeNode2.Text = "卖出[F2]";
            treeNode3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode3.ImageIndex = 2;
            treeNode3.Name = "Revoke";
            treeNode3.SelectedImageIndex = 2;
            treeNode3.Text = "撤单[F3]";
            treeNode4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode4.ImageIndex = 3;
            treeNode4.Name = "TwoWayTrust";
            treeNode4.SelectedImageIndex = 3;
            treeNode4.Text = "双向委托[F6]";
            treeNode5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode5.ImageIndex = 0;
            treeNode5.Name = "MarketOrder_Buy";
            treeNode5.SelectedImageIndex = 0;
            treeNode5.Text = "买入";
            treeNode6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode6.ImageIndex = 1;
            treeNode6.Name = "MarketOrder_Sell";
            treeNode6.SelectedImageIndex = 1;
            treeNode6.Text = "卖出";
            treeNode7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode7.ImageIndex = 4;
            treeNode7.Name = "MarketOrder";
            treeNode7.SelectedImageIndex = 4;
            treeNode7.Text = "市价委托";
            treeNode8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode8.ImageIndex = 6;
            treeNode8.Name = "DayTrust";
            treeNode8.SelectedImageIndex = 6;
            treeNode8.Text = "当日委托";
            treeNode9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode9.ImageIndex = 6;
            treeNode9.Name = "DayTrader";
            treeNode9.SelectedImageIndex = 6;
            treeNode9.Text = "当日成交";
            treeNode10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode10.ImageIndex = 6;
            treeNode10.Name = "Holding";
            treeNode10.SelectedImageIndex = 6;
            treeNode10.Text = "持仓明细";
            treeNode11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode11.ImageIndex = 6;
            treeNode11.Name = "Investors";
            treeNode11.SelectedImageIndex = 6;
            treeNode11.Text = "投资人信息";
            treeNode12.ImageIndex = 5;
            treeNode12.Name = "Query";
            treeNode12.SelectedImageIndex = 5;
            treeNode12.Text = "查询[F4]";
            treeNode13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            treeNode13.ImageIndex = 7;
            treeNode13.Name = "PrePay";
            treeNode13.SelectedImageIndex = 7;
            treeNode13.Text = "预埋单";
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode7,
            treeNode12,
            treeNode13});
            this.treeView.ShowPlusMinus = false;
            this.treeView.ShowRootLines = false;
            this.treeView.Size = new System.Drawing.Size(100, 495);
            this.treeView.TabIndex = 0;
            this.treeView.TabStop = false;
            this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // statusStrip
            // 
            this.statusStrip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(243)))), ((int)(((byte)(246)))));
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.info,
            this.user,
            this.status,
            this.time});
            this.statusStrip.Location = new System.Drawing.Point(0, 541);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(940, 22);
            this.statusStrip.TabIndex = 2;
            this.statusStrip.SizeChanged += new System.EventHandler(this.statusStrip_SizeChanged);
            // 
            // info
            // 
            this.info.AutoSize = false;
            this.info.ForeColor = System.Drawing.SystemColors.ControlText;
            this.info.Name = "info";
            this.info.Size = new System.Drawing.Size(500, 17);
            this.info.Text = "信息提示";
            this.info.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // user
            // 
            this.user.Name = "user";
            this.user.Size = new System.Drawing.Size(68, 17);
            this.user.Text = "登录用户：";
            this.user.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // status
            // 
            this.status.BackColor = System.Drawing.Color.Lime;
            this.status.DoubleClickEnabled = true;
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(32, 17);
            this.status.Text = "连接";
            this.status.DoubleClick += new System.EventHandler(this.status_DoubleClick);
            // 
            // time
            // 
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(70, 17);
            this.time.Text = "HH:MM:SS";
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.menuStrip);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(940, 46);
            this.panelTitle.TabIndex = 0;
            // 
            // menuStrip
            // 
            this.menuStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip.BackgroundImage")));
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsmReturn,
            this.TsmHide,
            this.TsmLock,
            this.TsmSet,
            this.TsmMsg,
            this.TsmSimp});
            this.menuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(940, 46);
            this.menuStrip.TabIndex = 0;
            // 
            // TsmReturn
            // 
            this.TsmReturn.AutoSize = false;
            this.TsmReturn.Image = ((System.Drawing.Image)(resources.GetObject("TsmReturn.Image")));
            this.TsmReturn.Name = "TsmReturn";
            this.TsmReturn.Size = new System.Drawing.Size(42, 42);
            this.TsmReturn.Text = "还原";
            this.TsmReturn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsmReturn.Visible = false;
            this.TsmReturn.Click += new System.EventHandler(this.toolStripMenuItemReturn_Click);
            // 
            // TsmHide
            // 
            this.TsmHide.AutoSize = false;
            this.TsmHide.Image = ((System.Drawing.Image)(resources.GetObject("TsmHide.Image")));
            this.TsmHide.Name = "TsmHide";
            this.TsmHide.Size = new System.Drawing.Size(42, 42);
            this.TsmHide.Text = "隐藏";
            this.TsmHide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsmHide.Visible = false;
            this.TsmHide.Click += new System.EventHandler(this.TsmHide_Click);
            // 
            // TsmLock
            // 
            this.TsmLock.AutoSize = false;
            this.TsmLock.Image = ((System.Drawing.Image)(resources.GetObject("TsmLock.Image")));
            this.TsmLock.Name = "TsmLock";
            this.TsmLock.Size = new System.Drawing.Size(42, 42);
            this.TsmLock.Text = "锁定";
            this.TsmLock.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsmLock.Click += new System.EventHandler(this.TsmLock_Click);
            // 
            // TsmSet
            // 
            this.TsmSet.AutoSize = false;
            this.TsmSet.Image = ((System.Drawing.Image)(resources.GetObject("TsmSet.Image")));
            this.TsmSet.Name = "TsmSet";
            this.TsmSet.Size = new System.Drawing.Size(42, 42);
            this.TsmSet.Text = "设置";
            this.TsmSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsmSet.Click += new System.EventHandler(this.toolStripMenuSet_Click);
            // 
            // TsmMsg
            // 
            this.TsmMsg.AutoSize = false;
            this.TsmMsg.Image = ((System.Drawing.Image)(resources.GetObject("TsmMsg.Image")));
            this.TsmMsg.Name = "TsmMsg";
            this.TsmMsg.Size = new System.Drawing.Size(42, 42);
            this.TsmMsg.Text = "广播";
            this.TsmMsg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsmMsg.Visible = false;
            this.TsmMsg.Click += new System.EventHandler(this.TsmMsg_Click);
            // 
            // TsmSimp
            // 
            this.TsmSimp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TsmSimp.AutoSize = false;
            this.TsmSimp.Image = ((System.Drawing.Image)(resources.GetObject("TsmSimp.Image")));
            this.TsmSimp.Name = "TsmSimp";
            this.TsmSimp.Size = new System.Drawing.Size(42, 42);
            this.TsmSimp.Text = "精简";
            this.TsmSimp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.TsmSimp.Click += new System.EventHandler(this.toolStripMenuItemSimp_Click);
            // 
            // panelTab
            // 
            this.panelTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTab.Location = new System.Drawing.Point(0, 0);
            this.panelTab.Name = "panelTab";
            this.panelTab.Size = new System.Drawing.Size(726, 495);
            this.panelTab.TabIndex = 2;
            // 
            // panelOrder
            // 
            this.panelOrder.AutoSize = true;
            this.panelOrder.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelOrder.Location = new System.Drawing.Point(0, 0);
            this.panelOrder.Name = "panelOrder";
            this.panelOrder.Size = new System.Drawing.Size(726, 0);
            this.panelOrder.TabIndex = 1;
            // 
            // timerSysTime
            // 
            this.timerSysTime.Tick += new System.EventHandler(this.timerSysTime_Tick);
            // 
            // timerTrade
            // 
            this.timerTrade.Interval = 1000;
            this.timerTrade.Tick += new System.EventHandler(this.timerTrade_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSize = false;
            this.ClientSize = new System.Drawing.Size(942, 565);
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "新版发售交易模块";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.panelTreeView.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem TsmSet;
        private System.Windows.Forms.ToolStripMenuItem TsmMsg;
        private System.Windows.Forms.ToolStripMenuItem TsmLock;
        private System.Windows.Forms.ToolStripMenuItem TsmHide;
        private System.Windows.Forms.Panel panelTreeView;
        public System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panelTab;
        private System.Windows.Forms.Panel panelOrder;
        private System.Windows.Forms.ToolStripMenuItem TsmSimp;
        private System.Windows.Forms.ToolStripMenuItem TsmReturn;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel info;
        private System.Windows.Forms.ToolStripStatusLabel user;
        private System.Windows.Forms.ToolStripStatusLabel status;
        private System.Windows.Forms.ToolStripStatusLabel time;
        private System.Windows.Forms.Timer timerSysTime;
        private System.Windows.Forms.Timer timerTrade;
    }
}
