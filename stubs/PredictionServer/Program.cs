// Stand-in for the prediction server: HTTP/JSON on 127.0.0.1, port from the first argument; keeps projects and training rows in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PredictionServer
{
    /// <summary>
    /// POST /projects {type} -> {engineId}; DELETE /projects/{id}; POST /projects/{id}/rows [rows]; DELETE /projects/{id}/rows;
    /// POST /projects/{id}/train -> status; POST /queries/{type} {fields} -> {value, rowCount}: the mean "value" of the trained
    /// rows of that engine type whose other fields equal the query's. Stops when its standard input closes.
    /// </summary>
    public static class Program
    {
        private class Project { public int Type; public List<JObject> Rows = new List<JObject>(); public List<JObject> Trained = new List<JObject>(); }

        private static readonly Dictionary<string, Project> Projects = new Dictionary<string, Project>();

        public static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            listener.BeginGetContext(OnRequest, listener);
            Console.WriteLine("ready");
            Console.In.ReadToEnd();
            listener.Stop();
        }

        private static void OnRequest(IAsyncResult result)
        {
            var listener = (HttpListener)result.AsyncState;
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); } catch (Exception) { return; }
            listener.BeginGetContext(OnRequest, listener);
            int status = 200;
            JToken answer;
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                lock (Projects)
                    answer = Handle(context.Request.HttpMethod, context.Request.Url.AbsolutePath.Trim('/').Split('/'), body);
                if (answer == null) { status = 404; answer = new JObject(new JProperty("error", "not found")); }
            }
            catch (Exception e)
            {
                status = 400;
                answer = new JObject(new JProperty("error", e.Message));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static JToken Handle(string method, string[] path, string body)
        {
            Project project = null;
            if (path[0] == "projects" && path.Length > 1 && !Projects.TryGetValue(path[1], out project))
                return null;
            if (path[0] == "projects" && path.Length == 1 && method == "POST")
            {
                string id = Guid.NewGuid().ToString();
                Projects[id] = new Project { Type = (int)JObject.Parse(body)["type"] };
                return new JObject(new JProperty("engineId", id));
            }
            if (path[0] == "projects" && path.Length == 2 && method == "DELETE")
            {
                Projects.Remove(path[1]);
                return new JObject();
            }
            if (path[0] == "projects" && path.Length == 3 && path[2] == "rows")
            {
                if (method == "DELETE")
                    project.Rows.Clear();
                else
                    project.Rows.AddRange(JArray.Parse(body).Cast<JObject>());
                return new JObject(new JProperty("rowCount", project.Rows.Count));
            }
            if (path[0] == "projects" && path.Length == 3 && path[2] == "train")
            {
                project.Trained = project.Rows.ToList();
                return new JValue("trained on " + project.Trained.Count + " rows");
            }
            if (path[0] == "queries" && path.Length == 2 && method == "POST")
            {
                JObject query = JObject.Parse(body);
                List<double> values = Projects.Values.Where(p => p.Type == int.Parse(path[1])).SelectMany(p => p.Trained)
                    .Where(row => query.Properties().All(f => JToken.DeepEquals(row[f.Name], f.Value)))
                    .Select(row => (double)row["value"]).ToList();
                if (values.Count == 0)
                    throw new InvalidOperationException("no trained rows match the query");
                return new JObject(new JProperty("value", values.Average()), new JProperty("rowCount", values.Count));
            }
            return null;
        }
    }
}
