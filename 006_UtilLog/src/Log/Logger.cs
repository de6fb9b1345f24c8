/*
 * Reads one named section of the UtilLog.xml settings into a folder, a base file name, an
 * archiving period and a level threshold, then gives a WriteLog the folder and a period-stamped
 * file name. Each public level method goes through Write, which drops empty text and messages
 * above the threshold, renames the target file when the day changes, records the calling code's
 * location and passes the entry to WriteLog. If construction fails or the section is missing,
 * writeLog stays null and every call does nothing.
 */
using System;
using System.Diagnostics;
using UtilCommon;
using ToolsLibrary.XmlUtil;
using UtilLog.Enum;

namespace UtilLog.Log
{
    /// <summary>
    /// 日志记录类
    /// </summary>
    public class Logger
    {

        //写log的类
        private WriteLog writeLog;
        //写log级别
        private ELogLevel eLogLevel;
        //log文件类型
        private ELogType elogType;
        //文件夹路径
        private string filePath;
        //记录每次文件创建的时间
        private DateTime createFileTime = DateTime.Now;
        //文件名称
        private string fileName = string.Empty;
        //配置中的原始文件名称
        private string baseFileName = string.Empty;
        //编码格式
        private System.Text.Encoding logEncoding = System.Text.Encoding.UTF8;

        public Logger( ELogIdentify logIdentity)
        {
            try
            {
                Configuration config = new Configuration(EnvironmentUtil.GetFullPath(Constans.UTILLOG_XMLNAME));
                System.Collections.Hashtable hashTable = config.GetSection(logIdentity.ToString());

                // A missing section returns early with writeLog left null, which makes Write
                // ignore every later message.
                if (hashTable == null || hashTable.Count < 0) return;

                //文件路径
                if (hashTable.ContainsKey("FilePath"))
                {
                    filePath = hashTable["FilePath"].ToString();
                }

                //文件名称
                if (hashTable.ContainsKey("FileName"))
                {
                    fileName = hashTable["FileName"].ToString();
                }

                //如果filePath或者fileName为空，赋予默认值
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fileName))
                {
                    // Both values are replaced together even if only one is empty, so a configured
                    // folder is dropped when the file name is absent.
                    filePath = Constans.UTILLOG_FILEPATH;
                    fileName = Constans.UTILLOG_FILENAME;
                }

                //log文件类型
                if (hashTable.ContainsKey("LogType"))
                {
                    // Without a LogType key the field keeps its default Day (0), not Month;
                    // Month's number is only handed to StrToInt as its second argument.
                    elogType = (ELogType)ToolsLibrary.util.Tools.StrToInt(hashTable["LogType"].ToString(), (int)ELogType.Month);
                }

                //写log级别
                if (hashTable.ContainsKey("LogLevel"))
                {
                    // Likewise, a missing LogLevel key leaves Fatal (0), the most restrictive
                    // threshold.
                    eLogLevel = (ELogLevel)ToolsLibrary.util.Tools.StrToInt(hashTable["LogLevel"].ToString(), (int)ELogLevel.Info);
                }


                // baseFileName must be stored before GetFileFormatName runs, because that method
                // appends the period stamp to it, and later renames reuse this unstamped value.
                baseFileName = fileName;
                //获取文件在特定格式下的名称
                fileName = GetFileFormatName(elogType);


