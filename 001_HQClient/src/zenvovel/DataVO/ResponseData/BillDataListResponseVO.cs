/*
 * Reads the protocol 33 reply into BillDataListVO entries, each holding a list of BillDataVO rows.
 * The stream is read strictly in order: an int entry count, then for each entry two strings, a
 * flag byte, two longs, an int row count with that many rows and the entry's reserved string, and
 * finally one reserved string for the whole reply. Each read depends on the previous ones
 * consuming exactly the right bytes, so any field added or moved here must match the sender.
 */
using System.Collections.Generic;
using HQClient.zenvovel.Service.IO;

namespace HQClient.zenvovel.DataVO.ResponseData
{
    /// <summary> 帐单历史数据 </summary>
    public class BillDataListResponseVO : ResponseVO
    {
        /// <summary> 帐单信息 </summary>
        public List<BillDataListVO> billDataInfoList = new List<BillDataListVO>();
        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;

        public override byte GetProtocolName()
        {
            return 33;
        }

        public override void SetValue(InputStreamConvert reader)
        {
            // A count of zero or less skips the loop. Entries are appended to whatever
            // billDataInfoList already holds.
            int marketListLength = reader.ReadJavaInt();
            for (int j = 0; j < marketListLength; j++)
            {
                BillDataListVO billDataVO = new BillDataListVO();

                billDataVO.marketID = reader.ReadJavaUTF();
                billDataVO.commodityID = reader.ReadJavaUTF();
                // Only a byte of 1 yields true; 0 and any other value yield false.
                billDataVO.isNeedCalculate = reader.ReadJavaByte() == 1 ? true : false;
                billDataVO.startPosition = reader.ReadJavaLong();
                billDataVO.endPosition = reader.ReadJavaLong();

                // Each entry carries its own row count, and its rows follow directly, before the
                // entry's reserved string.
                int billListSize = reader.ReadJavaInt();
                for (int h = 0; h < billListSize; h++)
                {
                    BillDataVO billVO = new BillDataVO();
                    // Each row has 13 fields in this order: date and time ints, a quantity, a
                    // reserve int, three price floats, a long amount, a double money total, open
                    // and close ints, a float balance price and a string.
                    billVO.tradeDate = reader.ReadJavaInt();
                    billVO.tradeTime = reader.ReadJavaInt();
                    // The quantity arrives as an 8-byte long and is narrowed to int.
                    billVO.num = (int)reader.ReadJavaLong();
                    billVO.reserveCount = reader.ReadJavaInt();
                    billVO.buyPrice = reader.ReadJavaFloat();
                    billVO.curPrice = reader.ReadJavaFloat();
                    billVO.sellPrice = reader.ReadJavaFloat();
                    billVO.totalAmount = reader.ReadJavaLong();
                    billVO.totalMoney = reader.ReadJavaDouble();
                    billVO.openAmount = reader.ReadJavaInt();
                    billVO.closeAmount = reader.ReadJavaInt();
                    billVO.balancePrice = reader.ReadJavaFloat();
                    billVO.moreStr = reader.ReadJavaUTF();

                    billDataVO.billDataList.Add(billVO);
                }
                billDataVO.reservedField = reader.ReadJavaUTF();

                billDataInfoList.Add(billDataVO);
            }
            reservedField = reader.ReadJavaUTF();
        }
    }

    /// <summary>
    /// 帐单数据
    /// </summary>
    public class BillDataListVO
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

        /// <summary> 帐单数据 </summary>
        public List<BillDataVO> billDataList = new List<BillDataVO>();

        /// <summary> 预留字段 </summary>
        public string reservedField = string.Empty;
    }

    /// <summary>
    /// 帐单数据detail
    /// </summary>
    public class BillDataDetail
    {
        /// <summary>交易日期</summary>
        public int tradeDate;
        /// <summary>交易时间</summary>
        public int tradeTime;
        /// <summary>交易数量</summary>
        public int num;
        /// <summary>储存量</summary>
        public int reserveCount;
        /// <summary>买价格</summary>
        public float buyPrice;
        /// <summary>现价格</summary>
        public float curPrice;
        /// <summary>卖价格</summary>
        public float sellPrice;
        /// <summary>交易额</summary>
        public long totalAmount;
        /// <summary>交易金额</summary>
        public double totalMoney;
        /// <summary>开仓量</summary>
        public int openAmount;
        /// <summary>平仓量</summary>
        public int closeAmount;
        /// <summary>结算价</summary>
        public float balancePrice;
        /// <summary>扩展字段</summary>
        public string moreStr;
    }
}
