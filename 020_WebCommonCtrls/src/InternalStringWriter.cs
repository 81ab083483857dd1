/*
 * Collects text in memory while capping its length. When EnforceLength is on, any write that would
 * push the buffer past the limit is discarded and counted instead of written. WriteLine also drops
 * blank lines, trims text, and suppresses a bare newline right after another line end, which keeps
 * the log compact.
 */
using System;
using System.Text;

namespace WebCommonCtrls
{
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Internal strign writer that controlls the size of the resultant string.
    /// We do not want to take all the space in the db if the result exceeded 
    /// MaxLogSize (currently 40000 max per TBD value)
    /// </summary>
    internal class InternalStringWriter : StringWriter
    {
        /// <summary>
        /// System TextWriter boilerplate requires a writeme that handles a stringBuilder,
        /// So we avoid using two sets of stringbuilders within the same class or console app, 
        /// and we do an explicit assign.
        /// </summary>
        public InternalStringWriter()
        {
            // Builder points at this writer's own buffer, so the length checks see what has
            // actually been written.
            Builder = GetStringBuilder();
        }

        /// <summary>
        /// This constraint value should come from configuration and the allocated columns in the 
        /// log table. Otherwise the Inserts into the DB will call exceptions.
        /// </summary>
        private readonly int maxLogSize = 40000;

        /// <summary>
        /// When false, writes are no longer checked against the size limit.
        /// </summary>
        public bool EnforceLength { get; set; } = true;

        /// <summary>
        /// Chains to the parameterless constructor first so Builder is set before the limit is
        /// replaced.
        /// </summary>
        public InternalStringWriter(int maxLogSize) : this()
        {
            this.maxLogSize = maxLogSize;
        }

        /// <summary>
        /// Uses the given builder as the buffer; the limit keeps its initial value of 40000.
        /// </summary>
        public InternalStringWriter(StringBuilder builder) : base(builder)
        {
            Builder = builder;
        }

        public StringBuilder Builder { get; set; }

        /// <summary>
        /// Records whether the buffer ends in a line end, so a bare WriteLine adds no empty line.
        /// </summary>
        private bool lastWriteWasNewLine;

        public override void WriteLine()
        {
            if (!lastWriteWasNewLine)
            {
                base.WriteLine();
                lastWriteWasNewLine = true;
            }
        }

        public override void WriteLine(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return;
            // The whole line is rejected, never cut, and its full length is added to the
            // truncation count. Example: with a limit of 100 and 95 characters buffered, a
            // 10-character line is skipped and the count rises by 10.
            if (EnforceLength && this.Builder.Length + value.Length > maxLogSize)
            {
                charsTruncated += value.Length;
                return;
            }
            base.WriteLine(value.Trim());
            lastWriteWasNewLine = true;
        }

        private int charsTruncated = 0;

        public int CharsTruncated { get { return charsTruncated; } }

        public override void Write(char[] buffer, int index, int count)
        {
            // A rejected block adds its length to the truncation count. Example:
            // with a limit of 100, 98 characters buffered, index 0 and count 2, the check gives 98
            // + 2 <= 100, so the block is written.
            if (EnforceLength && this.Builder.Length + System.Math.Max(count,0) > maxLogSize)
            {
                charsTruncated += count;
                return;
            }
            lastWriteWasNewLine = false;
            base.Write(buffer, index, count);
        }

        public override void Write(char value)
        {
            if (EnforceLength && this.Builder.Length + 1 > maxLogSize)
            {
                charsTruncated++;
                return;
            }
            lastWriteWasNewLine = false;
            base.Write(value);
        }

        public override void Write(string value)
        {
            // With a null value the lifted comparison is false, so null always passes the check. A
            // rejected string adds its length to the count, as WriteLine does.
            if (EnforceLength && this.Builder.Length + value?.Length > maxLogSize)
            {
                charsTruncated += value.Length;
                return;
            }
            // A string ending in a newline counts as a line end for the bare WriteLine check.
            lastWriteWasNewLine = value != null &&
                          value.EndsWith(Environment.NewLine);
            base.Write(value);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
