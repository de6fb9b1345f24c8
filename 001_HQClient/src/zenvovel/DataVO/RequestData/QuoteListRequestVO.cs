/*
 * Serializes a batch of quote requests as protocol 32, the number QuoteListResponseVO answers
 * with. It writes an int count, then for each entry the market code, commodity code, time string
 * and reserved string, and finally the batch reserved string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.RequestData
{
    public class QuoteListRequestVO : RequestVO
    {
        /// <summary> 行情信息 </summary>
        public List<QuoteListReqVO> quoteList = new List<QuoteListReqVO>();

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 32;
        }

        public override void SendRequestVO(OutputStreamConvert outer)
        {
            outer.WriteJavaInt(quoteList.Count);
            for (int i = 0; i < quoteList.Count; i++)
            {
                QuoteListReqVO data = quoteList[i];
                // Only the reserved strings go through DelNull. marketID, commodityID and time are
                // written as held, and all three start as empty strings.
                outer.WriteJavaUTF(data.marketID);
                outer.WriteJavaUTF(data.commodityID);
                outer.WriteJavaUTF(data.time);
                outer.WriteJavaUTF(DelNull(data.reservedField));
            }
            outer.WriteJavaUTF(DelNull(reservedField));
        }
    }

    /// <summary>
    /// 行情数据
    /// </summary>
    public class QuoteListReqVO
    {
        /// <summary>市场代码</summary>
        public string marketID = string.Empty;

        /// <summary>品种代码</summary>
        public string commodityID = string.Empty;

        /// <summary>行情时间</summary>
        public string time = string.Empty;

        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;
    }
}
