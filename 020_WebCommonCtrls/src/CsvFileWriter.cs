/*
 * Writes rows of strings as comma-separated lines. A value is quoted only when it contains a
 * comma, a quote or a line break, and quotes inside it are doubled. The exact text written for a
 * row is also stored back on that row.
 */
namespace WebCommonCtrls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    // Provides saving data in CSV (Comma Separated Values) format.
    public class CsvRow : List<string>
    {
        public string LineText { get; set; }
    }

    public class CsvFileWriter : StreamWriter
    {
        /// <summary>
        /// A value containing any of these characters is wrapped in quotes before it is written.
        /// </summary>
        private static readonly char[] sepcialChars = {',', '"', '\r', '\n'};

        /// <summary>
        /// Output to a stream is encoded as UTF-8; the filename constructor uses StreamWriter's
        /// default encoding.
        /// </summary>
        public CsvFileWriter(Stream stream) : base(stream, Encoding.UTF8) { }

        public CsvFileWriter(string filename) : base(filename) { }

        /// <summary>
        /// Writes a single row to a CSV file.
        /// </summary>
        /// <param name="row">The row to be written</param>
        public void WriteRow(CsvRow row)
        {
            // Example: the values a, b,c, an empty string and say "hi" become a,"b,c",,"say
            // ""hi""". A null or empty value leaves nothing between its commas.
            StringBuilder builder = new StringBuilder();
            bool firstColumn = true;
            foreach (String value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append(',');
                // Escape special characters in the string, otherwise simply append the string value
                if (String.IsNullOrEmpty(value))
                    builder.Append("");
                else
                    if (value.IndexOfAny(sepcialChars) != -1)
                        builder.AppendFormat("\"{0}\"", EscapeString(value));
                    else
                        builder.Append(value);
                firstColumn = false;
            }
            // Kept on the row so the caller can see the text that was written, without the line
            // terminator.
            row.LineText = builder.ToString();
            WriteLine(row.LineText);
        }

        /// <summary>
        /// Escapes value string for CSV file representation.
        /// Escape quotation marks as two quotation marks. 
        /// Do not escape commas because we use quotation marks 
        /// if the value contains commas.
        /// </summary>
        /// <param name="text">String to be escaped</param>
        /// <returns>String with escaped characters</returns>
        private static string EscapeString(String text)
        {
            if (text == null) return null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (char t in text)
            {
                // Each quote becomes two, so x"y is written as "x""y" once the caller wraps it.
                if (t == '"')
                    builder.Append("\"\"");
                else
                    builder.Append(t);
            }
            return builder.ToString();
        }
    }
}