                writeLog = new WriteLog(filePath, fileName);
            }
            catch (Exception e)
            {
                // Errors are only printed, so a bad configuration yields a logger that silently
                // writes nothing.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// 获得周的第一天
        /// </summary>
        /// <param name="datetime">日期格式</param>
        /// <returns></returns>
        private DateTime GetFirstDayofWeek(DateTime dt)
        {

            // DayOfWeek counts Sunday as 0; the shift makes Monday 0 and Sunday 6, so Wednesday
            // (3) moves back 2 days to Monday.
            int day = (int)dt.DayOfWeek;
            if (day == 0)
            {
                day = 6;
            }
            else
            {
                day--;
            }

            int number = -1 * day;
            DateTime dtrst = dt.AddDays(number);
            return dtrst;
        }

        /// <summary>
        /// 获取周的最后一天
        /// </summary>
        /// <param name="datetime">日期格式</param>
        /// <returns></returns>
        private DateTime GetLastDayofWeek(DateTime dt)
        {

            // Moves forward to Sunday: Wednesday (3) adds 4 days, while Sunday (0) stays on the
            // same day.
            int day = (int)dt.DayOfWeek;
            int number = 0;
            if (day != 0)
            {
                number = 7 - day;
            }
            DateTime dtrst = dt.AddDays(number);
            return dtrst;
        }

        /// <summary>
        /// 获取文件在特定格式下的名称
        /// 例如：log文件的名称为“SysLog”，
        ///       log文件以天为单位分类，那么该文件归属的格式为“yyyyMMdd”，
        ///       那么函数返回值为“SysLog20150629.log”
        /// </summary>
        /// <param name="type">日志文件的类型</param>
        /// <returns>按特定格式分类的log文件的名称</returns>
        private string GetFileFormatName(ELogType type)
        {
            //当前系统日期
            DateTime sysDateTime = DateTime.Now;
            //log文件类型格式
            string formatStr = "";
            //特定格式下的log文件名称
            string retFileName = "";

            switch (type)
            {
                //每天写一个log文件
                case ELogType.Day:
                    {
                        formatStr = "yyyyMMdd'.log'";
                        retFileName = sysDateTime.ToString(formatStr);
                    }
                    break;
                //每周写一个log文件
                case ELogType.Week:
                    {
                        DateTime first = GetFirstDayofWeek(sysDateTime);
                        DateTime last = GetLastDayofWeek(sysDateTime);
                        formatStr = "yyyyMMdd";
                        retFileName = string.Format("{0}-{1}.log", first.ToString(formatStr), last.ToString(formatStr));
                    }
                    break;
                //每月写一个log文件
                case ELogType.Month:
                    {
                        formatStr = "yyyyMM'.log'";
                        retFileName = sysDateTime.ToString(formatStr);
                    }
                    break;
                //每年写一个log文件
                case ELogType.Year:
                    {
                        formatStr = "yyyy'.log'";
                        retFileName = sysDateTime.ToString(formatStr);
                    }
                    break;
            }

            // The stamp goes after the whole base name, extension included, so the default
            // SysLog.log with Week becomes SysLog.log followed by Monday's yyyyMMdd, a dash,
            // Sunday's yyyyMMdd and .log.
            return string.Format("{0}{1}", this.baseFileName, retFileName);

        }

        /// <summary>
        /// 写log
        /// </summary>
        /// <param name="strInfo">log信息</param>
        /// <param name="eLogLevel">log级别</param>
        private void Write(string strInfo, ELogLevel eLogLevel)
        {
            if (writeLog == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(strInfo))
            {
                return;
            }

            // Levels rise from Fatal (0) to Debug (4); with the threshold at Warn (2), Fatal,
            // Error and Warn pass, and Info and Debug are dropped.
            if (eLogLevel > this.eLogLevel)
            {
                return;
            }

            // The name is recomputed whenever the date changes, not only when the period ends; for
            // Week, Month and Year the same name comes back until the period rolls over.
            if (DateTime.Now.Date != createFileTime.Date)
            {
                createFileTime = DateTime.Now;
                fileName = GetFileFormatName(elogType);

                writeLog.FileName = this.fileName;
            }

            //创建log信息
            LogInfoVO logInfo = new LogInfoVO();
            logInfo.LogContent = strInfo;

            // Frame 0 is Write and frame 1 is the public level method, so skipping 2 frames points
            // at the code that called Fatal, Error and so on; calling Write from any other depth
            // would record the wrong place.
            StackTrace st = new StackTrace(new StackFrame(2, true));
            StackFrame sf = st.GetFrame(0);
            logInfo.ErrorLocation = string.Format("[文件名:]{0}\r\n[函数:]{1}\r\n[行数:]{2}", sf.GetFileName(), sf.GetMethod(), sf.GetFileLineNumber());

            writeLog.WriteLogInfo(logInfo, logEncoding);
        }

        public void Fatal(string strInfo)
        {
            Write(strInfo, ELogLevel.Fatal);
        }

        public void Error(string strInfo)
        {
            Write(strInfo, ELogLevel.Error);
        }

        public void Warn(string strInfo)
        {
            Write(strInfo, ELogLevel.Warn);
        }

        public void Info(string strInfo)
        {
            Write(strInfo, ELogLevel.Info);
        }

        public void Debug(string strInfo)
        {
            Write(strInfo, ELogLevel.Debug);
        }

    }
}
