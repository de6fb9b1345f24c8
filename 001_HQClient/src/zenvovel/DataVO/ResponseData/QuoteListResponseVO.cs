/*
 * Reads the protocol 32 reply into QuoteVO objects, one per quoted commodity. For each it reads
 * the codes and a time string that it converts two ways. Then come a fixed run of price, volume
 * and ratio fields, a variable number of order-book levels and the commodity's reserved string.
 * One reserved string ends the reply. The level count is checked before any level is read, and the
 * four level lists are filled in step and copied to arrays at the end.
 */
using System;
using System.Collections.Generic;
using HQClient.zenvovel.Service.IO;
using HQClient.zenvovel.util;

namespace HQClient.zenvovel.DataVO.ResponseData
{
    public class QuoteListResponseVO : ResponseVO
    {
        /// <summary> 行情信息 </summary>
        public List<QuoteVO> quoteList = new List<QuoteVO>();

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 32;
        }

        public override void SetValue(InputStreamConvert reader)
        {
            // Quotes are appended to quoteList, and a count of zero or less reads none.
            int marketListLength = reader.ReadJavaInt();
            for (int j = 0; j < marketListLength; j++)
            {
                QuoteVO quoteVO = new QuoteVO();
                quoteVO.marketID = reader.ReadJavaUTF();
                quoteVO.commodityID = reader.ReadJavaUTF();
                string time = reader.ReadJavaUTF();
                // time must be all digits, or Convert.ToInt64 throws. The same string is also
                // passed to Common.yyyyMMddHHmmssToDateTime to set quoteVO.time.
                long timel = Convert.ToInt64(time);
                // Integer division by 1000000 drops the last six digits, so a 14-digit time keeps
                // its leading 8 digits as tradeDate.
                quoteVO.tradeDate = Convert.ToInt32(timel / 1000000);
                quoteVO.time = Common.yyyyMMddHHmmssToDateTime(time);
                // From here to outAmount the layout is fixed: floats for prices and ratios, longs
                // for totalAmount, curAmount and reserveCount, a double for totalMoney, and ints
                // for reserveChange, inAmount and outAmount.
                quoteVO.yesterdayClosePrice = reader.ReadJavaFloat();
                quoteVO.openPrice = reader.ReadJavaFloat();
                quoteVO.highPrice = reader.ReadJavaFloat();
                quoteVO.lowPrice = reader.ReadJavaFloat();
                quoteVO.curPrice = reader.ReadJavaFloat();
                quoteVO.totalAmount = reader.ReadJavaLong();
                quoteVO.totalMoney = reader.ReadJavaDouble();
                quoteVO.curAmount = reader.ReadJavaLong();
                quoteVO.consignRate = reader.ReadJavaFloat();
                quoteVO.amountRate = reader.ReadJavaFloat();
                quoteVO.balancePrice = reader.ReadJavaFloat();
                quoteVO.AveragePrice = reader.ReadJavaFloat();
                quoteVO.reserveCount = reader.ReadJavaLong();
                quoteVO.yesterBalancePrice = reader.ReadJavaFloat();
                quoteVO.yesterAveragePrice = reader.ReadJavaFloat();
                quoteVO.reserveChange = reader.ReadJavaInt();
                quoteVO.inAmount = reader.ReadJavaInt();
                quoteVO.outAmount = reader.ReadJavaInt();

                int buyAndSellCount = reader.ReadJavaInt();
                // A negative level count is rejected with OverflowException rather than read as
                // zero levels. A count of zero gives four empty arrays.
                if (buyAndSellCount < 0)
                {
                    throw new OverflowException();
                }
                List<float> buyPrices = new List<float>();
                List<long> buyAmounts = new List<long>();
                List<float> sellPrices = new List<float>();
                List<long> sellAmounts = new List<long>();

                for (int i = 0; i < buyAndSellCount; i++)
                {
                    // Each level is interleaved on the wire as buy price, buy amount, sell price,
                    // sell amount. The amounts arrive as ints and widen to long in the lists.
                    buyPrices.Add(reader.ReadJavaFloat());
                    buyAmounts.Add(reader.ReadJavaInt());
                    sellPrices.Add(reader.ReadJavaFloat());
                    sellAmounts.Add(reader.ReadJavaInt());
                }

                // The arrays take the length of the level count, so with 3 levels each array has 3
                // elements, whatever size QuoteVO starts with.
                quoteVO.buyPrice = buyPrices.ToArray();
                quoteVO.buyAmount = buyAmounts.ToArray();
                quoteVO.sellPrice = sellPrices.ToArray();
                quoteVO.sellAmount = sellAmounts.ToArray();

                quoteVO.reservedField = reader.ReadJavaUTF();

                quoteList.Add(quoteVO);
            }
            reservedField = reader.ReadJavaUTF();
        }
    }

    /// <summary>
    /// 行情数据
    /// </summary>
    public class QuoteListVO
    {
        /// <summary>市场代码</summary>
        public string marketID = string.Empty;

        /// <summary>品种代码</summary>
        public string commodityID = string.Empty;

        /// <summary> 行情时间 </summary>
        public string time = string.Empty;

        /// <summary> 昨结算价 </summary>
        public float yesterdayClosePrice = 0f;

        /// <summary> 开盘价 </summary>
        public float openPrice = 0f;

        /// <summary> 最高价 </summary>
        public float highPrice = 0f;

        /// <summary> 最低价 </summary>
        public float lowPrice = 0f;

        /// <summary> 现价 </summary>
        public float curPrice = 0f;

        /// <summary> 总成交量 </summary>
        public long totalAmount = 0L;

        /// <summary> 总成交额 </summary>
        public double totalMoney = 0d;

        /// <summary> 当前成交量 </summary>
        public long curAmount = 0L;

        /// <summary> 委托比 </summary>
        public float consignRate = 0f;

        /// <summary> 量比 </summary>
        public float amountRate = 0f;

        /// <summary> 结算价 </summary>
        public float balancePrice = 0f;

        /// <summary>平均价格</summary>
        public float AveragePrice = 0f;

        /// <summary> 储存增减量 </summary>
        public long reserveCount = 0L;

        /// <summary> 昨结算价 </summary>
        public float yesterBalancePrice = 0f;

        /// <summary> 昨平均价 </summary>
        public float yesterAveragePrice = 0f;

        /// <summary> 储存增减量 </summary>
        public int reserveChange = 0;

        /// <summary> 买入量 </summary>
        public int inAmount = 0;

        /// <summary> 卖出量 </summary>
        public int outAmount = 0;

        /// <summary> 买一至买五价格 </summary>
        public float[] buyPrice = new float[5];

        /// <summary> 卖一至卖五价格 </summary>
        public float[] sellPrice = new float[5];

        /// <summary> 买一至买五数量 </summary>
        public long[] buyAmount = new long[5];

        /// <summary> 卖一至卖五数量 </summary>
        public long[] sellAmount = new long[5];

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;
    }
}
