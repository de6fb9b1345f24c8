/*
 * Reads the protocol 35 reply into KLineListVO entries, each with a list of KLineData bars. For
 * each entry it reads the market and commodity codes, a two-byte preFileNo, an int K-line type and
 * an int bar count, then that many bars and the entry's reserved string. One reserved string
 * closes the reply. Each bar has ten fields, and the order of reads is the wire layout, so it must
 * match the sender exactly.
 */
using System.Collections.Generic;
using HQClient.zenvovel.Service.IO;
using HQClient.zenvovel.VO;

namespace HQClient.zenvovel.DataVO.ResponseData
{
    public class KLineListResponseVO : ResponseVO
    {
        /// <summary> K线信息 </summary>
        public List<KLineListVO> kLineDataInfoList = new List<KLineListVO>();

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 35;
        }

        public override void SetValue(InputStreamConvert reader)
        {
            // A count of zero or less reads no entries. Entries are appended to whatever
            // kLineDataInfoList already holds.
            int marketListLength = reader.ReadJavaInt();
            for (int j = 0; j < marketListLength; j++)
            {
                KLineListVO kLineVO = new KLineListVO();

                kLineVO.marketID = reader.ReadJavaUTF();
                kLineVO.commodityID = reader.ReadJavaUTF();
                // preFileNo is read as a two-byte short, unlike the int and long fields around it.
                kLineVO.preFileNo = reader.ReadJavaInt16();
                kLineVO.kLineType = reader.ReadJavaInt();

                int kLineSize = reader.ReadJavaInt();
                for (int h = 0; h < kLineSize; h++)
                {
                    KLineData kLineData = new KLineData();
                    // Bars arrive as date, high, low, open, close, amount, money, balance price,
                    // reserve count and reserved string. High and low come before open and close,
                    // unlike the order KLineDataDetail declares them in.
                    kLineData.date = reader.ReadJavaLong();
                    kLineData.highPrice = reader.ReadJavaFloat();
                    kLineData.lowPrice = reader.ReadJavaFloat();
                    kLineData.openPrice = reader.ReadJavaFloat();
                    kLineData.closePrice = reader.ReadJavaFloat();
                    kLineData.totalAmount = reader.ReadJavaLong();
                    kLineData.totalMoney = reader.ReadJavaDouble();
                    kLineData.balancePrice = reader.ReadJavaFloat();
                    // Bars carry reserveCount as a long, while the bill and minute readers in this
                    // namespace read their reserve counts as ints.
                    kLineData.reserveCount = reader.ReadJavaLong();
                    kLineData.reservedField = reader.ReadJavaUTF();

                    kLineVO.kLineDataList.Add(kLineData);
                }
                kLineVO.reservedField = reader.ReadJavaUTF();

                kLineDataInfoList.Add(kLineVO);
            }
            reservedField = reader.ReadJavaUTF();
        }
    }

    /// <summary>
    /// K线数据
    /// </summary>
    public class KLineListVO
    {
        /// <summary>市场代码</summary>
        public string marketID = string.Empty;

        /// <summary>品种代码</summary>
        public string commodityID = string.Empty;

        /// <summary>
        /// K线数据开始位置
        /// deal文件中的order序号，即从此序号之后的数据才更新
        /// </summary>
        public short preFileNo = 0;

        /// <summary>K线类型 0：5分钟K线，1：天K线，2：周K线，3：月K线</summary>
        public int kLineType;

        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;

        /// <summary>
        /// K线详细信息
        /// </summary>
        public List<KLineData> kLineDataList = new List<KLineData>();
    }

    /// <summary>
    /// k线数据detail
    /// </summary>
    public class KLineDataDetail
    {
        /// <summary>K线时间</summary>
        public long date;
        /// <summary>开盘价</summary>
        public float openPrice;
        /// <summary>收盘价</summary>
        public float closePrice;
        /// <summary>最高价</summary>
        public float highPrice;
        /// <summary>最低价</summary>
        public float lowPrice;
        /// <summary>结算价</summary>
        public float balancePrice;
        /// <summary>成交量</summary>
        public long totalAmount;
        /// <summary>成交金额</summary>
        public double totalMoney;
        /// <summary>储存量</summary>
        public long reserveCount;
        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;
    }
}
