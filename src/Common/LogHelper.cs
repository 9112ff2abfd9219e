using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Common
{
    /// <summary>
    /// 日誌操作類
    /// </summary>
    public static class LogHelper
    {
        private static readonly string LogDirectory = "C:\\logFils\\";
        private static int _writeLogErrorCount = 0;
        /// <summary>
        /// 記錄日誌
        /// </summary>
        /// <param name="fileFlag">日誌文件標記</param>
        /// <param name="message">日誌內容</param>
        public static void WriteLog(string fileFlag, string message)
        {
            DateTime now = DateTime.Now;
            // One file per flag per local day, e.g. flag "App" gives "App" + yyyyMMdd + ".txt".
            string fileName = string.Format("{0}{1:yyyyMMdd}.txt", fileFlag, now);
            string filePath = Path.Combine(LogDirectory, fileName);

            try
            {
                Directory.CreateDirectory(LogDirectory);
                // Append creates the file if it is missing. FileShare.Read lets others read while
                // this writes, but a concurrent writer gets an IOException and is routed to the
                // error handler.
                using (FileStream fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read))
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    writer.WriteLine(message);
                    // Blank line separates entries.
                    writer.WriteLine();
                }
                // Reset only after a successful write, so the count means failures since the last
                // success rather than a lifetime total. The check skips the atomic write on the
                // usual path.
                if (_writeLogErrorCount > 0)
                {
                    Interlocked.Exchange(ref _writeLogErrorCount, 0);
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                HandleWriteLogError(ex, message, filePath);
            }
            catch (DirectoryNotFoundException ex)
            {
                HandleWriteLogError(ex, message, filePath);
            }
            catch (IOException ex)
            {
                HandleWriteLogError(ex, message, filePath);
            }
            catch (System.Exception ex) // Catch any other unexpected exceptions
            {
                HandleWriteLogError(ex, message, filePath);
            }
        }

        /// <summary>
        /// Handles exceptions during log writing by writing to a dedicated error log file.
        /// </summary>
        /// <param name="ex">The exception that occurred.</param>
        /// <param name="originalMessage">The original log message intended to be written.</param>
        /// <param name="attemptedFilePath">The file path where the log write was attempted.</param>
        private static void HandleWriteLogError(Exception ex, string originalMessage, string attemptedFilePath)
        {
            // Counted before the error log is attempted, so the failure is recorded even if that
            // write also fails.
            Interlocked.Increment(ref _writeLogErrorCount);
            string errorDetail = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}] ERROR in WriteLog: Failed to write message to '{attemptedFilePath}'. " +
                                 $"Original Message: '{originalMessage}'. Exception: {ex.GetType().Name}: {ex.Message}";

            try
            {
                // Use a fixed, less likely to conflict name for the internal error log
                string internalErrorLogPath = Path.Combine(LogDirectory, "WriteLogErrors.txt");
                // Same directory as the main log, so if that directory cannot be written, this
                // write also fails and is swallowed below.
                using (FileStream errorFileStream = new FileStream(internalErrorLogPath, FileMode.Append, FileAccess.Write, FileShare.Read))
                using (StreamWriter errorWriter = new StreamWriter(errorFileStream))
                {
                    errorWriter.WriteLine(errorDetail);
                    errorWriter.WriteLine(); // Add a blank line for readability
                }
            }
            catch
            {
                // If logging the error *also* fails, we can't do much more, but we must not crash.
            }
        }

        /// <summary>
        /// Gets the current count of errors encountered while trying to write to log files.
        /// This can be used for monitoring potential logging issues.
        /// </summary>
        /// <returns>The number of times WriteLog failed to write its message.</returns>
        public static int GetWriteLogErrorCount()
        {
            return _writeLogErrorCount;
        }
    }
}
