/*
 * Reads the protocol 22 reply, whose whole body is one string stored in traderNum.
 */
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.ResponseData
{
    public class TradeNumberResponseVO : ResponseVO
    {
        /// <summary> 交易商编号 </summary>
        public string traderNum;

        public override byte GetProtocolName()
        {
            return 22;
        }

        public  override void SetValue(InputStreamConvert reader)
        {
            traderNum = reader.ReadJavaUTF();
        }
    }
}
