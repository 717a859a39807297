/*
 * Appends one text entry per exception to a log file under the machine-wide application data
 * folder, creating that folder first if needed. Each entry holds the local time, the message, the
 * stack trace, the inner exception's message when there is one, and a dashed separator line.
 */
using System;
using System.IO;

namespace PowerExcel.Utilities
{
    public class ErrorLogger
    {
        private const string FILE_NAME = @"\Olation\Olation4XLLogs.txt";

        public static void Log(Exception ex)
        {
            string file = string.Format(@"{0}{1}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FILE_NAME.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (StreamWriter log = File.AppendText(file))
            {
                log.WriteLine("Date: {0}", DateTime.Now.ToString("MM/dd/yyyy HH:mm"));
                log.WriteLine("Message: {0}", ex.Message);
                log.WriteLine("Stack Trace: {0}", ex.StackTrace);
                if (ex.InnerException != null)
                {
                    log.WriteLine("Inner Exception: {0}", ex.InnerException.Message);
                }
                log.WriteLine("-------------------------------");
            }
        }
    }
}
