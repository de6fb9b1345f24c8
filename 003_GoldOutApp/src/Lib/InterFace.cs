using System;
using System.Reflection;

namespace GoldOutApp.Lib
{
    /// <summary>
    /// 对外的接口
    /// </summary>
    /// <remarks>
    /// 定义对外的接口，提供的事件、方法、属性等
    /// </remarks>
    public class InterFace
    {

        #region 商品信息事件
        /// <summary>
        /// 商品信息事件委托，e 为 CommodityInfoEventArgs 类型的事件参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void CommodityInfoEventHander(Object sender, CommodityInfoEventArgs e);

        /// <summary>
        /// 商品信息事件参数类
        /// </summary>
        public class CommodityInfoEventArgs : EventArgs
        {
            /// <summary>
            /// 商品代码
            /// </summary>
            private string commodityCode;
            /// <summary>
            /// 事件信息
            /// </summary>
            private string eventInfo;

            /// <summary>
            /// 事件参数构造方法
            /// </summary>
            /// <param name="commodityCode">商品代码</param>
            /// <param name="eventInfo">事件信息</param>
            public CommodityInfoEventArgs(string commodityCode, string eventInfo)
            {
                // Both values are set only here and exposed read-only.
                this.commodityCode = commodityCode;
                this.eventInfo = eventInfo;
            }

            /// <summary>
            /// 商品代码
            /// </summary>
            public string CommodityCode
            {
                get
                {
                    return commodityCode;
                }
            }
            /// <summary>
            /// 事件信息
            /// </summary>
            public string EventInfo
            {
                get
                {
                    return eventInfo;
                }

            }
        }

        #endregion
        /// <summary>
        /// 交易端系统描述符
        /// </summary>
        public static bool TopLevel = true;

        #region 版本信息

        /// <summary>
        /// 获取版本号
        /// </summary>
        public static string AssemblyVersion
        {
            get
            {
                // This is the version of the assembly containing this class, in four-part
                // major.minor.build.revision form.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        #endregion
    }
}
