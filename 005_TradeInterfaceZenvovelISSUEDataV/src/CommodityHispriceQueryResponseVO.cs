using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 查询挂牌交易历史成交数据响应参数
    /// </summary>
    public class CommodityHispriceQueryResponseVO
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string COI = string.Empty;
        /// <summary>
        /// 数据集合
        /// </summary>
        public List<HisPriceDataVO> RESULTLIST = new List<HisPriceDataVO>();
    }

    /// <summary>
    /// 数据
    /// </summary>
    public class HisPriceDataVO
    {
        /// <summary>
        /// 交易日期
        /// </summary>
        public string D;
        /// <summary>
        /// 交易价格
        /// </summary>
        public double P;
        /// <summary>
        /// 交易数量
        /// </summary>
        public long Q;
    }
}
