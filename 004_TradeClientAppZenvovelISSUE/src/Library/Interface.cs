/*
 * Provides shared client-wide definitions. A static property reports the running assembly's
 * version, and a static flag defaults to true. A nested event-args class and matching delegate let
 * senders pass a commodity code with a change notice to handlers, typically so a window can
 * refresh itself.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 系统中的各种接口定义
    /// </summary>
    public class InterFace
    {
        /// <summary>
        /// 客户端版本
        /// </summary>
        public static string AssemblyVersion
        {
            // Reads the version of the assembly containing this code and formats it, recomputing
            // it on each read.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// 是顶层界面吗?
        /// </summary>
        public static bool TopLevel = true;

        /// <summary>
        /// 商品参数变化时触发的事件，一般用于完成相应窗体的更新
        /// </summary>
        public class CommodityInfoEventArgs : System.EventArgs
        {
            string commodityCode;	// 商品代码
            string eventInfo;		// 变化通知内容

            #region 公共方法

            //重载构造方法
            public CommodityInfoEventArgs(string commodityCode, string eventInfo)
            {
                // Both values are stored as given, including null, and are exposed only through
                // read-only properties, so handlers cannot change them.
                this.commodityCode = commodityCode;
                this.eventInfo = eventInfo;
            }

            /// <summary>
            /// 商品代码
            /// </summary>
            public string CommodityCode
            {
                get { return commodityCode; }
            }

            /// <summary>
            /// 通知商品变化的事件参数
            /// </summary>
            public string EventInfo
            {
                get { return eventInfo; }
            }

            #endregion
        }

        // 通知委托类型
        public delegate void CommodityInfoEventHander(object sender, CommodityInfoEventArgs e);
    }
}
