/*
 * Keeps groups of commodity strings in an XML file named by the constructor's prefix followed by
 * MoreMyCommodity.xml. The file has a MyCommodityList root holding MyCommodity elements, each
 * tagged by a Type attribute and holding Commodity children. WriteBreedCommodity creates the file
 * with an empty root and must come first: InsertDate and DeletDate do nothing while the file is
 * absent, and AddBreedCommodity loads it directly. Each method loads the file into a new
 * XmlDocument and saves it back, so nothing is held between calls. GetBreedIDCommodity reads every
 * group back as a dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace HQClient.zenvovel.CommonData
{
    public class MoreMyCommodity
    {
        private string xmlName = string.Empty;
        private XmlDocument doc = new XmlDocument();

        public MoreMyCommodity(string _xmlName)
        {
            // A relative name resolves against the process's current directory.
            xmlName = _xmlName + "MoreMyCommodity.xml";
        }

        /// <summary>
        /// 判断是否存在XML文件
        /// </summary>
        /// <returns></returns>
        public bool IsHaveXml()
        {
            bool isHaveXml = false;
            if (File.Exists(xmlName))
            {
                isHaveXml = true;
            }
            return isHaveXml;
        }

        /// <summary>
        /// 序列化文档为XML文档
        /// </summary>
        public void WriteBreedCommodity()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            // Overwrites any existing file, leaving only an empty MyCommodityList root.
            XmlWriter writer = XmlWriter.Create(xmlName, settings);
            writer.WriteStartDocument();
            writer.WriteStartElement("MyCommodityList");
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
        }

        /// <summary>
        /// 增加元素
        /// </summary>
        /// <param name="breedID">品种ID</param>
        /// <param name="infoList">品种数据</param>
        public void InsertDate(string breedID, List<string> infoList)
        {
            // Locks on this instance, so calls on the same object run one at a time. Separate
            // instances using the same file are not coordinated by this lock.
            lock (this)
            {
                try
                {
                    if (IsHaveXml())
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, the loader does not fetch external resources the file
                        // refers to.
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(xmlName);

                        XmlNode xmlElem = xmlDoc.SelectSingleNode("MyCommodityList");
                        XmlElement xmlItem = xmlDoc.CreateElement("MyCommodity");
                        // Appends a new group even if one with this Type already exists.
                        // AddBreedCommodity is the path that merges into an existing group.
                        xmlItem.SetAttribute("Type", breedID.ToString());
                        for (int i = 0; i < infoList.Count; i++)
                        {
                            XmlElement commodity = xmlDoc.CreateElement("Commodity");
                            commodity.InnerText = infoList[i];
                            xmlItem.AppendChild(commodity);
                        }
                        xmlElem.AppendChild(xmlItem);
                        xmlDoc.Save(xmlName);
                    }
                }
                catch (Exception ex)
                {
                    // Rethrows the original exception, so the caller sees file and XML errors
                    // unchanged.
                    throw;
                }
            }
        }

        /// <summary>
        /// 品种ID、品种对应的列表界面控件添加品种
        /// </summary>
        /// <param name="id">品种ID</param>
        /// <param name="infoList">品种信息</param>
        public void AddBreedCommodity(string id, List<string> infoList)
        {
            // Unlike InsertDate, this loads without checking that the file exists and takes no
            // lock, so a missing file throws here.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlName);

            XmlElement xmlElem = (XmlElement)xmlDoc.SelectSingleNode("MyCommodityList");
            bool isIDExist = false;
            foreach (XmlNode xmlNode in xmlElem.ChildNodes)
            {
                // Compares the whole Type value, so a Type of A;B matches only the id A;B. Every
                // child must carry a Type attribute, or this lookup throws.
                if (id.ToString() == xmlNode.Attributes["Type"].Value.ToString())
                {
                    isIDExist = true;
                    XmlElement valueElem = (XmlElement)xmlNode;

                    for (int i = 0; i < infoList.Count; i++)
                    {
                        XmlElement commodity = xmlDoc.CreateElement("Commodity");
                        commodity.InnerText = infoList[i];
                        valueElem.AppendChild(commodity);
                    }

                    // Saves and stops at the first matching group, so a later group with the same
                    // Type is left as is.
                    xmlDoc.Save(xmlName);
                    break;
                }
            }
            if (!isIDExist)
            {
                // No group matched, so a new one is appended through InsertDate.
                InsertDate(id, infoList);
            }
        }

        /// <summary>
        /// 删除元素
        /// </summary>
        /// <param name="breedID">品种ID</param>
        public void DeletDate(string breedID)
        {
            lock (this)
            {
                try
                {
                    if (IsHaveXml())
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.XmlResolver = null;
                        xmlDoc.Load(xmlName);

                        XmlNode xmlElem = xmlDoc.SelectSingleNode("MyCommodityList");
                        // A copy of the list, so removing a group does not end the loop early.
                        foreach (XmlNode xmlNode in xmlElem.ChildNodes.Cast<XmlNode>().ToList())
                        {
                            // Only the part before the first ';' is compared, so both A and A;B
                            // match id A, and every matching group is removed.
                            string[] xmlValue = xmlNode.Attributes["Type"].Value.ToString().Split(new char[] { ';' });
                            if (xmlValue[0] == breedID.ToString())
                            {
                                xmlElem.RemoveChild(xmlNode);
                            }
                        }
                        xmlDoc.Save(xmlName);
                    }
                }
                catch (Exception ex)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// 读取XML文档
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, List<string>> GetBreedIDCommodity()
        {
            try
            {
                Dictionary<string, List<string>> idDic = new Dictionary<string, List<string>>();
                if (IsHaveXml())
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(xmlName);

                    XmlNode xmlElem = xmlDoc.SelectSingleNode("MyCommodityList");
                    foreach (XmlNode xmlNode in xmlElem.ChildNodes)
                    {
                        List<string> infoList = new List<string>();
                        string[] value = xmlNode.Attributes["Type"].Value.ToString().Split(new char[] { ';' });

                        for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                        {
                            string temp = xmlNode.ChildNodes[i].InnerText;
                            infoList.Add(temp);
                        }
                        // The key is the part of Type before ';'. Dictionary.Add throws on a
                        // repeated key, and the catch turns that into a null result.
                        idDic.Add(value[0], infoList);
                    }
                }
                // An absent file yields an empty dictionary, while any error yields null.
                return idDic;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}
