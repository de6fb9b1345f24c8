/*
 * Holds one list column's display settings: header text, width, format string and sort ID, all
 * public and changeable after construction.
 */
namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 列表列信息
    /// </summary>
    public class ColItemInfo
    {
        /// <summary>
        /// Header text; OrderNewItemInfo may overwrite it from configuration.
        /// </summary>
        public string name;
        public int width;
        public string format;
        public int sortID;

        public ColItemInfo(string name, int width, string format, int sortID)
        {
            this.name = name;
            this.width = width;
            this.format = format;
            this.sortID = sortID;
        }
    }
}
