/*
 * Validates order input from a trading panel and then either sends the order to the trade library
 * or, when the panel is in pending-order state, saves it as a row in a per-user XML file. It also
 * runs related queries for commodity data, firm funds, holdings and unfilled orders. OrderStart(o,
 * lr, state, config) stores State and orderConfig, which ButOrderComm then reads as it checks the
 * commodity, the price, the quantity and the limits. Outcomes mostly reach the UI through the
 * public delegate fields, which the owner must assign first because they are invoked without null
 * checks. Direct orders and fund queries run on thread-pool threads, so their callbacks arrive off
 * the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using System.Timers;

namespace TradeClientApp.Zenvovel.ISSUE.Operator
{
    /// <summary>
    /// 下单及查询操作
    /// </summary>
    public class OrderOperate
    {
        /// <summary>
        /// Callback signatures the owning panel implements. Validation results for the left panel
        /// go to the unsuffixed fields and those for any other side go to the R fields.
        /// </summary>
        public delegate void SetControlCommNotExist();
        public delegate void SetControlPriceError(string MinPrice);
        public delegate void SetControlNumZero();
        public delegate void SetControlNumError(string MinNum);
        public delegate void SetControlOrderInfo(ResponseVO resultMessage);
        public delegate void SetControlCommNotExistPre();
        public delegate void SetControlPriceErrorPre(string Spread);
        public delegate void SetControlPriRegErrorPre(string MaxPrice, string MinPrice);
        public delegate void SetControlNumZeroPre();
        public delegate void SetControlNumErrorPre(string MinNum);
        public delegate void SetControlOrderPre(string result, Color color);
        public delegate void SetControlCommNotExistR();
        public delegate void SetControlPriceErrorR(string MinPrice);
        public delegate void SetControlNumZeroR();
        public delegate void SetControlNumErrorR(string MinNum);
        public delegate void SetControlOrderInfoR(ResponseVO resultMessage);
        /// <summary>
        /// getDelegateData is called after each attempt to write a pending order, so the panel can
        /// reload its list. getFundData receives the fund table built in QueryFundsInfo(object).
        /// </summary>
        public delegate void GetDelegateData();
        public delegate void GetFundData(Hashtable htFundInfo);
        public delegate void SetOrderInfo(Hashtable htOrderInfo);
        /// <summary>
        /// Each field below is called directly when its case occurs, so any that a reachable path
        /// invokes must be assigned beforehand or a NullReferenceException is thrown.
        /// </summary>
        public SetControlCommNotExist SetConCommNotExist;
        public SetControlPriceError SetConPriceError;
        public SetControlNumZero SetConNumZero;
        public SetControlNumError SetConNumError;
        public SetControlOrderInfo SetConOrderInfo;
        public SetControlCommNotExist SetConCommNotExistPre;
        public SetControlPriceError SetConPriceErrorPre;
        public SetControlPriRegErrorPre SetConPriRegErrorPre;
        public SetControlNumZero SetConNumZeroPre;
        public SetControlNumError SetConNumErrorPre;
        public SetControlOrderPre SetConOrderPre;
        public SetControlCommNotExistR SetConCommNotExistR;
        public SetControlPriceErrorR SetConPriceErrorR;
        public SetControlNumZeroR SetConNumZeroR;
        public SetControlNumErrorR SetConNumErrorR;
        public SetControlOrderInfoR SetConOrderInfoR;
        public GetDelegateData getDelegateData;
        public GetFundData getFundData;
        public SetOrderInfo setOrderInfo;

        private Hashtable htCommodity = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// ButOrderComm compares this with (int)PanelState.PreGoods to choose between saving a
        /// pending order and sending a direct order. Only the four-argument OrderStart sets it; the
        /// two-argument overload leaves it unchanged.
        /// </summary>
        public short State = 0;                  //10：预埋单，其他：普通委托单
        /// <summary>
        /// Order parameters read by ButOrderComm, SetRequestInfo, GetOrderInfo and loadNOOrder. It
        /// must be set before any of them runs, because they dereference it without a check.
        /// </summary>
        public OrderConfig orderConfig;
        private TradeClientApp.Zenvovel.ISSUE.MyControl.OrderInfo control = null;

        public OrderOperate()
        {

        }

        #region 参数设置
        /// <summary>
        /// 对参数进行赋值操作
        /// </summary>
        /// <param name="o">商品编号</param>
        /// <param name="lr">左边生成委托，还是右边生成预埋委托</param>
        public void OrderStart(object o, string lr, short state, OrderConfig config)
        {
            // Both values are stored before validation because ButOrderComm reads State and
            // orderConfig from fields rather than taking them as parameters.
            State = state;
            orderConfig = config;
            ThreadO_CommodityInfo(o, lr);
        }



        /// <summary>
        /// 开始检查商品的信息
        /// </summary>
        /// <param name="o"></param>
        public void ThreadO_CommodityInfo(object o, string lr)
        {
            // The cast requires o to be a string or null; any other type throws
            // InvalidCastException before any check runs.
            CommodityInfo commodityInfo = GetCommodityInfo((string)o);
            if (commodityInfo != null)
            {
                ButOrderComm(commodityInfo, lr);
            }
            else
            {
                // A blank object is passed instead of null so that ButOrderComm still reaches its
                // does-not-exist report.
                ButOrderComm(new CommodityInfo(), lr);
            }
        }

        /// <summary>
        /// 检查商品的信息
        /// </summary>
        /// <param name="commodityInfo">商品信息</param>
        /// <param name="lr">左边生成委托，还是右边生成预埋委托</param>
        public void ButOrderComm(CommodityInfo commodityInfo, string lr)
        {
            // The checks run in a fixed order and stop at the first failure: commodity exists,
            // price lies on the spread grid, quantity is positive, quantity is a multiple of
            // MinQty, then the BillCountUp limit and routing. Each failure calls one delegate. lr
            // equal to "left" picks the unsuffixed callback, and any other value picks the R
            // variant. The existence check takes its code from orderConfig.commodityID, not from
            // the o given to ThreadO_CommodityInfo, so both must name the same commodity.
            if (commodityInfo != null)
            {//if else 判断商品资料，商品最小价格和最小交易数量。是否符合条件  
                // The blank CommodityInfo built for an unknown or not enabled commodity has no
                // CommodityID, so it never reaches the Spread and MinQty checks below.
                if (commodityInfo.CommodityID == string.Empty || !CheckCommodity(GetCommodityID(orderConfig.commodityID)))
                {
                    // Only the exact string "left" selects the left callbacks. null or any other
                    // text goes to the R side.
                    if (lr == "left")
                    {
                        SetConCommNotExist();
                    }
                    else
                    {
                        SetConCommNotExistR();
                    }
                }
                else
                {
                    // Price must be a whole multiple of Spread. Both values are scaled by 100000
                    // through decimal and compared as integers, so binary rounding does not skew
                    // the remainder. Example: price 3.45 and spread 0.05 give 345000 % 5000 = 0,
                    // which passes. Price 3.47 gives 347000 % 5000 = 2000, which is rejected. A
                    // spread of 0, or one small enough to round to 0 after scaling, makes the
                    // divisor 0 and throws DivideByZeroException.
                    if (Convert.ToInt64((decimal)orderConfig.price * 100000) % Convert.ToInt64((decimal)commodityInfo.Spread * 100000) != 0)
                    {
                        if (lr == "left")
                        {
                            // The spread is passed as text so the panel can show the allowed price
                            // step.
                            SetConPriceError(commodityInfo.Spread.ToString());
                        }
                        else
                        {
                            SetConPriceErrorR(commodityInfo.Spread.ToString());
                        }
                    }
                    else
                    {
                        // Zero and negative quantities stop here, before the modulo check, so
                        // MinQty is never used with them.
                        if (orderConfig.number <= 0)
                        {
                            if (lr == "left")
                            {
                                SetConNumZero();
                            }
                            else
                            {
                                SetConNumZeroR();
                            }
                        }
                        else
                        {
                            // Quantity must be a whole multiple of MinQty: 30 with MinQty 10
                            // passes, 25 is rejected. A MinQty of 0 throws DivideByZeroException
                            // here.
                            if (orderConfig.number % Convert.ToInt32(commodityInfo.MinQty) != 0)
                            {
                                if (lr == "left")
                                {
                                    SetConNumError(commodityInfo.MinQty.ToString());
                                }
                                else
                                {
                                    SetConNumErrorR(commodityInfo.MinQty.ToString());
                                }
                            }
                            else
                            {
                                // Pending-order path. A quantity above IniData BillCountUp ends
                                // the method with no callback and no dialog, on this path and on
                                // the direct-order path alike.
                                if (State == (int)PanelState.PreGoods)
                                {
                                    if (orderConfig.number <= IniData.GetInstance().BillCountUp)
                                    {
                                        //if判断预埋单数量是否超出上限            
                                        if (Global.PreOrderCount >= Global.PreOrderMaxCount)
                                        {
                                            MessageForm form1 = new MessageForm("错误提示", "超过最大预埋委托数量", 1);
                                            form1.ShowDialog();
                                            form1.Dispose();
                                            // The limit message stops the pending order, however
                                            // it is closed.
                                            SetConOrderPre("", Global.ErrorColor);
                                            return;
                                        }

                                        //设置预埋单内容。开始
                                        string[] Columns = new string[]{"ID", "TransactionsCode", "commodityCode", "CommodityName", "B_S",
                                                                    "O_L", "price", "qty", "MarKet", "LPrice", "TodayPosition", "CloseMode","TimeFlag"};
                                        // The per-user pending-order file is reloaded on each
                                        // attempt from ConfigPath + UserID + PreDelegateXml.
                                        // Global.XmlPreDelegate is replaced here before
                                        // AddEmbeddedOrder writes through it, so this must run
                                        // first.
                                        Global.XmlPreDelegate = new XmlDataSet(Global.ConfigPath + Global.UserID + Global.PreDelegateXml);
                                        Global.dsPreDelegate = Global.XmlPreDelegate.GetDataSetByXml();
                                        // The next ID is the value in Tables[1] row 0 column 0
                                        // plus one, for example 7 becomes 8. UpdateXmlCounter
                                        // receives it before the confirmation dialog, so that call
                                        // happens even when the user then declines. Text that is
                                        // not an integer makes int.Parse throw, and a missing
                                        // table or row throws as well.
                                        int count = int.Parse(Global.dsPreDelegate.Tables[1].Rows[0][0].ToString()) + 1;
                                        Global.XmlPreDelegate.UpdateXmlCounter(count);
                                        // string.Concat on a single int yields its decimal text,
                                        // for example "8".
                                        string ID = string.Concat(count);
                                        string transactionsCode = orderConfig.CustomerID;
                                        // Only the part of the panel text before the first space
                                        // is stored as the commodity code.
                                        string commodityCode = GetCommodityID(orderConfig.commodityID);
                                        string commodityName = orderConfig.commodityName;
                                        short B_S = orderConfig.buySell;
                                        // O_L is filled from buySell, so the open/close text is
                                        // looked up with the buy/sell code. Both array indexes at
                                        // ColumnValue depend on buySell being a valid index into
                                        // BuySellStrArr and SettleBasisStrArr.
                                        short O_L = orderConfig.buySell;
                                        // price, qty and LPrice are saved as text formatted with
                                        // the current culture.
                                        string price = orderConfig.price.ToString();
                                        string qty = orderConfig.number.ToString();
                                        string LPrice = orderConfig.LPrice.ToString();
                                        string TodayPosition = string.Empty;
                                        string CloseMode = string.Empty;
                                        string TimeFlag = string.Empty;

                                        // Only the sell side (B_S == 2) fills the close fields; a
                                        // buy leaves all three empty. IniData CloseMode 2 with
                                        // timeFlag 1 gives CloseMode "2", TimeFlag "1" and
                                        // TimeFlagStrArr[0]. CloseMode 2 with any other timeFlag
                                        // gives CloseMode "1", an empty TimeFlag and
                                        // TimeFlagStrArr[1]. CloseMode 3 gives "3" and
                                        // CloseModeStrArr[2]. Any other setting gives "1" and
                                        // CloseModeStrArr[0]. Unlike the direct-order path, mode 2
                                        // without timeFlag 1 keeps CloseMode "1" here.
                                        if (B_S == 2)
                                        {
                                            if (IniData.GetInstance().CloseMode == 2)
                                            {
                                                CloseMode = "2";
                                                if (orderConfig.timeFlag == 1)
                                                {
                                                    TimeFlag = "1";
                                                    TodayPosition = Global.TimeFlagStrArr[0];
                                                }
                                                else
                                                {
                                                    TodayPosition = Global.TimeFlagStrArr[1];
                                                    CloseMode = "1";
                                                }
                                            }
                                            else if (IniData.GetInstance().CloseMode == 3)
                                            {
                                                CloseMode = "3";
                                                TodayPosition = Global.CloseModeStrArr[2];
                                            }
                                            else
                                            {
                                                CloseMode = "1";
                                                TodayPosition = Global.CloseModeStrArr[0];
                                            }
                                        }

                                        // The 13 values line up by position with the 13 names in
                                        // Columns, so adding or moving a column means changing
                                        // both arrays together. The B_S and O_L columns store
                                        // display text taken from the string arrays, not the
                                        // numeric codes.
                                        string[] ColumnValue = new string[]{ID, transactionsCode, commodityCode, commodityName,
                                                                    Global.BuySellStrArr[B_S],Global.SettleBasisStrArr[O_L],price,
                                                                    qty,Global.MarketID,LPrice, TodayPosition, CloseMode, TimeFlag};
                                        //设置预埋单内容。结束
                                        string message = string.Empty;
                                        // Resource strings are looked up by key at call time.
                                        // ResourceManager.GetString returns null for a missing
                                        // key, and concatenation turns null into empty text.
                                        message += Global.M_ResourceManager.GetString("TradeStr_CommodityID") + "：" + GetCommodityID(orderConfig.commodityID) + "\r\n"
                                                + Global.M_ResourceManager.GetString("TradeStr_Commodity") 
                                                + "价格：" + orderConfig.price + "   "
                                                + Global.M_ResourceManager.GetString("TradeStr_Commodity") + "数量:" + orderConfig.number
                                                + "\r\n买卖方式：" + Global.BuySellStrArr[B_S] + "\r\n　　　确定下预埋委托单吗？";

                                        // IniData ShowDialog 0 asks the user first. Any other
                                        // value writes the pending order at once without a dialog.
                                        if (IniData.GetInstance().ShowDialog == 0)
                                        {
                                            MessageForm mf = new MessageForm("预埋单信息", message, 0);
                                            // A buy (1) is shown in red, and any other side in
                                            // green.
                                            if (B_S == 1)
                                                mf.ForeColor = Color.Red;
                                            else
                                                mf.ForeColor = Color.Green;
                                            mf.ShowDialog();
                                            mf.Dispose();
                                            // The form is disposed before isOK is read. The order
                                            // is written only when the user confirmed; declining
                                            // ends the method with no callback.
                                            if (mf.isOK)
                                            {
                                                AddEmbeddedOrder(Columns, ColumnValue);
                                            }
                                        }
                                        else
                                        {
                                            AddEmbeddedOrder(Columns, ColumnValue);
                                        }

                                    }
                                }
                                else
                                {
                                    // Direct-order path, with the same BillCountUp ceiling as the
                                    // pending path.
                                    if (orderConfig.number <= IniData.GetInstance().BillCountUp)
                                    {
                                        string message = string.Empty;
                                        //委托书类型
                                        short BillType = 0;	//0：普通委托	1：FOK	3：FAK	4：止损(盈)

                                        //生成确认消息
                                        if (orderConfig.buySell == 1)
                                        {
                                            message += Global.M_ResourceManager.GetString("TradeStr_CommodityID") + "：" + GetCommodityID(orderConfig.commodityID) + "\r\n"
                                                      + Global.M_ResourceManager.GetString("TradeStr_CommodityBuy") + "价格：" + orderConfig.price + "   "
                                                      + Global.M_ResourceManager.GetString("TradeStr_CommodityBuy") + "数量:" + orderConfig.number
                                                      + "\r\n买卖方式：" + Global.BuySellStrArr[orderConfig.buySell]
                                                      + "   \r\n　　　确定下委托单吗？";
                                        }
                                        else
                                        {
                                            message += Global.M_ResourceManager.GetString("TradeStr_CommodityID") + "：" + GetCommodityID(orderConfig.commodityID) + "\r\n"
                                                      + Global.M_ResourceManager.GetString("TradeStr_CommoditySell") + "价格：" + orderConfig.price + "   "
                                                      + Global.M_ResourceManager.GetString("TradeStr_CommoditySell") + "数量:" + orderConfig.number
                                                      + "\r\n买卖方式：" + Global.BuySellStrArr[orderConfig.buySell]
                                                      + "   \r\n　　　确定下委托单吗？";
                                        }

                                        // Both branches build the same request. The only
                                        // difference is whether the confirmation dialog comes
                                        // first.
                                        if (IniData.GetInstance().ShowDialog == 0)
                                        {
                                            MessageForm form1 = new MessageForm("委托单信息", message, 0);
                                            if (orderConfig.buySell == 1)
                                                form1.ForeColor = Color.Red;
                                            else
                                                form1.ForeColor = Color.Green;
                                            form1.ShowDialog();
                                            form1.Dispose();
                                            if (form1.isOK)
                                            {
                                                // OperType is fixed at 1, and the target firm and
                                                // target order number are sent as empty strings.
                                                OrderRequestVO orderRequestVO = new OrderRequestVO();
                                                orderRequestVO.UserID = Global.UserID;
                                                orderRequestVO.CustomerID = orderConfig.CustomerID;
                                                orderRequestVO.MarketID = Global.MarketID;
                                                orderRequestVO.BuySell = orderConfig.buySell;
                                                orderRequestVO.CommodityID = GetCommodityID(orderConfig.commodityID);
                                                orderRequestVO.Price = orderConfig.price;
                                                orderRequestVO.Quantity = orderConfig.number;
                                                orderRequestVO.OperType = 1;
                                                orderRequestVO.TargetFirmID = "";
                                                orderRequestVO.TargetOrderNO = "";
                                                orderRequestVO.BillType = BillType;
                                                orderRequestVO.IsAnonymous = orderConfig.IsAnonymous;
                                                // SettleBasis is 1 for a buy and 2 for a sell. Any
                                                // other buySell value leaves SettleBasis, CloseMode
                                                // and TimeFlag at their defaults.
                                                if (orderRequestVO.BuySell == 1)
                                                {
                                                    orderRequestVO.SettleBasis = 1;
                                                    
                                                }
                                                if (orderRequestVO.BuySell == 2)
                                                {
                                                    orderRequestVO.SettleBasis = 2;
                                                    //平仓
                                                    //新需求，平仓默认选项是 平仓 时间优先 
                                                    if (IniData.GetInstance().CloseMode == 2)
                                                    {
                                                        orderRequestVO.CloseMode = 2;
                                                        if (orderConfig.timeFlag == 1)
                                                        {
                                                            orderRequestVO.TimeFlag = 1;
                                                        }
                                                        else
                                                        {
                                                            orderRequestVO.CloseMode = 1;
                                                        }

                                                        //平仓
                                                        //新需求，平仓默认选项是 平仓 时间优先
                                                        orderRequestVO.CloseMode = 2;//设为时间优先
                                                    }
                                                    else if (IniData.GetInstance().CloseMode == 3)
                                                    {
                                                        orderRequestVO.CloseMode = 3;
                                                        orderRequestVO.LPrice = orderConfig.price;
                                                    }
                                                    else
                                                    {
                                                        orderRequestVO.CloseMode = 1;
                                                    }
                                                }
                                                // Order hands the request to the thread pool and
                                                // returns at once. The result arrives later through
                                                // SetConOrderInfo, called on a pool thread.
                                                Order(orderRequestVO);
                                            }
                                        }
                                        else
                                        {
                                            // Same request as the confirmed branch, sent without
                                            // asking. CloseMode follows the same rules, so for
                                            // IniData mode 2 it always ends as 2.
                                            OrderRequestVO orderRequestVO = new OrderRequestVO();
                                            orderRequestVO.UserID = Global.UserID;
                                            orderRequestVO.CustomerID = orderConfig.CustomerID;
                                            orderRequestVO.MarketID = Global.MarketID;
                                            orderRequestVO.BuySell = orderConfig.buySell;
                                            orderRequestVO.CommodityID = GetCommodityID(orderConfig.commodityID);
                                            orderRequestVO.Price = orderConfig.price;
                                            orderRequestVO.Quantity = orderConfig.number;
                                            orderRequestVO.OperType = 1;
                                            orderRequestVO.BillType = BillType;
                                            orderRequestVO.TargetFirmID = "";
                                            orderRequestVO.TargetOrderNO = "";
                                            orderRequestVO.IsAnonymous = orderConfig.IsAnonymous;
                                            if (orderRequestVO.BuySell == 1)
                                            {
                                                orderRequestVO.SettleBasis = 1;
                                            }
                                            if (orderRequestVO.BuySell == 2)
                                            {
                                                orderRequestVO.SettleBasis = 2;
                                                //平仓
                                                //新需求，平仓默认选项是 平仓 时间优先
                                                if (IniData.GetInstance().CloseMode == 2)
                                                {
                                                    orderRequestVO.CloseMode = 2;
                                                    if (orderConfig.timeFlag == 1)
                                                    {
                                                        orderRequestVO.TimeFlag = 1;
                                                    }
                                                    else
                                                    {
                                                        orderRequestVO.CloseMode = 1;
                                                    }

                                                    //平仓
                                                    //新需求，平仓默认选项是 平仓 时间优先
                                                    orderRequestVO.CloseMode = 2;//设为时间优先
                                                }
                                                else if (IniData.GetInstance().CloseMode == 3)
                                                {
                                                    orderRequestVO.CloseMode = 3;
                                                    orderRequestVO.LPrice = orderConfig.price;
                                                }
                                                else
                                                {
                                                    orderRequestVO.CloseMode = 1;
                                                }
                                            }
                                            Order(orderRequestVO);
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Builds a query object for the opposite side: buySell 1 becomes 2 and any other value
        /// becomes 1. It asks for records 1 to 10. CustomerID is FirmID with "00" appended, not
        /// orderConfig.CustomerID, and the price is passed as text.
        /// </summary>
        private AppointTradeInfo GetOrderInfo()
        {
            AppointTradeInfo appointTradeInfo = new AppointTradeInfo();
            appointTradeInfo.UserID = Global.UserID;
            appointTradeInfo.CustomerID = Global.FirmID + "00";
            appointTradeInfo.CommodityID = orderConfig.commodityID;
            if (orderConfig.buySell == 1)
            {
                appointTradeInfo.buySell = 2;
            }
            else
            {
                appointTradeInfo.buySell = 1;
            }
            appointTradeInfo.StartNum = 1;
            appointTradeInfo.RecordCount = 10;
            appointTradeInfo.num = orderConfig.number;
            appointTradeInfo.price = orderConfig.price.ToString();
            appointTradeInfo.IsAnonymous = orderConfig.IsAnonymous;
            return appointTradeInfo;
        }
        /// <summary>
        /// 检查没有成交的委托单
        /// </summary>
        /// <param name="BuyOrSell">买卖方向</param>
        /// <returns></returns>
        public List<M_BSOneInfo> loadNOOrder(short BuyOrSell)
        {
            // Asks for the first 10 orders on the given side. The firm ID gets "00" appended and
            // the commodity ID gets "99" prepended. The list is returned as the response holds it,
            // without checking RetCode.
            List<M_BSOneInfo> BSList = null;
            OrderQueryBSOneRequestVO request = new OrderQueryBSOneRequestVO();
            request.UserID = Global.UserID;
            request.CustomerID = Global.FirmID + "00";
            request.BuySell = BuyOrSell;
            request.CommodityID = "99" + orderConfig.commodityID;
            request.StartNum = 1;
            request.RecordCount = 10;
            OrderQueryBSOneResponseVO response = Global.TradeLibrary.BSOneQuery(request);
            BSList = response.OrderInfoList;

            return BSList;
            

        }
        #endregion

        #region 直接下单（此类方法为今后程序代码扩展，直接预留的下单接口）

        /// <summary>
        /// 交易下单的方法
        /// </summary>
        /// <param name="config">下单的参数类对象</param>
        /// <returns></returns>
        public bool OrderStart(object o, OrderConfig config)
        {
            // This overload skips every ButOrderComm check (existence, spread, quantity and
            // limits) and leaves State unchanged. It sends the order synchronously on the caller's
            // thread and returns true only when the server answers with RetCode 0.
            orderConfig = config;
            return ThreadO_CommodityInfoNew(o);
        }
        /// <summary>
        /// 开始检查商品的信息
        /// </summary>
        /// <param name="o"></param>
        public bool ThreadO_CommodityInfoNew(object o)
        {
            // Like ThreadO_CommodityInfo, o must be a string or null, or the cast throws before
            // any request is built.
            bool isSuccess = false;
            CommodityInfo commodityInfo = GetCommodityInfo((string)o);
            if (commodityInfo != null)
            {
                isSuccess = ButOrderCommNew(commodityInfo);
            }
            else
            {
                isSuccess = ButOrderCommNew(new CommodityInfo());
            }
            return isSuccess;
        }

        public bool ButOrderCommNew(CommodityInfo commodityInfo)
        {
            // Any exception while building or sending the request becomes a false result, so
            // callers of this path never see the exception.
            try
            {
                OrderRequestVO orderRequestVO = SetRequestInfo();
                bool isSuccess = OrderNew(orderRequestVO);
                return isSuccess;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs on the caller's thread. RetCode 0 maps to true and any other code to false. The
        /// refresh flags are set either way, but passing true to OrderMessage stops SetConOrderInfo
        /// from being called, so the caller learns the outcome only from the bool.
        /// </summary>
        private bool OrderNew(object _orderRequestVO)
        {
            bool isSuccess = false;
            OrderRequestVO orderRequestVO = (OrderRequestVO)_orderRequestVO;
            ResponseVO responseVO = Global.TradeLibrary.Order(orderRequestVO);
            if (responseVO.RetCode == 0)
            {
                isSuccess = true;
            }
            else
            {
                isSuccess = false;
            }
            OrderMessage(responseVO, true);
            return isSuccess;
        }


        /// <summary>
        /// Sets nine Global refresh flags so the views reload, whatever RetCode says. The response
        /// reaches SetConOrderInfo only when isrepeatedlyOrder is false; the one call here passes
        /// true.
        /// </summary>
        private void OrderMessage(ResponseVO responseVO, bool isrepeatedlyOrder)
        {
            Global.IsHoldingRefresh = true;
            Global.IsTraderRefresh = true;
            Global.IsOrderRefresh = true;
            Global.IsHoldingSumRefresh = true;
            Global.IsRevokeRefresh = true;
            Global.IsDayOrderRefresh = true;
            Global.IsTraderSumRefresh = true;
            Global.IsFundInfoRefresh = true;

            Global.IsInvestorsRefresh = true;//可交易
            if(isrepeatedlyOrder == false)
            SetConOrderInfo(responseVO);

        }
        /// <summary>
        /// 在请求之前设置请求参数
        /// </summary>
        private OrderRequestVO SetRequestInfo()
        {
            // Same side and close-mode mapping as ButOrderComm. OperType, TargetFirmID,
            // TargetOrderNO and IsAnonymous are not set, so they keep the defaults of
            // OrderRequestVO.
            OrderRequestVO orderRequestVO = new OrderRequestVO();
            orderRequestVO.UserID = Global.UserID;
            orderRequestVO.CustomerID = orderConfig.CustomerID;
            orderRequestVO.MarketID = Global.MarketID;
            orderRequestVO.BuySell = orderConfig.buySell;
            orderRequestVO.CommodityID = GetCommodityID(orderConfig.commodityID);
            orderRequestVO.Price = orderConfig.price;
            orderRequestVO.Quantity = orderConfig.number;
            if (orderRequestVO.BuySell == 1)
            {
                orderRequestVO.SettleBasis = 1;

            }
            if (orderRequestVO.BuySell == 2)
            {
                orderRequestVO.SettleBasis = 2;
                //平仓
                //新需求，平仓默认选项是 平仓 时间优先 
                if (IniData.GetInstance().CloseMode == 2)
                {
                    // As in ButOrderComm, the later assignment leaves CloseMode at 2 for IniData
                    // mode 2, and only TimeFlag follows orderConfig.timeFlag.
                    orderRequestVO.CloseMode = 2;
                    if (orderConfig.timeFlag == 1)
                    {
                        orderRequestVO.TimeFlag = 1;
                    }
                    else
                    {
                        orderRequestVO.CloseMode = 1;
                    }

                    //平仓
                    //新需求，平仓默认选项是 平仓 时间优先
                    orderRequestVO.CloseMode = 2;//设为时间优先
                }
                else if (IniData.GetInstance().CloseMode == 3)
                {
                    orderRequestVO.CloseMode = 3;
                    orderRequestVO.LPrice = orderConfig.price;
                }
                else
                {
                    orderRequestVO.CloseMode = 1;
                }
            }
            //委托书类型
            orderRequestVO.BillType = 0;	//0：普通委托	1：FOK	3：FAK	4：止损(盈)
            return orderRequestVO;
        }

        #endregion
        #region 线程化下单功能
        /// <summary>
        /// 执行下单操作
        /// </summary>
        /// <param name="orderRequestVO">下单的参数类对象</param>
        public void Order(OrderRequestVO orderRequestVO)
        {
            // The log line is written before the request is queued, and this method returns before
            // the request is sent. SetConOrderInfo is later invoked on a pool thread, so handlers
            // that touch WinForms controls have to marshal to the UI thread themselves.
            Library.WriteLog.WriteMsg("下单线程提交，等待程序处理");
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(Order), orderRequestVO);
        }

        /// <summary>
        /// Runs on a thread-pool thread with no try/catch. An exception from the trade library or
        /// from the callback is unhandled on that thread, which ends the process under the default
        /// .NET policy.
        /// </summary>
        private void Order(object _orderRequestVO)
        {
            OrderRequestVO orderRequestVO = (OrderRequestVO)_orderRequestVO;
            ResponseVO responseVO = Global.TradeLibrary.Order(orderRequestVO);
            OrderMessage(responseVO);
        }

        /// <summary>
        /// Sets the same nine refresh flags as the two-argument overload and then always passes the
        /// response to SetConOrderInfo, whether RetCode shows success or failure.
        /// </summary>
        private void OrderMessage(ResponseVO responseVO)
        {
            Global.IsHoldingRefresh = true;
            Global.IsTraderRefresh = true;
            Global.IsOrderRefresh = true;
            Global.IsHoldingSumRefresh = true;
            Global.IsRevokeRefresh = true;
            Global.IsDayOrderRefresh = true;
            Global.IsTraderSumRefresh = true;
            Global.IsFundInfoRefresh = true;

            Global.IsInvestorsRefresh = true;//可交易

            SetConOrderInfo(responseVO);
        }

        #endregion


        /// <summary>
        /// 添加预埋委托单
        /// </summary>
        /// <param name="Columns">预埋委托单的表格列名数组</param>
        /// <param name="ColumnValue">预埋委托单的值数组</param>
        private void AddEmbeddedOrder(string[] Columns, string[] ColumnValue)
        {
            // WriteXmlByDataSet signals success with the exact text "true". Any other string is
            // shown to the user as the error message in ErrorColor. getDelegateData is called in
            // both cases so the pending list is reloaded.
            string strResultMessage = Global.XmlPreDelegate.WriteXmlByDataSet(Columns, ColumnValue);
            if (strResultMessage.Equals("true"))
            {
                SetConOrderPre("添加预埋委托成功！", Global.RightColor);
            }
            else
            {
                SetConOrderPre(strResultMessage, Global.ErrorColor);
            }

            getDelegateData();
        }
        /// <summary>
        /// 解析字符串 例如：传入（1 B1H0）返回 1 
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string GetCommodityID(string text)//商品编号
        {
            // Returns the text before the first space. "1 B1H0" gives "1", text with no space
            // comes back whole, and empty text gives empty. A leading space gives empty, because
            // the first split element is empty. For null, the comparison with string.Empty is
            // true, Split throws NullReferenceException, the catch swallows it, and the result is
            // empty. Split always returns at least one element, so temp[0] exists.
            string retStr = string.Empty;
            try
            {
                if (text != string.Empty)
                {
                    string[] temp;
                    temp = text.Split(' ');
                    if (temp != null && temp.Length > 0)
                    {
                        retStr = temp[0];
                    }
                }
            }
            catch (Exception)
            { }

            return retStr;
        }
        /// <summary>
        /// 交易界面的检验商品编号判断该商品是否存在
        /// </summary>
        /// <param name="commodityCode">comb Box 上显示的编号</param>
        /// <returns></returns>
        private bool CheckCommodity(string commodityCode)
        {
            // When Global.MarketHT holds more than one market, a row must match both the code and
            // the current Global.MarketID. Otherwise the code alone is enough. Rows are scanned in
            // order and the method returns on the first match, or false when none matches.
            bool isExist = false;
            if (Global.MarketHT.Count > 1)
            {
                foreach (DataRow theRow in Global.dsCommodity.Tables[0].Rows)
                {
                    if (theRow["commodityCode"].ToString().Equals(commodityCode) && theRow["MarKet"].ToString().Equals(Global.MarketID))
                    {
                        return true;
                    }
                }
            }
            else
            {
                foreach (DataRow theRow in Global.dsCommodity.Tables[0].Rows)
                {
                    if (theRow["commodityCode"].ToString().Equals(commodityCode))
                    {
                        return true;
                    }
                }
            }
            return isExist;
        }

        /// <summary>
        /// 获取一种商品的信息，并判断该商品是否开启。
        /// </summary>
        /// <param name="commodityID">订单界面传来当前选择的商品ID</param>
        /// <returns>商品的所有信息类，如果获取失败，返回null</returns>
        public CommodityInfo GetCommodityInfo(string commodityID)
        {
            // A commodity counts only when both tables have a non-null entry for the ID. The
            // enable table is tested for presence only, and its value is not read. When either
            // entry is missing, the result is null.
            CommodityInfo commodityInfo = null;
            if (Global.ht_EnableCommodityInfo.ContainsKey(commodityID) && Global.ht_EnableCommodityInfo[commodityID] != null
                && Global.ht_CommodityInfo.ContainsKey(commodityID) && Global.ht_CommodityInfo[commodityID] != null)
            {
                commodityInfo = (CommodityInfo)Global.ht_CommodityInfo[commodityID];
            }
            return commodityInfo;
        }
        /// <summary>
        /// 查询指定商品的商品信息
        /// </summary>
        /// <param name="MarKetID">市场代码</param>
        /// <param name="CommodityID">商品编号</param>
        /// <returns></returns>
        public CommodityInfo QueryCommodityInfo(string MarKetID, string CommodityID)
        {
            #region 商品编号前带有市场标记时，拆分出市场代码
            // An underscore marks a market prefix. For "AB_X1" the market becomes "AB" and the
            // commodity "X1", which overrides the MarKetID argument. Only the first underscore
            // splits. A null CommodityID throws NullReferenceException.
            int index = CommodityID.IndexOf('_');//商品编号前带有市场标记 如PGOLD_T＋Dy 
            if (index != -1)
            {
                MarKetID = CommodityID.Substring(0, index);
                CommodityID = CommodityID.Substring(index + 1);
            }
            #endregion

            CommodityQueryRequestVO commodityQueryRequestVO = new CommodityQueryRequestVO();
            commodityQueryRequestVO.UserID = Global.UserID;
            commodityQueryRequestVO.MarketID = MarKetID;
            commodityQueryRequestVO.CommodityID = CommodityID;
            // A non-zero RetCode is logged and gives null. A successful reply with an empty list
            // also gives null. When several commodities come back, only the first is returned.
            CommodityQueryResponseVO commodityQueryResponseVO = Global.TradeLibrary.CommodityQuery(commodityQueryRequestVO);
            if (commodityQueryResponseVO.RetCode != 0)
            {
                Library.WriteLog.WriteMsg("查询商品信息错误：" + commodityQueryResponseVO.RetMessage);
                return null;
            }

            List<CommodityInfo> commodityInfoList = commodityQueryResponseVO.CommodityInfoList;
            if (commodityInfoList.Count > 0)
            {
                return commodityInfoList[0];
            }
            return null;
        }

        public void GetFundInfo()
        {            
            // The query runs on a thread-pool thread and the result arrives through getFundData on
            // that thread. The new object() passed as state is never read.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(QueryFundsInfo), new object());
        }

        private void QueryFundsInfo(object obj)
        {
            // QueryFundsInfo() returns the response even when RetCode is non-zero, so the table is
            // built from that reply in that case too. Four keys are filled. SumValue is RealFund
            // plus ImpawnFund, for example 8000 + 2000 = 10000.
            FirmInfoResponseVO firmInfoResponseVO = QueryFundsInfo();
            Hashtable htFundInfo = new Hashtable();
            htFundInfo.Add("UsableFund", firmInfoResponseVO.UsableFund);
            htFundInfo.Add("DesirableFund", firmInfoResponseVO.DesirableFund);
            htFundInfo.Add("MarketValue", firmInfoResponseVO.MarketValue);
            htFundInfo.Add("SumValue", firmInfoResponseVO.RealFund + firmInfoResponseVO.ImpawnFund);
            getFundData(htFundInfo);
        }

        /// <summary>
        /// 查询会员信息
        /// </summary>
        public FirmInfoResponseVO QueryFundsInfo()
        {
            // A non-zero RetCode is only logged. The response is still returned, and callers must
            // check RetCode themselves.
            FirmInfoResponseVO firmInfoResponseVO = Global.TradeLibrary.GetFirmInfo(Global.UserID);
            if (firmInfoResponseVO.RetCode != 0)
            {
                Library.WriteLog.WriteMsg("会员信息查询错误：" + firmInfoResponseVO.RetMessage);
            }
                return firmInfoResponseVO;
        }

        /// <summary>
        /// 查询会员资金
        /// </summary>
        public FirmFundsResponseVO QueryFirmFunds()
        {
            // The reply is returned without a RetCode check. CalculateLargestTradeNum reads its
            // RealFunds directly.
            return Global.TradeLibrary.GetFirmFunds(Global.UserID);
        }

        /// <summary>
        /// 查询最大可下单手数
        /// </summary>
        /// <param name="commodityInfo">商品信息</param>
        /// <param name="price">委托价</param>
        /// <param name="B_SType">买卖类型 B_SType=1：买 （注：选择卖单后，买rdo会默认 选择 卖 本代号表示买卖类型的实际逻辑对象）</param>
        /// <param name="O_LType">开平类型 O_LType=1：开 O_LType＝2：平</param>
        /// <param name="prevClear">平仓方式 0：平仓 1：平当日 2：平历史 </param>
        /// <param name="MarketID">市场代码</param>
        /// <param name="CustomerID">投资者号</param>
        /// <returns></returns>
        public int CalculateLargestTradeNum(CommodityInfo commodityInfo, double price, short B_SType, short O_LType, int prevClear, string MarketID, string CustomerID)
        {
            // O_LType 1 computes the open limit from funds, margin and commission. Any other value
            // computes the close limit from holdings. The result is truncated toward zero, and
            // every branch that cannot compute a figure leaves it at 0.
            double maxValue = 0;
            //开仓最大手数
            if (O_LType == 1)
            {
                double placeFund = 0;//可用资金
                double bailPrice = price;//委托价
                short marginType = 1;
                double buyMargin = 0;
                double sellMargin = 0;
                double personalBuyMargin = 0;
                double personalSellMargin = 0;
                short commType = 1;
                double buyCommission = 0;

                double ctrtSize = 0;
                // Funds come from a fresh server query on every call. Zero or negative funds
                // return 0 before any margin arithmetic.
                placeFund = QueryFirmFunds().RealFunds;//可用资金
                marginType = commodityInfo.MarginType;
                buyMargin = commodityInfo.BMargin;
                sellMargin = commodityInfo.SMargin;
                personalBuyMargin = commodityInfo.BMargin_g;
                personalSellMargin = commodityInfo.SMargin_g;
                commType = commodityInfo.CommType;
                ctrtSize = commodityInfo.CtrtSize;

                if (placeFund <= 0) { return 0; }
                try
                {
                    buyCommission = commodityInfo.BOpenComm;
                }
                catch
                {
                    buyCommission = 0;
                }
                // ssv holds the per-lot margin and tsv the per-lot commission computed below. Both
                // stay 0 when the price or CtrtSize is not positive, or when the margin is neither
                // positive nor -1, and the method then returns 0.
                double ssv = 0;
                double tsv = 0;
                if (B_SType == 1)//买
                {
                    if (bailPrice > 0 && ctrtSize > 0)
                    {
                        if ((buyMargin > 0 || buyMargin == -1))
                        {
                            // A margin of -1 charges the full lot value, price × CtrtSize.
                            // MarginType 2 treats the margin as a fixed amount per lot, less the
                            // personal margin. Otherwise it is a percentage: price 400, CtrtSize
                            // 1000, BMargin 10 and BMargin_g 2 give 400 × 1000 × 8 / 100 = 32000.
                            if (marginType == 2)
                            {
                                if (buyMargin == -1)
                                {
                                    ssv = bailPrice * ctrtSize;
                                }
                                else
                                {
                                    ssv = buyMargin - personalBuyMargin;
                                }
                            }
                            else
                            {
                                if (buyMargin == -1)
                                {
                                    ssv = bailPrice * ctrtSize;
                                }
                                else
                                {
                                    ssv = bailPrice * ctrtSize * (buyMargin - personalBuyMargin) / 100;
                                }
                            }
                            // CommType 2 takes the commission as a fixed amount. Otherwise it is a
                            // percentage of lot value: 0.05 on the example above gives 400 × 1000
                            // × 0.05 / 100 = 200.
                            if (commType == 2)
                            {
                                tsv = buyCommission;
                            }
                            else
                            {
                                tsv = bailPrice * ctrtSize * buyCommission / 100;
                            }
                        }
                    }
                }
                // The sell side uses SMargin and SMargin_g for the margin but still takes its
                // commission from BOpenComm.
                if (B_SType == 2)//卖
                {
                    if (bailPrice > 0 && ctrtSize > 0)
                    {
                        if ((sellMargin > 0 || sellMargin == -1))
                        {
                            if (marginType == 2)
                            {
                                if (sellMargin == -1)
                                {
                                    ssv = bailPrice * ctrtSize;
                                }
                                else
                                {
                                    ssv = sellMargin - personalSellMargin;
                                }
                            }
                            else
                            {
                                if (sellMargin == -1)
                                {
                                    ssv = bailPrice * ctrtSize;
                                }
                                else
                                {
                                    ssv = bailPrice * ctrtSize * (sellMargin - personalSellMargin) / 100;
                                }
                            }
                            if (commType == 2)
                            {
                                tsv = buyCommission;
                            }
                            else
                            {
                                tsv = bailPrice * ctrtSize * buyCommission / 100;
                            }
                        }
                    }
                }
                // For percentage commission, the limit is funds divided by margin plus commission:
                // 100000 / (32000 + 200) = 3.1, which becomes 3. For CommType 2 the fixed
                // commission is subtracted once, before dividing by margin alone: (100000 − 50) /
                // 32000 = 3.1, which also becomes 3.
                if ((ssv + tsv) > 0)
                {
                    if (commType == 2)
                    {
                        maxValue = (placeFund - tsv) / ssv;
                    }
                    else
                    {
                        maxValue = placeFund / (ssv + tsv);
                    }
                }
            }
            else
            {
                //平仓最大手数
                //调用简单查询持仓接口的方法取得可平手数数据
                HoldingQueryRequestVO holdingQueryRequestVO = new HoldingQueryRequestVO();
                // Holdings are queried by commodity ID only. A non-zero RetCode or an empty list
                // leaves the result at 0.
                holdingQueryRequestVO.UserID = Global.UserID;
                holdingQueryRequestVO.CommodityID = commodityInfo.CommodityID;
                HoldingQueryResponseVO holdingQueryResponseVO = Global.TradeLibrary.HoldingQuery(holdingQueryRequestVO);
                if (holdingQueryResponseVO.RetCode == 0)
                {
                    List<HoldingInfo> holdingInfoList = holdingQueryResponseVO.HoldingInfoList;
                    if (holdingInfoList.Count > 0)
                    {
                        // Closing a buy-side request (B_SType 1) uses SellVHolding, and any other
                        // side uses BuyVHolding. Each pass overwrites maxValue, so with several
                        // entries the last one in the list decides.
                        for (int yy = 0; yy < holdingInfoList.Count; ++yy)
                        {
                            HoldingInfo holdingInfo = holdingInfoList[yy];
                            if (B_SType == 1)
                            {
                                maxValue = holdingInfo.SellVHolding;
                            }
                            else
                            {
                                maxValue = holdingInfo.BuyVHolding;
                            }
                        }
                    }
                }
            }
            // The cast drops the fraction, so 3.9 lots becomes 3.
            return (int)maxValue;
        }



        /// <summary>
        /// Same request-and-check pattern as QueryCommodityInfo, but without the underscore split.
        /// A non-zero RetCode is logged and gives null, an empty list gives null, and otherwise the
        /// first CommData entry is returned.
        /// </summary>
        public CommData QueryGNCommodityInfo(string MarketID, string CommodityID)
        {
            CommDataQueryRequestVO commDataQueryRequestVO = new CommDataQueryRequestVO();
            commDataQueryRequestVO.UserID = Global.UserID;
            commDataQueryRequestVO.MarketID = MarketID;
            commDataQueryRequestVO.CommodityID = CommodityID;
            CommDataQueryResponseVO commDataQueryResponseVO = Global.TradeLibrary.CommDataQuery(commDataQueryRequestVO);
            if (commDataQueryResponseVO.RetCode != 0)
            {
                Library.WriteLog.WriteMsg("查询商品行情错误：" + commDataQueryResponseVO.RetMessage);
                return null;
            }

            List<CommData> commDataList = commDataQueryResponseVO.CommDataList;
            if (commDataList.Count > 0)
            {
                return commDataList[0];
            }
            return null;
        }
    }
}
