// 替身（stand-in）：本文件代替交易所的交易服务器及其客户端库（真实的 ITradeLibrary 实现连接交易服务器，此处无法获得）。
// 它在内存中完成服务器的工作：登录、心跳、行情五档、挂牌/摘牌委托及撮合、撤单、资金、持仓、委托、成交、出金记录和广播。
// 初始数据来自同目录的 TradeData.xml（随输出复制）。所有公开方法共用一把锁，可被多个线程同时调用。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using TradeInterface.Zenvovel.ISSUE.Interface;

namespace TradeLibrary
{
    /// <summary>
    /// 交易服务器替身：在内存中保存交易所的状态，按请求计算每个应答
    /// </summary>
    public class TradeLibraryStub : ITradeLibrary
    {
        #region 内部状态
        /// <summary>
        /// 商品
        /// </summary>
        private class Goods
        {
            public CommodityInfo Info;
            public double PrevClear;
            public double Last;
        }

        /// <summary>
        /// 持仓批次（一笔买入成交形成一批）
        /// </summary>
        private class Lot
        {
            public long TradeNo;
            public string CommodityID;
            public long Qty;
            public double Price;
            public double Margin;
            public string Time;
        }

        /// <summary>
        /// 委托
        /// </summary>
        private class Ord
        {
            public long No;
            public string Firm;
            public string CommodityID;
            public short BuySell;
            public short SettleBasis;
            public double Price;
            public long Qty;
            public long Traded;
            public long Withdrawn;
            public double Frozen;
            public string Time;
            public long Remaining { get { return Qty - Traded - Withdrawn; } }
            public bool Resting { get { return Remaining > 0; } }
        }

        /// <summary>
        /// 账户（会员编号 = 用户ID）
        /// </summary>
        private class Account
        {
            public string ID, Password, Name, NickName, LastTime = "", LastIP = "";
            public double InitFund, Cash, YesterdayBail, Fee, TransferPL;
            public bool LoggedOn;
            public DateTime LogonAt;
            public int BroadcastsSent;
            public InvestorInfoResponseVO Investor = new InvestorInfoResponseVO();
            public List<Lot> Lots = new List<Lot>();
            public List<M_TradeInfo> Trades = new List<M_TradeInfo>();
            public List<TradeMessage> Messages = new List<TradeMessage>();
            public List<TransferAfInfo> Transfers = new List<TransferAfInfo>();
        }

        private const double Eps = 1e-6;
        private readonly object sync = new object();
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private readonly Dictionary<string, Goods> goods = new Dictionary<string, Goods>();
        private readonly List<Ord> orders = new List<Ord>();
        private readonly List<Broadcast> broadcasts = new List<Broadcast>();
        private string marketID = "", tradeSite = "", tradeDay;
        private double sessionMinutes = 1440;
        private long nextOrderNo = 1, nextTradeNo = 1;
        #endregion

        #region 构造和数据加载
        /// <summary>
        /// 从本程序集所在目录的 TradeData.xml 加载初始数据
        /// </summary>
        public TradeLibraryStub()
            : this(Path.Combine(Path.GetDirectoryName(new Uri(typeof(TradeLibraryStub).Assembly.CodeBase).LocalPath), "TradeData.xml"))
        {
        }

