/*
 * Keeps the broadcasts the server sends, dropping any that match a kept one by title, content and
 * time, and shows them in a top-most window built on demand. broadCastBuffer appends new messages
 * and refreshes the list only while the window exists. showBroadcast builds the window on first
 * use or after it was closed, refills it and brings it forward. The window's FormClosed handler
 * sets broadcastForm back to null, so the next show builds a new window with new list and text
 * controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// 广播：保存服务器随系统时间发来的广播，菜单“广播”时在窗口中显示
    /// </summary>
    public class Broadcast
    {
        /// <summary>
        /// 收到的广播（按收到的顺序，同一条只保存一次）
        /// </summary>
        private List<TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast> broadcastList = new List<TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast>();

        /// <summary>
        /// 显示广播的窗口，关闭后为 null
        /// </summary>
        private Form broadcastForm = null;
        /// <summary>
        /// Created by CreateForm and replaced each time the window is rebuilt; FillBroadcast may
        /// only run after CreateForm, which both callers ensure through the broadcastForm check.
        /// </summary>
        private ListView listBroadcast;
        private TextBox txtContent;

        /// <summary>
        /// 保存广播（界面线程调用）
        /// </summary>
        /// <param name="broadcasts">服务器发来的广播</param>
        public void broadCastBuffer(List<TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast> broadcasts)
        {
            // Set only when at least one new message is stored, so a batch made only of duplicates
            // or nulls does not refill the list and move the selection.
            bool added = false;
            foreach (TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast broadcast in broadcasts)
            {
                // A message counts as a duplicate only when all three fields match; one with the
                // same title and content but another time is kept. The passed list itself must not
                // be null, or the foreach throws.
                if (broadcast != null && !this.broadcastList.Exists(delegate (TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast kept)
                {
                    return kept.Title == broadcast.Title && kept.Content == broadcast.Content && kept.Time == broadcast.Time;
                }))
                {
                    this.broadcastList.Add(broadcast);
                    added = true;
                }
            }
            // While the window is closed nothing is redrawn; showBroadcast refills it when it is
            // next opened.
            if (added && this.broadcastForm != null)
            {
                FillBroadcast();
            }
        }

        /// <summary>
        /// 在窗口中显示保存的广播，最新的在最前
        /// </summary>
        public void showBroadcast()
        {
            // Null both before the first show and after the user closes the window.
            if (this.broadcastForm == null)
            {
                CreateForm();
            }
            FillBroadcast();
            this.broadcastForm.Show();
            // Show alone does not bring an already open window to the front, so it is also
            // activated.
            this.broadcastForm.Activate();
        }

        /// <summary>
        /// 填充广播列表
        /// </summary>
        private void FillBroadcast()
        {
            this.listBroadcast.BeginUpdate();
            this.listBroadcast.Items.Clear();
            // Walks the list backwards so the newest comes first: kept A, B, C gives rows C, B, A.
            for (int i = this.broadcastList.Count - 1; i >= 0; i--)
            {
                ListViewItem item = new ListViewItem(this.broadcastList[i].Time);
                item.SubItems.Add(this.broadcastList[i].Title);
                // The row keeps the message itself, so the selection handler reads its content
                // without a lookup.
                item.Tag = this.broadcastList[i];
                this.listBroadcast.Items.Add(item);
            }
            this.listBroadcast.EndUpdate();
            // Cleared before row 0 is selected; that selection raises SelectedIndexChanged, which
            // writes its content. With no messages the box stays empty.
            this.txtContent.Text = string.Empty;
            if (this.listBroadcast.Items.Count > 0)
            {
                this.listBroadcast.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// 选中的广播内容显示在下方
        /// </summary>
        private void listBroadcast_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the items also raises the event with nothing selected; this guard skips
            // that case.
            if (this.listBroadcast.SelectedItems.Count > 0)
            {
                TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast broadcast = (TradeInterface.Zenvovel.ISSUE.DataVO.Broadcast)this.listBroadcast.SelectedItems[0].Tag;
                this.txtContent.Text = broadcast.Content;
            }
        }

        private void CreateForm()
        {
            this.broadcastForm = new Form();
            this.listBroadcast = new ListView();
            this.txtContent = new TextBox();
            // 
            // listBroadcast
            // 
            this.listBroadcast.Columns.Add("时间", 140);
            this.listBroadcast.Columns.Add("标题", 300);
            this.listBroadcast.Dock = DockStyle.Top;
            this.listBroadcast.FullRowSelect = true;
            this.listBroadcast.HideSelection = false;
            this.listBroadcast.MultiSelect = false;
            this.listBroadcast.Name = "listBroadcast";
            this.listBroadcast.Size = new Size(480, 150);
            this.listBroadcast.View = View.Details;
            this.listBroadcast.SelectedIndexChanged += new EventHandler(listBroadcast_SelectedIndexChanged);
            // 
            // txtContent
            // 
            this.txtContent.BackColor = Color.White;
            this.txtContent.Dock = DockStyle.Fill;
            this.txtContent.Multiline = true;
            this.txtContent.Name = "txtContent";
            this.txtContent.ReadOnly = true;
            this.txtContent.ScrollBars = ScrollBars.Vertical;
            // 
            // broadcastForm
            // 
            this.broadcastForm.BackColor = Color.FromArgb(236, 243, 246);
            this.broadcastForm.ClientSize = new Size(480, 320);
            // The text box is added first and the list second; WinForms docks the last-added
            // control first, so the list takes the top 150 pixels and the text box fills the rest.
            this.broadcastForm.Controls.Add(this.txtContent);
            this.broadcastForm.Controls.Add(this.listBroadcast);
            this.broadcastForm.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.broadcastForm.Icon = (Icon)Global.M_ResourceManager.GetObject("Logo.ico");
            this.broadcastForm.MaximizeBox = false;
            this.broadcastForm.MinimizeBox = false;
            this.broadcastForm.Name = "Broadcast";
            this.broadcastForm.ShowInTaskbar = false;
            this.broadcastForm.StartPosition = FormStartPosition.CenterScreen;
            this.broadcastForm.Text = Global.M_ResourceManager.GetString("TradeStr_toolStripButtonMsg");
            this.broadcastForm.TopMost = true;
            // The closed form is disposed, so the field is cleared rather than reused.
            this.broadcastForm.FormClosed += delegate (object sender, FormClosedEventArgs e)
            {
                this.broadcastForm = null;
            };
        }
    }
}
