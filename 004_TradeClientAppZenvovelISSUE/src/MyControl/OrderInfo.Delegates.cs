/*
 * Declares the delegate signatures for OrderInfo callbacks: public ones that code outside the
 * control can supply, and private ones that carry commodity data, quantities, an order response or
 * a fund hashtable.
 */
using System;
using System.Collections;
using System.Windows.Forms; 
using System.Drawing;
using System.Resources;
using System.Drawing.Drawing2D;
using TradeClientApp.Zenvovel.ISSUE.Library;
using static TradeClientApp.Zenvovel.ISSUE.Library.InterFace;
using TradeClientApp.Zenvovel.ISSUE.Operator.Manager;
using TradeInterface.Zenvovel.ISSUE.DataVO;
using ToolsLibrary.util;
 
namespace TradeClientApp.Zenvovel.ISSUE.MyControl
{
    public partial class OrderInfo : UserControl
    {
        public delegate void StringObjCallback(Object obj);
        public delegate void LinkageCallBack(CommodityInfoEventArgs e);

        private delegate void CommodityInfoCallback(CommodityInfo commodityInfo);
        private delegate void NumericQtyInfoCallback(CommodityInfo commodityInfo, long TradeNum, long ltimes);
        private delegate void SetOrderInfo(ResponseVO responseInfo);
        private delegate void SetFundInfo(System.Collections.Hashtable htFundInfo);
        /// <summary>
        /// Public, so callers outside OrderInfo can build a status-bar updater from the message
        /// text, a color and a show/hide flag.
        /// </summary>
        public delegate void SetStatusStrip(string infoMessage, Color color, bool display);

    }
}
