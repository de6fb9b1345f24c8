/*
 * Wraps each call on Global.TradeLibrary for the trading client. Each query method that returns a
 * DataSet builds a fresh one holding a single typed table through NewTable, copies each item of
 * the response list into a row in column order, and turns numeric codes into text with ArrayText.
 * A non-zero RetCode is logged and the empty table is returned. An exception is logged and the
 * rows already added are cleared, so the caller gets the same columns either way. Order and
 * WithDrawOrder return the library's response, or one with RetCode -1. GetCommodity and
 * GetFirmInfoList write their results into Global.
 */
using System;
using System.Collections;
using System.Data;
using TradeInterface.Zenvovel.ISSUE.DataVO;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 数据处理类
    /// </summary>
    /// <remarks>调用交易接口（Global.TradeLibrary），把应答整理成界面使用的数据集；出错时记录日志，返回结构相同的空表</remarks>
    public class DataProcess
    {
        /// <summary>
        /// 委托状态（1 未成交，2 部分成交，3 全部成交，4 已撤单，5 部分成交已撤单）
        /// </summary>
        private static readonly string[] OrderStatusStrArr = { "", "未成交", "部分成交", "全部成交", "已撤单", "部分成交已撤单" };

        #region 商品、交易商、市场

        /// <summary>
        /// 查询全部商品，填充 Global.ht_CommodityInfo（商品代码 -> CommodityInfo），并写商品列表文件 Global.CommCodeXml
        /// </summary>
        public void GetCommodity()
        {
            // On an error response, or on an exception during the query, Global.ht_CommodityInfo
            // keeps its previous table.
            try
            {
                CommodityQueryRequestVO request = new CommodityQueryRequestVO();
                request.UserID = Global.UserID;
                request.MarketID = Global.MarketID;
                request.CommodityID = string.Empty;
                CommodityQueryResponseVO response = Global.TradeLibrary.CommodityQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("商品信息查询错误：" + response.RetMessage);
                    return;
                }
                // Filled completely before it is assigned to Global. A repeated CommodityID
                // overwrites the earlier entry here but still adds a second row to the file table.
                Hashtable ht = new Hashtable();
                DataTable table = NewTable("Commodity", "commodityCode", typeof(string), "commodityName", typeof(string), "MarKet", typeof(string));
                foreach (CommodityInfo info in response.CommodityInfoList)
                {
                    ht[info.CommodityID] = info;
                    // The MarKet column takes Global.MarketID for every row, the same market the
                    // query was made for.
                    table.Rows.Add(info.CommodityID, info.CommodityName, Global.MarketID);
                }
                // Assigned before the file is written. A failure in WriteXml below is logged, but
                // Global keeps the new table while the file is not rewritten. The path is a plain
                // concatenation, so Global.ConfigPath must end with a separator.
                Global.ht_CommodityInfo = ht;
                // 带架构写出，商品为空时读回的数据集仍有这张表
                table.DataSet.WriteXml(Global.ConfigPath + Global.CommCodeXml, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("商品信息查询错误：" + ex.Message);
            }
        }

        /// <summary>
        /// 查询当前用户的交易商信息，设置 Global.FirmID
        /// </summary>
        public void GetFirmInfoList()
        {
            try
            {
                // Global.FirmID changes only when RetCode is 0; otherwise it keeps its previous
                // value, which QueryHoldingInfo goes on using.
                FirmInfoResponseVO response = Global.TradeLibrary.GetFirmInfo(Global.UserID);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("交易商信息查询错误：" + response.RetMessage);
                    return;
                }
                Global.FirmID = response.FirmID;
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("交易商信息查询错误：" + ex.Message);
            }
        }

        /// <summary>
        /// 查询市场信息
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>市场编号 -> MarkeInfo，出错时为空表</returns>
        public Hashtable QueryMarketInfo(MarketQueryRequestVO request)
        {
            // Created before the try, so both error paths return an empty table rather than null.
            Hashtable ht = new Hashtable();
            try
            {
                MarketQueryResponseVO response = Global.TradeLibrary.MarketQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("市场详细信息查询错误：" + response.RetMessage);
                    return ht;
                }
                foreach (MarkeInfo info in response.MarkeInfoList)
                {
                    // A repeated MarketID keeps the last MarkeInfo.
                    ht[info.MarketID] = info;
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("市场详细信息查询错误：" + ex.Message);
                // Drops entries added before the exception, so the caller gets nothing rather than
                // part of the list.
                ht.Clear();
            }
            return ht;
        }

        #endregion

        #region 委托、撤单

        /// <summary>
        /// 下单
        /// </summary>
        /// <param name="request">委托参数</param>
        /// <returns>应答，RetCode 为 0 表示成功</returns>
        public ResponseVO Order(OrderRequestVO request)
        {
            try
            {
                // A non-zero RetCode from the library is passed back as is, without logging; only
                // exceptions are logged here.
                return Global.TradeLibrary.Order(request);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("委托错误：" + ex.Message);
                // Turns the exception into a response with RetCode -1, so callers check RetCode
                // the same way for both kinds of failure.
                return ErrorResponse(ex);
            }
        }

        /// <summary>
        /// 撤单
        /// </summary>
        /// <param name="request">撤单参数</param>
        /// <returns>应答，RetCode 为 0 表示成功</returns>
        public ResponseVO WithDrawOrder(WithDrawOrderRequestVO request)
        {
            try
            {
                return Global.TradeLibrary.WithDrawOrder(request);
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("撤单错误：" + ex.Message);
                return ErrorResponse(ex);
            }
        }

        #endregion

        #region 委托查询

        /// <summary>
        /// 查询当日全部委托
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 Order</returns>
        public DataSet QueryTodayOrderInfo(OrderQueryRequestVO request)
        {
            // Both order queries share QueryOrder and differ only in the revocableOnly filter.
            return QueryOrder(request, false);
        }

        /// <summary>
        /// 查询可以撤单的委托（未成交、部分成交）
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 Order</returns>
        public DataSet QueryOrderInfo(OrderQueryRequestVO request)
        {
            return QueryOrder(request, true);
        }

        /// <summary>
        /// 查询委托
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <param name="revocableOnly">只要可以撤单的委托</param>
        /// <returns>表 Order</returns>
        private DataSet QueryOrder(OrderQueryRequestVO request, bool revocableOnly)
        {
            // Column names match the keys of AllOrderItemInfo, and the values passed to Rows.Add
            // below must follow this column order.
            DataTable table = NewTable("Order", "OrderNo", typeof(long), "Time", typeof(string), "CommodityID", typeof(string),
                "CommodityName", typeof(string), "BuySell", typeof(string), "SettleBasis", typeof(string), "Price", typeof(double),
                "Quantity", typeof(long), "TradeQty", typeof(long), "WithdrawQty", typeof(long), "Status", typeof(string));
            try
            {
                OrderQueryResponseVO response = Global.TradeLibrary.OrderQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("委托查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (M_OrderInfo info in response.OrderInfoList)
                {
                    // With revocableOnly, only status 1 and 2 pass: an order with status 3 is
                    // skipped here, while the full-day query keeps every order.
                    if (revocableOnly && info.Status != 1 && info.Status != 2)
                    {
                        continue;
                    }
                    // Codes become text through ArrayText: status 2 shows as "部分成交", and a status
                    // with no entry, such as 7, shows as "7".
                    table.Rows.Add(info.OrderNo, info.Time, info.CommodityID, info.CommodityName,
                        ArrayText(Global.BuySellStrArr, info.BuySell), ArrayText(Global.SettleBasisStrArr, info.SettleBasis),
                        info.Price, info.Quantity, info.TradeQty, info.WithdrawQty, ArrayText(OrderStatusStrArr, info.Status));
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("委托查询错误：" + ex.Message);
                // Clear removes rows added before the exception but keeps the columns, so the
                // caller still gets an empty Order table.
                table.Clear();
            }
            return table.DataSet;
        }

        /// <summary>
        /// 查询某商品一方的挂单（摘牌用），分页
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 OrderNew，Ttlrec 为总条数（Int32）</returns>
        public DataSet QueryOrderNewInfo(OrderQueryBSOneRequestVO request)
        {
            // Ttlrec repeats the response's total count on every row, so a caller can read it only
            // when the page has at least one row.
            DataTable table = NewTable("OrderNew", "OrderNO", typeof(long), "FirmID", typeof(string), "Price", typeof(double),
                "OrderQuantity", typeof(long), "BSOne", typeof(string), "MyOrder", typeof(string), "Ttlrec", typeof(int));
            try
            {
                OrderQueryBSOneResponseVO response = Global.TradeLibrary.BSOneQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("挂单查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (M_BSOneInfo info in response.OrderInfoList)
                {
                    table.Rows.Add(info.OrderNO, info.FirmID, info.Price, info.OrderQuantity,
                        ArrayText(Global.BuySellStrArr, info.BuySell), info.MyOrder, (int)response.TotalCount);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("挂单查询错误：" + ex.Message);
                table.Clear();
            }
            return table.DataSet;
        }

        /// <summary>
        /// 查询按价格可以成交的对手挂单
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 allTradeOrderOpponent</returns>
        public DataSet QueryAllTradeOrderOpponentInfo(AllTradeOrderOpponentRequestVO request)
        {
            // Column names match the keys of AllTradeOrderOpponentItemInfo.
            DataTable table = NewTable("allTradeOrderOpponent", "OrderNo", typeof(long), "CustomerID", typeof(string),
                "CustomerName", typeof(string), "Price", typeof(double), "Count", typeof(long), "NickName", typeof(string));
            try
            {
                AllTradeOrderOpponentResponseVO response = Global.TradeLibrary.AllTradeOrderOpponentQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("成交对手查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (TradeOpponentInfo info in response.AllTradeOrderOpponentInfoList)
                {
                    // Response fields are renamed on the way: TradeOrderNo goes to OrderNo and
                    // CustomerId to CustomerID.
                    table.Rows.Add(info.TradeOrderNo, info.CustomerId, info.CustomerName, info.Price, info.Count, info.NickName);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("成交对手查询错误：" + ex.Message);
                table.Clear();
            }
            return table.DataSet;
        }

        #endregion

        #region 成交查询

        /// <summary>
        /// 查询当日成交
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 Trade，Qty 为 int</returns>
        public DataSet QueryTradeInfo(TradeQueryRequestVO request)
        {
            // Qty is int here, while the Order, TradeSum and Holding tables use long for
            // quantities; info.Quantity is cast to match.
            DataTable table = NewTable("Trade", "TradeNo", typeof(long), "OrderNo", typeof(long), "Time", typeof(string),
                "CommodityID", typeof(string), "CommodityName", typeof(string), "BuySell", typeof(string), "SettleBasis", typeof(string),
                "Price", typeof(double), "Qty", typeof(int), "Liqpl", typeof(double), "Comm", typeof(double));
            try
            {
                TradeQueryResponseVO response = Global.TradeLibrary.TradeQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("成交查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (M_TradeInfo info in response.TradeInfoList)
                {
                    // Liqpl is filled from TransferPL and Comm from Fee.
                    table.Rows.Add(info.TradeNo, info.OrderNo, info.Time, info.CommodityID, info.CommodityName,
                        ArrayText(Global.BuySellStrArr, info.BuySell), ArrayText(Global.SettleBasisStrArr, info.SettleBasis),
                        info.Price, (int)info.Quantity, info.TransferPL, info.Fee);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("成交查询错误：" + ex.Message);
                table.Clear();
            }
            return table.DataSet;
        }

        /// <summary>
        /// 查询成交汇总
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 TradeSum</returns>
        public DataSet QuerySumTradeInfo(TradeSumQueryRequestVO request)
        {
            DataTable table = NewTable("TradeSum", "CommodityID", typeof(string), "CommodityName", typeof(string),
                "BuySell", typeof(string), "Quantity", typeof(long), "AvgPrice", typeof(double), "Amount", typeof(double),
                "Liqpl", typeof(double), "Comm", typeof(double));
            try
            {
                TradeSumQueryResponseVO response = Global.TradeLibrary.TradeSumQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("成交汇总查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (M_TradeSumInfo info in response.TradeSumInfoList)
                {
                    // As in the Trade table, TransferPL fills Liqpl and Fee fills Comm.
                    table.Rows.Add(info.CommodityID, info.CommodityName, ArrayText(Global.BuySellStrArr, info.BuySell),
                        info.Quantity, info.AvgPrice, info.Amount, info.TransferPL, info.Fee);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("成交汇总查询错误：" + ex.Message);
                table.Clear();
            }
            return table.DataSet;
        }

        #endregion

        #region 持仓查询

        /// <summary>
        /// 查询持仓汇总
        /// </summary>
        /// <param name="request">请求参数（CommodityID 为空时查询全部）</param>
        /// <returns>表 Holding，LPRatio 为“x%”文字</returns>
        public DataSet QueryHoldingInfo(HoldingQueryRequestVO request)
        {
            // TransactionsCode is not taken from the response. Each row gets Global.FirmID plus
            // "00", the same customer code AppointInputOrder builds.
            DataTable table = NewTable("Holding", "TransactionsCode", typeof(string), "CommodityID", typeof(string),
                "CommodityName", typeof(string), "GoodsQty", typeof(long), "BuyVHolding", typeof(long), "HoldingPrice", typeof(double),
                "NewPrice", typeof(double), "Margin", typeof(double), "MarketValue", typeof(double), "NewPriceLP", typeof(double),
                "FuKui", typeof(double), "LPRatio", typeof(string));
            try
            {
                HoldingQueryResponseVO response = Global.TradeLibrary.HoldingQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("持仓查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (HoldingInfo info in response.HoldingInfoList)
                {
                    // 盈亏比例 = 浮动盈亏 / 持仓成本（市值 - 浮动盈亏）
                    double cost = info.MarketValue - info.FloatingPL;
                    // Example: MarketValue 1100 and FloatingPL 100 give cost 1000 and ratio 10,
                    // shown as "10.00%". MarketValue 900 and FloatingPL -100 give "-10.00%". A
                    // cost of 0 gives "0.00%" instead of dividing by zero.
                    double ratio = cost != 0 ? info.FloatingPL * 100 / cost : 0;
                    // NewPriceLP and FuKui both receive FloatingPL.
                    table.Rows.Add(Global.FirmID + "00", info.CommodityID, info.CommodityName, info.GoodsQty, info.BuyVHolding,
                        info.HoldingPrice, info.NewPrice, info.Margin, info.MarketValue, info.FloatingPL, info.FloatingPL,
                        ratio.ToString("0.00") + "%");
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("持仓查询错误：" + ex.Message);
                table.Clear();
            }
            return table.DataSet;
        }

        /// <summary>
        /// 查询持仓明细
        /// </summary>
        /// <param name="request">请求参数</param>
        /// <returns>表 HoldingDetail</returns>
        public DataSet QueryHoldingDetailInfo(HoldingDetailRequestVO request)
        {
            DataTable table = NewTable("HoldingDetail", "TradeNo", typeof(long), "CommodityID", typeof(string),
                "CommodityName", typeof(string), "BuySell", typeof(string), "Quantity", typeof(long), "Price", typeof(double),
                "HoldingPrice", typeof(double), "Margin", typeof(double), "Time", typeof(string));
            try
            {
                HoldingDetailResponseVO response = Global.TradeLibrary.HoldingDetailQuery(request);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("持仓明细查询错误：" + response.RetMessage);
                    return table.DataSet;
                }
                foreach (M_HoldingDetailInfo info in response.HoldingDetailInfoList)
                {
                    table.Rows.Add(info.TradeNo, info.CommodityID, info.CommodityName, ArrayText(Global.BuySellStrArr, info.BuySell),
                        info.Quantity, info.Price, info.HoldingPrice, info.Margin, info.Time);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("持仓明细查询错误：" + ex.Message);
                table.Clear();
            }
            return table.DataSet;
        }

        #endregion

        #region 资金、投资人

        /// <summary>
        /// 查询当前用户的资金信息
        /// </summary>
        /// <returns>资金信息，查询出错时为 null</returns>
        public FirmInfoResponseVO QueryFundsInfo()
        {
            try
            {
                FirmInfoResponseVO response = Global.TradeLibrary.GetFirmInfo(Global.UserID);
                // A non-zero RetCode is logged, but the response is still returned. Callers must
                // check RetCode as well as null, which comes only from an exception.
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("资金信息查询错误：" + response.RetMessage);
                }
                return response;
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("资金信息查询错误：" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 查询当前用户的投资人信息
        /// </summary>
        /// <returns>投资人信息，查询出错时为 null</returns>
        public InvestorInfoResponseVO GetInvestorInfo()
        {
            try
            {
                // Same contract as QueryFundsInfo: logged on a non-zero RetCode, and null only
                // after an exception.
                InvestorInfoResponseVO response = Global.TradeLibrary.GetInvestorInfo(Global.UserID);
                if (response.RetCode != 0)
                {
                    WriteLog.WriteMsg("投资人信息查询错误：" + response.RetMessage);
                }
                return response;
            }
            catch (Exception ex)
            {
                WriteLog.WriteMsg("投资人信息查询错误：" + ex.Message);
                return null;
            }
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 新建一个数据集和其中的一张表
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="columns">依次为列名、列类型</param>
        /// <returns>新表（table.DataSet 为所在数据集）</returns>
        private static DataTable NewTable(string tableName, params object[] columns)
        {
            DataSet ds = new DataSet();
            // The table is created inside its own DataSet, so callers can return table.DataSet and
            // GetCommodity can write it with its schema.
            DataTable table = ds.Tables.Add(tableName);
            // Arguments come in name/type pairs. An odd count makes columns[i + 1] throw, and a
            // value that is not a string or Type fails the cast.
            for (int i = 0; i < columns.Length; i += 2)
            {
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            }
            return table;
        }

        /// <summary>
        /// 代码对应的显示文字，数组中没有时为代码本身
        /// </summary>
        /// <param name="arr">文字数组</param>
        /// <param name="index">代码</param>
        /// <returns>显示文字</returns>
        private static string ArrayText(string[] arr, int index)
        {
            // Example: with a three-entry array, index 2 returns arr[2], while 5 or -1 returns "5"
            // or "-1", so unknown codes still show.
            return (index >= 0 && index < arr.Length) ? arr[index] : index.ToString();
        }

        /// <summary>
        /// 调用出错时的应答
        /// </summary>
        /// <param name="ex">异常</param>
        /// <returns>RetCode 为 -1 的应答</returns>
        private static ResponseVO ErrorResponse(Exception ex)
        {
            ResponseVO response = new ResponseVO();
            response.RetCode = -1;
            response.RetMessage = ex.Message;
            return response;
        }

        #endregion
    }
}
