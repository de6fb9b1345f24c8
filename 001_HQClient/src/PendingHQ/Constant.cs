namespace HQClient.PendingHQ
{
    static class Constant
    {
       
        //文件存放路径
        /// <summary>
        /// CONFIGPATH and CONFIG_PATH hold the same folder; a change to one should be matched in
        /// the other.
        /// </summary>
        public const string CONFIGPATH  = "Modules/PENDModule/Config/";
        public const string CONTROLSTYLEXML = "PendingControlConfig.xml";
        public const string CONTROLSTYLEXMLALL = "PendingControlConfigAll.xml";
        public const string PENDINGCONFIG = "PendingConfig.xml";
        public const string PENDINGCOLORCONFIG = "Color.xml";

        /// <summary>
        /// 商品五档信息文件，与IsShowCommodityBuySell 配合使用，配置中默认都为空
        /// </summary>
        internal const string PENDING_COMMODITYINFO_REPORT_INFO = "PendingCommodityInfo.ini";
        /// <summary>
        /// 商品五档信息文件节点，与IsShowCommodityBuySell 配合使用，配置中默认都为空
        /// </summary>
        internal const string PENDING_COMMODITYINFO_REPORT_NODE = "PendingCommodityInfo";

        /// <summary>
        /// 通过商品代码的货品配置目录路径
        /// </summary>
        internal const string INI_PATH = "Modules/PENDModule/Config/IssueItems/";
        /// <summary>
        /// 配置文件存放路径
        /// </summary>
        internal const string CONFIG_PATH = "Modules/PENDModule/Config/";

        /// <summary>
        /// 添加商品文件，配置中默认都为空
        /// </summary>
        internal const string PENDING_ADDHQCOMMODITYINFO_REPORT_INFO = "PendingAddHQCommodityInfo.ini";

        /// <summary>
        /// 添加商品文件，配置中默认都为空
        /// </summary>
        internal const string PENDING_ADDHQCOMMODITYINFO_REPORT_NODE = "PendingAddHQCommodityInfo";


        /// <summary>
        /// 买卖档级五档信息文件，与IsShowCommodityBuySell 配合使用，配置中默认都为空
        /// </summary>
        internal const string PENDING_PENDINGBUYSELLLEVEL_REPORT_NODE = "PendingBuySellLevel";
        /// <summary>
        /// 买卖档级五档信息文件节点 
        /// </summary>
        internal const string PENDING_PENDINGBUYSELLLEVEL_REPORT_INFO = "PendingBuySellLevel.ini";
    }
}
