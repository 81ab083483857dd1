/*
 * Stand-in for the Workflow server's HTTP API as Forms calls it:
 *   GET  /Workflow/api/workflow          answers 200 (the configuration site's connection test);
 *   POST /Workflow/api/workflow/{name}   starts (records) a workflow of that name with the posted form data
 *                                        and answers its instance id as text.
 * Every other request is answered 404. It runs no workflow and never calls Forms back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace WorkflowServer
{
    public class WorkflowServerHost : IDisposable
    {
        private const string ApiPath = "/Workflow/api/workflow";

        private readonly HttpListener _Listener = new HttpListener();
        private readonly List<StartedWorkflow> _Started = new List<StartedWorkflow>();
        private int _NextInstanceId;

        public event Action<StartedWorkflow> WorkflowStarted;

        public WorkflowServerHost(string host, int port)
        {
            _Listener.Prefixes.Add($"http://{host}:{port}/");
        }

        /// <summary>The workflows started so far, oldest first.</summary>
        public List<StartedWorkflow> Started
        {
            get { lock (_Started) return new List<StartedWorkflow>(_Started); }
        }

        public void Start()
        {
            _Listener.Start();
            new Thread(Listen) { IsBackground = true, Name = "WorkflowServer" }.Start();
        }

        private void Listen()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _Listener.GetContext();
                }
                catch (Exception) when (!_Listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath.TrimEnd('/');
            int status = 404;
            string answer = "";
            if (context.Request.HttpMethod == "GET" && path.Equals(ApiPath, StringComparison.OrdinalIgnoreCase))
            {
                status = 200;
            }
            else if (context.Request.HttpMethod == "POST" && path.StartsWith(ApiPath + "/", StringComparison.OrdinalIgnoreCase)
                && path.Length > ApiPath.Length + 1)
            {
                string formData;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    formData = reader.ReadToEnd();
                }
                var started = new StartedWorkflow
                {
                    InstanceId = Interlocked.Increment(ref _NextInstanceId).ToString(),
                    WorkflowName = Uri.UnescapeDataString(path.Substring(ApiPath.Length + 1)),
                    FormData = formData,
                    SecretKey = context.Request.Headers["X-Forms-Secret-Key"],
                    StartedAt = DateTime.UtcNow
                };
                lock (_Started)
                {
                    _Started.Add(started);
                }
                WorkflowStarted?.Invoke(started);
                status = 200;
                answer = started.InstanceId;
            }
            byte[] body = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            if (_Listener.IsListening)
            {
                _Listener.Stop();
            }
            _Listener.Close();
        }
    }
}
