/*
 * A user control that lists investor details as caption/value rows in a ListView. The constructor
 * registers FillInvestorInfo as the callback of operationManager.selectInvestorInfo and forces a
 * handle. The callback waits for that handle and uses Invoke to run FillInvestor on the UI thread.
 * FillInvestor rebuilds the list from the layout string investorItemInfo.m_strItems, where '|'
 * separates groups and ';' separates field keys, and looks up each key's caption in m_htItemInfo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TradeInterface.Zenvovel.ISSUE;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeClientApp.Zenvovel.ISSUE.Operator.Select;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
	/// <summary>
	/// 投资者其他信息页
	/// </summary>
	public class InvestorsInfor : UserControl
	{
		/// <summary>
		/// Used here to send FillInvestor through Invoke.
		/// </summary>
		public delegate void InvestorFill(InvestorInfoResponseVO investorInfoResponseVO);//首次更新委托信息
        public InvestorFill investorFill;
		private ListView lstInvestors;
		private OperationManager operationManager = OperationManager.GetInstance();
		private System.ComponentModel.IContainer components = null;

		public InvestorsInfor()
		{
			InitializeComponent();
			// Assigning rather than adding means the most recently constructed InvestorsInfor is
			// the one that receives the callback.
			operationManager.selectInvestorInfo.investorCallBack = new SelectInvestorInfo.InvestorCallBack(FillInvestorInfo);
			// With the handle created up front, HandleCreated in FillInvestorInfo does not wait.
			this.CreateHandle();
		}
		/// <summary>
		/// 查询投资者信息
		/// </summary>
		/// <param name="investorInfoResponseVO"></param>
		public void FillInvestorInfo(InvestorInfoResponseVO investorInfoResponseVO)
		{
			try
			{
				investorFill = new InvestorFill(this.FillInvestor);
				this.HandleCreated();
				// Invoke blocks the caller until FillInvestor has finished on the UI thread.
				// Errors are logged, not rethrown.
				this.Invoke(investorFill, new object[] { investorInfoResponseVO });
			}
			catch (Exception ex)
			{
				WriteLog.WriteMsg("填充投资人信息" + ex.Message);
			}
		}

		/// <summary>
		/// 填充投资人信息
		/// </summary>
		/// <param name="investorResponseVO">InvestorInfoResponseVO</param>
		public void FillInvestor(InvestorInfoResponseVO investorResponseVO)
		{
			string firmID = string.Empty;
			firmID = investorResponseVO.Account;

			// ListView.Clear removes the columns as well as the items, which is why each group
			// adds its columns again below.
			lstInvestors.Clear();

			try
			{
				string[] splits = operationManager.investorItemInfo.m_strItems.Split('|');
				// Each group adds another caption/value column pair and shares rows by position.
				// For example, "Account;Name|Bank" gives row 0 = Account caption, value, Bank
				// caption, value, and row 1 = Name caption, value.
				for (int j = 0; j < splits.Length; j++)
				{
					lstInvestors.Columns.Add("项目", 150, HorizontalAlignment.Left);
					lstInvestors.Columns.Add("项目值", 180, HorizontalAlignment.Right);
					string[] strCols = splits[j].Split(';');
					for (int i = 0; i < strCols.Length; i++)
					{
						ListViewItem item = null;
						// A row already made by an earlier group is extended with more subitems;
						// otherwise a new row is started with the caption.
						if (i < lstInvestors.Items.Count)
						{
							item = lstInvestors.Items[i];
						}
						// Keys other than the seven handled here add nothing at their position. A
						// key missing from m_htItemInfo leaves a null whose name access throws,
						// which ends the whole fill at the catch below.
						if (strCols[i].Equals("Account"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["Account"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							// The value subitem always follows its caption, keeping the pairs
							// aligned with the column pairs.
							item.SubItems.Add(firmID);
						}
						if (strCols[i].Equals("Name"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["Name"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							item.SubItems.Add(investorResponseVO.Name);
						}

						if (strCols[i].Equals("Bank"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["Bank"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							item.SubItems.Add(investorResponseVO.Bank);
						}

						if (strCols[i].Equals("Phone"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["Phone"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							item.SubItems.Add(investorResponseVO.Phone);
						}
						if (strCols[i].Equals("IDNum"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["IDNum"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							item.SubItems.Add(investorResponseVO.IDNum);
						}
						if (strCols[i].Equals("AgentPhoneOne"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["AgentPhoneOne"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							item.SubItems.Add(investorResponseVO.AgentPhoneOne);
						}
						if (strCols[i].Equals("AgentPhoneTwo"))
						{
							ColItemInfo colItemInfo = (ColItemInfo)operationManager.investorItemInfo.m_htItemInfo["AgentPhoneTwo"];
							if (item == null)
							{
								item = new ListViewItem(colItemInfo.name);
								lstInvestors.Items.Add(item);
							}
							else
							{
								item.SubItems.Add(colItemInfo.name);
							}
							item.SubItems.Add(investorResponseVO.AgentPhoneTwo);
						}
					}
				}
			}
			catch (Exception ex)
			{
				WriteLog.WriteMsg("查询投资人信息错误：" + ex.Message);
			}
		}
		public void HandleCreated()
		{
			// Polls every 100 ms, blocking the calling thread, until the handle exists or the
			// control is disposed.
			while (this.IsHandleCreated == false && !this.IsDisposed)
			{
				System.Threading.Thread.Sleep(100);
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
			this.lstInvestors = new System.Windows.Forms.ListView();
			this.SuspendLayout();
			this.lstInvestors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstInvestors.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstInvestors.FullRowSelect = true;
			this.lstInvestors.GridLines = true;
			this.lstInvestors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstInvestors.Location = new System.Drawing.Point(0, 3);
			this.lstInvestors.Name = "lstInvestors";
			this.lstInvestors.Size = new System.Drawing.Size(886, 549);
			this.lstInvestors.TabIndex = 0;
			this.lstInvestors.TabStop = false;
			this.lstInvestors.UseCompatibleStateImageBehavior = false;
			this.lstInvestors.View = System.Windows.Forms.View.Details;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lstInvestors);
			this.Name = "InvestorsInfor";
			this.Size = new System.Drawing.Size(889, 555);
			this.ResumeLayout(false);
		}
	}
}
