using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 出金明细查询请求参数
    /// </summary>
    public class TransferAfQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 开始日期 yyyy-MM-dd
        /// </summary>
        public string BeginDate = string.Empty;
        /// <summary>
        /// 结束日期 yyyy-MM-dd
        /// </summary>
        public string EndDate = string.Empty;
        /// <summary>
        /// 页码（从1开始）
        /// </summary>
        public long StartNum;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public long RecordCount;
    }

    /// <summary>
    /// 出金明细查询响应参数
    /// </summary>
    public class TransferAfQueryResponseVO : RecResponseVO
    {
        /// <summary>
        /// 出金明细列表
        /// </summary>
        public List<TransferAfInfo> DetailInfoList = new List<TransferAfInfo>();
    }

    /// <summary>
    /// 出金明细
    /// </summary>
    public class TransferAfInfo
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string BordID = string.Empty;
        /// <summary>
        /// 数量
        /// </summary>
        public long Quantity;
        /// <summary>
        /// 手续费
        /// </summary>
        public double Fee;
        /// <summary>
        /// 时间
        /// </summary>
        public string Time = string.Empty;
        /// <summary>
        /// 出金金额
        /// </summary>
        public double TransPrice;
    }
}
