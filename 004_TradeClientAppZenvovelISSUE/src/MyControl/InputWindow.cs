/*
 * A modal dialog that asks for the quantity to take from a listed appointed-trade order, then
 * places the matching opposite-side order. On construction it queues a background query for the
 * largest quantity that can be traded. The worker sends the result back to the UI thread with
 * Invoke, and a sequence number makes sure only the latest query's answer is shown. The text box
 * accepts only digits, and TextChanged lowers any entry to the displayed maximum. Confirm builds
 * an OrderRequestVO, optionally asks for confirmation, submits it and reloads the holding order
 * query.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
	/// <summary>
	/// 指定交易摘牌信息输入框
	/// </summary>
	public class InputWindow : Form
	{
		private OperationManager operationManager = OperationManager.GetInstance();
		/// <summary>
		/// The listed order being answered: its direction, commodity, price, quantity, target order
		/// and target firm feed both the quantity query and the request.
		/// </summary>
		private AppointInputOrder appointOrder;
		/// <summary>
		/// Replaced by the constructor argument; its IsAnonymous goes into the request, and its
		/// StartNum is reset to 1 before the order query is reloaded.
		/// </summary>
		private AppointTradeInfo infos = new AppointTradeInfo();
		private NumericQtyInfoInputCallback numericQtyInfoInput;
		private System.Windows.Forms.Label InputLabel;
		private System.Windows.Forms.TextBox InputBox;
		private System.Windows.Forms.Button ConfirmBtn;
		private System.Windows.Forms.Button CancelBtn;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labMaxNum;
		private System.Windows.Forms.Label lbMaxNumber;
		/// <summary>
		/// Sequence number of the most recent quantity query; each getNum call bumps it, and
		/// NumericQtyInfo ignores results that carry any other value.
		/// </summary>
		private Int64 querytimeL;
		/// <summary>
		/// Written on the pool thread in Qty. The constructor copies it into the label without
		/// waiting for the query, and NumericQtyInfo later overwrites the label with the fresh
		/// result.
		/// </summary>
		private int MaxTradeNum;
		/// <summary>
		/// 构造函数
		/// </summary>
		public InputWindow(AppointInputOrder appointOrder, AppointTradeInfo info)
		{
			InitializeComponent();
			this.appointOrder = appointOrder;
			this.infos = info;
            getNum(appointOrder.BuyOrSell,appointOrder.CommodityID,appointOrder.Price);//查可售数量
			//解决TradeNum事件中TradeNum.Handle未创建问题
			this.CreateHandle();
			this.Text = "摘牌数量";
			InputLabel.Text = "请输入数量：";
			// Both branches set the same text and colour, so the label does not depend on
			// direction.
			if (appointOrder.BuyOrSell == 1)
			{
				labMaxNum.ForeColor = Global.LightColor;
				labMaxNum.Text = "参考可摘牌数量：";
			}
			else
			{
				labMaxNum.ForeColor = Global.LightColor;
				labMaxNum.Text = "参考可摘牌数量：";
			}
			lbMaxNumber.Text = this.MaxTradeNum.ToString();
			// Assigning the text raises InputBox_TextChanged, which lowers the prefilled quantity
			// to the label's number whenever both parse.
			InputBox.Text = appointOrder.Number.ToString();
			InputBox.Focus();
		}
		/// <summary>
		/// 查询可交易数量
		/// </summary>
		/// <param name="buyOrSell">买卖方向</param>
		/// <param name="commodityID">货物ID</param>
		private void getNum(short buyOrSell, string commodityID,double price)
		{           
            // Each query gets a new sequence number, which travels with the query so its answer
            // can be matched later.
            try
            {
                this.querytimeL += 1L;
            }
            catch (Exception ex)
            {
                this.querytimeL = 0L;
            }
			short bstype = 0, oltype = 0;

			// The query is for the opposite side of the listed order: a listed BuyOrSell of 2
			// queries type 1/1, and any other value queries 2/2.
			if (buyOrSell == 2)
			{
				bstype = 1;
				oltype = 1;//买开
			}
			else
			{
				bstype = 2;
				oltype = 2;//卖开
			}

			// WaitCallback carries a single state object, so the parameters are packed into a
			// Hashtable. Qty unboxes them with exact casts, so the key names and boxed types
			// (string, short, double, Int64) must stay in step.
			System.Collections.Hashtable input = new System.Collections.Hashtable();
			input.Add("Commodity", commodityID);
			input.Add("B_SType", bstype);
			input.Add("O_LType", oltype);
			input.Add("numericPrice", price);
			input.Add("tbTranc_comboTranc", Global.UserID + "00");
            input.Add("Times", this.querytimeL);
			// The calculation runs on a pool thread so the constructor is not held up by it.
			ThreadPool.QueueUserWorkItem(new WaitCallback(Qty), input);

		}


		/// <summary>
		/// 查询可交易数量工作者
		/// </summary>
		/// <param name="o"></param>
		private void Qty(Object o)
		{
            Int32 LargestTradeNum = 0;
			Hashtable hashInput = (Hashtable)o;
			Int64 times = (Int64)hashInput["Times"];
			// A null commodity lookup ends the worker quietly, leaving the label as the
			// constructor set it.
			CommodityInfo commodityInfo = operationManager.orderOperator.GetCommodityInfo((string)hashInput["Commodity"]);
			//商品信息错误
			if (commodityInfo == null)
			{
				return;
			}

            try
            {
                LargestTradeNum = operationManager.orderOperator.CalculateLargestTradeNum(commodityInfo, (Double)hashInput["numericPrice"],
                    (short)hashInput["B_SType"], (short)hashInput["O_LType"], 0, Global.MarketID, (string)hashInput["tbTranc_comboTranc"]);//委托方式

                this.MaxTradeNum = LargestTradeNum;
                numericQtyInfoInput = new NumericQtyInfoInputCallback(NumericQtyInfo);
                // Blocks this pool thread, polling every 100 ms, because Invoke throws while the form
                // has no handle. A dialog disposed meanwhile makes Invoke throw into the catch.
                HandleCreated();
                // Passes the sequence number captured at queue time so NumericQtyInfo can drop
                // stale answers. Failures in the calculation or in Invoke are only logged.
                this.Invoke(numericQtyInfoInput, new object[]{ commodityInfo, LargestTradeNum,times });
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("查询可摘牌数量错误" + ex.Message);
            }
		}
        private delegate void NumericQtyInfoInputCallback(CommodityInfo commodityInfo,long TradeNum, long ltimes);

        /// <summary>
        /// 查询可交易数量
        /// </summary>
        /// <param name="commodityInfo">CommodityInfo</param>
        /// <param name="TradeNum">可交易数量</param>
        private void NumericQtyInfo(CommodityInfo commodityInfo, long TradeNum, long ltimes)
        {
            // A negative quantity is shown as "0". A stale or null result leaves the label
            // untouched.
            if (commodityInfo != null && ltimes == this.querytimeL)
            {
                if (TradeNum >= 0)
                {
                    this.lbMaxNumber.ForeColor = Global.LightColor;
                    this.lbMaxNumber.Text = TradeNum.ToString();	  
                }
                else
                {
                    this.lbMaxNumber.Text = "0";
                }
            }
            // This runs even for stale results. Resetting the order's quantity re-runs the limit
            // in TextChanged against the new maximum: an order of 50 with a maximum of 30 shows
            // 30.
            this.InputBox.Text = this.appointOrder.Number.ToString();
        }

		private void HandleCreated()
		{
			while (this.IsHandleCreated == false && !this.IsDisposed)
			{
				Thread.Sleep(100);
			}
		}

		/// <summary>
		/// 确定按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ConfirmBtn_Click(object sender, System.EventArgs e)
		{
			OrderRequestVO QOV = new OrderRequestVO();
			QOV.UserID = Global.UserID;
			QOV.CustomerID = this.appointOrder.CustomerID;
			QOV.MarketID = Global.MarketID;
			QOV.IsAnonymous = this.infos.IsAnonymous;

			// The request takes the opposite side: a listed order of 2 gives BuySell 1, and
			// anything else gives 2.
			if (this.appointOrder.BuyOrSell == 2)
			{
				QOV.BuySell = 1;
			}
			else
			{
				QOV.BuySell = 2;
			}


			QOV.CommodityID = GetCommodityID(this.appointOrder.CommodityID);
            QOV.Price = this.appointOrder.Price;
			long quantity;
			// TryParse leaves 0 for empty or non-numeric text, and the Quantity > 0 check below
			// then rejects it.
			long.TryParse(this.InputBox.Text, out quantity);
			QOV.Quantity = quantity;
			QOV.OperType = 2;
			QOV.TargetOrderNO = this.appointOrder.TargetOrderNO;
			QOV.TargetFirmID = this.appointOrder.TargetFirmID;

			//平仓方式
			if (QOV.BuySell == 1)
			{
				QOV.SettleBasis = 1;
			}
			// CloseMode is set only for BuySell 2: an ini value of 2 or 3 is copied, and any other
			// value becomes 1.
			if (QOV.BuySell == 2)
			{
				QOV.SettleBasis = 2;
				if (IniData.GetInstance().CloseMode == 2)
				{
					QOV.CloseMode = 2;
				}
				else
				{
					if (IniData.GetInstance().CloseMode == 3)
					{
						QOV.CloseMode = 3;
					}
					else
					{
						QOV.CloseMode = 1;
					}
				}
			}
			QOV.BillType = 0;
			if (QOV.Quantity>0)
			{
				string strMsg = string.Empty;
				strMsg += Global.M_ResourceManager.GetString("TradeStr_CommodityID") + "：" + QOV.CommodityID + "\r\n" +
					Global.M_ResourceManager.GetString("TradeStr_Commodity") + "价格：" + QOV.Price + "   " +
					Global.M_ResourceManager.GetString("TradeStr_Commodity") + "数量:" + QOV.Quantity + "\r\n" +
					"买卖方式：" + Global.BuySellStrArr[QOV.BuySell] + "   " + "\r\n　　　" + "确定跟此单成交吗？";
				// An ini ShowDialog of 0 asks the user first; any other value submits at once.
				// Both paths submit, reset StartNum to 1 and reload the order query.
				if (IniData.GetInstance().ShowDialog == 0)
				{
					MessageForm msg = new MessageForm("摘牌信息", strMsg, 0);
					if (QOV.BuySell==1)
					{
						msg.ForeColor = Color.Red;
					}
					else
					{
						msg.ForeColor = Color.Green;
					}
					msg.ShowDialog();
					msg.Dispose();
					if (msg.isOK)
					{
                        operationManager.orderOperator.Order(QOV);
						infos.StartNum = 1;
						operationManager.selectHolding.QueryOrderNewInfoLoad(infos);
					}
				}
				else
				{
                    operationManager.orderOperator.Order(QOV);
					infos.StartNum = 1;
					operationManager.selectHolding.QueryOrderNewInfoLoad(infos);
				}
				// Setting DialogResult closes the modal dialog, whether or not the confirmation
				// box was accepted.
				this.DialogResult = DialogResult.OK;
			}
			else
			{
				// A zero quantity keeps the dialog open so the user can correct it.
				MessageForm msg = new MessageForm("摘牌信息", "数量不能为零", 1);
				msg.ForeColor = Color.Red;
				msg.ShowDialog();
			}
		}
		/// <summary>
		/// Returns the text before the first space, so "A01 Steel" gives "A01". Empty input gives
		/// empty, and null input throws inside the try, so it also returns empty.
		/// </summary>
		public string GetCommodityID(string text)
		{
			string commodityID = string.Empty;
			try
			{
				if (text != string.Empty)
				{
					string[] col = text.Split(' ');
					if (col != null && col.Length > 0)
					{
						commodityID = col[0];
					}
				}
			}
			catch (Exception ex)
			{
			}
			return commodityID;
		}
		/// <summary>
		/// 取消按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			// The button's own Cancel result is applied before this Click handler runs, so the
			// caller sees No.
			this.DialogResult = DialogResult.No;
			this.Close();
		}

		/// <summary>
		/// 辅助判断是否全部数字
		/// </summary>
		/// <param name="_string"></param>
		/// <returns></returns>
		public static bool isNumeric(string _string)
		{
			// Null or empty text gives false. Char.IsDigit also accepts Unicode decimal digits
			// other than 0-9, such as full-width digits.
			if (string.IsNullOrEmpty(_string))
				return false;
			foreach (char c in _string)
			{
				// 不是数字
				if (!Char.IsDigit(c))
					return false;
			}
			return true;
		}

		/// <summary>
		/// 响应回车按钮
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape returns No and Return returns Yes; both close the dialog without placing an
			// order.
			if (e.KeyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.No;
				this.Close();
			}
			if (e.KeyData == Keys.Return)
			{
				this.DialogResult = DialogResult.Yes;
				this.Close();
			}
		}
		/// <summary>
		/// 数量文本框按键事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void InputBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Only 0-9 and backspace (8) pass. The length test uses the text before the key, so at
			// most nine characters can be typed.
			e.Handled = (e.KeyChar < '0') || (e.KeyChar > '9');
			if (e.KeyChar == 8)
			{
				e.Handled = false;
				return;
			}
			if (this.InputBox.Text.Length > 8)
			{
				e.Handled = true;
				return;
			}
		}

		private void InputBox_TextChanged(object sender, EventArgs e)
		{
			int inputNum;
			int maxNum;
			// The limit applies only when both texts parse as int, so the initial "- -" label
			// never limits anything. With an input of 120 and a maximum of 100 the box shows 100,
			// and the TextChanged event raised by that change stops because 100 is not greater
			// than 100.
			if (int.TryParse(this.InputBox.Text, out inputNum) && int.TryParse(lbMaxNumber.Text, out maxNum) && inputNum > maxNum)
            {
               this.InputBox.Text = lbMaxNumber.Text;
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.InputLabel = new System.Windows.Forms.Label();
			this.InputBox = new System.Windows.Forms.TextBox();
			this.ConfirmBtn = new System.Windows.Forms.Button();
			this.CancelBtn = new System.Windows.Forms.Button();
			this.labMaxNum = new System.Windows.Forms.Label();
			this.lbMaxNumber = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// InputLabel
			// 
			this.InputLabel.AutoSize = true;
			this.InputLabel.BackColor = System.Drawing.Color.Transparent;
			this.InputLabel.Location = new System.Drawing.Point(26, 62);
			this.InputLabel.Name = "InputLabel";
			this.InputLabel.Size = new System.Drawing.Size(77, 12);
			this.InputLabel.TabIndex = 6;
			this.InputLabel.Text = "请输入数量：";
			// 
			// InputBox
			// 
			this.InputBox.Location = new System.Drawing.Point(117, 59);
			this.InputBox.MaxLength = 9999999;
			this.InputBox.Name = "InputBox";
			this.InputBox.Size = new System.Drawing.Size(170, 21);
			this.InputBox.TabIndex = 7;
			this.InputBox.TextChanged += new System.EventHandler(this.InputBox_TextChanged);
			this.InputBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.InputBox_KeyPress);
			// 
			// ConfirmBtn
			// 
			this.ConfirmBtn.BackColor = System.Drawing.Color.White;
			this.ConfirmBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ConfirmBtn.Location = new System.Drawing.Point(56, 105);
			this.ConfirmBtn.Name = "ConfirmBtn";
			this.ConfirmBtn.Size = new System.Drawing.Size(47, 23);
			this.ConfirmBtn.TabIndex = 8;
			this.ConfirmBtn.Text = "确定";
			this.ConfirmBtn.UseVisualStyleBackColor = false;
			this.ConfirmBtn.Click += new System.EventHandler(this.ConfirmBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.BackColor = System.Drawing.Color.White;
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.CancelBtn.Location = new System.Drawing.Point(158, 105);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(47, 23);
			this.CancelBtn.TabIndex = 9;
			this.CancelBtn.Text = "取消";
			this.CancelBtn.UseVisualStyleBackColor = false;
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// labMaxNum
			// 
			this.labMaxNum.AutoSize = true;
			this.labMaxNum.ForeColor = System.Drawing.Color.DarkGreen;
			this.labMaxNum.Location = new System.Drawing.Point(14, 29);
			this.labMaxNum.Name = "labMaxNum";
			this.labMaxNum.Size = new System.Drawing.Size(89, 12);
			this.labMaxNum.TabIndex = 10;
			this.labMaxNum.Text = "参考可买数量：";
			// 
			// lbMaxNumber
			// 
			this.lbMaxNumber.AutoSize = true;
			this.lbMaxNumber.Location = new System.Drawing.Point(115, 29);
			this.lbMaxNumber.Name = "lbMaxNumber";
			this.lbMaxNumber.Size = new System.Drawing.Size(23, 12);
			this.lbMaxNumber.TabIndex = 11;
			this.lbMaxNumber.Text = "- -";
			// 
			// InputWindow
			// 
			this.AcceptButton = this.ConfirmBtn;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(302, 149);
			this.Controls.Add(this.lbMaxNumber);
			this.Controls.Add(this.labMaxNum);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.ConfirmBtn);
			this.Controls.Add(this.InputBox);
			this.Controls.Add(this.InputLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "InputWindow";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "InputWindow";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
