/*
 * Covers two HQClient pieces: MoreMyCommodity, which keeps commodity groups on disk under a given
 * directory, and MyLable, which resizes itself to its wrapped text. Each MoreMyCommodity test uses
 * a fresh temporary directory, so IsHaveXml starts false and no groups carry over between runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using HQClient;
using HQClient.zenvovel.CommonData;
using Xunit;

namespace Tests
{
    public class HQClientTests
    {
        [Fact]
        public void MoreMyCommodityAddsDeletesAndReadsGroups()
        {
            // The folder name is unique per run, and the path keeps a trailing separator when
            // handed to MoreMyCommodity.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            MoreMyCommodity my = new MoreMyCommodity(dir);
            Assert.False(my.IsHaveXml());
            // The file is created before any group is added.
            my.WriteBreedCommodity();
            my.AddBreedCommodity("1", new List<string> { "AU;黄金", "AG;白银" });
            // A second add to group "1" appends, giving three entries in order.
            my.AddBreedCommodity("1", new List<string> { "PT;铂金" });
            my.AddBreedCommodity("2", new List<string> { "CU;铜" });
            my.DeletDate("2");

            // Reading through a new instance shows the changes were saved to disk, not just held
            // in memory.
            Dictionary<string, List<string>> groups = new MoreMyCommodity(dir).GetBreedIDCommodity();
            Assert.Equal(new[] { "1" }, groups.Keys);
            Assert.Equal(new[] { "AU;黄金", "AG;白银", "PT;铂金" }, groups["1"]);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MoreMyCommodityDeletesEveryGroupOfTheType()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            MoreMyCommodity my = new MoreMyCommodity(dir);
            my.WriteBreedCommodity();
            my.AddBreedCommodity("1", new List<string> { "AU;黄金" });
            my.AddBreedCommodity("2", new List<string> { "CU;铜" });
            // The key "2;有色" counts as type 2 as well, so DeletDate("2") removes it together with
            // "2".
            my.AddBreedCommodity("2;有色", new List<string> { "AL;铝" });
            my.DeletDate("2");

            Assert.Equal(new[] { "1" }, my.GetBreedIDCommodity().Keys);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void MyLableGrowsToTheWrappedLines()
        {
            string text = "这是一段很长的行情提示文字，MyLable 会按控件宽度把它折成多行，并按行数调整自己的高度。";
            MyLable label = new MyLable();
            label.Width = 100;
            label.ShowText = text;

            using (Graphics g = label.CreateGraphics())
            {
                // One line's height is a measured glyph height plus LineDistance.
                float lineHeight = g.MeasureString("正", label.Font).Height + label.LineDistance;
                // The estimated line count is the total text width divided by the 100-pixel width,
                // rounded up; for example, a width of 250 gives 3.
                int lines = (int)Math.Ceiling(g.MeasureString(text, label.Font).Width / label.Width);
                // Guards that the text really wraps into several lines.
                Assert.True(lines >= 3);
                // Breaking at whole characters can need one line more than the estimate, and the
                // +1 absorbs the truncation of the int cast.
                Assert.InRange(label.Height, (int)(lineHeight * lines), (int)(lineHeight * (lines + 1)) + 1);
            }
        }
    }
}
