/*
 * Serializes a batch of K-line requests as protocol 35, the number KLineListResponseVO also
 * returns. It writes an int count, then for each entry the market and commodity codes, the K-line
 * type as an int, the start time as a long and the entry's reserved string, and finally the batch
 * reserved string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.RequestData
{
    public class KLineListRequestVO : RequestVO
    {
        /// <summary> K线信息 </summary>
        public List<KLineListReqVO> kLineList = new List<KLineListReqVO>();

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 35;
        }

        public override void SendRequestVO(OutputStreamConvert outer)
        {
            outer.WriteJavaInt(kLineList.Count);
            for (int i = 0; i < kLineList.Count; i++)
            {
                KLineListReqVO data = kLineList[i];
                outer.WriteJavaUTF(DelNull(data.marketID));
                outer.WriteJavaUTF(DelNull(data.commodityID));
                // kLineType goes before startTime on the wire, although the class declares them
                // the other way round. The write order, not the field order, fixes the layout.
                outer.WriteJavaInt(data.kLineType);
                outer.WriteJavaLong(data.startTime);
                outer.WriteJavaUTF(DelNull(data.reservedField));
            }
            outer.WriteJavaUTF(DelNull(reservedField));
        }
    }

    /// <summary>
    /// K线数据
    /// </summary>
    public class KLineListReqVO
    {
        /// <summary>市场代码</summary>
        public string marketID = string.Empty;

        /// <summary>品种代码</summary>
        public string commodityID = string.Empty;

        /// <summary>开始时间 </summary>
        public long startTime;

        /// <summary>K线种类</summary>
        public int kLineType = 0;

        /// <summary>预留字段</summary>
        public string reservedField = string.Empty;
    }
}
