namespace TradeClientApp.Zenvovel.ISSUE.Library
{
    /// <summary>
    /// 下拉框项：显示Value，另带Key（商品代码与名称互为键值）
    /// </summary>
    public class CBListItem
    {
        /// <summary>
        /// 键
        /// </summary>
        public string Key;
        /// <summary>
        /// 值（下拉框中显示的文字）
        /// </summary>
        public string Value;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public CBListItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// 下拉框显示的文字
        /// </summary>
        /// <returns>值</returns>
        public override string ToString()
        {
            return Value;
        }
    }
}
