/*
 * Every request goes through Send, which joins the configured server address with a relative path,
 * sends a JSON body by the given HTTP method and returns the response text. The typed methods
 * build that path from a project or engine id and read the text back with Json.NET. No state is
 * kept between calls, and an error status from the server surfaces as a WebException thrown by
 * UploadString.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Net;
using System.Text;

namespace Obnevio.Forms.CommonUtils.Predictions
{
    /// <summary>
    /// Client of the prediction server whose address the appSetting PredictionServerUrl names (HTTP/JSON):
    /// projects, their training rows, training and predictions.
    /// </summary>
    public static class PredictionServerCommunicator
    {
        private static string Send(string method, string path, string body)
        {
            // With no PredictionServerUrl setting, a fixed local default address is used.
            string server = ConfigurationManager.AppSettings["PredictionServerUrl"] ?? "http://127.0.0.1:8000/";
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Trimming the trailing slash before adding one gives a single separator either
                // way: "server/" and "server" with path "projects" both become "server/projects".
                // A null body is sent as empty text, which is what the DELETE and train calls
                // pass.
                return client.UploadString(server.TrimEnd('/') + "/" + path, method, body ?? "");
            }
        }

        public static PredictionProjectDC CreateProject(BaseEngineType baseEngineType)
        {
            return JsonConvert.DeserializeObject<PredictionProjectDC>(Send("POST", "projects", new JObject(new JProperty("type", (int)baseEngineType)).ToString()));
        }

        public static void DeleteProject(string engineId)
        {
            Send("DELETE", "projects/" + engineId, null);
        }

        public static string Train(prediction_engines engine)
        {
            return JsonConvert.DeserializeObject<string>(Send("POST", "projects/" + engine.id + "/train", null));
        }

        /// <summary>Sends training rows: a JSON array of objects, each with its "value".</summary>
        public static void SendTrainingData(prediction_engines engine, string postData)
        {
            Send("POST", "projects/" + engine.id + "/rows", postData);
        }

        public static void ClearTrainingData(prediction_engines engine)
        {
            Send("DELETE", "projects/" + engine.id + "/rows", null);
        }

        public static PredictionDC GetPrediction(BaseEngineType baseEngineType, string predictionData)
        {
            // The engine type's integer value is the last path segment, and the response is read
            // as a PredictionDC.
            return JsonConvert.DeserializeObject<PredictionDC>(Send("POST", "queries/" + (int)baseEngineType, predictionData));
        }
    }
}
