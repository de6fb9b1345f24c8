using System.Collections.Generic;

namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 商品信息查询请求参数
    /// </summary>
    public class CommodityQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketID = string.Empty;
        /// <summary>
        /// 交易品种代码（为空时查询全部）
        /// </summary>
        public string CommodityID = string.Empty;
    }

    /// <summary>
    /// 商品信息查询响应参数
    /// </summary>
    public class CommodityQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 商品信息列表
        /// </summary>
        public List<CommodityInfo> CommodityInfoList = new List<CommodityInfo>();
    }

    /// <summary>
    /// 商品信息
    /// </summary>
    public class CommodityInfo
    {
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CommodityName = string.Empty;
        /// <summary>
        /// 最小变动价位
        /// </summary>
        public double Spread;
        /// <summary>
        /// 涨停价
        /// </summary>
        public double SpreadUp;
        /// <summary>
        /// 跌停价
        /// </summary>
        public double SpreadDown;
        /// <summary>
        /// 最小变动数量
        /// </summary>
        public long MinQty;
        /// <summary>
        /// 交易单位（合约乘数）
        /// </summary>
        public double CtrtSize;
        /// <summary>
        /// 保证金算法 1：按比例 2：固定值
        /// </summary>
        public short MarginType;
        /// <summary>
        /// 买保证金
        /// </summary>
        public double BMargin;
        /// <summary>
        /// 卖保证金
        /// </summary>
        public double SMargin;
        /// <summary>
        /// 买担保金
        /// </summary>
        public double BMargin_g;
        /// <summary>
        /// 卖担保金
        /// </summary>
        public double SMargin_g;
        /// <summary>
        /// 手续费算法 1：按比例 2：固定值
        /// </summary>
        public short CommType;
        /// <summary>
        /// 买开仓手续费
        /// </summary>
        public double BOpenComm;
    }

    /// <summary>
    /// 商品行情查询请求参数
    /// </summary>
    public class CommDataQueryRequestVO
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        /// 市场代码
        /// </summary>
        public string MarketID = string.Empty;
        /// <summary>
        /// 交易品种代码
        /// </summary>
        public string CommodityID = string.Empty;
    }

    /// <summary>
    /// 商品行情查询响应参数
    /// </summary>
    public class CommDataQueryResponseVO : ResponseVO
    {
        /// <summary>
        /// 商品行情列表
        /// </summary>
        public List<CommData> CommDataList = new List<CommData>();
    }

    /// <summary>
    /// 商品行情（五档买卖盘）
    /// </summary>
    public class CommData
    {
        /// <summary>
        /// 交易品种名称
        /// </summary>
        public string CommodityName = string.Empty;
        /// <summary>
        /// 最新价
        /// </summary>
        public double Last;
        /// <summary>
        /// 昨结算价
        /// </summary>
        public double PrevClear;
        /// <summary>
        /// 卖1价
        /// </summary>
        public double SPrice1;
        /// <summary>
        /// 卖1量
        /// </summary>
        public long SValue1;
        /// <summary>
        /// 买1价
        /// </summary>
        public double BPrice1;
        /// <summary>
        /// 买1量
        /// </summary>
        public long BValue1;
        /// <summary>
        /// 卖2价
        /// </summary>
        public double SPrice2;
        /// <summary>
        /// 卖2量
        /// </summary>
        public long SValue2;
        /// <summary>
        /// 买2价
        /// </summary>
        public double BPrice2;
        /// <summary>
        /// 买2量
        /// </summary>
        public long BValue2;
        /// <summary>
        /// 卖3价
        /// </summary>
        public double SPrice3;
        /// <summary>
        /// 卖3量
        /// </summary>
        public long SValue3;
        /// <summary>
        /// 买3价
        /// </summary>
        public double BPrice3;
        /// <summary>
        /// 买3量
        /// </summary>
        public long BValue3;
        /// <summary>
        /// 卖4价
        /// </summary>
        public double SPrice4;
        /// <summary>
        /// 卖4量
        /// </summary>
        public long SValue4;
        /// <summary>
        /// 买4价
        /// </summary>
        public double BPrice4;
        /// <summary>
        /// 买4量
        /// </summary>
        public long BValue4;
        /// <summary>
        /// 卖5价
        /// </summary>
        public double SPrice5;
        /// <summary>
        /// 卖5量
        /// </summary>
        public long SValue5;
        /// <summary>
        /// 买5价
        /// </summary>
        public double BPrice5;
        /// <summary>
        /// 买5量
        /// </summary>
        public long BValue5;
    }
}
