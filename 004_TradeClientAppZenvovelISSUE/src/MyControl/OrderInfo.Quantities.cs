/*
 * Drives the order-entry panel's buy-side (B) and sell-side (S) input controls. When a price box
 * gets focus, the commodity is looked up on a thread-pool thread and the result is marshalled back
 * with Invoke, which sets the status text and the price box's decimal places. When a quantity box
 * gets focus, a largest-tradable-quantity calculation is queued with a sequence number (querytimeL
 * or querytimeR), so a result from an earlier focus is dropped. Typing a commodity code syncs the
 * name combobox, sets the arrow steps and fills the shared autocomplete list lbmain. SetOrdInfo
 * handles a submission response: it moves focus, reports the outcome and asks for a refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp.Zenvovel.ISSUE.Library;
using System.Threading;
using System.Resources;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
	/// <summary>
	/// 交易界面的控件集合
	/// </summary>
	public partial class OrderInfo
	{
		#region 方法
		/// <summary>
		/// 设置"委托提交"面板显示信息
		/// </summary>
		/// <param name="responseInfo"></param>
		private void SetOrdInfo(ResponseVO responseInfo)
		{
			//如果是模糊下单,清除下单委托中的数量和价格
			if (IniData.GetInstance().BSFormSet == 0)
			{
				// This runs before RetCode is checked, so with BSFormSet 0 the quantity and price
				// are cleared after a failed submission as well as after a successful one.
				NudNumB.Value = 0;
				NudPriceB.Value = 0;
			}

			//允许点击提交
			BtnB.Enabled = true;

			// A RetCode of 0 is success. Any other value reports RetMessage and leaves focus and
			// the order lists untouched.
			if (responseInfo.RetCode == 0)
			{
				// SetFocus 0, 1 and 2 choose the code, price or quantity box. Any other value
				// leaves focus where it is. The S controls are used only on the two-way page when
				// isPanelBBorder is false. Otherwise the B controls get focus.
				if (IniData.GetInstance().SetFocus == 0)
				{
					if (operationManager.CurrentPage == TreeOperator.OrderTwoWay && !isPanelBBorder)
					{
						CobComCodeS.Focus();
					}
					else
					{
						cobComCodeB.Focus();
					}
				}
				else if (IniData.GetInstance().SetFocus == 1)
				{
					if (operationManager.CurrentPage == TreeOperator.OrderTwoWay && !isPanelBBorder)
					{
						NudPriceS.Focus();
					}
					else
					{
						NudPriceB.Focus();
					}
				}
				else if (IniData.GetInstance().SetFocus == 2)
				{
					if (operationManager.CurrentPage == TreeOperator.OrderTwoWay && !isPanelBBorder)
					{
						NudNumS.Focus();
					}
					else
					{
						NudNumB.Focus();
					}
				}
					
				// The status bar always reports success. The modal dialog is added only when
				// DelegateSucessConfirmYN is 0.
				setStatusStrip.Invoke("成功委托", Global.RightColor, true);

				if (IniData.GetInstance().DelegateSucessConfirmYN == 0)
				{
					MessageBox.Show("成功委托", "提示", MessageBoxButtons.OK);
				}

				// The buffer flag is set only when a positive order number came back, but the main
				// panel refresh below runs on every success.
				if (responseInfo.OrderNo > 0)
				{
					//通知刷新地址买单列表
					Global.IsRefreshOrderInfoBuffer = true;
				}

				//通知刷新主面板的挂单信息
				operationManager.RefreshOrderInfo(true);
			}
			else
			{
				// FailShowDialog picks either a modal error box or the status strip, never both.
				if (IniData.GetInstance().FailShowDialog)
				{
					MessageBox.Show(responseInfo.RetMessage, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					setStatusStrip.Invoke(responseInfo.RetMessage, Global.ErrorColor, true);
				}
			}
		}

		/// <summary>
		/// 选中全部数字
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NudPriceB_Click(object sender, EventArgs e)
		{
			// Selecting the whole text means the next keystroke replaces the value instead of
			// inserting into it.
			NumericUpDown nud = sender as NumericUpDown;
			nud.Select(0, nud.Text.Length);
		}
		#endregion

		#region 委托界面计算委托交易量

		private void NudPriceS_Enter(object sender, EventArgs e)
		{
            NudPriceS.Select(0, NudPriceS.Text.Length);
            
            // The commodity ID is resolved here on the UI thread, so the worker only receives a
            // string and never reads the combobox.
            ThreadPool.QueueUserWorkItem(new WaitCallback(GetComS), operationManager.orderOperator.GetCommodityID(CobComCodeS.Text));
		}

		private void GetComS(object o)
		{
            // This runs on a pool thread. A null result is passed on unchanged, and
            // ShowCommodityInfoS ignores it.
            CommodityInfo info = operationManager.orderOperator.GetCommodityInfo((string)o);
            // Each lookup keeps its own delegate, so a buy lookup running at the same time cannot
            // send this result to the buy handler.
            CommodityInfoCallback callback = ShowCommodityInfoS;
            // Blocks this worker until the window handle exists, because Invoke below needs one.
            HandleCreated();
            // Invoke blocks the worker until the UI thread has run the handler. If the control was
            // disposed while waiting, the result is dropped.
            if (!this.IsDisposed) this.Invoke(callback, new object[] { info });
		}

		private void ShowCommodityInfoS(CommodityInfo commodityInfo)
		{
            // For a null commodity nothing changes: the status text and DecimalPlaces keep their
            // previous values.
            if (commodityInfo != null)
            {
                //显示商品名称
                string commodity = Global.M_ResourceManager.GetString("TradeStr_CommodityName") + ":" + commodityInfo.CommodityName + "  价格区间:" + commodityInfo.SpreadDown + " – " + commodityInfo.SpreadUp;
                // The price bounds are shown as they are. The buy-side version clamps negative
                // bounds to 0.
                setStatusStrip.Invoke(commodity, Global.RightColor, true);
				
                //价格小数点位数
                if (commodityInfo.Spread < 0.1)
                {
                    // Spread is also used as the price arrow step, so decimals follow its size:
                    // 0.05 gives 2 places, 0.5 gives 1, and 5 gives 0.
                    NudPriceS.DecimalPlaces = 2;
                }
                else if (commodityInfo.Spread < 1)
                {
                    NudPriceS.DecimalPlaces = 1;
                }
                else
                {
                    NudPriceS.DecimalPlaces = 0;
                }

            }
		}

		/// <summary>
		/// 买入价格获取焦点
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NudPriceB_Enter(object sender, EventArgs e)
		{
			NudPriceB.Select(0, NudPriceB.Text.Length);
			// Same flow as the sell side: select all, then queue a lookup of the commodity ID
			// taken from cobComCodeB.
			ThreadPool.QueueUserWorkItem(new WaitCallback(GetCom), operationManager.orderOperator.GetCommodityID(cobComCodeB.Text));
		}

		private void GetCom(object o)
		{
			CommodityInfo info = operationManager.orderOperator.GetCommodityInfo((string)o);
            // Runs on a pool thread only; cobComCodeB_TextChanged calls the handler itself.
            CommodityInfoCallback callback = ShowCommodityInfo;
            HandleCreated();
			if (!this.IsDisposed) this.Invoke(callback, new object[] { info });
		}

        /// <summary>
        /// Each worker calls this just before Invoke. On a control that already has a handle it
        /// returns at once.
        /// </summary>
        private void HandleCreated()
        {
            // Control.Invoke needs a window handle. This worker-thread wait polls every 100 ms
            // until the handle exists, or until the control is disposed.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                // Because it polls, a result can reach the UI up to about 100 ms after the handle
                // appears.
                Thread.Sleep(100);
            }
        }

		private void ShowCommodityInfo(CommodityInfo commodityInfo)
		{
			// Starting from an empty string means an unknown commodity clears the status bar,
			// unlike the sell side.
			string commodity = string.Empty;
			// Negative bounds are shown as 0, so a SpreadDown of -1.5 appears as 0 in the range
			// text.
			if (commodityInfo != null)
			{
				//显示商品名称
				commodity = Global.M_ResourceManager.GetString("TradeStr_CommodityName") + ":" + commodityInfo.CommodityName + "  价格区间:" + (commodityInfo.SpreadDown < 0 ? 0 : commodityInfo.SpreadDown) + " – " + (commodityInfo.SpreadUp < 0 ? 0 : commodityInfo.SpreadUp);

				//价格小数点位数
				if (commodityInfo.Spread < 0.1)
				{
					// Same thresholds as the sell side: below 0.1 gives 2 places, below 1 gives 1,
					// otherwise 0.
					NudPriceB.DecimalPlaces = 2;
				}
				else if (commodityInfo.Spread < 1)
				{
					NudPriceB.DecimalPlaces = 1;
				}
				else
				{
					NudPriceB.DecimalPlaces = 0;
				}
			}

			// This runs even when the commodity is null, which is what clears the status bar.
			setStatusStrip.Invoke(commodity, Global.RightColor, true);
		}

		/// <summary>
		/// 输入数据校验
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NudPriceB_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Allowed keys are ASCII digits, full-width digits U+FF10 to U+FF19, backspace (0x08)
			// and '.'. Setting Handled to true suppresses every other key. Repeated dots are not
			// filtered here.
			e.Handled = !((e.KeyChar >= '0' && e.KeyChar <= '9') || (e.KeyChar >= '０' && e.KeyChar <= '９') || e.KeyChar == 0x08 || e.KeyChar == '.');
			if (e.KeyChar >= '０' && e.KeyChar <= '９')
			{
				// The full-width digit is swapped for its ASCII form so the NumericUpDown can
				// parse it, for example '５' becomes '5'.
				e.KeyChar = ChangeKeyChar(e.KeyChar);
			}
		}

		/// <summary>
		/// Maps one full-width digit to ASCII. Its only caller passes U+FF10 to U+FF19, so the
		/// default branch is not reached from there.
		/// </summary>
		private char ChangeKeyChar(char keyChar)
		{
			char keyChar1;
			switch (keyChar)
			{
				case '０':
					keyChar1 = '0'; break;
				case '１':
					keyChar1 = '1'; break;
				case '２':
					keyChar1 = '2'; break;
				case '３':
					keyChar1 = '3'; break;
				case '４':
					keyChar1 = '4'; break;
				case '５':
					keyChar1 = '5'; break;
				case '６':
					keyChar1 = '6'; break;
				case '７':
					keyChar1 = '7'; break;
				case '８':
					keyChar1 = '8'; break;
				case '９':
					keyChar1 = '9'; break;
				default:
					keyChar1 = '9';
					break;
			}
			return keyChar1;
		}

		private void NudPriceB_KeyUp(object sender, KeyEventArgs e)
		{
			NumericUpDown nud = sender as NumericUpDown;
			// Only whole-number price boxes get this handling; boxes with decimal places are left
			// alone.
			if (nud.DecimalPlaces == 0)
			{
				// A value whose text has more than 6 characters, such as 1234567, is replaced by
				// NudPriceB's Maximum whichever box raised the event.
				if (nud.Value.ToString().Length > 6)
				{
					nud.Value = NudPriceB.Maximum;
					e.Handled = true;
				}

				// On an integer box the numpad decimal key only moves the caret to the end of the
				// text.
				if (e.KeyCode == Keys.Decimal)
				{
					nud.Select(nud.Value.ToString().Length, 0);
					e.Handled = true;
				}

				// Digit keys have KeyValue 48 to 57 and numpad digits 96 to 105, so % 48 gives the
				// digit (53 % 48 = 5, 101 % 48 = 5). When that equals the value, as after typing
				// the first digit, the caret moves to the end.
				if (e.KeyValue % 48 == nud.Value)
				{
					nud.Select(nud.Value.ToString().Length, 0);
				}
			}
		}

		/// <summary>
		/// 选中全部数字
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void NudNumB_Click(object sender, EventArgs e)
		{
			NumericUpDown nud = sender as NumericUpDown;
			// Same select-all behaviour as the price box click.
			nud.Select(0, nud.Text.Length);
		}

		private void NudNumS_Enter(object sender, EventArgs e)
		{
			try
			{
				// Each focus increments the sell-side sequence number. A result carrying an older
				// number is ignored in NumericQtyInfoS.
				querytimeR++;
			}
			catch (Exception)
			{
				querytimeR = 0;
			}
			NudNumS.Select(0, NudNumS.Text.Length);

			// These must stay short and querytimeR must stay long, because QtyS unboxes the
			// Hashtable entries with (short) and (long), and unboxing to any other type throws.
			short B_SType = 2;
			short O_LType = 2;

			Hashtable hashtable = new Hashtable();
			hashtable.Add("Commodity", operationManager.orderOperator.GetCommodityID(CobComCodeS.Text));
			hashtable.Add("B_SType", B_SType);
			hashtable.Add("O_LType", O_LType);
			hashtable.Add("numericPrice", Convert.ToDouble(NudPriceS.Value));
			// The user ID with "00" appended is passed unchanged as the last argument of
			// CalculateLargestTradeNum.
			hashtable.Add("tbTranc_comboTranc", Global.UserID + "00");
			hashtable.Add("Times", querytimeR);
			// Price, commodity and sequence number are captured on the UI thread, so the worker
			// uses the values as they were at focus time.
			ThreadPool.QueueUserWorkItem(new WaitCallback(QtyS), hashtable);

		}


		private void QtyS(object o)
		{
			// maxnum stays 0 when the price is out of range or CalculationBuyCountYN is not 0, and
			// that 0 is what gets displayed.
			int maxnum = 0;
			Hashtable hashtable = (Hashtable)o;
			long time = (long)hashtable["Times"];

            CommodityInfo info = operationManager.orderOperator.GetCommodityInfo((string)hashtable["Commodity"]);
            // With no commodity the worker returns without calling Invoke, so the label keeps its
            // previous text.
            if (info == null)
            {
                return;
            }
            // Both bounds are inclusive. With SpreadDown 10 and SpreadUp 20, the prices 10 and 20
            // are both calculated.
            if ((double)hashtable["numericPrice"] <= info.SpreadUp && (double)hashtable["numericPrice"] >= info.SpreadDown && IniData.GetInstance().CalculationBuyCountYN == 0)   //用来启用自动计算开仓可买数量
            {
                maxnum = operationManager.orderOperator.CalculateLargestTradeNum(info, (double)hashtable["numericPrice"], (short)hashtable["B_SType"], (short)hashtable["O_LType"], 0, Global.MarketID, (string)hashtable["tbTranc_comboTranc"]);
                // This field is written from the pool thread.
                maxNumberR = maxnum;
            }

            NumericQtyInfoCallback numericQtyInfo = NumericQtyInfoS;
            HandleCreated();
			// The sequence number travels with the result so the UI thread can compare it with the
			// current querytimeR.
			if (!this.IsDisposed) this.Invoke(numericQtyInfo, new object[] { info, maxnum, time });

		}

		private void NumericQtyInfoS(CommodityInfo commodityInfo, long TradeNum, long ltimes)
		{
			if (commodityInfo != null)
			{
				if (NudPriceS.Text.Length > 0)
				{
					// && binds tighter than ||, so while NudAssignPriceS is visible the range
					// check is skipped. The price is rounded to 2 places first, so 10.004 is
					// compared as 10.00.
					if (Convert.ToDouble(Math.Round(NudPriceS.Value, 2)) <= commodityInfo.SpreadUp && Convert.ToDouble(Math.Round(NudPriceS.Value, 2)) >= commodityInfo.SpreadDown || NudAssignPriceS.Visible)
					{
						// A newer focus has already incremented querytimeR, so an older result
						// fails this test and is discarded.
						if (ltimes == querytimeR)
						{
							// A negative quantity clears the label instead of showing it.
							if (TradeNum >= 0)
							{
								labMaxNumS.ForeColor = Global.LightColor;
								labMaxNumS.Text = "参考可卖量：" + TradeNum.ToString(); ;
								UpdateNumSCallBack(TradeNum);
							}
							else
							{
								labMaxNumS.Text = "";
							}
						}
					}
					else
					{
						// The range error appears only when labPriceS isn't showing the
						// TradeStr_LabPrice1 text and the assign-price box is hidden.
						if (labPriceS.Text != Global.M_ResourceManager.GetString("TradeStr_LabPrice1") && !NudAssignPriceS.Visible)
						{
							labMaxNumS.ForeColor = Global.ErrorColor;
							labMaxNumS.Text = "请输入正确的价格区间";
							UpdateNumSCallBack(0);
							// Moving focus back to the price box fires NudPriceS_Enter, which
							// queues another commodity lookup.
							NudPriceS.Focus();
						}

					}
				}
				else
				{
					labMaxNumS.ForeColor = Global.ErrorColor;
					labMaxNumS.Text = "请输入价格";
					UpdateNumSCallBack(0);
					NudPriceS.Focus();
				}

				//最小变动量 用来提示用户最小变动量
				if (commodityInfo.MinQty != 0)
				{
					// When MinQty is non-zero, the status bar is overwritten with the minimum step
					// message. This happens even for a stale result.
					string commodity = Global.M_ResourceManager.GetString("TradeStr_CommodityName") + "：" + commodityInfo.CommodityName + "   " + Global.M_ResourceManager.GetString("TradeStr_Commodity") +
						"最小变动数量为【" + commodityInfo.MinQty + "】";
					
					setStatusStrip.Invoke(commodity, Global.RightColor, true);
				}
			}
		}

		private void NudNumB_Enter(object sender, EventArgs e)
		{
			try
			{
				// Buy-side counterpart of querytimeR, checked in NumericQtyInfo.
				querytimeL++;
			}
			catch (Exception)
			{
				querytimeL = 0;
			}

			NudNumB.Select(0, NudNumB.Text.Length);

			short B_SType = 0;
			short O_LType = 0;

            // Cancel, Buy and Quote, and PreGoods with radPrePayB checked, use type 1. Every other
            // state uses type 2.
            if (this.State == (int)PanelState.Cancel || State == (int)PanelState.Buy || State == (int)PanelState.Quote || 
                (State == (int)PanelState.PreGoods && radPrePayB.Checked))
			{
                B_SType = 1;
                O_LType = 1;

				// The field copy is read later by NumericQtyInfo on the UI thread to choose
				// between the sellable and buyable wording. A later focus can change it before an
				// earlier result arrives.
				this.B_SType = 1;
			}
			else
			{
                B_SType = 2;
                O_LType = 2;

				this.B_SType = 2;
			}

			Hashtable hashtable = new Hashtable();
			hashtable.Add("Commodity", operationManager.orderOperator.GetCommodityID(cobComCodeB.Text));
			hashtable.Add("B_SType", B_SType);
			hashtable.Add("O_LType", O_LType);
			hashtable.Add("numericPrice", Convert.ToDouble(NudPriceB.Value));
			hashtable.Add("tbTranc_comboTranc", Global.UserID + "00");
			hashtable.Add("Times", querytimeL);

			ThreadPool.QueueUserWorkItem(new WaitCallback(Qty), hashtable);
		}



		private void Qty(object o)
		{
			int maxnum = 0;
			Hashtable hashtable = (Hashtable)o;
			long time = (long)hashtable["Times"];

            CommodityInfo info = operationManager.orderOperator.GetCommodityInfo((string)hashtable["Commodity"]);

			if (info == null)
			{
				return;
			}
            if ((double)hashtable["numericPrice"] <= info.SpreadUp && (double)hashtable["numericPrice"] >= info.SpreadDown && IniData.GetInstance().CalculationBuyCountYN == 0)   //用来启用自动计算开仓可买数量
            {
                maxnum = operationManager.orderOperator.CalculateLargestTradeNum(info, (double)hashtable["numericPrice"], (short)hashtable["B_SType"], (short)hashtable["O_LType"], 0, Global.MarketID, (string)hashtable["tbTranc_comboTranc"]);
                // This field is written from the pool thread, like maxNumberR.
                maxNumberL = maxnum;
            }
            NumericQtyInfoCallback numericQtyInfo = NumericQtyInfo;
            HandleCreated();
			if (!this.IsDisposed) this.Invoke(numericQtyInfo, new object[] { info, maxnum, time });
		}

		private void NumericQtyInfo(CommodityInfo commodityInfo, long TradeNum, long ltimes)
		{
			if (commodityInfo != null)
			{
				//买状态(平仓状态)时 价格不为空，价格符合合约规定的范围时，显示可卖量
				if (B_SType == 2)
				{
					if (NudPriceB.Text.Length > 0)
					{
						// Type-2 (sellable) results accept any price while NudAssignPrice is
						// visible. The type-1 branch below has no such bypass.
						if (Convert.ToDouble(Math.Round(NudPriceB.Value, 2)) <= commodityInfo.SpreadUp && Convert.ToDouble(Math.Round(NudPriceB.Value, 2)) >= commodityInfo.SpreadDown || NudAssignPrice.Visible)
						{
							if (ltimes == querytimeL)
							{
								if (TradeNum >= 0)
								{
									labMaxNum.ForeColor = Global.LightColor;
									labMaxNum.Text = "参考可卖量：" + TradeNum.ToString();

									UpdateNumCallBack(TradeNum);
								}
								else
								{
									labMaxNum.Text = "";
								}
							}
						}
						else
						{
							// Same condition as on the sell side before the range error is shown.
							if (labPriceB.Text != Global.M_ResourceManager.GetString("TradeStr_LabPrice1") && !NudAssignPrice.Visible)
							{
								labMaxNum.ForeColor = Global.ErrorColor;
								labMaxNum.Text = "请输入正确的价格区间";

								UpdateNumCallBack(0);
								NudPriceB.Focus();
							}

						}


					}
					else
					{
						labMaxNum.ForeColor = Global.ErrorColor;
						labMaxNum.Text = "请输入价格";

						UpdateNumCallBack(0);
						NudPriceB.Focus();
					}
				}
				else
				{
					if (NudPriceB.Text.Length > 0)
					{
						// In the buyable branch the range is always enforced, and an out-of-range
						// price always shows the error and refocuses the price.
						if (Convert.ToDouble(Math.Round(NudPriceB.Value, 2)) <= commodityInfo.SpreadUp && Convert.ToDouble(Math.Round(NudPriceB.Value, 2)) >= commodityInfo.SpreadDown)
						{
							//按要求使Label颜色改变
							labMaxNum.ForeColor = Global.LightColor;


							// The label colour is set before the staleness test, so even a
							// discarded result resets it.
							if (ltimes == querytimeL)
							{
								if (TradeNum >= 0)
								{
									labMaxNum.Text = "参考可买量：" + TradeNum.ToString();
									UpdateNumCallBack(TradeNum);
								}
								else
								{
									labMaxNum.Text = "";
								}
							}

						}
						else
						{
							labMaxNum.ForeColor = Global.ErrorColor;
							labMaxNum.Text = "请输入正确的价格区间";

							UpdateNumCallBack(0);
							NudPriceB.Focus();
						}


					}
					else
					{
						labMaxNum.ForeColor = Global.ErrorColor;
						// An empty price in this branch shows the range message rather than the
						// enter-a-price message.
						labMaxNum.Text = "请输入正确的价格区间";

						UpdateNumCallBack(0);
						NudPriceB.Focus();
					}
				}

			}
		}
		#endregion

		#region 输入商品代码自动填充
		private void CobComCodeS_TextChanged(object sender, EventArgs e)
		{
            // Records which code combobox the shared autocomplete list lbmain serves.
            currentComboBox = CobComCodeS;

            //清空价格
			if (IniData.GetInstance().DefaultBuyPrice == 0)
			{
                // Only DefaultBuyPrice controls clearing here. The buy side also clears when
                // DefaultSellPrice is 0.
                NudPriceS.Value = 0;
			}

			//加载双边报价商品名称
			currentCobComCode = (sender as ComboBox).Text;
			// This lookup uses the raw text, while cmdInfo below is looked up by the ID from
			// GetCommodityID.
			ShowCommodityInfoS(operationManager.orderOperator.GetCommodityInfo(currentCobComCode));

			RefreshGN();
			// Resets the refresh timer's count after the commodity changes.
			timerRefreshCount = 0;

			//根据当前代码返回名称
            CommodityInfo cmdInfo = operationManager.orderOperator.GetCommodityInfo(operationManager.orderOperator.GetCommodityID(CobComCodeS.Text));

			if (cmdInfo != null)
			{
                //选中对应的商品名称
				foreach (CBListItem cItem in cobComNameS.Items)
				{
                    if (cItem.Value == cmdInfo.CommodityName)
					{
                        // Detaching the handler while setting the selection stops
                        // cobComNameS_TextChanged from firing and writing back into the code box.
                        cobComNameS.TextChanged -= cobComNameS_TextChanged;
                        cobComNameS.SelectedItem = cItem;
                        cobComNameS.TextChanged += cobComNameS_TextChanged;
						break;
					}
				}

				//价格和数量加减规则
				NudAssignPriceS.Increment = (decimal)cmdInfo.Spread;
				// The arrows step by the price tick and the minimum quantity. With Spread 0.5 one
				// up-click moves 10.0 to 10.5.
				NudPriceS.Increment = (decimal)cmdInfo.Spread;
				NudNumS.Increment = (decimal)cmdInfo.MinQty;

			}
			else
			{
                cobComNameS.TextChanged -= cobComNameS_TextChanged;
                cobComNameS.SelectedItem = null;
                cobComNameS.TextChanged += cobComNameS_TextChanged;

				//回车查询自动化处理如果当前商品代码为空则隐藏下拉框否则继续
				if (currentCobComCode == "")
				{
					// An empty, unknown code hides the list and stops here.
					lbmain.Visible = false;
					return;
				}
			}

			// Only a focused combobox shows the list, so text set from code hides it.
			if (!CobComCodeS.Focused)
			{
				lbmain.Visible = false;
				return;
			}

			// The list is attached to this parent once and positioned only then. The buy side
			// repositions it on every change.
			if (!CobComCodeS.Parent.Controls.Contains(lbmain))
			{
				//仅在不存在市场列表时加载,避免由于外部代码初始化导致的多次加载
				lbmain.Width = CobComCodeS.Width;
				lbmain.Height = 80;
				lbmain.Parent = CobComCodeS.Parent;
                lbmain.Top = CobComCodeS.Top + CobComCodeS.Height + 1;
                lbmain.Left = CobComCodeS.Left;
				CobComCodeS.Parent.Controls.Add(lbmain);
				lbmain.BringToFront();
			}

			// The prefix is taken up to the caret, so with "AG99" and the caret at 2 the list is
			// filled for "AG".
			int start = CobComCodeS.SelectionStart;
			if (start > CobComCodeS.Text.Length)
			{
				return;
			}

			ArrayList list = getfilllist(CobComCodeS.Text.Substring(0, start), CobComCodeS);

			lbmain.Items.Clear();
			lbmain.Items.AddRange(list.ToArray());

			//选中第一个 
			if (lbmain.Items.Count > 0)
			{
				// The first candidate is preselected whenever the list has any items.
				lbmain.SelectedIndex = 0;
			}
			if (!lbmain.Visible)
			{
				lbmain.Visible = true;
			}
		}

		private void UpdateNum()
		{
            //当状态为买入的时候
            ToolStripItemClickedEventArgs clickArgs = null;
            // Buy and Cancel use DefaultBuyCount, and Sell uses DefaultSellCount, as an index into
            // contextMenuStripNum. The chosen item's click is simulated. Other states re-enable
            // NudNumB and zero it.
            if (this.State == (int)PanelState.Buy || this.State == (int)PanelState.Cancel)
            {
                clickArgs = new ToolStripItemClickedEventArgs(contextMenuStripNum.Items[IniData.GetInstance().DefaultBuyCount]);
                contextMenuStripNum_ItemClicked(null, clickArgs);
            }
            else if (this.State == (int)PanelState.Sell)
            {
                clickArgs = new ToolStripItemClickedEventArgs(contextMenuStripNum.Items[IniData.GetInstance().DefaultSellCount]);
                contextMenuStripNum_ItemClicked(null, clickArgs);
            }
            else
            {
                NudNumB.Enabled = true;
                NudNumB.Value = 0;
            }
		}

		private void UpdateNumCallBack(long maxNum)
		{
            ToolStripItemClickedEventArgs clickArgs = null;
			// In Buy or Cancel state a default count from 1 to 6 fills in maxNum divided by it,
			// using integer division: maxNum 100 with a count of 3 gives 33.
			if (State == (int)PanelState.Buy || State == (int)PanelState.Cancel)
			{
				int i = IniData.GetInstance().DefaultBuyCount;
				if (i > 0 && i < 7)
				{
					// The box is enabled only long enough to write the text, then disabled so the
					// computed amount can't be edited.
					NudNumB.Enabled = true;
					NudNumB.Text = ((int)(maxNum / i)).ToString();
					NudNumB.Enabled = false;
				}
				// Counts above 7 simulate a menu click instead. Counts of 0 and 7 change nothing,
				// and states other than Buy, Cancel and Sell do nothing.
				if (i > 7)
				{
					clickArgs = new ToolStripItemClickedEventArgs(contextMenuStripNum.Items[IniData.GetInstance().DefaultBuyCount]);
					conMenStripNum_ItemClicked(null, clickArgs);
				}
				
			}
			else if (State == (int)PanelState.Sell)
			{
				int i = IniData.GetInstance().DefaultSellCount;
				if (i > 0 && i < 7)
				{
					NudNumB.Enabled = true;
					NudNumB.Text = ((int)(maxNum / i)).ToString();
					NudNumB.Enabled = false;
				}
				if (i > 7)
				{
					clickArgs = new ToolStripItemClickedEventArgs(contextMenuStripNum.Items[IniData.GetInstance().DefaultSellCount]);
					conMenStripNum_ItemClicked(null, clickArgs);
				}
			}
		}

		private void UpdateNumS()
		{
			// Unlike the other helpers it checks no state and always simulates a click on the
			// DefaultSellCount item of contextMenuStripNumS.
			ToolStripItemClickedEventArgs clickArgs = new ToolStripItemClickedEventArgs(contextMenuStripNumS.Items[IniData.GetInstance().DefaultSellCount]);
			contextMenuStripNumS_ItemClicked_1(null, clickArgs);

		}
		private void UpdateNumSCallBack(long maxNum)
		{
		    ToolStripItemClickedEventArgs clickArgs = null;
			// Only Buy state updates NudNumS, with the same 1-to-6 split and above-7 click rules
			// as UpdateNumCallBack.
			if (State == (int)PanelState.Buy)
			{
				int i = IniData.GetInstance().DefaultSellCount;
				if (i > 0 && i < 7)
				{
					NudNumS.Enabled = true;
					NudNumS.Text = ((int)(maxNum / i)).ToString();
					NudNumS.Enabled = false;
				}
				if (i > 7)
				{
					// The item is taken from contextMenuStripNum but passed to the sell-side
					// handler contextMenuStripNumS_ItemClicked.
					clickArgs = new ToolStripItemClickedEventArgs(contextMenuStripNum.Items[IniData.GetInstance().DefaultSellCount]);
					contextMenuStripNumS_ItemClicked(null, clickArgs);
				}
			}
		}

		private void cobComCodeB_TextChanged(object sender, EventArgs e)
		{
            currentComboBox = cobComCodeB;

            //清空价格
			if (IniData.GetInstance().DefaultBuyPrice == 0 || IniData.GetInstance().DefaultSellPrice == 0)
			{
				// Either default price being 0 clears the buy price.
				NudPriceB.Value = 0;
			}

			//加载双边报价商品名称
			currentCobComCode = (sender as ComboBox).Text;
			// This call runs directly on the UI thread, so no Invoke is needed.
			ShowCommodityInfo(operationManager.orderOperator.GetCommodityInfo(currentCobComCode));

			RefreshGN();
			timerRefreshCount = 0;

			//根据当前商品代码返回名称
			CommodityInfo cmdInfo = operationManager.orderOperator.GetCommodityInfo(currentCobComCode);

			if (cmdInfo != null)
			{
                //选中对应的商品名称
				foreach (CBListItem cItem in cobComNameB.Items)
				{
                    if (cItem.Value == cmdInfo.CommodityName)
					{
                        cobComNameB.TextChanged -= cobComNameB_TextChanged;
                        cobComNameB.SelectedItem = cItem;
                        cobComNameB.TextChanged += cobComNameB_TextChanged;
						break;
					}
				}

				//数量和价格加减
				UpdateNum();
				// UpdateNum runs just before this line, while the arrow steps still hold the
				// previous commodity's values.
				NudAssignPrice.Increment = (decimal)cmdInfo.Spread;
				NudPriceB.Increment = (decimal)cmdInfo.Spread;
				NudNumB.Increment = (decimal)cmdInfo.MinQty;

			}
			else
			{
                cobComNameB.TextChanged -= cobComNameB_TextChanged;
                cobComNameB.SelectedItem = null;
                cobComNameB.TextChanged += cobComNameB_TextChanged;

				//回车查询自动化处理如果当前商品代码为空则隐藏下拉框否则继续
				if (currentCobComCode == "")
				{
					lbmain.Visible = false;
					return;
				}
			}

			if (!cobComCodeB.Focused)
			{
				lbmain.Visible = false;
				return;
			}

			if (!cobComCodeB.Parent.Controls.Contains(lbmain))
			{
				//仅在不存在市场列表时加载,避免由于外部代码初始化导致的多次加载
				lbmain.Width = cobComCodeB.Width;
				lbmain.Height = 80;
				lbmain.Parent = cobComCodeB.Parent;
				cobComCodeB.Parent.Controls.Add(lbmain);
				lbmain.BringToFront();
			}
			// The list is moved under the buy box on every change, even when it is already
			// attached to this parent.
			lbmain.Top = cobComCodeB.Top + cobComCodeB.Height + 1;
			lbmain.Left = cobComCodeB.Left;

			int start = cobComCodeB.SelectionStart;
			if (start > cobComCodeB.Text.Length)
			{
				return;
			}

			// Same caret-prefix rule as the sell side, for example "CU12" with the caret at 2
			// gives "CU".
			ArrayList list = getfilllist(cobComCodeB.Text.Substring(0, start), cobComCodeB);

			lbmain.Items.Clear();
			lbmain.Items.AddRange(list.ToArray());

			//选中第一个 
			if (lbmain.Items.Count > 0)
			{
				lbmain.SelectedIndex = 0;
			}
			if (!lbmain.Visible)
			{
				lbmain.Visible = true;
			}
		}
		#endregion
	}
}
