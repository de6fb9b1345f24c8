/*
 * Runs two HQClient classes from the console. It first uses MoreMyCommodity in a temp folder,
 * which is created if absent, and prints the groups after the additions and again after a
 * deletion. It then reads a MyLable's Height after its Width and ShowText are set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HQClient;
using HQClient.zenvovel.CommonData;

namespace HQClientExample
{
    /// <summary>
    /// HQClient 示例：自选商品分组的增删读，以及 MyLable 的自动换行高度
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main()
        {
            // The path ends with a separator so that dir + "MoreMyCommodity.xml" below forms a
            // valid file path.
            string dir = Path.Combine(Path.GetTempPath(), "HQClientExample") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            MoreMyCommodity my = new MoreMyCommodity(dir);
            my.WriteBreedCommodity();
            // Group "1" is given twice, so the first Print shows how the second list combines with
            // the first.
            my.AddBreedCommodity("1", new List<string> { "AU;黄金", "AG;白银" });
            my.AddBreedCommodity("1", new List<string> { "PT;铂金" });
            my.AddBreedCommodity("2", new List<string> { "CU;铜" });
            Print("after adding groups 1 and 2:", my.GetBreedIDCommodity());
            my.DeletDate("2");
            Print("after deleting group 2:", my.GetBreedIDCommodity());
            Console.WriteLine("file: " + dir + "MoreMyCommodity.xml");

            MyLable label = new MyLable();
            label.Width = 120;
            label.ShowText = "这是一段很长的行情提示文字，MyLable 会按控件宽度把它折成多行，并按行数调整自己的高度。";
            Console.WriteLine("MyLable width {0}: wrapped height {1}", label.Width, label.Height);
        }

        static void Print(string title, Dictionary<string, List<string>> groups)
        {
            Console.WriteLine(title);
            foreach (KeyValuePair<string, List<string>> g in groups)
            {
                Console.WriteLine("  group {0}: {1}", g.Key, string.Join(", ", g.Value));
            }
        }
    }
}
