/*
 * Holds process-wide settings for the pending-order view as static fields with built-in defaults,
 * which InitConfig overwrites from the "PendingConfig" section of an XML file. Each key is applied
 * only when present, so a missing key keeps the field's current value. Flag keys count exactly "1"
 * as true and any other text as false. Callers read the fields directly and share one copy per
 * process, so InitConfig must run before any code that needs the file's values.
 */
using System;
using System.Resources;
using ToolsLibrary.util;
using ToolsLibrary.XmlUtil;
using TradeInterface.Zenvovel.ISSUE.Interface;

namespace HQClient.PendingHQ
{
    public class Config
    {
        /// <summary>
        /// Built on the class's first use, from resource files in the config directory; InitConfig
        /// never rebuilds it.
        /// </summary>
        static internal ResourceManager resourceManager = ResourceManager.CreateFileBasedResourceManager("Zenvovel.PEND.ch", XmlParse.GetXmlFullPath(Constant.CONFIGPATH), null);

        static internal string PendingOwnComm = string.Empty;

        static internal string PendingDetailComm = string.Empty;

        /// <summary>
        /// Default of 15 rows applies unless the file supplies "PerPage".
        /// </summary>
        static internal int PerPage = 15;
        static public bool isBuyEnable = true;

        static internal Boolean IsTip = false;
        static internal int TipCount = 1;

        static internal string CommodityInfoAddress = string.Empty;
        static internal Boolean IsShowHQ = false;
        static internal Boolean IsShowTopHQ = false;
        static internal Boolean IsShowInHQ = false;

        /// <summary>
        /// Not assigned in this class, so it stays null until other code sets it.
        /// </summary>
        public static ITradeLibrary TradeLibrary;

        static internal int BSState = 0;

        /// <summary>
        /// Default of 10, replaced only by a "BSLevel" key in the file.
        /// </summary>
        static internal short BSLevel = 10;
        static internal Boolean SetShowHQTools = false;

        static internal System.Xml.XmlDocument doc = new System.Xml.XmlDocument();

        /// <summary>
        /// Null until InitConfig runs, then holds the configuration that InitConfig last loaded.
        /// </summary>
        static internal ToolsLibrary.XmlUtil.Configuration config;
        public static void InitConfig()
        {
            // Any exception ends the read silently: fields assigned before the failure keep their
            // new values, later ones keep their old values, and the caller gets no signal.
            try
            {
                // The file path joins the config directory with the pending file name, while
                // resourceManager uses the directory alone.
                config = new ToolsLibrary.XmlUtil.Configuration(XmlParse.GetXmlFullPath(Constant.CONFIGPATH + Constant.PENDINGCONFIG));
                System.Collections.Hashtable ht = config.GetSection("PendingConfig");
                if (ht.Contains("PendingOwnComm"))
                {
                    PendingOwnComm = ht["PendingOwnComm"].ToString();
                }
                if (ht.Contains("PendingDetailComm"))
                {
                    PendingDetailComm = ht["PendingDetailComm"].ToString();
                }
                if (ht.Contains("PerPage"))
                {
                    PerPage = Tools.StrToInt(ht["PerPage"].ToString());
                }
                if (ht.Contains("CommodityInfoAddress"))
                {
                    CommodityInfoAddress = ht["CommodityInfoAddress"].ToString();
                }
                if (ht.Contains("IsBuyEnable"))
                {
                    // The test is an exact string match, so "true" or " 1" both set the flag to
                    // false.
                    if (ht["IsBuyEnable"].ToString() == "1")
                    {
                        isBuyEnable = true;
                    }
                    else
                    {
                        isBuyEnable = false;
                    }
                }
                if (ht.Contains("IsTip"))//是否加信号提示
                {
                    if (ht["IsTip"].ToString() == "1")
                    {
                        IsTip = true;
                        // TipCount is read only when IsTip is "1".
                        if (ht.Contains("TipCount"))
                        {
                            TipCount = Tools.StrToInt(ht["TipCount"].ToString());
                        }
                    }
                    else
                    {
                        // TipCount keeps its previous value (default 1) when tips are off.
                        IsTip = false;
                    }
                }
                if (ht.Contains("IsShowHQ"))
                {
                    if (ht["IsShowHQ"].ToString() == "1")
                    {
                        IsShowHQ = true;
                    }
                    else
                    {
                        IsShowHQ = false;
                    }
                }
                if (ht.Contains("IsShowTopHQ"))
                {
                    if (ht["IsShowTopHQ"].ToString() == "1")
                    {
                        IsShowTopHQ = true;
                    }
                    else
                    {
                        IsShowTopHQ = false;
                    }
                }
                if (ht.Contains("IsShowInHQ"))
                {
                    if (ht["IsShowInHQ"].ToString() == "1")
                    {
                        IsShowInHQ = true;
                    }
                    else
                    {
                        IsShowInHQ = false;
                    }
                }
                if (ht.Contains("BSLevel"))
                {
                    BSLevel = Tools.StrToShort(ht["BSLevel"].ToString());
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
