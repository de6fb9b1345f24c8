using System;
using System.Data;
using System.IO;
using System.Linq;
using TradeClientApp.Zenvovel.ISSUE.Library;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        // 如同程序下单：用户 1001 的委托，经 DataProcess 送到交易服务器替身
        private static ResponseVO Buy(DataProcess data, string commodityID, double price, int quantity)
        {
            OrderRequestVO request = new OrderRequestVO();
            request.UserID = Global.UserID;
            request.CustomerID = Global.FirmID + "00";
            request.MarketID = Global.MarketID;
            request.BuySell = 1;
            request.SettleBasis = 1;
            request.CommodityID = commodityID;
            request.Price = price;
            request.Quantity = quantity;
            request.OperType = 1;
            return data.Order(request);
        }

        [Fact]
        public void FilledOrderAppearsInHoldingAndTradeTables()
        {
            ClientSession.LogOn("1001", "111111");
            DataProcess data = new DataProcess();
            data.GetFirmInfoList();
            // 2001 挂有 600004 卖单 86.50 × 50，买入即全部成交
            Assert.Equal(0, Buy(data, "600004", 86.50, 50).RetCode);

            DataTable holding = data.QueryHoldingInfo(new HoldingQueryRequestVO { UserID = Global.UserID }).Tables["Holding"];
            DataRow held = holding.Select("CommodityID = '600004'").Single();
            Assert.Equal(50L, held["GoodsQty"]);
            Assert.Equal(86.50, (double)held["HoldingPrice"], 2);

            DataTable trade = data.QueryTradeInfo(new TradeQueryRequestVO { UserID = Global.UserID }).Tables["Trade"];
            DataRow traded = trade.Rows.Cast<DataRow>().Single();
            Assert.Equal("600004", traded["CommodityID"]);
            Assert.Equal(50, traded["Qty"]);
            Assert.Equal(Global.BuySellStrArr[1], traded["BuySell"]);
        }

        [Fact]
        public void RevokeQueryKeepsOnlyOrdersStillResting()
        {
            ClientSession.LogOn("1001", "111111");
            DataProcess data = new DataProcess();
            data.GetFirmInfoList();
            long filled = Buy(data, "600004", 86.50, 50).OrderNo;
            long resting = Buy(data, "600004", 80.00, 5).OrderNo;
            OrderQueryRequestVO request = new OrderQueryRequestVO { UserID = Global.UserID };

            DataTable today = data.QueryTodayOrderInfo(request).Tables["Order"];
            Assert.Equal(new[] { filled, resting }, today.Rows.Cast<DataRow>().Select(r => (long)r["OrderNo"]).OrderBy(n => n));
            DataTable revocable = data.QueryOrderInfo(request).Tables["Order"];
            Assert.Equal(resting, (long)revocable.Rows.Cast<DataRow>().Single()["OrderNo"]);
        }

        [Fact]
        public void PreOrderFileCountsWritesAndDeletesRows()
        {
            Global.Initialization();
            string file = Path.Combine(Path.GetTempPath(), "LibraryTestsPreDelegate.xml");
            // 如同 MainForm：由模板生成用户自己的预埋委托文件
            XmlDataSet xml = new XmlDataSet(Global.ConfigPath + Global.PreDelegateXml);
            xml.WriteNewXml(Global.ConfigPath + Global.PreDelegateXml, file);
            xml = new XmlDataSet(file);
            string[] columns = { "ID", "commodityCode", "price", "qty" };

            // 如同 OrderOperate：计数加一并保存，再写入该编号的预埋单
            for (int i = 0; i < 2; i++)
            {
                int count = int.Parse(xml.GetDataSetByXml().Tables[1].Rows[0][0].ToString()) + 1;
                xml.UpdateXmlCounter(count);
                Assert.Equal("true", xml.WriteXmlByDataSet(columns, new[] { count.ToString(), "600001", "380.00", "10" }));
            }
            DataSet ds = xml.GetDataSetByXml();
            Assert.Equal("2", ds.Tables[1].Rows[0][0].ToString());
            Assert.Equal(new[] { "1", "2" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["ID"].ToString()));

            // PreDelegate 按小写列名 "id" 删除选中的行
            Assert.Equal("true", xml.DeleteXmlRows("id", new[] { "1" }));
            Assert.Equal("2", xml.GetDataSetByXml().Tables[0].Rows.Cast<DataRow>().Single()["ID"].ToString());
            // 写入失败时返回错误信息而不是 "true"，预埋单界面据此提示
            Assert.NotEqual("true", xml.WriteXmlByDataSet(new[] { "NoSuchColumn" }, new[] { "x" }));
            File.Delete(file);
        }

        [Fact]
        public void IniDataWritesSettingBackAndReadsItAgain()
        {
            Global.Initialization();
            string ini = Global.ConfigPath + "ISSUE_Trade.ini";
            byte[] saved = File.ReadAllBytes(ini);
            int lines = File.ReadAllLines(ini).Length;
            try
            {
                IniData settings = new IniData();
                settings.LockTime = settings.LockTime + 7;
                Assert.Equal(settings.LockTime, new IniData().LockTime);
                // 改写已有的键，不追加重复的行
                Assert.Equal(lines, File.ReadAllLines(ini).Length);
            }
            finally
            {
                File.WriteAllBytes(ini, saved);
            }
        }
    }
}
