/*
 * Listens on the loopback address, serves one SMTP client at a time on a background thread, and
 * records each message's RCPT TO addresses and DATA lines. Talk runs on the accept thread and adds
 * each finished message to a shared list under a lock, pulsing it. WaitFor blocks test threads on
 * the same lock until enough messages arrived or its time ran out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A minimal SMTP receiver on 127.0.0.1 for the tests: it accepts every message and keeps its
    /// envelope recipients and its text (headers and body).
    /// </summary>
    internal sealed class SmtpReceiver : IDisposable
    {
        public class Received
        {
            public List<string> Recipients { get; } = new List<string>();
            public string Data { get; set; }
        }

        private readonly TcpListener _Listener;
        private readonly List<Received> _Messages = new List<Received>();

        public SmtpReceiver(int port)
        {
            // Start runs in the constructor, so a client may connect as soon as the receiver
            // exists.
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Start();
            // A background thread does not keep the test process alive if Dispose is never
            // reached.
            new Thread(Accept) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Reports the bound port, which is the one the system chose when the constructor got 0.
        /// </summary>
        public int Port => ((IPEndPoint)_Listener.LocalEndpoint).Port;

        /// <summary>Waits until count messages arrived (or the timeout ends) and returns those received.</summary>
        public List<Received> WaitFor(int count, int timeoutMs = 20000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (_Messages)
            {
                // Monitor.Wait releases the lock so Talk can add messages, and wakes on PulseAll
                // or after 200 ms to recheck the deadline. On timeout, fewer than count messages
                // are returned.
                while (_Messages.Count < count && DateTime.UtcNow < end)
                    Monitor.Wait(_Messages, 200);
                // Returns a copy, so callers can enumerate it while Talk keeps adding.
                return new List<Received>(_Messages);
            }
        }

        private void Accept()
        {
            // The loop ends only by an exception, as when Dispose stops the listener during
            // AcceptTcpClient; the exception is swallowed so the thread ends quietly.
            try
            {
                while (true)
                {
                    // Clients are served one after another, so a second connection waits until the
                    // first has quit or closed.
                    using (TcpClient client = _Listener.AcceptTcpClient())
                        Talk(client.GetStream());
                }
            }
            catch (Exception) { }
        }

        private void Talk(NetworkStream stream)
        {
            var reader = new StreamReader(stream, Encoding.ASCII);
            // SMTP lines end in CR LF, and AutoFlush sends each reply at once so the client is not
            // left waiting.
            var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
            writer.WriteLine("220 localhost ready");
            var message = new Received();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string command = line.ToUpperInvariant();
                // Not chained to the checks below, so a RCPT line also falls through to the final
                // else and gets 250. The 8 skipped characters are "RCPT TO:", and the trims drop
                // spaces and angle brackets, so "<x>" leaves x.
                if (command.StartsWith("RCPT TO:"))
                    message.Recipients.Add(line.Substring(8).Trim().Trim('<', '>'));
                if (command == "DATA")
                {
                    writer.WriteLine("354 end with .");
                    var data = new StringBuilder();
                    // Reads up to the lone dot line, keeping each line as sent and ending it with
                    // AppendLine.
                    while ((line = reader.ReadLine()) != null && line != ".")
                        data.AppendLine(line);
                    message.Data = data.ToString();
                    lock (_Messages)
                    {
                        _Messages.Add(message);
                        Monitor.PulseAll(_Messages);
                    }
                    // A fresh record, so recipients of a next message on the same connection are
                    // not mixed in.
                    message = new Received();
                    writer.WriteLine("250 queued");
                }
                else if (command.StartsWith("QUIT"))
                {
                    writer.WriteLine("221 bye");
                    return;
                }
                else
                {
                    // Every other command, EHLO and MAIL FROM included, is accepted with a plain
                    // 250.
                    writer.WriteLine("250 ok");
                }
            }
        }

        public void Dispose() => _Listener.Stop();
    }
}
