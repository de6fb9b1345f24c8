/*
 * Shows a firm's fund figures in a ListView panel that is refreshed each time the shared operation
 * manager delivers a FirmInfoResponseVO. The constructor registers FillFundsInfo as the manager's
 * fund-info callback and forces a window handle. Each callback waits for that handle, then uses
 * Invoke to run FillFunds on the control's thread. The layout comes from the manager's
 * fundsItemInfo. m_strItems is split on '|' into groups, and each group becomes a label/value
 * column pair, added once on Load. Each group is then split on ';' into keys that become rows,
 * with labels and formats looked up in m_htItemInfo and values read from the response.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    /// <summary>
    /// A user control holding one ListView, lstVFunds, which it fills from a FirmInfoResponseVO.
    /// Its refresh path depends on the window handle created in the constructor and on the column
    /// pairs added in the Load handler. FillFunds appends cells on the expectation that those
    /// columns already match the groups in m_strItems.
    /// </summary>
    public class FundInfo : UserControl
    {
        /// <summary>
        /// Matches the signature of FillFunds, so that method can be handed to Control.Invoke,
        /// which takes a Delegate plus an argument array.
        /// </summary>
        public delegate void FundsInfoFill(FirmInfoResponseVO firmInfoResponseVO);

        /// <summary>
        /// Set to a new FundsInfoFill wrapping FillFunds on each FillFundsInfo call and passed
        /// straight to Invoke. Nothing else in this control reads it, and it is null until the
        /// first callback arrives.
        /// </summary>
        public FundsInfoFill fundsInfoFill;
        private System.ComponentModel.IContainer components;
        private ListView lstVFunds;
        /// <summary>
        /// Obtained through GetInstance, so every panel shares this manager. Two of its members are
        /// used: selectFundsInfo, whose firmInfoCallBack slot delivers new data, and fundsItemInfo.
        /// The m_strItems string of fundsItemInfo sets the layout, and its m_htItemInfo table maps
        /// each key to a ColItemInfo holding a label (name) and a format.
        /// </summary>
        TradeClientApp.Zenvovel.ISSUE.Operator.Manager.OperationManager operationManager = TradeClientApp.Zenvovel.ISSUE.Operator.Manager.OperationManager.GetInstance();

        /// <summary>
        /// The panel registers for fund updates before it is ever shown, so a callback can arrive
        /// as soon as the constructor returns. CreateHandle is called last so that Invoke has a
        /// target by then.
        /// </summary>
        public FundInfo()
        {
            InitializeComponent();
            // Plain assignment replaces whatever callback was stored, so only the most recently
            // constructed FundInfo receives updates. An earlier panel stops being refreshed even
            // while it is still open.
            operationManager.selectFundsInfo.firmInfoCallBack = new Operator.Select.SelectFundsInfo.FirmInfoCallBack(FillFundsInfo);
            // Creating the handle here, on the thread that builds the control, gives Invoke a
            // target even if the panel is never shown, and ties later Invoke calls to this thread.
            // A callback that lands between the assignment above and this call waits in
            // HandleCreated.
            this.CreateHandle();
        }

        /// <summary>
        /// Entry point for the fund-info callback, which may run on a thread other than the one
        /// owning the handle. It waits for a handle, then runs FillFunds synchronously on the
        /// control's thread. The caller stays blocked until the list is rebuilt and until any
        /// message box shown by FillFunds is closed.
        /// </summary>
        public void FillFundsInfo(FirmInfoResponseVO firmInfoResponseVO)
        {
            try
            {
                // A fresh delegate is built on every call; FillFunds is its only target.
                fundsInfoFill = new FundsInfoFill(FillFunds);
                // Invoke needs an existing window handle, so this wait must come first.
                HandleCreated();
                // Invoke marshals the call to the thread that owns the handle and returns only
                // after FillFunds finishes; if the caller already is that thread, FillFunds runs
                // directly. Exceptions that FillFunds throws outside its own try block come back
                // through Invoke to the catch below.
                this.Invoke(fundsInfoFill, firmInfoResponseVO);
            }
            catch(Exception e)
            {
                // Failures are logged with a prefixed message and swallowed, so whatever fires the
                // callback never learns that the refresh failed. This catch covers a null CDS list
                // or FirmName, which FillFunds reads before its own try block, and errors raised
                // by Invoke itself.
                Library.WriteLog.WriteMsg("填充资金信息错误：" + e.Message);
            }
        }
        
        /// <summary>
        /// Wired to Load in InitializeComponent, so the columns are built once, when the control
        /// first loads.
        /// </summary>
        void FundInforW_Load(object sender, EventArgs e)
        {
            AddFundTitle();
        }

        /// <summary>
        /// Adds one label/value column pair per '|' group in m_strItems, each column 140 px wide,
        /// with the label left-aligned and the value right-aligned. For example, "A;B;C|D;E" gives
        /// two groups and so four columns. An empty m_strItems still splits into one empty group
        /// and yields one pair. Columns are never removed or rebuilt, so the headers do not follow
        /// a later change to m_strItems, while FillFunds does.
        /// </summary>
        void AddFundTitle()
        {
            string[] items = operationManager.fundsItemInfo.m_strItems.Split('|');
            for (int i = 0; i < items.Length; i++)
            {
                // Every pair gets the same two header captions; the per-key labels from
                // m_htItemInfo go into the cells, not the headers.
                lstVFunds.Columns.Add("项目", 140, HorizontalAlignment.Left);
                lstVFunds.Columns.Add("项目值", 140, HorizontalAlignment.Right);
            }
        }

        /// <summary>
        /// Rebuilds every row from the response. Each '|' group fills one column pair and each ';'
        /// entry in it one row, so row j is shared by entry j of every group. With
        /// "FirmID;Margin|Comm;Status", the first group creates row 0 (FirmID label, id and name)
        /// and row 1 (Margin label, CurrentBail). The second group then appends the Comm label and
        /// Fee to row 0, and the Status label and status text to row 1.
        /// </summary>
        public void FillFunds(FirmInfoResponseVO firmInfoResponseVO)
        {
            // A 1x15 image list is the usual WinForms way to force a ListView row height. Here it
            // makes every row 15 px tall, and the 1 px width keeps the icon area almost invisible.
            // A new list is assigned on every refresh and the previous one is disposed.
            ImageList image = new ImageList();
            image.ImageSize = new System.Drawing.Size(1, 15);
            if (lstVFunds.SmallImageList != null)
            {
                lstVFunds.SmallImageList.Dispose();
            }
            lstVFunds.SmallImageList = image;
            // Joins the firm's codes with a slash after each one: codes A1 and B2 give "A1/B2/".
            // The string stays empty when CDS has no entries, and in that case the Code entry
            // further down adds no cells.
            string cd = string.Empty;
            for (int index = 0; index < firmInfoResponseVO.CDS.Count; index++)
            {
                Code codeEntity = (Code)firmInfoResponseVO.CDS[index];
                cd += codeEntity.CD + "/";
            }
            // Builds the firm id followed by the trimmed name in parentheses: id 1001 and name "
            // Alpha " give "1001(Alpha)".
            string firmID_Name = firmInfoResponseVO.FirmID + "(" + firmInfoResponseVO.FirmName.Trim() + ")";
            // Rows are cleared but columns are kept, so each refresh starts from an empty grid
            // under the headers added on Load. This clear, the image list swap and the strings
            // built above all run outside the try, so errors there return to FillFundsInfo and are
            // logged rather than shown in a dialog.
            lstVFunds.Items.Clear();
            try
            {
                // Uses the same split as AddFundTitle, so group k writes into column pair k as
                // long as m_strItems has not changed since Load.
                string[] items = operationManager.fundsItemInfo.m_strItems.Split('|');
                foreach (string str in items)
                {
                    // Within a group, entry position j is the row index. Empty entries, such as
                    // the one a trailing ';' produces, match no key and add nothing.
                    string[] arr = str.Split(';');
                    for (int j = 0; j < arr.Length; j++)
                    {
                        ListViewItem viewItem = null;
                        // Row j is reused when an earlier group already created it, and the new
                        // label and value become that row's next two cells. When no row j exists
                        // yet, the entry starts a new row with its label in the first column. For
                        // a group after the first, that places its cells in the first pair, so
                        // columns line up only when no later group has more entries than the rows
                        // already present.
                        if (j < lstVFunds.Items.Count)
                        {
                            viewItem = lstVFunds.Items[j];
                        }
                        // Every key below follows one pattern. Its ColItemInfo is read from
                        // m_htItemInfo, its label becomes either the text of a new row or the next
                        // subitem of row j, and the value is appended after it, so a matched entry
                        // adds two cells. Each test compares against a different literal, so at
                        // most one matches. An entry that matches no key leaves row j two cells
                        // short for that group, which shifts later pairs left.
                        if (arr[j].Equals("FirmID"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["FirmID"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // The value cell is the combined id-and-name string built before the
                            // loop.
                            viewItem.SubItems.Add(firmID_Name);
                        }
                        // Money-style entries format their value with Library.Global.formatMoney
                        // and pass the text through Library.Global.BuilderString; the other
                        // entries use the ColItemInfo's format. Which style a key gets is fixed
                        // per key.
                        if (arr[j].Equals("Jysqy"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Jysqy"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Jysqy shows InitFund in money format. The InitFund key further down
                            // shows the same field with item.format instead.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.InitFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("HoldGain"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["HoldGain"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // HoldGain shows YesterdayBail, using the key's own format.
                            viewItem.SubItems.Add(firmInfoResponseVO.YesterdayBail.ToString(item.format));
                        }
                        if (arr[j].Equals("DynRight"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["DynRight"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // DynRight shows YesterdayFL.
                            viewItem.SubItems.Add(firmInfoResponseVO.YesterdayFL.ToString(item.format));
                        }
                        if (arr[j].Equals("Margin"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Margin"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Margin shows CurrentBail, the same field the Zjaql entry divides by.
                            viewItem.SubItems.Add(firmInfoResponseVO.CurrentBail.ToString(item.format));
                        }
                        if (arr[j].Equals("Lfpl"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Lfpl"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Lfpl shows CurrentFL.
                            viewItem.SubItems.Add(firmInfoResponseVO.CurrentFL.ToString(item.format));
                        }
                        if (arr[j].Equals("FreezFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["FreezFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // FreezFund shows OrderFrozenFund in money format; the OrderFrozenFund
                            // and OrderFrozenFundMinus keys show that field with item.format.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.OrderFrozenFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("FreezComm"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["FreezComm"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // FreezComm shows OtherFrozenFund in money format; the OtherFrozenFund
                            // key shows it with item.format.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.OtherFrozenFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("RealFunds"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["RealFunds"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.RealFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("Comm"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Comm"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Comm shows the Fee field in money format. The ServiceFee key shows
                            // the Comm field, and the Fee key shows Fee with item.format.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.Fee.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("SellAboutM"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["SellAboutM"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.SellAboutM.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("TransLiqpl"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["TransLiqpl"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // TransLiqpl shows TransferPL.
                            viewItem.SubItems.Add(firmInfoResponseVO.TransferPL.ToString(item.format));
                        }
                        if (arr[j].Equals("CollectionPL"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CollectionPL"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.CollectionPL.ToString(item.format));
                        }
                        if (arr[j].Equals("AddFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["AddFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // AddFund shows CurrentRight in money format.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.CurrentRight.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("Ioamt"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Ioamt"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Ioamt shows InOutFund in money format.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.InOutFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("MarginAmt"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["MarginAmt"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // MarginAmt shows HoldingPL with item.format.
                            viewItem.SubItems.Add(firmInfoResponseVO.HoldingPL.ToString(item.format));
                        }
                        if (arr[j].Equals("ChkFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["ChkFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // ChkFund shows OtherChange in money format; the OtherChange key shows
                            // it with item.format.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.OtherChange.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("Empty"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Empty"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Empty adds its label with a blank value cell, so the pair still
                            // contributes two cells.
                            viewItem.SubItems.Add("");
                        }
                        // GoodsFund, IssueFund, CurrentFund and CommodityValue each show the field
                        // of the same name in money format.
                        if (arr[j].Equals("GoodsFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["GoodsFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.GoodsFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("IssueFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["IssueFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.IssueFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("CurrentFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CurrentFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.CurrentFund.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("CommodityValue"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CommodityValue"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.CommodityValue.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("ServiceFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["ServiceFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // ServiceFee shows the response's Comm field.
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.Comm.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("RegWarHoseFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["RegWarHoseFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(Library.Global.BuilderString(
                                firmInfoResponseVO.RegWarHoseFee.ToString(Library.Global.formatMoney)));
                        }
                        if (arr[j].Equals("Status"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Status"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // The status number indexes Library.Global.FirmStatusStrArr. A value
                            // outside the array throws, and the catch at the end reports it,
                            // leaving the rows built so far in place.
                            viewItem.SubItems.Add(Library.Global.FirmStatusStrArr[firmInfoResponseVO.Status]);
                        }
                        if (arr[j].Equals("Cur_Open"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Cur_Open"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // No format is passed, so CurrentOpen uses its type's default text and
                            // item.format is not applied.
                            viewItem.SubItems.Add(firmInfoResponseVO.CurrentOpen.ToString());
                        }
                        if (arr[j].Equals("Virtual_Open"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Virtual_Open"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Virtual_Open shows CurMHolding, also with default formatting.
                            viewItem.SubItems.Add(firmInfoResponseVO.CurMHolding.ToString());
                        }
                        if (arr[j].Equals("Zjaql"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Zjaql"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // Computes the percentage (RealFund + CurrentBail) * 100 /
                            // CurrentBail. For RealFund 500 and CurrentBail 1000 that is 1500 *
                            // 100 / 1000 = 150, which is shown with item.format followed by "%".
                            double zjaql = 0;
                            // A zero or negative CurrentBail would divide by zero or flip the
                            // sign, so the ceiling value 999.99 is shown instead.
                            if (firmInfoResponseVO.CurrentBail <= 0)
                            {
                                zjaql = 999.99;
                            }
                            else
                            {
                                zjaql = (firmInfoResponseVO.RealFund +
                                    firmInfoResponseVO.CurrentBail) * 100 / firmInfoResponseVO.CurrentBail;
                            }
                            // Results above 999.999 are capped at 999.99: RealFund 20000 with
                            // CurrentBail 1000 gives 2100, which is shown as 999.99. Negative
                            // results pass through unchanged.
                            if (zjaql > 999.999)
                            {
                                zjaql = 999.99;
                            }
                            else if (zjaql > 99.99 && zjaql < 100)
                            {
                                // A value just under 100 is pulled down to 99.99. For example,
                                // RealFund -0.05 with CurrentBail 1000 gives 99.995, which a
                                // two-decimal format would round up to 100.00.
                                zjaql = 99.99;
                            }
                            viewItem.SubItems.Add(zjaql.ToString(item.format) + "%");
                        }
                        // The Code entry adds neither label nor value when the firm has no codes,
                        // because cd is then empty.
                        if (arr[j].Equals("Code") && cd.Length > 0)
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Code"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(cd);
                        }
                        if (arr[j].Equals("FirmTpye"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["FirmTpye"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // FirmTpye is the key spelling matched in the item string; it shows
                            // the FirmType field.
                            viewItem.SubItems.Add(firmInfoResponseVO.FirmType.ToString(item.format));
                        }
                        if (arr[j].Equals("InitFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["InitFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.InitFund.ToString(item.format));
                        }
                        if (arr[j].Equals("InFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["InFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.InFund.ToString(item.format));
                        }
                        if (arr[j].Equals("OutFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["OutFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.OutFund.ToString(item.format));
                        }
                        if (arr[j].Equals("HKSell"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["HKSell"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.HKSell.ToString(item.format));
                        }
                        if (arr[j].Equals("HKSellMinus"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["HKSellMinus"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // HKSellMinus shows the same HKSell value under its own label and
                            // format. CurFreezeFundMinus and OrderFrozenFundMinus likewise repeat
                            // their base fields.
                            viewItem.SubItems.Add(firmInfoResponseVO.HKSell.ToString(item.format));
                        }
                        if (arr[j].Equals("HKBuy"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["HKBuy"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.HKBuy.ToString(item.format));
                        }
                        if (arr[j].Equals("CurFreezeFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CurFreezeFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.CurFreezeFund.ToString(item.format));
                        }
                        if (arr[j].Equals("CurFreezeFundMinus"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CurFreezeFundMinus"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.CurFreezeFund.ToString(item.format));
                        }
                        if (arr[j].Equals("CurUnfreezeFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CurUnfreezeFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.CurUnfreezeFund.ToString(item.format));
                        }
                        if (arr[j].Equals("IssuanceFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["IssuanceFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.IssuanceFee.ToString(item.format));
                        }
                        if (arr[j].Equals("SGFreezeFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["SGFreezeFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.SGFreezeFund.ToString(item.format));
                        }
                        if (arr[j].Equals("OrderFrozenFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["OrderFrozenFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.OrderFrozenFund.ToString(item.format));
                        }
                        if (arr[j].Equals("OrderFrozenFundMinus"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["OrderFrozenFundMinus"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.OrderFrozenFund.ToString(item.format));
                        }
                        if (arr[j].Equals("OtherFrozenFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["OtherFrozenFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.OtherFrozenFund.ToString(item.format));
                        }
                        // Fee shows the same field as the Comm key, but with item.format rather
                        // than the money format.
                        if (arr[j].Equals("Fee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["Fee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.Fee.ToString(item.format));
                        }
                        if (arr[j].Equals("WareHouseRegFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["WareHouseRegFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.WareHouseRegFee.ToString(item.format));
                        }
                        if (arr[j].Equals("WareHouseCancelFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["WareHouseCancelFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.WareHouseCancelFee.ToString(item.format));
                        }
                        if (arr[j].Equals("TransferFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["TransferFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.TransferFee.ToString(item.format));
                        }
                        if (arr[j].Equals("DistributionFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["DistributionFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.DistributionFee.ToString(item.format));
                        }
                        if (arr[j].Equals("OtherFee"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["OtherFee"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.OtherFee.ToString(item.format));
                        }
                        if (arr[j].Equals("OtherChange"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["OtherChange"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.OtherChange.ToString(item.format));
                        }
                        if (arr[j].Equals("MarketValue"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["MarketValue"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.MarketValue.ToString(item.format));
                        }
                        if (arr[j].Equals("UsableFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["UsableFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.UsableFund.ToString(item.format));
                        }
                        if (arr[j].Equals("UsableFundAdd"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["UsableFundAdd"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // UsableFundAdd repeats the UsableFund value under its own label.
                            viewItem.SubItems.Add(firmInfoResponseVO.UsableFund.ToString(item.format));
                        }
                        if (arr[j].Equals("DesirableFund"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["DesirableFund"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            viewItem.SubItems.Add(firmInfoResponseVO.DesirableFund.ToString(item.format));
                        }
                        if (arr[j].Equals("CurrentRight"))
                        {
                            Library.ColItemInfo item = (Library.ColItemInfo)
                                operationManager.fundsItemInfo.m_htItemInfo["CurrentRight"];
                            if (viewItem == null)
                            {
                                viewItem = new ListViewItem(item.name);
                                lstVFunds.Items.Add(viewItem);
                            }
                            else
                                viewItem.SubItems.Add(item.name);
                            // CurrentRight shows the field of the same name with item.format;
                            // AddFund shows it in money format.
                            viewItem.SubItems.Add(firmInfoResponseVO.CurrentRight.ToString(item.format));
                        }
                        // A "null" entry always appends a new blank row, ignoring row j even when
                        // it exists, and adds no cell to any existing row. In the first group this
                        // yields a spacer row; in later groups it adds an extra blank row at the
                        // end.
                        if (arr[j].Equals("null"))
                        {
                            viewItem = new ListViewItem("");
                            lstVFunds.Items.Add(viewItem);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building rows stops the fill and shows the message in a
                // dialog; rows added so far stay. Because this code runs on the UI thread through
                // Invoke, the thread that fired the callback stays blocked until the dialog is
                // closed. The exception never reaches the log in FillFundsInfo.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This blocks the calling thread, polling every 100 ms until the window handle exists or
        /// the panel is disposed (Invoke then throws into the caller's catch). It must not be
        /// called on the UI thread before the handle exists.
        /// </summary>
        public void HandleCreated()
        {
            // The constructor has already created the handle, so this loop normally exits at once
            // and only waits while no handle exists. IsHandleCreated and IsDisposed are read from
            // the calling thread without any lock.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// The designer container is disposed here and the fund-info callback is removed. The
        /// ListView is disposed through the Controls collection by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Removing with -= takes out only this panel's FillFundsInfo, because delegate
                // equality compares both target and method. If a newer panel has replaced the
                // callback, its registration is left untouched.
                operationManager.selectFundsInfo.firmInfoCallBack -= FillFundsInfo;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style setup. The ListView is anchored on all four sides, so it resizes with the
        /// control. It uses the details view with grid lines and full-row selection, a
        /// non-clickable header and no tab stop. No columns are defined here; AddFundTitle adds
        /// them on Load, and that handler is hooked up at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstVFunds = new ListView();
            this.SuspendLayout();
            this.lstVFunds.Alignment = ListViewAlignment.Default;
            this.lstVFunds.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstVFunds.BorderStyle = BorderStyle.None;
            this.lstVFunds.FullRowSelect = true;
            this.lstVFunds.GridLines = true;
            this.lstVFunds.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstVFunds.Location = new System.Drawing.Point(0, 3);
            this.lstVFunds.Name = "lstVFunds";
            this.lstVFunds.Size = new System.Drawing.Size(866, 414);
            this.lstVFunds.TabIndex = 0;
            this.lstVFunds.TabStop = false;
            this.lstVFunds.UseCompatibleStateImageBehavior = false;
            this.lstVFunds.View = View.Details;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lstVFunds);
            this.Name = "FundInforW";
            this.Size = new System.Drawing.Size(866, 420);
            this.Load += new EventHandler(this.FundInforW_Load);
            this.ResumeLayout(false);
        }
    }
}
