/*
 * Appends rendered log entries to a file built from a folder and a file name; Logger can swap the
 * name through FileName when the period changes.
 */
using System;
using System.IO;
using System.Text;
using UtilCommon;

namespace UtilLog.Log
{
    /// <summary>
    /// 日志记录
    /// </summary>
    public class WriteLog
    {

        //record the file path  
        private string filePath = null;

        //record the file name  
        private string fileName = null;

        public WriteLog(string filePath, string fileName)
        {
            this.filePath = filePath;
            this.fileName = fileName;
        }

        /// <summary>
        /// 记录log
        /// </summary>
        /// <param name="logInfo">log信息</param>
        /// <param name="encoding">编码格式</param>
        public void WriteLogInfo(LogInfoVO logInfo, Encoding encoding)
        {

            // An empty name or path, or a null entry, makes the call return without writing
            // anything.
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            if (string.IsNullOrEmpty(filePath))
            {
                return;
            }

            if (logInfo == null)
            {
                return;
            }

            StreamWriter sw = null;
            try
            {
                // The folder is created on demand, so the first write to a newly configured path
                // still succeeds.
                if (!Directory.Exists(EnvironmentUtil.GetFullPath(filePath)))
                {
                    Directory.CreateDirectory(EnvironmentUtil.GetFullPath(filePath));
                }
                // The path is plain concatenation, so filePath needs its trailing separator, as
                // the default Log\ has.
                string fullFilePath = EnvironmentUtil.GetFullPath(filePath + fileName);
                // The file is opened in append mode and closed on every call; open or write errors
                // are printed to the console and never reach the caller.
                sw = new StreamWriter(fullFilePath, true, encoding);
                sw.WriteLine(logInfo.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Flush();
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                }
            }
        }

        /// <summary>
        /// 获取设置log的文件名称
        /// </summary>
        public string FileName
        {
            set { this.fileName = value; }
            get { return fileName; }
        }

        /// <summary>
        /// 获取设置记录log的文件路径
        /// </summary>
        public string FilePath
        {
            set { this.filePath = value; }
            get { return this.filePath; }
        }
    }
}
