using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 会员信息（资金）查询响应参数
    /// </summary>
    public class FirmInfoResponseVO : ResponseVO
    {
        /// <summary>
        /// 会员编号
        /// </summary>
        public string FirmID = string.Empty;
        /// <summary>
        /// 会员名称
        /// </summary>
        public string FirmName = string.Empty;
        /// <summary>
        /// 会员类型
        /// </summary>
        public short FirmType;
        /// <summary>
        /// 会员状态
        /// </summary>
        public short Status;
        /// <summary>
        /// 当前开仓数量
        /// </summary>
        public long CurrentOpen;
        /// <summary>
        /// 当前虚拟持仓数量
        /// </summary>
        public long CurMHolding;
        /// <summary>
        /// 期初资金
        /// </summary>
        public double InitFund;
        /// <summary>
        /// 昨日保证金
        /// </summary>
        public double YesterdayBail;
        /// <summary>
        /// 昨日浮动盈亏
        /// </summary>
        public double YesterdayFL;
        /// <summary>
        /// 当前保证金
        /// </summary>
        public double CurrentBail;
        /// <summary>
        /// 当前浮动盈亏
        /// </summary>
        public double CurrentFL;
        /// <summary>
        /// 委托冻结资金
        /// </summary>
        public double OrderFrozenFund;
        /// <summary>
        /// 其他冻结资金
        /// </summary>
        public double OtherFrozenFund;
        /// <summary>
        /// 现金余额
        /// </summary>
        public double RealFund;
        /// <summary>
        /// 质押资金
        /// </summary>
        public double ImpawnFund;
        /// <summary>
        /// 手续费
        /// </summary>
        public double Fee;
        /// <summary>
        /// 卖出货款
        /// </summary>
        public double SellAboutM;
        /// <summary>
        /// 转让盈亏
        /// </summary>
        public double TransferPL;
        /// <summary>
        /// 交收盈亏
        /// </summary>
        public double CollectionPL;
        /// <summary>
        /// 当前权益
        /// </summary>
        public double CurrentRight;
        /// <summary>
        /// 出入金
        /// </summary>
        public double InOutFund;
        /// <summary>
        /// 持仓盈亏
        /// </summary>
        public double HoldingPL;
        /// <summary>
        /// 其他变动
        /// </summary>
        public double OtherChange;
        /// <summary>
        /// 货款
        /// </summary>
        public double GoodsFund;
        /// <summary>
        /// 发行资金
        /// </summary>
        public double IssueFund;
        /// <summary>
        /// 当前资金
        /// </summary>
        public double CurrentFund;
        /// <summary>
        /// 商品价值
        /// </summary>
        public double CommodityValue;
        /// <summary>
        /// 服务费
        /// </summary>
        public double Comm;
        /// <summary>
        /// 仓单注册费
        /// </summary>
        public double RegWarHoseFee;
        /// <summary>
        /// 入金
        /// </summary>
        public double InFund;
        /// <summary>
        /// 出金
        /// </summary>
        public double OutFund;
        /// <summary>
        /// 回购卖出
        /// </summary>
        public double HKSell;
        /// <summary>
        /// 回购买入
        /// </summary>
        public double HKBuy;
        /// <summary>
        /// 当日冻结资金
        /// </summary>
        public double CurFreezeFund;
        /// <summary>
        /// 当日解冻资金
        /// </summary>
        public double CurUnfreezeFund;
        /// <summary>
        /// 发行手续费
        /// </summary>
        public double IssuanceFee;
        /// <summary>
        /// 申购冻结资金
        /// </summary>
        public double SGFreezeFund;
        /// <summary>
        /// 仓单注册费用
        /// </summary>
        public double WareHouseRegFee;
        /// <summary>
        /// 仓单注销费用
        /// </summary>
        public double WareHouseCancelFee;
        /// <summary>
        /// 过户费
        /// </summary>
        public double TransferFee;
        /// <summary>
        /// 配送费
        /// </summary>
        public double DistributionFee;
        /// <summary>
        /// 其他费用
        /// </summary>
        public double OtherFee;
        /// <summary>
        /// 持有市值
        /// </summary>
        public double MarketValue;
        /// <summary>
        /// 可用资金
        /// </summary>
        public double UsableFund;
        /// <summary>
        /// 可取资金
        /// </summary>
        public double DesirableFund;
        /// <summary>
        /// 交易代码列表
        /// </summary>
        public List<Code> CDS = new List<Code>();
    }

    /// <summary>
    /// 交易代码
    /// </summary>
    public class Code
    {
        /// <summary>
        /// 交易代码
        /// </summary>
        public string CD = string.Empty;
    }

    /// <summary>
    /// 会员资金查询响应参数
    /// </summary>
    public class FirmFundsResponseVO : ResponseVO
    {
        /// <summary>
        /// 可用资金
        /// </summary>
        public double RealFunds;
    }

    /// <summary>
    /// 投资者信息查询响应参数
    /// </summary>
    public class InvestorInfoResponseVO : ResponseVO
    {
        /// <summary>
        /// 资金账号
        /// </summary>
        public string Account = string.Empty;
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name = string.Empty;
        /// <summary>
        /// 开户银行
        /// </summary>
        public string Bank = string.Empty;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string Phone = string.Empty;
        /// <summary>
        /// 证件号码
        /// </summary>
        public string IDNum = string.Empty;
        /// <summary>
        /// 经纪人电话一
        /// </summary>
        public string AgentPhoneOne = string.Empty;
        /// <summary>
        /// 经纪人电话二
        /// </summary>
        public string AgentPhoneTwo = string.Empty;
    }
}
