/*
 * Exercises LogHelper.WriteLog against real files under a fixed log directory. A good write
 * appends the message and a blank line to a file named by the flag and today's date. A failed
 * write goes to a shared error file and raises an error counter, read through a static call, which
 * the next good write resets to zero.
 */
using System;
using System.IO;
using Common;
using Xunit;

namespace Common.Tests
{
    public class LogHelperTests
    {
        private static readonly string LogDirectory = "C:\\logFils\\";

        [Fact]
        public void WriteLog_AppendsEachMessageAndABlankLineToTheDatedFile()
        {
            // A fresh GUID suffix gives a new file each run, so the exact-content assertion sees
            // only these two writes.
            string fileFlag = "test" + Guid.NewGuid().ToString("N");

            LogHelper.WriteLog(fileFlag, "first");
            LogHelper.WriteLog(fileFlag, "second");

            // The expected name is the flag, then today's date as yyyyMMdd, then ".txt".
            string filePath = Path.Combine(LogDirectory, string.Format("{0}{1:yyyyMMdd}.txt", fileFlag, DateTime.Now));
            Assert.Equal("first" + Environment.NewLine + Environment.NewLine + "second" + Environment.NewLine + Environment.NewLine, File.ReadAllText(filePath));
        }

        [Fact]
        public void WriteLog_FailedWriteIsLoggedAndCounted_UntilTheNextGoodWrite()
        {
            string message = "lost" + Guid.NewGuid().ToString("N");

            // The flag's subfolder does not exist under the log directory, so this write is
            // expected to fail.
            LogHelper.WriteLog("missingFolder/app", message);

            Assert.Equal(1, LogHelper.GetWriteLogErrorCount());
            Assert.Contains("Original Message: '" + message + "'", File.ReadAllText(Path.Combine(LogDirectory, "WriteLogErrors.txt")));

            LogHelper.WriteLog("test", "good");
            Assert.Equal(0, LogHelper.GetWriteLogErrorCount());
        }
    }
}
