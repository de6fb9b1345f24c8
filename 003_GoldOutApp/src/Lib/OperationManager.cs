/*
 * Keeps one shared OperationManager, created on first request, whose outGoldItemInfo field is the
 * state every caller of GetInstance reads and changes.
 */
namespace GoldOutApp.Lib
{
    /// <summary>
    /// 操作管理类，保存各列表共用的信息
    /// </summary>
    public class OperationManager
    {
        /// <summary>
        /// 出金信息保存
        /// </summary>
        public OutGoldItemInfo outGoldItemInfo = new OutGoldItemInfo();

        private static volatile OperationManager operationManager = null;

        /// <summary>
        /// 由于变量的唯一性，采用单例模式
        /// </summary>
        /// <returns>唯一的操作管理类对象</returns>
        public static OperationManager GetInstance()
        {
            if (operationManager == null)
            {
                //线程互斥，这样在一个线程实例化对象，另外线程就不会重复实例化此对象了
                lock (typeof(OperationManager))
                {
                    // Checked again inside the lock so that a thread that waited here does not
                    // create a second instance after another thread already has.
                    if (operationManager == null)
                    {
                        operationManager = new OperationManager();
                    }
                }
            }
            return operationManager;
        }
    }
}