        /// <summary>
        /// 从指定的数据文件加载初始数据
        /// </summary>
        /// <param name="dataFile">数据文件路径</param>
        public TradeLibraryStub(string dataFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(dataFile);
            XmlElement root = doc.DocumentElement;
            tradeSite = Attr(root, "TradeSite");
            sessionMinutes = Num(root, "SessionMinutes", 1440);
            tradeDay = DateTime.Today.ToString("yyyyMMdd");
            foreach (XmlElement e in root.GetElementsByTagName("Market"))
            {
                marketID = Attr(e, "MarketID");
            }
            foreach (XmlElement e in root.GetElementsByTagName("Commodity"))
            {
                CommodityInfo c = new CommodityInfo();
                c.CommodityID = Attr(e, "ID");
                c.CommodityName = Attr(e, "Name");
                c.Spread = Num(e, "Spread", 0.01);
                c.MinQty = (long)Num(e, "MinQty", 1);
                c.CtrtSize = Num(e, "CtrtSize", 1);
                c.SpreadUp = Num(e, "SpreadUp", 0);
                c.SpreadDown = Num(e, "SpreadDown", 0);
                c.MarginType = (short)Num(e, "MarginType", 1);
                c.BMargin = Num(e, "BMargin", 0);
                c.SMargin = Num(e, "SMargin", 0);
                c.BMargin_g = Num(e, "BMargin_g", 0);
                c.SMargin_g = Num(e, "SMargin_g", 0);
                c.CommType = (short)Num(e, "CommType", 1);
                c.BOpenComm = Num(e, "BOpenComm", 0);
                goods[c.CommodityID] = new Goods { Info = c, PrevClear = Num(e, "PrevClear", 0) };
            }
            List<XmlElement> users = root.GetElementsByTagName("User").Cast<XmlElement>().ToList();
            foreach (XmlElement e in users)
            {
                Account a = new Account();
                a.ID = Attr(e, "ID");
                a.Password = Attr(e, "Password");
                a.Name = Attr(e, "Name");
                a.NickName = Attr(e, "NickName");
                a.LastTime = Attr(e, "LastTime");
                a.LastIP = Attr(e, "LastIP");
                a.InitFund = a.Cash = Num(e, "Fund", 0);
                a.Investor.Account = Attr(e, "Account");
                a.Investor.Name = a.Name;
                a.Investor.Bank = Attr(e, "Bank");
                a.Investor.Phone = Attr(e, "Phone");
                a.Investor.IDNum = Attr(e, "IDNum");
                a.Investor.AgentPhoneOne = Attr(e, "AgentPhoneOne");
                a.Investor.AgentPhoneTwo = Attr(e, "AgentPhoneTwo");
                foreach (XmlElement h in e.GetElementsByTagName("Holding"))
                {
                    Goods g = goods[Attr(h, "Commodity")];
                    Lot lot = new Lot { TradeNo = nextTradeNo++, CommodityID = g.Info.CommodityID, Qty = (long)Num(h, "Qty", 0), Price = Num(h, "Price", 0), Time = Attr(h, "Time") };
                    lot.Margin = Round(MarginPerLot(g.Info, lot.Price) * lot.Qty);
                    a.Lots.Add(lot);
                }
                a.YesterdayBail = a.Lots.Sum(l => l.Margin);
                foreach (XmlElement t in e.GetElementsByTagName("Transfer"))
                {
                    TransferAfInfo info = new TransferAfInfo();
                    info.BordID = Attr(t, "BordID");
                    info.Time = DateTime.Today.AddDays(-Num(t, "DaysAgo", 0)).ToString("yyyy-MM-dd") + " " + Attr(t, "Time");
                    info.Quantity = (long)Num(t, "Quantity", 0);
                    info.Fee = Num(t, "Fee", 0);
                    info.TransPrice = Num(t, "TransPrice", 0);
                    a.Transfers.Add(info);
                }
                accounts[a.ID] = a;
            }
            // 启动时挂出的委托走正常的下单流程（校验、冻结、撮合）
            foreach (XmlElement e in users)
            {
                foreach (XmlElement o in e.GetElementsByTagName("Order"))
                {
                    OrderRequestVO r = new OrderRequestVO();
                    r.UserID = Attr(e, "ID");
                    r.CommodityID = Attr(o, "Commodity");
                    r.BuySell = (short)Num(o, "BuySell", 1);
                    r.SettleBasis = r.BuySell;
                    r.Price = Num(o, "Price", 0);
                    r.Quantity = (long)Num(o, "Qty", 0);
                    r.OperType = 1;
                    ResponseVO res = Order(r);
                    if (res.RetCode != 0)
                    {
                        throw new InvalidDataException(dataFile + ": " + r.UserID + " " + r.CommodityID + " " + res.RetMessage);
                    }
                }
            }
            // 启动时的成交不产生成交回报
            foreach (Account a in accounts.Values)
            {
                a.Messages.Clear();
            }
            foreach (XmlElement e in root.GetElementsByTagName("Broadcast"))
            {
                broadcasts.Add(new Broadcast { Title = Attr(e, "Title"), Content = e.InnerText.Trim(), Time = Attr(e, "Time") });
            }
        }

        private static string Attr(XmlElement e, string name)
        {
            return e.GetAttribute(name);
        }

