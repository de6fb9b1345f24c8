/*
 * Parses an XML stream of trade-variety entries into a list of CommodityClassVO objects, then
 * sorts them by numeric remark and then by numeric desc. Each child of the root element becomes
 * one object. Its class ID comes from an attribute, and its other fields come from optional child
 * elements. The comparer rewrites "--" in remark or desc to "99" on the objects themselves, so the
 * list keeps those changed values after sorting.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using HQClient.zenvovel.util.service.HQVO;

namespace HQClient.zenvovel.util
{
    public class CommodityClassEx
    {
        /// <summary>
        /// Filled and sorted once by the constructor.
        /// </summary>
        public List<CommodityClassVO> allCommodity = null;

        public CommodityClassEx(Stream inStream)
        {
            allCommodity = new List<CommodityClassVO>();
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, Load does not fetch external resources that the document
            // references.
            xmldoc.XmlResolver = null;
            xmldoc.Load(inStream);

            //根节点
            XmlNode xmlRoot = xmldoc.SelectSingleNode("zxonliveimagemessage");
            //交易品种子节点
            XmlNodeList nodeList = xmlRoot.ChildNodes;
            //交易品种种类
            foreach (XmlNode node in nodeList)
            {
                // Every child of the root must be an element, or this cast throws.
                XmlElement xe = (XmlElement)node;
                CommodityClassVO cc = new CommodityClassVO();
                cc.classID = xe.GetAttribute("cc_classid");
                // A missing child element leaves that field at the value object's default.
                if (xe.SelectSingleNode("cc_commodity_id") != null)
                    cc.commodityID = xe.SelectSingleNode("cc_commodity_id").InnerText;
                if (xe.SelectSingleNode("cc_name") != null)
                    cc.name = xe.SelectSingleNode("cc_name").InnerText;
                if (xe.SelectSingleNode("cc_fullname") != null)
                    cc.fullName = xe.SelectSingleNode("cc_fullname").InnerText;
                if (xe.SelectSingleNode("market") != null)
                    cc.market = xe.SelectSingleNode("market").InnerText;
                if (xe.SelectSingleNode("market_name") != null)
                    cc.marketName = xe.SelectSingleNode("market_name").InnerText;
                if (xe.SelectSingleNode("cc_desc") != null)
                    cc.desc = xe.SelectSingleNode("cc_desc").InnerText;
                if (xe.SelectSingleNode("cc_pricetype") != null)
                    cc.priceType = xe.SelectSingleNode("cc_pricetype").InnerText;
                if (xe.SelectSingleNode("cc_remark") != null)
                    cc.remark = xe.SelectSingleNode("cc_remark").InnerText;
                if (xe.SelectSingleNode("sortid") != null)
                    cc.sortID = xe.SelectSingleNode("sortid").InnerText;
                if (xe.SelectSingleNode("sortname") != null)
                    cc.sortName = xe.SelectSingleNode("sortname").InnerText;
                allCommodity.Add(cc);
            }
            // Sort calls the comparer, which parses remark and desc as integers, so a null or
            // non-numeric value in either field throws here.
            allCommodity.Sort(new CommodityClassCompare());
            // The constructor closes the stream, so the caller cannot read it afterwards.
            inStream.Close();
        }
    }


    public class CommodityClassCompare : IComparer<CommodityClassVO>
    {
        #region IComparer<CommodityClassVO> 成员

        public int Compare(CommodityClassVO x, CommodityClassVO y)
        {
            // For example, remarks "--" and "3" become 99 and 3, so the "--" entry sorts after the
            // other one.
            if (x.remark.Equals("--"))
            {
                x.remark = "99";
            }
            if (y.remark.Equals("--"))
            {
                y.remark = "99";
            }
            if (x.desc.Equals("--"))
            {
                x.desc = "99";
            }
            if (y.desc.Equals("--"))
            {
                y.desc = "99";
            }
            // Remark decides the order, and desc is compared only when the remarks are equal.
            int comResult = int.Parse(x.remark).CompareTo(int.Parse(y.remark));
            if (comResult != 0) return comResult;
            else return int.Parse(x.desc).CompareTo(int.Parse(y.desc));

        }

        #endregion
    }
}
