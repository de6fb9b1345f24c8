/*
 * Runs a subclass's OrderQuery on a thread-pool thread: QueryData queues it with a null state
 * argument and returns immediately.
 */
using System.Threading;

namespace TradeClientApp.Zenvovel.ISSUE.Operator.Manager
{
    public abstract class OrderQueryabstract
    {       
        public void QueryData()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(OrderQuery), null);
        }
        public abstract void OrderQuery(object o); 
    }
}
