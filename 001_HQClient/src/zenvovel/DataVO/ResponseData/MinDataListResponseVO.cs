/*
 * Reads the protocol 34 reply into MinDataListVO entries, each with a list of MinDataVO points.
 * For each entry the stream holds the market and commodity codes, an int point count, that many
 * seven-field points and the entry's reserved string. One reserved string closes the reply. Unlike
 * the K-line and bill replies, entries carry no header fields besides the two codes.
 */
using System.Collections.Generic;
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.ResponseData
{
    public class MinDataListResponseVO : ResponseVO
    {
        /// <summary> 分时历史数据 </summary>
        public List<MinDataListVO> minDataInfoList = new List<MinDataListVO>();
        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 34;
        }

        public override void SetValue(InputStreamConvert reader)
        {
            // A count of zero or less reads no entries. Results are appended to minDataInfoList.
            int marketListLength = reader.ReadJavaInt();
            for (int j = 0; j < marketListLength; j++)
            {
                MinDataListVO minDataVO = new MinDataListVO();

                minDataVO.marketID = reader.ReadJavaUTF();
                minDataVO.commodityID = reader.ReadJavaUTF();

                int minListSize = reader.ReadJavaInt();
                for (int h = 0; h < minListSize; h++)
                {
                    MinDataVO minDatas = new MinDataVO();

                    // Each point is read as a date int, time int, current price float, total
                    // amount long, average price float, reserve count int and reserved string. The
                    // reads must stay in this order.
                    minDatas.tradeDate = reader.ReadJavaInt();
                    minDatas.tradeTime = reader.ReadJavaInt();
                    minDatas.curPrice = reader.ReadJavaFloat();
                    minDatas.totalAmount = reader.ReadJavaLong();
                    minDatas.averPrice = reader.ReadJavaFloat();
                    minDatas.reserveCount = reader.ReadJavaInt();
                    minDatas.reservedField = reader.ReadJavaUTF();

                    minDataVO.minDataList.Add(minDatas);
                }
                // The entry's reserved string follows its last point, so the point count read
                // above must be exact.
                minDataVO.reservedField = reader.ReadJavaUTF();

                minDataInfoList.Add(minDataVO);
            }
            reservedField = reader.ReadJavaUTF();
        }
    }

    /// <summary>
    /// 分时数据
    /// </summary>
    public class MinDataListVO
    {
        /// <summary>市场代码</summary>
        public string marketID = string.Empty;

        /// <summary>品种代码</summary>
        public string commodityID = string.Empty;
        
        /// <summary>分时数据</summary>
        public List<MinDataVO> minDataList = new List<MinDataVO>();

        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;
    }

    /// <summary>
    /// 分时
    /// </summary>
    public class MinDataDetail
    {
        /// <summary>交易日期</summary>
        public int tradeDate;
        /// <summary>交易时间</summary>
        public int tradeTime;
        /// <summary>现价格</summary>
        public float curPrice;
        /// <summary>总交易额</summary>
        public long totalAmount;
        /// <summary>平均价格</summary>
        public float averPrice;
        /// <summary>储存增减量</summary>
        public int reserveCount;
        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;
    }
}
