/*
 * Builds the column layout for the withdrawal grids: a semicolon-separated, ordered list of column
 * keys and a Hashtable mapping each key to a ColItemInfo with header text, width and display
 * format. Defaults come from Global.M_ResourceManager and Global.formatMoney. Entries in
 * Global.HTConfig can then rename headers and replace the column list, so both globals must be set
 * before construction.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace GoldOutApp.Lib
{
    /// <summary>
    /// 出金信息
    /// </summary>
    /// <remarks>描述出金信息的字段</remarks>
    public class OutGoldItemInfo
    {
        /// <summary>
        /// 出金信息选项
        /// </summary>
        public string m_strItems;
        /// <summary>
        /// 列表容器
        /// </summary>
        public Hashtable m_htItemInfo;

        /// <summary>
        /// 构造方法
        /// </summary>
        public OutGoldItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            // Default display order, which differs from the insertion order below: TransPrice
            // comes before Fee.
            m_strItems = "BordID;Quantity;TransPrice;Fee;Time";
            m_htItemInfo = new Hashtable();

            m_htItemInfo.Add("BordID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_BordID"), 150, "", 0));
            m_htItemInfo.Add("Quantity", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Quantity"), 80, "", 0));
            m_htItemInfo.Add("Fee", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Fee"), 90, Global.formatMoney, 0));
            m_htItemInfo.Add("Time", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Time"), 180, "", 0));
            m_htItemInfo.Add("TransPrice", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_TransPrice"), 90, Global.formatMoney, 0));

            //填充配置文件中的列名
            string[] entries = Global.ToTraditionalChinese((string)Global.HTConfig["TransferAfName"]).Split(';');
            foreach (string entry in entries)
            {
                string[] items = entry.Split(':');
                // Each entry has the form key:name. For example, Fee:Charge renames the Fee
                // header. An entry with no colon, more than one colon, or an empty name is
                // ignored.
                if (items.Length == 2 && items[1].Length > 0)
                {
                    // Keys that are not in the table return null from the Hashtable indexer and
                    // are skipped.
                    ColItemInfo colItem = (ColItemInfo)m_htItemInfo[items[0]];
                    if (colItem != null)
                    {
                        colItem.name = items[1];
                    }
                }
            }
            {//填充配置文件中的列选择
                string strItems = (string)Global.HTConfig["TransferAfItems"];
                // A non-empty value replaces the whole column list. Header names go through
                // ToTraditionalChinese, but this list does not.
                if (strItems.Length > 0)
                {
                    m_strItems = strItems;
                }
            }
        }
    }
}
