namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 交易参与者设置请求参数
    /// </summary>
    public class PersonalSetRequestVO
    {
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 大额订单是否公开
        /// </summary>
        public string KSet = string.Empty;
        /// <summary>
        /// 成交对手是否公开
        /// </summary>
        public string OppSet = string.Empty;
        /// <summary>
        /// 是否显示昵称
        /// </summary>
        public string NickNameSet = string.Empty;
        /// <summary>
        /// 会员昵称
        /// </summary>
        public string NickName = "";
    }
}
