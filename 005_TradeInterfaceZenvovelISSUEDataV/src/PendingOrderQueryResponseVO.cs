namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 获取挂牌未成交队列或买卖方未成交队列响应参数
    /// </summary>
    public class PendingOrderQueryResponseVO: RecResponseVO
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID;
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CommodityName;
        /// <summary>
        /// WSB文件总记录数
        /// </summary>
        public long TotalRecord;
        /// <summary>
        /// 快照数据生成的时间
        /// </summary>
        public string SnapshotsTime;
        /// <summary>
        /// 压缩后的二进制数据
        /// </summary>
        public string DataApage;
        /// <summary>
        /// 当查询最新买卖盘才返回此字段，还包含了哪些记录发生了变化
        /// </summary>
        public short IsChange;
        /// <summary>
        /// 买卖方向
        /// </summary>
        public short BuySell;
        /// <summary>
        /// 起始编号数据
        /// </summary>
        public string StartNo;
        /// <summary>
        /// 终结编号数据
        /// </summary>
        public string EndNo;
    }
}
