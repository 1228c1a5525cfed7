using System;
using System.Diagnostics;
using System.IO;

namespace Business.Tests
{
    /// <summary>
    /// A new database for each test, made from the shipped schema and seed rows by the README's
    /// command in the App_Data folder of a new web root; DCDBEntities finds it through |DataDirectory|.
    /// </summary>
    public abstract class TestDatabase
    {
        protected readonly string WebRoot = Path.Combine(Path.GetTempPath(), "dcdb-" + Guid.NewGuid().ToString("N"));

        protected TestDatabase()
        {
            string folder = Path.Combine(WebRoot, "App_Data");
            Directory.CreateDirectory(folder);
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "make-db.sh");
            using (Process process = Process.Start(new ProcessStartInfo("sh", "\"" + script + "\" \"" + Path.Combine(folder, "DCDB.sqlite") + "\"") { UseShellExecute = false }))
            {
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("make-db.sh failed");
                }
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
        }
    }
}
