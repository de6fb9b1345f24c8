/*
 * Two boolean flags, both initially false, with no behaviour of their own.
 */
using System;

namespace HQClient.zenvovel.VO
{
    public class CommodityDataBillAsk
    {
        /// <summary>
        /// 请求是否成功
        /// </summary>
        public Boolean isAskBillDataKLine = false;

        public Boolean isAskBillDataMinLine = false;
    }
}
