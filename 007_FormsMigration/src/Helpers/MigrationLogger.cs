/*
 * Appends timestamped lines to a log file named for the database and the logger's creation time,
 * flushing each write; call Close or Dispose when finished.
 */
using System;
using System.IO;

namespace FormsMigration.Helpers
{
    public class MigrationLogger : IDisposable
    {
        private StreamWriter writer;
        private Func<string, string> timestampWrapper;

        public MigrationLogger(string logLocation, string database)
        {
            // Index 1 places the database name before the creation time; the true argument appends
            // if that file already exists.
            writer = new StreamWriter(Path.Combine(logLocation, string.Format("FormsMigration_{1}_{0:yyyy-MM-dd_HH-mm-ss}.log", DateTime.Now, database)), true);
            writer.AutoFlush = true;
            // Each line is stamped with the time of its write.
            timestampWrapper = delegate (string s){ return string.Format("[{0}] {1}", DateTime.Now, s);};
        }

        public void WriteLine(string line)
        {
            writer.WriteLine(timestampWrapper(line));
        }

        public void Close()
        {
            writer.Close();
        }

        public void Dispose()
        {
            // BaseStream is null once the writer is closed, so Dispose after Close does nothing.
            if (writer.BaseStream != null)
            {
                writer.Close();
            }
        }
    }
}
