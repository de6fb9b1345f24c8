namespace TradeInterface.Zenvovel.ISSUE.DataVO
{
    /// <summary>
    /// 交易服务器应答的基类（RetCode 为 0 表示成功）
    /// </summary>
    public class ResponseVO
    {
        public long RetCode;
        public string RetMessage = string.Empty;
        public long OrderNo;
    }

    /// <summary>
    /// 带记录的应答基类
    /// </summary>
    public class RecResponseVO : ResponseVO
    {
    }
}
