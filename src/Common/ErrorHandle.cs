using System;
using System.IO;

namespace Common
{
    public class ErrorHandle
    {
        /// <summary>
        /// Appends the error to Error.log beside the application, where a person can read it.
        /// </summary>
        public static void WriteError(Exception ex)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Error.log");
            File.AppendAllText(path, String.Format("{0:yyyy-MM-dd HH:mm:ss} {1}{2}", DateTime.Now, ex, Environment.NewLine));
        }
    }
}
