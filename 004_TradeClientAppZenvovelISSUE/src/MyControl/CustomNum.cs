/*
 * A settings dialog that lists the saved positions from ISSUE_Custom.xml in a combo box and lets
 * the user add or delete them. Binding rereads the file, rebuilds the shared Global.list and
 * refills the box. It runs on load, after a confirmed add and after each delete. Adding opens
 * CustomAdd modally and reloads only when that dialog reports a save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TradeClientApp.Zenvovel.ISSUE.Library;

namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class CustomNum : Form 
    {
        public CustomNum()
        {
            InitializeComponent();
        }
        //添加比例
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            CustomAdd customAdd = new CustomAdd();
            customAdd.ShowDialog();
            // ShowDialog blocks until CustomAdd closes, so isOk already holds its final value
            // here.
            if (customAdd.isOk == true)
            {
                this.Binding();
            }
        }
        //确定
        private void BtnSure_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void CustomNum_Load(object sender, EventArgs e)
        {
            this.Icon = (Icon)Global.M_ResourceManager.GetObject("Logo.ico");
            this.Binding();
        }
        //删除
        private void btnDelete_Click(object sender, EventArgs e)
        {
            //截取comboBox的值然后根据name属性查找节点
            string name = cobCustomList.Text.Split(' ')[0];
            // The name is the text before the first space, so "A 1/3" gives "A", and an empty box
            // gives an empty name.
            XmlDocument xmlDoc = new XmlDocument();
            string strPath = Global.ConfigPath + "ISSUE_Custom.xml";
            xmlDoc.Load(strPath);
            string strPath1 = "ISSUE/COMPONENT/Positions/Position";
            XmlNode node = null;
            // This path starts at the document, so it finds Position elements only under an ISSUE
            // root, then COMPONENT, then Positions. GetAttribute returns an empty string when the
            // name attribute is missing.
            foreach (XmlNode item in xmlDoc.SelectNodes(strPath1))
            {
                if (item is XmlElement && ((XmlElement)item).GetAttribute("name") == name)
                {
                    node = item;
                    break;
                }
            }
            // The prompt appears even when no node matched; confirming then changes nothing.
            if (MessageBox.Show("确定删除" + name + "吗？", "提示信息", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (node == null)
                {
                    return;
                }
                node.ParentNode.RemoveChild(node);
                xmlDoc.Save(strPath);
                this.Binding();
            }

        }
        //下拉框绑定数据
        public void Binding()
        {
            XmlDocument xmlDoc = new XmlDocument();
            string strPath = Global.ConfigPath + "ISSUE_Custom.xml";
            xmlDoc.Load(strPath);
            XmlNodeList nodes = xmlDoc.GetElementsByTagName("Position"); //得到Position，子节点
            // Clearing first stops entries from piling up across reloads; CustomAdd's duplicate
            // check reads this list.
            Global.list.Clear();
            foreach (XmlNode node in nodes)
            {
                //将仓位名称和比例作为下拉框的item
                Global.list.Add(node.SelectSingleNode("PositionName").InnerText + " " + node.SelectSingleNode("PositionRate").InnerText + "/" + node.SelectSingleNode("PositionRatew").InnerText);
            }
            cobCustomList.Items.Clear();
            if (Global.list.Count == 0)
            {
                // With nothing to list, the text is blanked so delete reads an empty name;
                // otherwise the first entry is selected.
                cobCustomList.Text = "";
                return;
            }
            for (int i = 0; i < Global.list.Count; i++)
            {
                cobCustomList.Items.Add(Global.list[i]);
            }
            cobCustomList.SelectedIndex = 0;
        }
    }
}