        private static double Num(XmlElement e, string name, double def)
        {
            double v;
            return double.TryParse(e.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : def;
        }
        #endregion

        #region 登录和心跳
        /// <summary>
        /// 登录：检查用户和密码，返回上次登录的时间和地址
        /// </summary>
        public LogonResponseVO Logon(LogonRequestVO request)
        {
            lock (sync)
            {
                LogonResponseVO res = new LogonResponseVO();
                Account a = Find(request.UserID);
                if (a == null || a.Password != request.Password)
                    return Fail(res, "用户名或密码错误");
                res.LastTime = a.LastTime;
                res.LastIP = a.LastIP;
                a.LoggedOn = true;
                a.LogonAt = DateTime.Now;
                a.LastTime = a.LogonAt.ToString("yyyy-MM-dd HH:mm:ss");
                a.LastIP = LocalAddress();
                res.RetMessage = "登录成功";
                return res;
            }
        }

        /// <summary>
        /// 心跳：返回服务器时间、交易日，以及尚未送达的成交回报和广播（各送达一次）
        /// </summary>
        public SysTimeQueryResponseVO GetSysTime(SysTimeQueryRequestVO request)
        {
            lock (sync)
            {
                SysTimeQueryResponseVO res = new SysTimeQueryResponseVO();
                res.TradeDay = tradeDay;
                res.TradeSite = tradeSite;
                Account a = Find(request.UserID);
                if (a == null || !a.LoggedOn)
                {
                    // 空的错误信息表示未登录
                    return Fail(res, "");
                }
                if ((DateTime.Now - a.LogonAt).TotalMinutes > sessionMinutes)
                {
                    // 直到重新登录之前一直返回此错误
                    return Fail(res, "会话已超时，请重新登录");
                }
                DateTime now = DateTime.Now;
                res.CurrentDate = now.ToString("yyyy-MM-dd");
                res.CurrentTime = now.ToString("HH:mm:ss");
                res.BroadcastList.AddRange(broadcasts.Skip(a.BroadcastsSent));
                a.BroadcastsSent = broadcasts.Count;
                if (a.Messages.Count > 0)
                {
                    res.NewTrade = 1;
                    res.TradeMessageList.AddRange(a.Messages);
                    a.Messages.Clear();
                }
                return res;
            }
        }

        private static string LocalAddress()
        {
            try
            {
                foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (ni.OperationalStatus != OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                        continue;
                    foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
                    {
                        if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            return ip.Address.ToString();
                    }
                }
            }
            catch (Exception)
            {
            }
            return Environment.MachineName;
        }
        #endregion

        #region 市场、会员和商品
        /// <summary>
        /// 查询市场信息（只有一个市场）
        /// </summary>
        public MarketQueryResponseVO MarketQuery(MarketQueryRequestVO request)
        {
            lock (sync)
            {
                MarketQueryResponseVO res = new MarketQueryResponseVO();
                if (Find(request.UserID) == null)
                    return Fail(res, "用户不存在");
                res.MarkeInfoList.Add(new MarkeInfo { MarketID = marketID });
                return res;
            }
        }

        /// <summary>
        /// 查询会员信息和资金
        /// </summary>
        public FirmInfoResponseVO GetFirmInfo(string userID)
        {
            lock (sync)
            {
                FirmInfoResponseVO res = new FirmInfoResponseVO();
                Account a = Find(userID);
                if (a == null)
                    return Fail(res, "用户不存在");
                double bail = a.Lots.Sum(l => l.Margin);
                List<HoldingInfo> holdings = Holdings(a, "");
                double floating = holdings.Sum(h => h.FloatingPL);
                res.FirmID = a.ID;
                res.FirmName = a.Name;
                res.CDS.Add(new Code { CD = a.ID + "00" });
                res.CurrentOpen = a.Lots.Sum(l => l.Qty);
                res.InitFund = a.InitFund;
                res.YesterdayBail = a.YesterdayBail;
                res.CurrentBail = bail;
                res.CurrentFL = floating;
                res.HoldingPL = floating;
                res.OrderFrozenFund = FrozenFunds(a);
                res.RealFund = Round(a.Cash);
                res.Fee = Round(a.Fee);
                res.TransferPL = Round(a.TransferPL);
                res.CurrentRight = Round(a.Cash + floating);
                res.MarketValue = holdings.Sum(h => h.MarketValue);
                res.UsableFund = Usable(a);
                res.DesirableFund = Math.Max(0, res.UsableFund);
                return res;
            }
        }

        /// <summary>
        /// 查询会员可用资金
        /// </summary>
        public FirmFundsResponseVO GetFirmFunds(string userID)
        {
            lock (sync)
            {
                FirmFundsResponseVO res = new FirmFundsResponseVO();
                Account a = Find(userID);
                if (a == null)
                    return Fail(res, "用户不存在");
                res.RealFunds = Usable(a);
                return res;
            }
        }

        /// <summary>
        /// 查询投资者信息
        /// </summary>
        public InvestorInfoResponseVO GetInvestorInfo(string userID)
        {
            lock (sync)
            {
                Account a = Find(userID);
                if (a == null)
                    return Fail(new InvestorInfoResponseVO(), "用户不存在");
                InvestorInfoResponseVO i = a.Investor;
                return new InvestorInfoResponseVO { Account = i.Account, Name = i.Name, Bank = i.Bank, Phone = i.Phone, IDNum = i.IDNum, AgentPhoneOne = i.AgentPhoneOne, AgentPhoneTwo = i.AgentPhoneTwo };
            }
        }

        /// <summary>
        /// 查询商品信息（商品代码为空时返回全部商品）
        /// </summary>
        public CommodityQueryResponseVO CommodityQuery(CommodityQueryRequestVO request)
        {
            lock (sync)
            {
                CommodityQueryResponseVO res = new CommodityQueryResponseVO();
                if (!string.IsNullOrEmpty(request.MarketID) && request.MarketID != marketID)
                    return Fail(res, "市场不存在：" + request.MarketID);
                if (string.IsNullOrEmpty(request.CommodityID))
                {
                    res.CommodityInfoList.AddRange(goods.Values.Select(g => g.Info));
                    return res;
                }
                Goods c = FindGoods(request.CommodityID);
                if (c == null)
                    return Fail(res, "商品不存在：" + request.CommodityID);
                res.CommodityInfoList.Add(c.Info);
                return res;
            }
        }

        /// <summary>
        /// 查询商品行情：由挂单计算五档买卖盘，带最新价和昨结算价
        /// </summary>
        public CommDataQueryResponseVO CommDataQuery(CommDataQueryRequestVO request)
        {
            lock (sync)
            {
                CommDataQueryResponseVO res = new CommDataQueryResponseVO();
                Goods g = FindGoods(request.CommodityID);
                if (g == null)
                    return Fail(res, "商品不存在：" + request.CommodityID);
                CommData d = new CommData();
                d.CommodityName = g.Info.CommodityName;
                d.Last = g.Last;
                d.PrevClear = g.PrevClear;
                var asks = Levels(g.Info.CommodityID, 2);
                var bids = Levels(g.Info.CommodityID, 1);
                double[] sp = new double[5], bp = new double[5];
                long[] sv = new long[5], bv = new long[5];
                for (int i = 0; i < 5; i++)
                {
                    if (i < asks.Count) { sp[i] = asks[i].Key; sv[i] = asks[i].Value; }
                    if (i < bids.Count) { bp[i] = bids[i].Key; bv[i] = bids[i].Value; }
                }
                d.SPrice1 = sp[0]; d.SPrice2 = sp[1]; d.SPrice3 = sp[2]; d.SPrice4 = sp[3]; d.SPrice5 = sp[4];
                d.SValue1 = sv[0]; d.SValue2 = sv[1]; d.SValue3 = sv[2]; d.SValue4 = sv[3]; d.SValue5 = sv[4];
                d.BPrice1 = bp[0]; d.BPrice2 = bp[1]; d.BPrice3 = bp[2]; d.BPrice4 = bp[3]; d.BPrice5 = bp[4];
                d.BValue1 = bv[0]; d.BValue2 = bv[1]; d.BValue3 = bv[2]; d.BValue4 = bv[3]; d.BValue5 = bv[4];
                res.CommDataList.Add(d);
                return res;
            }
        }

        /// <summary>
        /// 一个方向的价位及挂单总量，按价格优先排序（卖盘由低到高，买盘由高到低）
        /// </summary>
        private List<KeyValuePair<double, long>> Levels(string commodityID, short buySell)
        {
            return Book(commodityID, buySell).GroupBy(o => o.Price)
                .Select(x => new KeyValuePair<double, long>(x.Key, x.Sum(o => o.Remaining))).ToList();
        }
        #endregion

        #region 委托、摘牌和撤单
        /// <summary>
        /// 下单：OperType 1 挂牌并按价格优先、时间优先撮合；OperType 2 按对手委托价格摘牌
        /// </summary>
        public ResponseVO Order(OrderRequestVO request)
        {
            lock (sync)
            {
                ResponseVO res = new ResponseVO();
                Account a = Find(request.UserID);
                if (a == null)
                    return Fail(res, "用户不存在");
                Goods g = FindGoods(request.CommodityID);
                if (g == null)
                    return Fail(res, "商品不存在：" + request.CommodityID);
                if (request.BuySell != 1 && request.BuySell != 2)
                    return Fail(res, "买卖方向错误");
                CommodityInfo c = g.Info;
                Ord target = null;
                double price = request.Price;
                if (request.OperType == 2)
                {
                    long targetNo;
                    long.TryParse(request.TargetOrderNO, out targetNo);
                    target = orders.FirstOrDefault(o => o.No == targetNo);
                    if (target == null || !target.Resting || target.CommodityID != c.CommodityID || target.BuySell == request.BuySell
                        || (!string.IsNullOrEmpty(request.TargetFirmID) && request.TargetFirmID != target.Firm))
                    {
                        return Fail(res, "摘牌的委托不存在或已成交");
                    }
                    if (target.Firm == a.ID)
                        return Fail(res, "不能摘自己的委托");
                    if (request.Quantity > target.Remaining)
                        return Fail(res, "摘牌数量不能超过对手剩余数量【" + target.Remaining + "】");
                    price = target.Price;
                }
                else if (request.OperType != 1)
                {
                    return Fail(res, "操作类型错误");
                }
                if (Math.Abs(Math.Round(price / c.Spread) * c.Spread - price) > Eps)
                    return Fail(res, "委托价格必须是最小变动价位【" + c.Spread + "】的整数倍");
                if (price < c.SpreadDown - Eps || price > c.SpreadUp + Eps)
                    return Fail(res, "委托价格超出涨跌停范围【" + c.SpreadDown + "-" + c.SpreadUp + "】");
                if (request.Quantity <= 0 || (c.MinQty > 0 && request.Quantity % c.MinQty != 0))
                    return Fail(res, "委托数量必须大于0且为最小变动数量【" + c.MinQty + "】的整数倍");
                Ord ord = new Ord
                {
                    Firm = a.ID, CommodityID = c.CommodityID, BuySell = request.BuySell, SettleBasis = request.BuySell,
                    Price = price, Qty = request.Quantity, Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                };
                if (ord.BuySell == 1)
                {
                    ord.Frozen = Round(MarginPerLot(c, price) * ord.Qty + (c.CommType == 2 ? c.BOpenComm : Fee(c, price, ord.Qty, true)));
                    if (ord.Frozen > Usable(a) + Eps)
                        return Fail(res, "可用资金不足");
                }
                else if (ord.Qty > AvailableQty(a, c.CommodityID))
                {
                    return Fail(res, "可卖数量不足");
                }
                ord.No = nextOrderNo++;
                orders.Add(ord);
                if (target != null)
                {
                    Fill(ord, target, ord.Qty);
                }
                else
                {
                    foreach (Ord maker in Book(c.CommodityID, (short)(3 - ord.BuySell)).ToList())
                    {
                        bool crosses = ord.BuySell == 1 ? maker.Price <= ord.Price + Eps : maker.Price >= ord.Price - Eps;
                        if (ord.Remaining == 0 || !crosses)
                            break;
                        if (maker.Firm != ord.Firm)
                            Fill(ord, maker, Math.Min(ord.Remaining, maker.Remaining));
                    }
                }
                res.OrderNo = ord.No;
                res.RetMessage = "委托成功";
                return res;
            }
        }

        /// <summary>
        /// 撤单：撤销本人未成交的部分，释放冻结的资金或持仓
        /// </summary>
        public ResponseVO WithDrawOrder(WithDrawOrderRequestVO request)
        {
            lock (sync)
            {
                ResponseVO res = new ResponseVO();
                Ord o = orders.FirstOrDefault(x => x.No == request.OrderNo);
                if (o == null || o.Firm != request.UserID)
                    return Fail(res, "委托【" + request.OrderNo + "】不存在");
                if (!o.Resting)
                    return Fail(res, "委托【" + request.OrderNo + "】已成交或已撤单，不能撤单");
                o.Withdrawn = o.Remaining;
                o.Frozen = 0;
                res.OrderNo = o.No;
                res.RetMessage = "撤单成功";
                return res;
            }
        }

        /// <summary>
        /// 成交：按挂单价格成交 qty，更新双方的资金、持仓、成交，并为双方排队成交回报
        /// </summary>
        private void Fill(Ord taker, Ord maker, long qty)
        {
            Ord buy = taker.BuySell == 1 ? taker : maker;
            Ord sell = taker.BuySell == 1 ? maker : taker;
            Goods g = goods[taker.CommodityID];
            CommodityInfo c = g.Info;
            double price = maker.Price;
            long tradeNo = nextTradeNo++;
            string time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            Account b = accounts[buy.Firm];
            double release = buy.Frozen * qty / buy.Remaining;
            buy.Frozen = Round(buy.Frozen - release);
            double buyFee = Fee(c, price, qty, buy.Traded == 0);
            buy.Traded += qty;
            b.Cash -= buyFee;
            b.Fee += buyFee;
            b.Lots.Add(new Lot { TradeNo = tradeNo, CommodityID = c.CommodityID, Qty = qty, Price = price, Margin = Round(MarginPerLot(c, price) * qty), Time = time });
            AddTrade(b, buy, tradeNo, price, qty, 0, buyFee, time);

            Account s = accounts[sell.Firm];
            double sellFee = Fee(c, price, qty, sell.Traded == 0);
            sell.Traded += qty;
            double pl = 0;
            long left = qty;
            foreach (Lot lot in s.Lots.Where(l => l.CommodityID == c.CommodityID).ToList())
            {
                long part = Math.Min(left, lot.Qty);
                pl += (price - lot.Price) * part * c.CtrtSize;
                lot.Margin = Round(lot.Margin * (lot.Qty - part) / lot.Qty);
                lot.Qty -= part;
                left -= part;
                if (lot.Qty == 0)
                    s.Lots.Remove(lot);
                if (left == 0)
                    break;
            }
            pl = Round(pl);
            s.Cash += pl - sellFee;
            s.TransferPL += pl;
            s.Fee += sellFee;
            AddTrade(s, sell, tradeNo, price, qty, pl, sellFee, time);
            g.Last = price;
        }

        private void AddTrade(Account a, Ord o, long tradeNo, double price, long qty, double pl, double fee, string time)
        {
            a.Trades.Add(new M_TradeInfo
            {
                TradeNo = tradeNo, OrderNo = o.No, Time = time, CommodityID = o.CommodityID, CommodityName = goods[o.CommodityID].Info.CommodityName,
                BuySell = o.BuySell, SettleBasis = o.SettleBasis, Price = price, Quantity = qty, TransferPL = pl, Fee = fee
            });
            a.Messages.Add(new TradeMessage { OrderNO = o.No, CommodityID = o.CommodityID, TradeQuatity = qty });
        }

        /// <summary>
        /// 一个方向的挂单，按价格优先、时间优先排序
        /// </summary>
        private IEnumerable<Ord> Book(string commodityID, short buySell)
        {
            var side = orders.Where(o => o.Resting && o.CommodityID == commodityID && o.BuySell == buySell);
            return (buySell == 2 ? side.OrderBy(o => o.Price) : side.OrderByDescending(o => o.Price)).ThenBy(o => o.No);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询单边挂牌委托：价格为“0.00”或为空时查询全部价格，按页返回，本人的委托标记为不可摘
        /// </summary>
        public OrderQueryBSOneResponseVO BSOneQuery(OrderQueryBSOneRequestVO request)
        {
            lock (sync)
            {
                OrderQueryBSOneResponseVO res = new OrderQueryBSOneResponseVO();
                string id = request.CommodityID ?? "";
                Goods g = FindGoods(id.StartsWith("99") ? id.Substring(2) : id);
                if (g == null)
                    return Fail(res, "商品不存在：" + request.CommodityID);
                double price;
                bool allPrices = !double.TryParse(request.price, NumberStyles.Float, CultureInfo.InvariantCulture, out price) || price == 0;
                List<Ord> list = Book(g.Info.CommodityID, request.BuySell).Where(o => allPrices || Math.Abs(o.Price - price) < Eps).ToList();
                res.TotalCount = list.Count;
                IEnumerable<Ord> page = list;
                if (request.RecordCount > 0)
                {
                    page = list.Skip((int)(Math.Max(1, request.StartNum) - 1) * (int)request.RecordCount).Take((int)request.RecordCount);
                }
                foreach (Ord o in page)
                {
                    res.OrderInfoList.Add(new M_BSOneInfo
                    {
                        OrderNO = o.No, FirmID = o.Firm, CommodityID = o.CommodityID, Price = o.Price,
                        OrderQuantity = o.Remaining, BuySell = o.BuySell, MyOrder = o.Firm == request.UserID ? "0" : "1"
                    });
                }
                return res;
            }
        }

        /// <summary>
        /// 查询可成交的对手委托：对方方向、价格可成交的挂单，按价格优先、时间优先，直到数量满足
        /// </summary>
        public AllTradeOrderOpponentResponseVO AllTradeOrderOpponentQuery(AllTradeOrderOpponentRequestVO request)
        {
            lock (sync)
            {
                AllTradeOrderOpponentResponseVO res = new AllTradeOrderOpponentResponseVO();
                Goods g = FindGoods(request.CommodityId);
                if (g == null)
                    return Fail(res, "商品不存在：" + request.CommodityId);
                long covered = 0;
                foreach (Ord o in Book(g.Info.CommodityID, (short)(3 - request.BuySell)))
                {
                    bool crosses = request.BuySell == 1 ? o.Price <= request.Price + Eps : o.Price >= request.Price - Eps;
                    if (!crosses || (request.Count > 0 && covered >= request.Count))
                        break;
                    if (o.Firm == request.UserId)
                        continue;
                    Account a = accounts[o.Firm];
                    res.AllTradeOrderOpponentInfoList.Add(new TradeOpponentInfo
                    {
                        Price = o.Price, Count = o.Remaining, TradeOrderNo = o.No, CommodityID = o.CommodityID,
                        CustomerId = o.Firm + "00", CustomerName = a.Name, NickName = a.NickName
                    });
                    covered += o.Remaining;
                }
                return res;
            }
        }

        /// <summary>
        /// 查询持仓汇总（商品代码为空时查询全部）
        /// </summary>
        public HoldingQueryResponseVO HoldingQuery(HoldingQueryRequestVO request)
        {
            lock (sync)
            {
                HoldingQueryResponseVO res = new HoldingQueryResponseVO();
                Account a = Find(request.UserID);
                if (a == null)
                    return Fail(res, "用户不存在");
                res.HoldingInfoList.AddRange(Holdings(a, request.CommodityID));
                return res;
            }
        }

        /// <summary>
        /// 查询持仓明细（每笔买入成交一条）
        /// </summary>
        public HoldingDetailResponseVO HoldingDetailQuery(HoldingDetailRequestVO request)
        {
            lock (sync)
            {
                HoldingDetailResponseVO res = new HoldingDetailResponseVO();
                Account a = Find(request.UserID);
                if (a == null)
                    return Fail(res, "用户不存在");
                foreach (Lot l in a.Lots)
                {
                    res.HoldingDetailInfoList.Add(new M_HoldingDetailInfo
                    {
                        TradeNo = l.TradeNo, CommodityID = l.CommodityID, CommodityName = goods[l.CommodityID].Info.CommodityName,
                        BuySell = 1, Quantity = l.Qty, Price = l.Price, HoldingPrice = l.Price, Margin = l.Margin, Time = l.Time
                    });
                }
                return res;
            }
        }

        /// <summary>
        /// 查询当日委托及其状态
        /// </summary>
        public OrderQueryResponseVO OrderQuery(OrderQueryRequestVO request)
        {
            lock (sync)
            {
                OrderQueryResponseVO res = new OrderQueryResponseVO();
                if (Find(request.UserID) == null)
                    return Fail(res, "用户不存在");
                foreach (Ord o in orders.Where(x => x.Firm == request.UserID))
                {
                    short status = o.Withdrawn > 0 ? (short)(o.Traded > 0 ? 5 : 4) : (short)(o.Traded == o.Qty ? 3 : o.Traded > 0 ? 2 : 1);
                    res.OrderInfoList.Add(new M_OrderInfo
                    {
                        OrderNo = o.No, Time = o.Time, CommodityID = o.CommodityID, CommodityName = goods[o.CommodityID].Info.CommodityName,
                        BuySell = o.BuySell, SettleBasis = o.SettleBasis, Price = o.Price, Quantity = o.Qty, TradeQty = o.Traded,
                        WithdrawQty = o.Withdrawn, Status = status
                    });
                }
                return res;
            }
        }

        /// <summary>
        /// 查询当日成交
        /// </summary>
        public TradeQueryResponseVO TradeQuery(TradeQueryRequestVO request)
        {
            lock (sync)
            {
                TradeQueryResponseVO res = new TradeQueryResponseVO();
                Account a = Find(request.UserID);
                if (a == null)
                    return Fail(res, "用户不存在");
                res.TradeInfoList.AddRange(a.Trades);
                return res;
            }
        }

        /// <summary>
        /// 查询成交汇总（按商品和买卖方向）
        /// </summary>
        public TradeSumQueryResponseVO TradeSumQuery(TradeSumQueryRequestVO request)
        {
            lock (sync)
            {
                TradeSumQueryResponseVO res = new TradeSumQueryResponseVO();
                Account a = Find(request.UserID);
                if (a == null)
                    return Fail(res, "用户不存在");
                foreach (var grp in a.Trades.GroupBy(t => new { t.CommodityID, t.BuySell }))
                {
                    double ctrt = goods[grp.Key.CommodityID].Info.CtrtSize;
                    long qty = grp.Sum(t => t.Quantity);
                    double amount = Round(grp.Sum(t => t.Price * t.Quantity * ctrt));
                    res.TradeSumInfoList.Add(new M_TradeSumInfo
                    {
                        CommodityID = grp.Key.CommodityID, CommodityName = grp.First().CommodityName, BuySell = grp.Key.BuySell,
                        Quantity = qty, Amount = amount, AvgPrice = Round(amount / (qty * ctrt)),
                        TransferPL = Round(grp.Sum(t => t.TransferPL)), Fee = Round(grp.Sum(t => t.Fee))
                    });
                }
                return res;
            }
        }

        /// <summary>
        /// 查询出金明细：按日期（含起止日）筛选，按页返回
        /// </summary>
        public TransferAfQueryResponseVO TransferAfQuery(TransferAfQueryRequestVO request)
        {
            lock (sync)
            {
                TransferAfQueryResponseVO res = new TransferAfQueryResponseVO();
                Account a = Find(request.UserID);
                if (a == null)
                    return Fail(res, "用户不存在");
                IEnumerable<TransferAfInfo> list = a.Transfers.Where(t =>
                    (string.IsNullOrEmpty(request.BeginDate) || string.CompareOrdinal(t.Time.Substring(0, 10), request.BeginDate) >= 0)
                    && (string.IsNullOrEmpty(request.EndDate) || string.CompareOrdinal(t.Time.Substring(0, 10), request.EndDate) <= 0))
                    .OrderBy(t => t.Time);
                if (request.RecordCount > 0)
                {
                    list = list.Skip((int)((Math.Max(1, request.StartNum) - 1) * request.RecordCount)).Take((int)request.RecordCount);
                }
                res.DetailInfoList.AddRange(list);
                return res;
            }
        }
        #endregion

        #region 计算
        private Account Find(string userID)
        {
            Account a;
            return userID != null && accounts.TryGetValue(userID, out a) ? a : null;
        }

        /// <summary>
        /// 按商品代码找商品，代码前带“市场_”时去掉市场标记
        /// </summary>
        private Goods FindGoods(string commodityID)
        {
            if (string.IsNullOrEmpty(commodityID))
                return null;
            int index = commodityID.IndexOf('_');
            Goods g;
            return goods.TryGetValue(index >= 0 ? commodityID.Substring(index + 1) : commodityID, out g) ? g : null;
        }

        private static T Fail<T>(T res, string message) where T : ResponseVO
        {
            res.RetCode = -1;
            res.RetMessage = message;
            return res;
        }

        private static double Round(double v)
        {
            return Math.Round(v, 2);
        }

        /// <summary>
        /// 每手保证金：-1 为全额；MarginType 2 为固定值，否则按成交金额的百分比（减去担保金）
        /// </summary>
        private static double MarginPerLot(CommodityInfo c, double price)
        {
            if (c.BMargin == -1)
                return price * c.CtrtSize;
            return c.MarginType == 2 ? c.BMargin - c.BMargin_g : price * c.CtrtSize * (c.BMargin - c.BMargin_g) / 100;
        }

        /// <summary>
        /// 手续费：CommType 2 为每笔委托固定值（首次成交时收取），否则按成交金额的百分比
        /// </summary>
        private static double Fee(CommodityInfo c, double price, long qty, bool firstFill)
        {
            if (c.CommType == 2)
                return firstFill ? c.BOpenComm : 0;
            return Round(price * c.CtrtSize * qty * c.BOpenComm / 100);
        }

        private double FrozenFunds(Account a)
        {
            return Round(orders.Where(o => o.Firm == a.ID && o.Resting).Sum(o => o.Frozen));
        }

        /// <summary>
        /// 可用资金 = 现金余额 - 占用保证金 - 委托冻结资金
        /// </summary>
        private double Usable(Account a)
        {
            return Round(a.Cash - a.Lots.Sum(l => l.Margin) - FrozenFunds(a));
        }

        private long AvailableQty(Account a, string commodityID)
        {
            return a.Lots.Where(l => l.CommodityID == commodityID).Sum(l => l.Qty)
                - orders.Where(o => o.Firm == a.ID && o.Resting && o.BuySell == 2 && o.CommodityID == commodityID).Sum(o => o.Remaining);
        }

        /// <summary>
        /// 持仓汇总：按商品合计持仓批次，最新价无成交时取昨结算价
        /// </summary>
        private List<HoldingInfo> Holdings(Account a, string commodityID)
        {
            Goods only = FindGoods(commodityID);
            List<HoldingInfo> list = new List<HoldingInfo>();
            foreach (var grp in a.Lots.GroupBy(l => l.CommodityID))
            {
                if (!string.IsNullOrEmpty(commodityID) && (only == null || grp.Key != only.Info.CommodityID))
                    continue;
                Goods g = goods[grp.Key];
                long qty = grp.Sum(l => l.Qty);
                double last = g.Last > 0 ? g.Last : g.PrevClear;
                double avg = grp.Sum(l => l.Price * l.Qty) / qty;
                long available = AvailableQty(a, grp.Key);
                list.Add(new HoldingInfo
                {
                    CommodityID = grp.Key, CommodityName = g.Info.CommodityName, GoodsQty = qty, BuyVHolding = available,
                    HoldingPrice = Round(avg), Margin = Round(grp.Sum(l => l.Margin)), NewPrice = last,
                    MarketValue = Round(qty * last * g.Info.CtrtSize), FloatingPL = Round((last - avg) * qty * g.Info.CtrtSize)
                });
            }
            return list;
        }
        #endregion
    }
}
