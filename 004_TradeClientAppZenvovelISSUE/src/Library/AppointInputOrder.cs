namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 摘牌时选中的对手委托
    /// </summary>
    public class AppointInputOrder
    {
        /// <summary>
        /// 对手委托单号
        /// </summary>
        public string TargetOrderNO;
        /// <summary>
        /// 对手交易商编号
        /// </summary>
        public string TargetFirmID;
        /// <summary>
        /// 客户代码（交易商编号加 "00"）
        /// </summary>
        public string CustomerID = Global.FirmID + "00";
        /// <summary>
        /// 商品编号
        /// </summary>
        public string CommodityID;
        /// <summary>
        /// 价格
        /// </summary>
        public double Price;
        /// <summary>
        /// 数量
        /// </summary>
        public int Number;
        /// <summary>
        /// 对手委托的买卖方向（1 买，2 卖）
        /// </summary>
        public short BuyOrSell;
    }
}
