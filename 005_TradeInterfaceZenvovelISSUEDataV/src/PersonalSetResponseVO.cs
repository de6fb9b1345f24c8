namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 交易参与者设置响应参数
    /// </summary>
    public class PersonalSetResponseVO : ResponseVO
    {
        /// <summary>
        /// 订单总数是否保密
        /// </summary>
        public short TotalSet;
        /// <summary>
        /// 大额订单是否公开
        /// </summary>
        public short KSet;
        /// <summary>
        /// 成交对手是否公开
        /// </summary>
        public short OppSet;
        /// <summary>
        /// 订单是否显示昵称
        /// </summary>
        public short NickNameSet;
        /// <summary>
        /// 会员昵称
        /// </summary>
        public string NickName;
    }
}
