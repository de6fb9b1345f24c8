/*
 * Serializes a batch of bill-data requests as protocol 33. It writes an int count, then for each
 * entry the market and commodity codes, a one-byte flag, the start and end positions as longs and
 * the entry's reserved string, and finally the batch's reserved string. The write order is the
 * wire layout and must match what the server reads field by field. BillDataListResponseVO reads
 * the reply under the same protocol number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.RequestData
{
    /// <summary> 帐单历史数据请求 </summary>
    public class BillDataListRequestVO : RequestVO
    {
        /// <summary> 帐单信息 </summary>
        public List<BillDataListReqVO> billDataList = new List<BillDataListReqVO>();

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 33;
        }

        public override void SendRequestVO(OutputStreamConvert outer)
        {
            outer.WriteJavaInt(billDataList.Count);
            for (int i = 0; i < billDataList.Count; i++)
            {
                BillDataListReqVO billDataVO = billDataList[i];
                outer.WriteJavaUTF(DelNull(billDataVO.marketID));
                outer.WriteJavaUTF(DelNull(billDataVO.commodityID));
                // true is sent as 1 and false as 0. The response reader treats only 1 as true.
                outer.WriteJavaByte(billDataVO.isNeedCalculate ? (byte)1 : (byte)0);
                outer.WriteJavaLong(billDataVO.startPosition);
                outer.WriteJavaLong(billDataVO.endPosition);
                outer.WriteJavaUTF(DelNull(billDataVO.reservedField));
            }
            outer.WriteJavaUTF(DelNull(reservedField));
        }
    }

    /// <summary>
    /// 帐单数据
    /// </summary>
    public class BillDataListReqVO
    {
        /// <summary> 市场代码 </summary>
        public string marketID = string.Empty;

        /// <summary> 品种代码 </summary>
        public string commodityID = string.Empty;

        /// <summary> 是否需要计算，IDM需要，GW不需要 </summary>
        public bool isNeedCalculate;

        /// <summary> 帐单数据起始位置 </summary>
        public long startPosition;

        /// <summary> 帐单数据截至位置 </summary>
        public long endPosition;

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;
    }

}
