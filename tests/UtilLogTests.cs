/*
 * Writes an XML config with a directory, file name, yearly log type and Warn level, then logs at
 * three levels and checks that only the Error and Warn messages reach the file.
 */
using System;
using System.IO;
using UtilLog.Enum;
using UtilLog.Log;
using Xunit;

namespace Tests
{
    public class UtilLogTests
    {
        [Fact]
        public void LoggerWritesAtOrAboveConfiguredLevelAndDropsBelow()
        {
            // The trailing separator is needed because the directory and file name are joined by
            // plain concatenation below.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UtilLogTest") + Path.DirectorySeparatorChar;
            // Removing a previous run's directory keeps old messages out of the assertions.
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
            // LogType 3 = Year, LogLevel 2 = Warn
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UtilLog.xml"),
                "<Configuration><IssueTrade><FilePath>" + dir + "</FilePath><FileName>Trade</FileName>" +
                "<LogType>3</LogType><LogLevel>2</LogLevel></IssueTrade></Configuration>");

            Logger logger = new Logger(ELogIdentify.IssueTrade);
            logger.Error("error-message");
            logger.Warn("warn-message");
            logger.Info("info-message");

            string text = File.ReadAllText(dir + "Trade" + DateTime.Now.ToString("yyyy") + ".log");
            Assert.Contains("error-message", text);
            Assert.Contains("warn-message", text);
            Assert.DoesNotContain("info-message", text);
        }
    }
}
