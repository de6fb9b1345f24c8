/*
 * Hosts the gold-out window. On load it queries the current user's markets and firm through
 * Global.TradeLibrary and stores the results in shared Global fields. It then docks an apply
 * control in the upper data panel and a detail control in the lower query panel. After designer
 * setup, the two menu labels' text is converted to traditional Chinese; their click and paint
 * handlers are empty.
 */
using GoldOutApp.Lib;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GoldOutApp
{
    public partial class GoldOutForm : Form
    {
        //模块类别(0=提货1=出金) 
        int module = 0;
        GoldOutApp.MyControls.GoldOutApply apply;
        GoldOutApp.MyControls.GoldOutDetail detail;

        public GoldOutForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it rewrites the label text the designer has
            // just assigned.
            SetText();
        }

        private void SetText()
        {
            lblOut.Text = GoldOutApp.Lib.Global.ToTraditionalChinese(lblOut.Text);
            lblDetail.Text = GoldOutApp.Lib.Global.ToTraditionalChinese(lblDetail.Text);
        }

        private void lblOut_Click(object sender, EventArgs e)
        {
        }

        private void lblDetail_Click(object sender, EventArgs e)
        {
        }

        public void CloseMainForm()
        {
            this.Close();
        }

        private void GoldOutForm_Load(object sender, EventArgs e)
        {
            // Global.MarketHT, MarketID and FirmID are filled before the apply and detail controls
            // are created.
            QueryMarketInfo();
            GetFirmInfoList();
            apply = new GoldOutApp.MyControls.GoldOutApply();
            apply.BorderStyle = BorderStyle.None;
            apply.Dock = DockStyle.Fill;
            this.pnlData.Controls.Add(apply);
            detail = new GoldOutApp.MyControls.GoldOutDetail();
            detail.BorderStyle = BorderStyle.None;
            detail.Dock = DockStyle.Fill;
            this.pnlQueryData.Controls.Add(detail);
        }

        #region label边框线
        /// <summary>
        /// Outlines the rectangle from the origin to width by height with a solid line in the given
        /// colour.
        /// </summary>
        private void LabelDrawBorder(Graphics g, Color borderColor, int width, int height)
        {
            Rectangle re = new Rectangle(0, 0, width, height);
            ControlPaint.DrawBorder(g, re, borderColor, ButtonBorderStyle.Solid);
        }
        #endregion

        #region label边框
        private void lblOut_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lblDetail_Paint(object sender, PaintEventArgs e)
        {
        }
        #endregion

        //加载市场信息
        private void QueryMarketInfo()
        {
            TradeInterface.Zenvovel.ISSUE.DataVO.MarketQueryRequestVO reqVO = new TradeInterface.Zenvovel.ISSUE.DataVO.MarketQueryRequestVO();
            reqVO.UserID = Global.UserID;

            Hashtable MarketHT = new Hashtable();
            TradeInterface.Zenvovel.ISSUE.DataVO.MarketQueryResponseVO resVO = Global.TradeLibrary.MarketQuery(reqVO);
            // A nonzero RetCode is only logged; execution continues and reads MarkeInfoList from
            // the same response.
            if (resVO.RetCode != 0)
            {
                HttpTrade.Zenvovel.ISSUE.Lib.WriteLog.WriteMsg("市场详细信息查询错误：" + resVO.RetMessage);
            }

            List<TradeInterface.Zenvovel.ISSUE.DataVO.MarkeInfo> marketInfoList = resVO.MarkeInfoList;
            for (int i = 0; i < marketInfoList.Count; i++)
            {
                // Hashtable.Add throws ArgumentException if two returned markets share a MarketID.
                MarketHT.Add(marketInfoList[i].MarketID, marketInfoList[i]);
            }

            Global.MarketHT = MarketHT;

            // MarketID is set only when exactly one market came back; with two or more it keeps
            // whatever value it had before.
            if (Global.MarketHT != null && Global.MarketHT.Count == 1)
            {
                foreach (DictionaryEntry de in Global.MarketHT)
                {
                    TradeInterface.Zenvovel.ISSUE.DataVO.MarkeInfo mkInfo = (TradeInterface.Zenvovel.ISSUE.DataVO.MarkeInfo)de.Value;
                    if (mkInfo != null)
                    {
                        Global.MarketID = mkInfo.MarketID;
                    }
                }
            }
        }

        private void GetFirmInfoList()
        {
            // Only FirmID is kept from the firm info returned for the current user.
            Global.FirmID = Global.TradeLibrary.GetFirmInfo(Global.UserID).FirmID;
        }
    }
}
