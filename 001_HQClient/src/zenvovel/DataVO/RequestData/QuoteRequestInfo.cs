/*
 * Plain data holder carrying quote request fields as public strings.
 */
namespace HQClient.zenvovel.DataVO.RequestData
{
    public class QuoteRequestInfo
    {
        public string marketID = string.Empty;
        public string commodityID = string.Empty;
        public string time = string.Empty;
        /// <summary>
        /// Starts as null, unlike the three empty-string fields above.
        /// </summary>
        public string moreStr;
    }
}
