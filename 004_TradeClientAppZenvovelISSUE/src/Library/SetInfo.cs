/*
 * Loads HQSet.xml from the config folder into an in-memory XML document and exposes the text of
 * its MyBreeds element. Callers can change the text of child elements under the SetInfo root, and
 * the document is written back only when its text differs from the file on disk. The constructor
 * loads once, and SaveSetInfo edits memory only. LastSave is the step that persists, so edits are
 * lost unless it is called afterwards.
 */
using System;
using System.Xml;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 配置信息
    /// </summary>
    public class SetInfo
    {
        #region [声明]

        /// <summary>
        /// This document is shared by SaveSetInfo and LastSave and holds edits until LastSave
        /// writes them.
        /// </summary>
        private XmlDocument xmlDoc;
        private string SetXmlPath;
        /// <summary>
        /// This stays empty when the file, the SetInfo root or the MyBreeds element is missing or
        /// cannot be read, because the catch swallows the error.
        /// </summary>
        public string MyBreeds = string.Empty;       

        #endregion

        #region [构造函数]

        /// <summary>
        /// 构造函数
        /// </summary>
        public SetInfo()
        {
            InitSetInfo();
        }

        #endregion

        #region [常规函数]

        /// <summary>
        /// 初始化配置文件
        /// </summary>
        private void InitSetInfo()
        {
            SetXmlPath = UtilCommon.EnvironmentUtil.GetFullPath(Global.ConfigPath + "HQSet.xml");
            xmlDoc = new XmlDocument();
            // With a null resolver the loader does not fetch external DTDs or entities named in
            // the file.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(SetXmlPath);
                XmlElement Root = (XmlElement)xmlDoc.SelectSingleNode("SetInfo");

                if (Root.SelectSingleNode("MyBreeds") != null)
                {
                    MyBreeds = Root.SelectSingleNode("MyBreeds").InnerText;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public void SaveSetInfo(string key,string value)
        {
            try
            {
                XmlElement Root = (XmlElement)xmlDoc.SelectSingleNode("SetInfo");
                // Only a child that already exists is changed. With an unknown key,
                // SelectSingleNode returns null, the exception is swallowed and no element is
                // added.
                Root.SelectSingleNode(key).InnerText = value;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 最后保存
        /// </summary>
        public void LastSave()
        {
            lock (xmlDoc)
            {
                try
                {
                    XmlDocument tempDoc = new XmlDocument();
                    tempDoc.XmlResolver = null;
                    tempDoc.Load(SetXmlPath);
                    // This compares the joined text content of memory and disk; when they match,
                    // the file is left untouched.
                    if (xmlDoc.InnerText != tempDoc.InnerText)
                    {
                        // The document is saved only while its XML still contains the text
                        // "SetInfo".
                        if (xmlDoc.InnerXml.Contains("SetInfo"))
                        {
                            xmlDoc.Save(SetXmlPath);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
    }
}
