/*
 * Shows one counterparty trade record in a fixed-size dialog. The constructor stores the record,
 * and the Load handler sets the window icon from the shared resource manager and then fills the
 * value labels. An empty opponent ID or name hides both its caption and its value label, and a
 * present ID is shown masked.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using TradeClientApp.Zenvovel.ISSUE.Library;
#endregion

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class TradeOppoentFrm : Form
    {
        #region 字段
        /// <summary>
        /// The record to display. When it is null, every value label keeps the designer text "1".
        /// </summary>
        TradeOpp opponentInfo = null;
        #endregion 字段

        #region 构造器
        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="opp">对手方成交信息实体类</param>
        public TradeOppoentFrm(TradeOpp opp)
        {
            opponentInfo = opp;
            // Only the record is stored here. The labels are filled later by SetText from the Load
            // handler, after the designer has created them.
            this.InitializeComponent();
        }
        #endregion 构造器

        #region 事件
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TradeOppoentFrm_Load(object sender, EventArgs e)
        {
            Icon = (Icon)Library.Global.M_ResourceManager.GetObject("Logo.ico");
            SetText();
        }

        #endregion

        #region 方法
        /// <summary>
        /// 设置文本信息
        /// </summary>
        private void SetText()
        {
            if (this.opponentInfo != null)
            {
                this.lbTradeNOOne.Text = this.opponentInfo.TradeNO.ToString();
                this.lbCommodityNameOne.Text = this.opponentInfo.CommodityName.ToString();
                this.lbCommodityIDOne.Text = this.opponentInfo.CommodityID.ToString();
                this.lbTradePriceOne.Text = this.opponentInfo.TradePrice.ToString();
                this.lbTransferPLOne.Text = this.opponentInfo.TransferPL.ToString();
                this.lbTimeOne.Text = this.opponentInfo.Time.ToString();
                this.lbFeeOne.Text = this.opponentInfo.Fee.ToString();
                this.lbNumberOne.Text = this.opponentInfo.Number.ToString();
                this.lbBuySellOne.Text = this.opponentInfo.BuySell.ToString();
                this.lbTransferPriceOne.Text = this.opponentInfo.TransferPrice.ToString();
                // Null or empty IDs hide the caption and value together, so no placeholder "1" is
                // left showing.
                if (string.IsNullOrEmpty(this.opponentInfo.OpponentID))
                {
                    this.lbOpponentID.Visible = false;
                    this.lbOpponentIDOne.Visible = false;
                }
                else
                {
                    this.lbOpponentIDOne.Text = HideCustomerID(this.opponentInfo.OpponentID);
                }
                if (string.IsNullOrEmpty(this.opponentInfo.OpponentName))
                {
                    this.lbOpponentName.Visible = false;
                    this.lbOpponentNameOne.Visible = false;
                }
                else
                {
                    this.lbOpponentNameOne.Text = this.opponentInfo.OpponentName;
                }
            }
        }

        /// <summary>
        /// 交易商ID的第3、4位及第8位以后用“＊”号显示；
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        public string HideCustomerID(string CustomerID)
        {
            // Starts as null. Concatenating a char onto null yields that char as a string. For an
            // empty ID the loop never runs and null is returned.
            string csID = null;
            char[] charID = CustomerID.ToCharArray(0, CustomerID.Length);
            for (int i = 0; i < CustomerID.Length; i++)
            {
                // Keeps indices 0, 1, 4, 5 and 6 and masks every other position. For example,
                // "ABCDEFGHI" becomes "AB**EFG**", and a four-character ID "ABCD" becomes "AB**".
                if (i == 0 || i == 1 || i == 4 || i == 5 || i == 6)
                    csID += charID[i];
                else
                    csID += '*';
            }
            return csID;           
        }
        #endregion
    }
}
