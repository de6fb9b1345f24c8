/*
 * A borderless dialog for three trade options: matching the product code to the quote, keeping the
 * order form after submitting, and keeping buy and sell codes in step. On load, the check boxes
 * are set from Global and IniData. Each check change writes straight to those shared values. OK
 * also writes the three values to the Set section of ISSUE_Trade.ini. Cancel only closes, so
 * in-memory values already changed stay changed and only the ini file keeps its old content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 交易设置
    /// </summary>
    public class OrderSet : Form
    {
        #region [声明]

        #region [控件]

        private Button btnCancel;
        private Button btnOk;
        private Panel panelTab;
        private Label labelTitle;
        private CheckBox chkTwoWay;
        private CheckBox chkClear;
        private CheckBox chkHQ;

        #endregion

        #region [变量]

        private IContainer components = null;

        #endregion

        #endregion

        #region [初始化]

        /// <summary>
        /// 初始化
        /// </summary>
        public OrderSet()
        {
            // InitializeComponent must run first, because SetText reads the captions it assigns.
            InitializeComponent();
            SetText();
        }

        /// <summary>
        /// 转换繁体中文
        /// </summary>
        private void SetText()
        {
            // Each designer caption is replaced once by its converted form, so later caption
            // changes are not converted.
            labelTitle.Text = Global.ToTraditionalChinese(labelTitle.Text);
            chkHQ.Text = Global.ToTraditionalChinese(chkHQ.Text);
            chkClear.Text = Global.ToTraditionalChinese(chkClear.Text);
            chkTwoWay.Text = Global.ToTraditionalChinese(chkTwoWay.Text);
            btnOk.Text = Global.ToTraditionalChinese(btnOk.Text);
            btnCancel.Text = Global.ToTraditionalChinese(btnCancel.Text);
        }

        #endregion

        #region [控件事件]

        /// <summary>
        /// 是否同行情一致时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkHQ_CheckedChanged(object sender, EventArgs e)
        {
            Global.WithHQChange = chkHQ.Checked;
        }

        /// <summary>
        /// 委托后不清空改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkClear_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is stored as 1 when checked and 0 otherwise; OrderSet_Load treats only 1 as
            // checked, so any other number shows unchecked.
            if (chkClear.Checked)
                IniData.GetInstance().BSFormSet = 1;
            else
                IniData.GetInstance().BSFormSet = 0;
        }

        /// <summary>
        /// 双向委托买卖代码保持一致
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTwoWay_CheckedChanged(object sender, EventArgs e)
        {
            Global.TwoAsync = chkTwoWay.Checked;
        }

        /// <summary>
        /// 交易设置确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // SaveSet runs before Close so the ini file gets the values the check boxes have
            // already pushed into Global and IniData.
            SaveSet();
            Close();
        }

        #endregion

        #region [常规函数]

        /// <summary>
        /// 保存设置信息
        /// </summary>
        private void SaveSet()
        {
            // The values written come from the shared state, not the check boxes. Booleans are
            // written as "True" or "False", and BSFormSet as its number.
            IniFile CfgFile = new IniFile(Global.ConfigPath + "ISSUE_Trade.ini");
            CfgFile.IniWriteValue("Set", "TwoAsync", Global.TwoAsync.ToString());
            CfgFile.IniWriteValue("Set", "BSFormSet", IniData.GetInstance().BSFormSet.ToString());
            CfgFile.IniWriteValue("Set", "WithHQChange", Global.WithHQChange.ToString());
        }

        /// <summary>
        /// 交易设置取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // This closes without writing the ini file and does not restore shared values already
            // changed by the check boxes.
            Close();
        }

        /// <summary>
        /// 交易设置加载初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OrderSet_Load(object sender, EventArgs e)
        {
            // Setting Checked raises CheckedChanged only when the value differs from the designer
            // default of false, and that handler writes the same value back.
            chkHQ.Checked = Global.WithHQChange;
            if (IniData.GetInstance().BSFormSet == 1)
                chkClear.Checked = true;
            else
                chkClear.Checked = false;
            chkTwoWay.Checked = Global.TwoAsync;
        }

        #endregion

        #region [窗体设计]

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; base.Dispose handles the controls in
            // Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderSet));
            btnCancel = new Button();
            btnOk = new Button();
            panelTab = new Panel();
            chkTwoWay = new CheckBox();
            chkClear = new CheckBox();
            chkHQ = new CheckBox();
            labelTitle = new Label();
            panelTab.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.BackgroundImage = (Image)resources.GetObject("btnCancel.BackgroundImage");
            btnCancel.BackgroundImageLayout = ImageLayout.Stretch;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Location = new Point(159, 175);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(73, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            btnOk.BackgroundImage = (Image)resources.GetObject("btnOk.BackgroundImage");
            btnOk.BackgroundImageLayout = ImageLayout.Stretch;
            btnOk.FlatAppearance.BorderSize = 0;
            btnOk.FlatStyle = FlatStyle.Flat;
            btnOk.Location = new Point(54, 175);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(73, 23);
            btnOk.TabIndex = 0;
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // panelTab
            // 
            panelTab.BackgroundImage = (Image)resources.GetObject("panelTab.BackgroundImage");
            panelTab.Controls.Add(chkTwoWay);
            panelTab.Controls.Add(chkClear);
            panelTab.Controls.Add(chkHQ);
            panelTab.Controls.Add(labelTitle);
            panelTab.Controls.Add(btnCancel);
            panelTab.Controls.Add(btnOk);
            panelTab.Dock = DockStyle.Fill;
            panelTab.Location = new Point(0, 0);
            panelTab.Name = "panelTab";
            panelTab.Size = new Size(284, 223);
            panelTab.TabIndex = 2;
            // 
            // chkTwoWay
            // 
            chkTwoWay.AutoSize = true;
            chkTwoWay.BackColor = Color.Transparent;
            chkTwoWay.Location = new Point(54, 134);
            chkTwoWay.Name = "chkTwoWay";
            chkTwoWay.Size = new Size(168, 16);
            chkTwoWay.TabIndex = 5;
            chkTwoWay.Text = "双向委托买卖代码保持一致";
            chkTwoWay.UseVisualStyleBackColor = false;
            chkTwoWay.CheckedChanged += new EventHandler(chkTwoWay_CheckedChanged);
            // 
            // chkClear
            // 
            chkClear.AutoSize = true;
            chkClear.BackColor = Color.Transparent;
            chkClear.Location = new Point(54, 91);
            chkClear.Name = "chkClear";
            chkClear.Size = new Size(96, 16);
            chkClear.TabIndex = 4;
            chkClear.Text = "委托后不清空";
            chkClear.UseVisualStyleBackColor = false;
            chkClear.CheckedChanged += new EventHandler(chkClear_CheckedChanged);
            // 
            // chkHQ
            // 
            chkHQ.AutoSize = true;
            chkHQ.BackColor = Color.Transparent;
            chkHQ.Location = new Point(54, 48);
            chkHQ.Name = "chkHQ";
            chkHQ.Size = new Size(156, 16);
            chkHQ.TabIndex = 3;
            chkHQ.Text = "藏品代码与行情藏品一致";
            chkHQ.UseVisualStyleBackColor = false;
            chkHQ.CheckedChanged += new EventHandler(chkHQ_CheckedChanged);
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.BackColor = Color.Transparent;
            labelTitle.ForeColor = Color.Blue;
            labelTitle.Location = new Point(2, 5);
            labelTitle.Name = "labelTitle";
            labelTitle.Size = new Size(53, 12);
            labelTitle.TabIndex = 2;
            labelTitle.Text = "交易设置";
            labelTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // OrderSet
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            ClientSize = new Size(284, 223);
            Controls.Add(panelTab);
            FormBorderStyle = FormBorderStyle.None;
            Name = "OrderSet";
            StartPosition = FormStartPosition.CenterParent;
            Text = "交易设置";
            Load += new EventHandler(OrderSet_Load);
            panelTab.ResumeLayout(false);
            panelTab.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
