// 替代外部库 ToolsLibrary（XmlUtil.Configuration）：本仓库中没有该库，这里是按调用方写的最小实现。
// 文件格式：<Configuration><节名><键>值</键>...</节名>...</Configuration>
using System.Collections;
using System.Xml;

namespace ToolsLibrary.XmlUtil
{
    /// <summary>
    /// XML配置文件读取
    /// </summary>
    public class Configuration
    {
        private XmlDocument doc = new XmlDocument();

        /// <summary>
        /// 读取配置文件，文件不存在或格式错误时抛出异常
        /// </summary>
        /// <param name="path">配置文件路径</param>
        public Configuration(string path)
        {
            doc.XmlResolver = null;
            doc.Load(path);
        }

        /// <summary>
        /// 取根节点下第一个名为name的节，子节点名为键，文本为值；没有该节时返回空表
        /// </summary>
        /// <param name="name">节名</param>
        /// <returns>键值表</returns>
        public Hashtable GetSection(string name)
        {
            Hashtable ht = new Hashtable();
            XmlNode section = doc.DocumentElement[name];
            if (section == null)
            {
                return ht;
            }
            foreach (XmlNode node in section.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                {
                    ht[node.Name] = node.InnerText;
                }
            }
            return ht;
        }
    }
}
