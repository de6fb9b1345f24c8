/*
 * Serializes a batch of MinData requests as protocol 34, the number MinDataListResponseVO also
 * returns. It writes an int count, then for each entry the market code, commodity code, date and
 * time as ints and a reserved string, and finally the batch reserved string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.RequestData
{
    /// <summary>
    /// 分时数据请求VO
    /// </summary>
    public class MinDataListRequestVO : RequestVO
    {
        /// <summary> 分时历史数据 </summary>
        public List<MinDataListReqVO> minDataList = new List<MinDataListReqVO>();
        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 34;
        }

        /// <summary>
        /// The count comes first, so the reader knows how many five-field entries follow. An empty
        /// list sends just 0 and the trailing reserved string.
        /// </summary>
        public override void SendRequestVO(OutputStreamConvert outer)
        {
            outer.WriteJavaInt(minDataList.Count);
            for (int i = 0; i < minDataList.Count; i++)
            {
                MinDataListReqVO data = minDataList[i];
                outer.WriteJavaUTF(DelNull(data.marketID));
                outer.WriteJavaUTF(DelNull(data.commodityCode));
                outer.WriteJavaInt(data.date);
                outer.WriteJavaInt(data.time);
                outer.WriteJavaUTF(DelNull(data.reservedField));
            }
            outer.WriteJavaUTF(DelNull(reservedField));
        }
    }

    /// <summary>
    /// 分时数据
    /// </summary>
    public class MinDataListReqVO
    {
        /// <summary>市场代码</summary>
        public string marketID = string.Empty;

        /// <summary>品种代码</summary>
        public string commodityCode = string.Empty;

        /// <summary>交易日期</summary>
        public int date;

        /// <summary>交易时间</summary>
        public int time;

        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;
    }
}
