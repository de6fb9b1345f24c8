/*
 * Walks the PreDelegate XML file through being created from the template, having its counter
 * bumped, and adding, deleting and failing to add rows. Tables[1] holds the running counter in its
 * first cell, and Tables[0] holds one row per order keyed by ID.
 */
using System.Data;
using System.IO;
using System.Linq;
using TradeClientApp.Zenvovel.ISSUE.Library;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        [Fact]
        public void PreOrderFileCountsWritesAndDeletesRows()
        {
            // Global is initialized before its ConfigPath and PreDelegateXml are read.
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
                // The counter is read back from the file on each pass. It reads 2 after two
                // passes, so the template's counter starts at 0.
                int count = int.Parse(xml.GetDataSetByXml().Tables[1].Rows[0][0].ToString()) + 1;
                xml.UpdateXmlCounter(count);
                // On success WriteXmlByDataSet returns the string "true", not a bool.
                Assert.Equal("true", xml.WriteXmlByDataSet(columns, new[] { count.ToString(), "600001", "380.00", "10" }));
            }
            DataSet ds = xml.GetDataSetByXml();
            Assert.Equal("2", ds.Tables[1].Rows[0][0].ToString());
            Assert.Equal(new[] { "1", "2" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["ID"].ToString()));

            // PreDelegate 按小写列名 "id" 删除选中的行
            Assert.Equal("true", xml.DeleteXmlRows("id", new[] { "1" }));
            // Only the row with ID 2 is left; Single fails if any other row remains.
            Assert.Equal("2", xml.GetDataSetByXml().Tables[0].Rows.Cast<DataRow>().Single()["ID"].ToString());
            // 写入失败时返回错误信息而不是 "true"，预埋单界面据此提示
            Assert.NotEqual("true", xml.WriteXmlByDataSet(new[] { "NoSuchColumn" }, new[] { "x" }));
            File.Delete(file);
        }
    }
}
