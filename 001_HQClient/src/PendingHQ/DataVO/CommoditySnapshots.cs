/*
 * Pairs a commodity's buy and sell snapshot strings, both given together by the constructor, which
 * replaces the "0" defaults.
 */
using HQClient.PendingHQ;

namespace HQClient.PendingHQ.DataVO
{
    /// <summary>
    /// 商品五档数据
    /// </summary>
    class CommoditySnapshots
    {
        internal string BuySnapshots = "0";
        internal string SellSnapshots = "0";

        internal CommoditySnapshots(string buy, string sell)
        {
            BuySnapshots = buy;
            SellSnapshots = sell;
        }


    }
}
