using System.Windows.Forms;

namespace GoldOutApp.Lib
{
    /// <summary>
    /// 列标题信息
    /// </summary>
    /// <remarks>
    /// <para>用以描述列信息</para>
    /// </remarks>
    public class ColItemInfo
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string name;
        /// <summary>
        /// 列宽
        /// </summary>
        public int width;
        /// <summary>
        /// 显示格式
        /// </summary>
        public string format;
        /// <summary>
        /// 排序ID
        /// </summary>
        public int sortID;

        /// <summary>
        /// 构造方法
        /// </summary>
        public ColItemInfo(string name, int width, string format, int sortID)
        {
            this.name = name;
            // This value serves as both MinimumWidth and FillWeight of the grid column.
            this.width = width;
            // This is a .NET format string set as the column's DefaultCellStyle.Format. An empty
            // string applies no format.
            this.format = format;
            this.sortID = sortID;
        }
    }
}
