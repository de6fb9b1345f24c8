/*
 * Loads locally stored pre-accept and pre-pay orders from a per-user XML file on a thread-pool
 * thread and passes a DataTable to preDelegateCallBack. With more than one market configured, rows
 * are filtered by Global.queryMarketID and sorted by ID; otherwise the first table is returned
 * unfiltered.
 */
using System;
using System.Data;
using System.Threading;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Select
{
    /// <summary>
    /// 查询本地预受、预付委托
    /// </summary>
    public class SelectPreDelegate
    {
        public PreDelegateCallBack preDelegateCallBack;
        /// <summary>
        /// Static, so every instance shares it, and each query replaces it with a new XmlDataSet.
        /// </summary>
        public static XmlDataSet XmlPreDelegate;
        public void QueryPreDelegateInfoLoad()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(QueryPreDelegateInfo));
        }

        /// <summary>
        /// 查询本地委托信息
        /// </summary>
        /// <param name="XsdPath"></param>
        public void QueryPreDelegateInfo(object XsdPath)
        {
            XmlPreDelegate = new XmlDataSet(Global.ConfigPath + Global.UserID + Global.PreDelegateXml);
            DataSet ds = XmlPreDelegate.GetDataSetByXml();
            DataTable dataTable = null;
            if (Global.MarketHT.Count > 1)
            {
                string str = string.Empty;
                if (Global.queryMarketID != null && Global.queryMarketID.Length > 0)
                {
                    // Single quotes are doubled, so a market ID such as a'b becomes the literal
                    // 'a''b' inside the filter.
                    str += " MarKet= '" + Global.queryMarketID.Replace("'", "''") + "'";
                }
                dataTable = XmlPreDelegate.GetDataViewByXml(str, " ID asc").ToTable();
            }
            else
            {
                if (ds != null)
                    dataTable = ds.Tables[0];
            }
            // The handler can receive null when only one market exists and the XML yields no
            // DataSet.
            if(this.preDelegateCallBack!=null)
                this.preDelegateCallBack(dataTable);
        }
        #region 界面更新回调
        public delegate void PreDelegateCallBack(DataTable ds);
        #endregion
    }
}
