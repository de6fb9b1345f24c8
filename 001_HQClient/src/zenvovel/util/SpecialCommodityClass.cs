/*
 * Reads commodity groups from an XML file under the working directory and gathers every group's
 * codes into one shared list. For each group that has children, it also appends one button to the
 * ButtonUtils taken from the client. After a call, classID, className and classcode hold the
 * values of the last group and code read.
 */
using Zenvovel.MEBS.HQClient.zenvovel.MEBS.HQClient;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;

namespace HQClient.zenvovel.util
{
    public class SpecialCommodityClass
    {
        /// <summary>
        /// The path is appended to Environment.CurrentDirectory as is, so its leading slash
        /// supplies the separator.
        /// </summary>
        public string name = @"/Modules/ISSUEModule/Config/ISSUE_MyPlate.xml";
        public string classID;
        public string className;
        public string classcode;
        /// <summary>
        /// Codes from all groups are appended here in file order, and nothing here clears the list,
        /// so a second AddCommodityClass call adds them again.
        /// </summary>
        public ArrayList specoalCommdityList = new ArrayList();
        private ButtonUtils buttonUtils;

        public SpecialCommodityClass(HQClientMain client)
        {
            this.buttonUtils = client.buttonUtils;
        }

        public void AddCommodityClass()
        {
            XmlDocument document = new XmlDocument();
            // External resources that the file refers to are not resolved.
            document.XmlResolver = null;
            document.Load(Environment.CurrentDirectory + this.name);
            XmlNode node = document.SelectSingleNode("specialCommdity");
            // Only element children are groups; comments and other nodes are skipped.
            XmlNodeList childNodes = node.SelectNodes("*");
            if (node.ChildNodes.Count > 0)
            {
                foreach (XmlNode groupNode in childNodes)
                {
                    XmlElement element = (XmlElement) groupNode;
                    this.classID = element.GetAttribute("cc_classid");
                    this.className = element.GetAttribute("cc_classname");
                    if (element.ChildNodes.Count > 0)
                    {
                        // Each child node, not only element nodes, adds one list entry.
                        for (int i = 0; i < element.ChildNodes.Count; i++)
                        {
                            XmlNode codeNode = element.ChildNodes[i];
                            if (codeNode.InnerText != null)
                            {
                                this.classcode = codeNode.InnerText;
                            }
                            this.specoalCommdityList.Add(this.classcode);
                        }
                        // For cc_classid "7" the id is "B7", and the button gets true only when
                        // that id equals InitialButtonName; either way it goes at the end of
                        // ButtonList.
                        if (this.buttonUtils.InitialButtonName.Equals("B" + this.classID))
                        {
                            this.buttonUtils.InsertButton(this.buttonUtils.ButtonList.Count, new MyButton("B" + this.classID, this.className, true), this.buttonUtils.ButtonList);
                        }
                        else
                        {
                            this.buttonUtils.InsertButton(this.buttonUtils.ButtonList.Count, new MyButton("B" + this.classID, this.className, false), this.buttonUtils.ButtonList);
                        }
                    }
                }
            }
        }
    }
}
