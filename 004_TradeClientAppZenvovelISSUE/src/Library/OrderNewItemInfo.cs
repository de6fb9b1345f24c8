/*
 * Builds the column setup for the new-order list. It starts from a default semicolon-separated
 * column order and a table that maps each column key to a ColItemInfo with a localized header. Two
 * configuration entries then adjust this: one renames headers and the other replaces the column
 * order. The order string and the table are public, and each key in the string is meant to match a
 * table entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    public class OrderNewItemInfo
    {
        /// <summary>
        /// Column keys in display order, separated by semicolons.
        /// </summary>
        public string m_strItems;
        public Hashtable m_htItemInfo;

        public OrderNewItemInfo()
        {
            initAllItem();
        }

        private void initAllItem()
        {
            this.m_strItems = "OrderNO;FirmID;Price;OrderQuantity;BSOne;MyOrder";

            this.m_htItemInfo = new Hashtable();
            this.m_htItemInfo.Add("OrderNO", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_OrderNO"), 100, "", 0));
            this.m_htItemInfo.Add("FirmID", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_FirmIDNew"), 100, "", 0));
            this.m_htItemInfo.Add("Price", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Price"), 100, "", 0));
            this.m_htItemInfo.Add("OrderQuantity", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_Qty"), 100, "", 0));
            this.m_htItemInfo.Add("BSOne", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_LabelB_S"), 100, "", 0));
            // MyOrder has no header and a narrow width of 10.
            this.m_htItemInfo.Add("MyOrder", new ColItemInfo("", 10, "", 0));

            // Entries take the form key:name, so "Price:Cost" sets the Price column's header to
            // "Cost".
            foreach (string strItemName in ((string)Global.HTConfig["OrderNewName"]).Split(';'))
            {
                string[] aryInfo = strItemName.Split(':');
                // An entry is skipped if it has no colon, has more than one, or has an empty name.
                // The null check ignores keys that are not in the table.
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {
                string strItems = (string)Global.HTConfig["OrderNewItems"];
                // An empty setting keeps the default order; otherwise it is used unchecked.
                if (strItems.Length > 0)
                {
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
