/*
 * Builds the items and titles for the investor information page, all inside the constructor.
 * Defaults are set first, then titles and the item selection are overridden from Global.HTConfig,
 * so each instance reflects the configuration as it was when created.
 */
using System.Collections;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 投资人信息的项目
    /// </summary>
    /// <remarks>键为投资人信息页（InvestorsInfor）读取的项目名，可由配置项 InvestorName（“项目名:标题”以“;”分隔）和 InvestorItems（显示的项目）修改</remarks>
    public class InvestorItemInfo
    {
        /// <summary>
        /// 显示的项目：以“|”分隔的各组并排成列，组内以“;”分隔的项目依次成行
        /// </summary>
        public string m_strItems;
        /// <summary>
        /// 项目名 -> ColItemInfo
        /// </summary>
        public Hashtable m_htItemInfo;

        /// <summary>
        /// 构造方法
        /// </summary>
        public InvestorItemInfo()
        {
            initAllItem();
        }

        /// <summary>
        /// 添加列信息
        /// </summary>
        private void initAllItem()
        {
            this.m_strItems = "Account;Name;Bank;Phone|IDNum;AgentPhoneOne;AgentPhoneTwo";

            this.m_htItemInfo = new Hashtable();
            this.m_htItemInfo.Add("Account", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorAccount"), 150, "", 0));
            this.m_htItemInfo.Add("Name", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorName"), 150, "", 0));
            this.m_htItemInfo.Add("Bank", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorBank"), 150, "", 0));
            this.m_htItemInfo.Add("Phone", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorPhone"), 150, "", 0));
            this.m_htItemInfo.Add("IDNum", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorIDNum"), 150, "", 0));
            this.m_htItemInfo.Add("AgentPhoneOne", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorAgentPhoneOne"), 150, "", 0));
            this.m_htItemInfo.Add("AgentPhoneTwo", new ColItemInfo(Global.M_ResourceManager.GetString("TradeStr_InvestorAgentPhoneTwo"), 150, "", 0));

            //填充配置文件中的列名
            foreach (string strItemName in ((string)Global.HTConfig["InvestorName"]).Split(';'))
            {
                // Each entry must split into exactly two parts with a non-empty title:
                // "Name:Holder" renames Name, while "Name:" or a title containing ':' is skipped.
                string[] aryInfo = strItemName.Split(':');
                if ((aryInfo.Length == 2) && (aryInfo[1].Length > 0))
                {
                    // Hashtable lookup is case-sensitive, so an unknown or differently cased item
                    // name yields null and is ignored.
                    ColItemInfo colItemInfo = (ColItemInfo)this.m_htItemInfo[aryInfo[0]];
                    if (colItemInfo != null)
                    {
                        colItemInfo.name = aryInfo[1];
                    }
                }
            }

            {//填充配置文件中的列选择
                // InvestorItems, like InvestorName above, must be present as a string, because
                // Length and Split are called on it with no null check.
                string strItems = (string)Global.HTConfig["InvestorItems"];
                if (strItems.Length > 0)
                {
                    // An empty InvestorItems keeps the default; any other value replaces the whole
                    // list rather than merging with it.
                    this.m_strItems = strItems;
                }
            }
        }
    }
}
