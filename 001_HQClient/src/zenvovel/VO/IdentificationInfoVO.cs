/*
 * Plain data object with five string properties, filled from decoded JSON by
 * Global.HandleKLineInfo.
 */
using System;

namespace HQClient.zenvovel.VO
{
    public class IdentificationInfoVO
    {
        /// <summary>
        /// 品种Id
        /// </summary>
        public String COMMODITYID {
            get;
            set;
        }

        /// <summary>
        /// 日期
        /// </summary>
        public String kDate {
            // Global.HandleKLineInfo strips dashes from kDate and then uses it as the cache key.
            get;
            set;
        }

        public String letter
        {
            get;
            set;
        }

        public String txt
        {
            get;
            set;
        }

        public String etxt
        {
            get;
            set;
        }
    }
}
