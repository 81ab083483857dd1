/*
 * Checks that a MigrationLogger given a fresh temporary folder and the name "forms" writes exactly
 * one file matching FormsMigration_forms_*.log in that folder, and that the file holds the line
 * written. The logger is disposed by its using block before the file is read. The folder is
 * deleted recursively in the finally block, even when an assertion fails.
 */
using System;
using System.IO;
using FormsMigration.Helpers;
using Xunit;

namespace Obnevio.Forms.Tests
{
    public class MigrationTests
    {
        [Fact]
        public void TheMigrationLogIsWrittenInsideTheLogFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "forms-migration-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (var logger = new MigrationLogger(folder, "forms"))
                {
                    logger.WriteLine("step 4 to 5");
                }

                var log = Assert.Single(Directory.GetFiles(folder, "FormsMigration_forms_*.log"));
                Assert.Contains("step 4 to 5", File.ReadAllText(log));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
