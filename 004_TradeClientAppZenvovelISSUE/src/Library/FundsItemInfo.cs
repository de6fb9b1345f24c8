/*
 * Sets up the items of the funds display: a Hashtable from item name to ColItemInfo, with titles
 * from Global.M_ResourceManager, and m_strItems, which says which items appear and where. Defaults
 * come first. The FundsName entry then retitles items, and a non-empty FundsItems replaces the
 * layout. Global.M_ResourceManager and Global.HTConfig must therefore be ready before
 * construction, and both entries must be present, since they are used without a null check.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 资金信息的项目
    /// </summary>
    /// <remarks>键为资金页（FundInfo）读取的项目名，可由配置项 FundsName（“项目名:标题”以“;”分隔）和 FundsItems（显示的项目）修改</remarks>
    public class FundsItemInfo
    {
        /// <summary>
        /// 显示的项目：以“|”分隔的各组并排成列，组内以“;”分隔的项目依次成行
        /// </summary>
        public string m_strItems;
        /// <summary>
        /// 项目名 -> ColItemInfo
        /// </summary>
        public Hashtable m_htItemInfo;

        /// <summary>
        /// 构造方法
        /// </summary>
        public FundsItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // The default layout has three groups of seven. FirmID through Fee form the first
            // column, RealFunds through CurrentRight the second, and Margin through Zjaql the
            // third, each item on its own row. Every name used here has an entry below.
            this.m_strItems = "FirmID;Status;InitFund;InFund;OutFund;TransLiqpl;Fee|RealFunds;OrderFrozenFund;OtherFrozenFund;UsableFund;DesirableFund;MarketValue;CurrentRight|Margin;HoldGain;Lfpl;MarginAmt;OtherChange;Cur_Open;Zjaql";

            // All 56 items are added with Hashtable.Add, which throws on a repeated key. Items not
            // in the default layout, such as Jysqy, DynRight or HKBuy, are only shown once
            // FundsItems names them.
            this.m_htItemInfo = new Hashtable();
            // Items differ only in their resource key and third argument, which is empty, "n2" or,
            // for Zjaql alone, "F2". The second argument is 120 and the last is 0 for every item.
            this.m_htItemInfo.Add("FirmID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsFirmID"), 120, "", 0));
            this.m_htItemInfo.Add("Jysqy", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsJysqy"), 120, "", 0));
            this.m_htItemInfo.Add("HoldGain", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsHoldGain"), 120, "n2", 0));
            this.m_htItemInfo.Add("DynRight", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsDynRight"), 120, "n2", 0));
            this.m_htItemInfo.Add("Margin", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsMargin"), 120, "n2", 0));
            this.m_htItemInfo.Add("Lfpl", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsLfpl"), 120, "n2", 0));
            this.m_htItemInfo.Add("FreezFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsFreezFund"), 120, "", 0));
            this.m_htItemInfo.Add("FreezComm", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsFreezComm"), 120, "", 0));
            this.m_htItemInfo.Add("RealFunds", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsRealFunds"), 120, "", 0));
            this.m_htItemInfo.Add("Comm", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsComm"), 120, "", 0));
            this.m_htItemInfo.Add("SellAboutM", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsSellAboutM"), 120, "", 0));
            this.m_htItemInfo.Add("TransLiqpl", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsTransLiqpl"), 120, "n2", 0));
            this.m_htItemInfo.Add("CollectionPL", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCollectionPL"), 120, "n2", 0));
            this.m_htItemInfo.Add("AddFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsAddFund"), 120, "", 0));
            this.m_htItemInfo.Add("Ioamt", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsIoamt"), 120, "", 0));
            this.m_htItemInfo.Add("MarginAmt", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsMarginAmt"), 120, "n2", 0));
            this.m_htItemInfo.Add("ChkFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsChkFund"), 120, "", 0));
            // Unlike the others, its title is the empty string instead of a resource lookup;
            // FundsName can still retitle it like any other key.
            this.m_htItemInfo.Add("Empty", new ColItemInfo("", 120, "", 0));
            this.m_htItemInfo.Add("GoodsFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsGoodsFund"), 120, "", 0));
            this.m_htItemInfo.Add("IssueFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsIssueFund"), 120, "", 0));
            this.m_htItemInfo.Add("CurrentFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCurrentFund"), 120, "", 0));
            this.m_htItemInfo.Add("CommodityValue", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCommodityValue"), 120, "", 0));
            this.m_htItemInfo.Add("ServiceFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsServiceFee"), 120, "", 0));
            this.m_htItemInfo.Add("RegWarHoseFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsRegWarHoseFee"), 120, "", 0));
            this.m_htItemInfo.Add("Status", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsStatus"), 120, "", 0));
            this.m_htItemInfo.Add("Cur_Open", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCur_Open"), 120, "", 0));
            this.m_htItemInfo.Add("Virtual_Open", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsVirtual_Open"), 120, "", 0));
            this.m_htItemInfo.Add("Zjaql", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsZjaql"), 120, "F2", 0));
            this.m_htItemInfo.Add("Code", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCode"), 120, "", 0));
            this.m_htItemInfo.Add("FirmTpye", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsFirmTpye"), 120, "", 0));
            this.m_htItemInfo.Add("InitFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsInitFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("InFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsInFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("OutFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsOutFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("HKSell", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsHKSell"), 120, "n2", 0));
            this.m_htItemInfo.Add("HKSellMinus", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsHKSellMinus"), 120, "n2", 0));
            this.m_htItemInfo.Add("HKBuy", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsHKBuy"), 120, "n2", 0));
            this.m_htItemInfo.Add("CurFreezeFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCurFreezeFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("CurFreezeFundMinus", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCurFreezeFundMinus"), 120, "n2", 0));
            this.m_htItemInfo.Add("CurUnfreezeFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCurUnfreezeFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("IssuanceFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsIssuanceFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("SGFreezeFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsSGFreezeFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("OrderFrozenFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsOrderFrozenFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("OrderFrozenFundMinus", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsOrderFrozenFundMinus"), 120, "n2", 0));
            this.m_htItemInfo.Add("OtherFrozenFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsOtherFrozenFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("Fee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("WareHouseRegFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsWareHouseRegFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("WareHouseCancelFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsWareHouseCancelFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("TransferFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsTransferFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("DistributionFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsDistributionFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("OtherFee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsOtherFee"), 120, "n2", 0));
            this.m_htItemInfo.Add("OtherChange", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsOtherChange"), 120, "n2", 0));
            this.m_htItemInfo.Add("MarketValue", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsMarketValue"), 120, "n2", 0));
            this.m_htItemInfo.Add("UsableFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsUsableFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("UsableFundAdd", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsUsableFundAdd"), 120, "n2", 0));
            this.m_htItemInfo.Add("DesirableFund", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsDesirableFund"), 120, "n2", 0));
            this.m_htItemInfo.Add("CurrentRight", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FundsCurrentRight"), 120, "n2", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["FundsName"]).Split(';'))
            {
                // Example: "FirmID:交易商;Fee:" retitles FirmID and skips Fee because its title is
                // empty. "Fee" and "a:b:c" are skipped because they do not split into exactly two
                // parts.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    // A name that is not one of the 56 keys yields null and is ignored; otherwise
                    // the stored ColItemInfo is changed in place.
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                string strItems = (string)Global.HTConfig["FundsItems"];
                // An empty FundsItems keeps the three-column default. Any other value replaces it
                // whole and should follow the '|' and ';' structure described on m_strItems.
                if (strItems.Length > 0)
                {
                    // Names in the new layout are not checked against the table here.
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
