/*
 * A modal dialog that checks a new position name and a two-part ratio, then appends the entry to
 * ISSUE_Custom.xml. Each failed check shows a message and returns, leaving the dialog open. Only a
 * successful save sets isOk and closes the dialog. The opener reads isOk after ShowDialog returns
 * to decide whether to reload its list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using TradeClientApp.Zenvovel.ISSUE.Library;
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class CustomAdd : Form
    {
        /// <summary>
        /// The opener reads this once the dialog has closed; it stays false after Cancel or after
        /// closing the window.
        /// </summary>
        public bool isOk = false;
        public CustomAdd()
        {
            InitializeComponent();
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.isOk = false;
            this.Close();
        }
        private void BtnSure_Click(object sender, EventArgs e)
        {
            if (txtPositionsName.Text == "")
            {
                MessageBox.Show("仓位名称不能为空", "提示", MessageBoxButtons.OK);
                return;
            }
            // Entries are split on spaces, so a name may not hold one.
            if (txtPositionsName.Text.Contains(" "))
            {
                MessageBox.Show("仓位名称不能包含空格", "提示", MessageBoxButtons.OK);
                return;
            }
            // Global.list holds entries shaped as "name num/big", for example "A 1/3", so the
            // first space-separated token is the name; the list reflects the file as of the last
            // CustomNum.Binding call.
            for (int i = 0; i < Global.list.Count; i++)
            {
                string[] s = Global.list[i].Split(' ');
                if (s[0] == txtPositionsName.Text)
                {
                    MessageBox.Show("您添加的仓位已存在,请先删除或者添加其他仓位", "提示", MessageBoxButtons.OK);
                    return;
                }
            }
            if (txtNum.Text == "")
            {
                MessageBox.Show("请输入仓位比例分子部分", "提示", MessageBoxButtons.OK);
                return;
            }
            if (txtBig.Text == "")
            {
                MessageBox.Show("请输入仓位比例分母部分", "提示", MessageBoxButtons.OK);
                return;
            }
            // Both parts must be numbers: the order panel parses them when the ratio is picked.
            double num, big;
            // TryParse uses the current culture's number format; the parsed values are only
            // checked here, and the text as typed is what gets saved.
            if (!double.TryParse(txtNum.Text, out num) || !double.TryParse(txtBig.Text, out big))
            {
                MessageBox.Show("仓位比例必须是数字", "提示", MessageBoxButtons.OK);
                return;
            }
            // Only the denominator is checked against zero; a zero numerator is accepted.
            if (big == 0)
            {
                MessageBox.Show("仓位比例分母部分不能为零", "提示", MessageBoxButtons.OK);
                return;
            }
            if (txtPositionsName.Text != "" && txtNum.Text != "" && txtBig.Text != "")
            {
                // GetElementsByTagName searches the whole document, so the new entry joins the
                // first Positions element wherever it sits.
                XmlDocument xmlDoc = new XmlDocument();
                //得到配置文件的路径
                string strPath = Global.ConfigPath + "ISSUE_Custom.xml";
                //加载指定XML文件
                xmlDoc.Load(strPath);
                //获取Positions节点
                XmlNode root = xmlDoc.GetElementsByTagName("Positions")[0];
                //创建Position节点
                XmlElement xePosition = xmlDoc.CreateElement("Position");
                // CustomNum's delete handler matches on the name attribute, while its list shows
                // PositionName; both carry the same text.
                xePosition.SetAttribute("name", txtPositionsName.Text);
                //创建PositionName节点
                XmlElement xePositionName = xmlDoc.CreateElement("PositionName");
                // PositionRate holds the numerator and PositionRatew the denominator, stored as
                // typed, for example "1" and "3".
                XmlElement xePositionRate = xmlDoc.CreateElement("PositionRate");
                XmlElement xePositionRatew = xmlDoc.CreateElement("PositionRatew");
                xePositionName.InnerText = txtPositionsName.Text;
                xePositionRate.InnerText = txtNum.Text;
                xePositionRatew.InnerText = txtBig.Text;
                xePosition.AppendChild(xePositionName);
                xePosition.AppendChild(xePositionRate);
                xePosition.AppendChild(xePositionRatew);
                root.AppendChild(xePosition);
                // The file is overwritten in place; the new Position comes after all existing
                // ones, so it appears last after a reload.
                xmlDoc.Save(strPath);
                // The dialog closes only after a successful save; every failed check leaves it
                // open and isOk false.
                this.isOk = true;
                this.Close();
            }
        }

        private void CustomAdd_Load(object sender, EventArgs e)
        {
            // The icon comes from the shared Global resource manager, not from this form's
            // resources.
            this.Icon = (Icon)Global.M_ResourceManager.GetObject("Logo.ico");
        }
    }
}
