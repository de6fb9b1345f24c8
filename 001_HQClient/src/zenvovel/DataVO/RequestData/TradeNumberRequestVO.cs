/*
 * Requests protocol 22, whose reply TradeNumberResponseVO reads, and writes no body bytes.
 */
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.RequestData
{
    public class TradeNumberRequestVO:RequestVO
    {
         public override byte GetProtocolName()
        {
            return 22;
        }

        public override void SendRequestVO(OutputStreamConvert outer)
        {
           
        }
    }
}
