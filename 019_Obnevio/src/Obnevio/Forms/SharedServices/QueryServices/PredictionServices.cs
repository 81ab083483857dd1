/*
 * Provides the web API's prediction operations: running the cycle-time overdue prediction, reading
 * and writing per-process prediction options, and managing prediction engines that exist on a
 * prediction server and are mirrored by local records. Most methods check authorization first,
 * then load local data through the web API context, then call PredictionServerCommunicator. Engine
 * ids arrive as strings and are parsed into Guids, which throws a FormatException on text that
 * isn't a valid Guid. Saving a project either creates a new engine on the server and inserts its
 * record, or updates an existing record, depending on whether an engine id is passed.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.Predictions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.DataContracts;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class PredictionServices : ApiQueryServices
    {
        public PredictionServices(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
        }

        /// <summary>
        /// The option value "1" selects the prediction-server implementation; any other value runs
        /// the in-app one. Both receive the same app context and are run the same way.
        /// </summary>
        public void RunCycleTimePrediction()
        {
            IPredictionAlgorithm cycleTimeOverduePrediction;

            if (_WebApiContext.OptionRepository.GetUsePredictionServer() == "1")
            {
                cycleTimeOverduePrediction = new PredictionIOCycleTimeOverdue(_WebApiContext.AppContext);
            }
            else
            {
                cycleTimeOverduePrediction = new FormsCycleTimeOverdue(_WebApiContext.AppContext);
            }

            cycleTimeOverduePrediction.RunPrediction();
        }

        /// <summary>
        /// Upserts the options row for a process: options is JSON for PredictionOptionsDC. A
        /// missing row is created with the given bp id, then both flags are set and saved in a
        /// single SaveChanges.
        /// </summary>
        public void SetPredictionOptions(int bpId, string options)
        {
            AuthorizationServices authorizationServices = new AuthorizationServices(_WebApiContext);
            if (!authorizationServices.IsDataAdmin(bpId))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NotAllowed);
            }

            PredictionOptionsDC optionsDC = JsonConvert.DeserializeObject<PredictionOptionsDC>(options);

            using (var formsEntities = _WebApiContext.AppContext.GetPersistenceContext())
            {
                prediction_options predOptions = formsEntities.prediction_options.Where(p => p.bp_id == bpId).FirstOrDefault();
                if (predOptions == null)
                {
                    predOptions = new prediction_options { bp_id = bpId };
                    formsEntities.prediction_options.Add(predOptions);
                }

                predOptions.enable_predictions = optionsDC.EnablePredictions;
                predOptions.exclude_weekends = optionsDC.ExcludeWeekends;
                formsEntities.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the stored flags for the process; when no row exists, both flags come back true,
        /// so predictions read as enabled and weekends as excluded by default.
        /// </summary>
        public PredictionOptionsDC GetPredictionOptions(int bpId)
        {
            AuthorizationServices authorizationServices = new AuthorizationServices(_WebApiContext);
            if (!authorizationServices.IsDataAdmin(bpId))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NotAllowed);
            }

            prediction_options predOptions;

            using (var formsEntities = _WebApiContext.AppContext.GetPersistenceContext())
            {
                predOptions = formsEntities.prediction_options.Where(p => p.bp_id == bpId).FirstOrDefault();
                if (predOptions == null)
                {
                    predOptions = new prediction_options { bp_id = bpId, enable_predictions = true, exclude_weekends = true };

                    formsEntities.prediction_options.Add(predOptions);
                }
            }

            PredictionOptionsDC optionsDC = new PredictionOptionsDC
            {
                EnablePredictions = predOptions.enable_predictions,
                ExcludeWeekends = predOptions.exclude_weekends
            };

            return optionsDC;
        }

        /// <summary>
        /// The engine is deleted on the prediction server before its local record, so the local
        /// record is removed only after the server call returns.
        /// </summary>
        public void DeleteProject(string engineId)
        {
            AuthorizationServices authorizationServices = new AuthorizationServices(_WebApiContext);
            if (!authorizationServices.IsDataAdmin(-1))
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NotAllowed);
            }

            PredictionServerCommunicator.DeleteProject(engineId);

            _WebApiContext.PredictionRepository.Delete(new Guid(engineId));
        }

        public PredictionProjectDC SaveProject(string engineId, BaseEngineType baseEngineType, string name)
        {
            PredictionProjectDC projectDC = new PredictionProjectDC();
            AuthorizationServices authorizationServices = new AuthorizationServices(_WebApiContext);

            // A blank engine id means create: the server creates the project and returns its id. A
            // local engine record is then built with that id and the current user's latest
            // snapshot id as creator, inserted and committed.
            if (String.IsNullOrWhiteSpace(engineId))
            {
                if (!authorizationServices.IsDataAdmin(-1))
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NotAllowed);
                }

                projectDC = PredictionServerCommunicator.CreateProject(baseEngineType);

                prediction_engines engine = new prediction_engines();

                cf_users currentUser = _WebApiContext.CurrentLogonUserStub.GetUserObject();
                cf_user_snapshot userSnapshot = _WebApiContext.UserRepository.GetLatestSnapshot(currentUser);

                engine = CreateUpdatePredictionEngine(engine, new Guid(projectDC.EngineId), baseEngineType, name, userSnapshot.id);

                _WebApiContext.PredictionRepository.InsertGraph(engine);
                _WebApiContext.AppContext.Commit();
            }
            else
            {
                // Otherwise the existing record is updated in place. The caller needs view access
                // to that engine and must also pass the data-admin check; no creator is passed, so
                // the stored one is kept.
                prediction_engines engine = _WebApiContext.PredictionRepository.Find(new Guid(engineId));
                AuthorizationDC authorizationDC = authorizationServices.GetPredictionsAuthorization((Guid)engine.id);
                authorizationServices.CheckAuthorization(authorizationDC, AccessType.ViewAccess);
                if (!authorizationServices.IsDataAdmin(-1))
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.NotAllowed);
                }

                engine = CreateUpdatePredictionEngine(engine, new Guid(engineId), baseEngineType, name);
                _WebApiContext.AppContext.Commit();

                projectDC.EngineId = engine.id.ToString();
            }

            return projectDC;
        }

        /// <summary>
        /// Fills an engine record for both create and update. Creation date is set only while it
        /// still holds the DateTime default, creator only when one is given, and id, type, name and
        /// update date every time.
        /// </summary>
        private prediction_engines CreateUpdatePredictionEngine(prediction_engines engine, Guid engineId, BaseEngineType baseEngineType, string name, int? creator = null)
        {
            if (engine.creation_date == default(DateTime))
            {
                engine.creation_date = DateTime.UtcNow;
            }

            if (creator != null)
            {
                engine.creator = (int)creator;
            }
            engine.id = engineId;
            engine.type = baseEngineType;
            engine.name = name;
            engine.update_date = DateTime.UtcNow;

            return engine;
        }

        /// <summary>
        /// Runs the view-access check for the engine named by engineId. Train, SendTrainingData,
        /// ClearTrainingData and GetPrediction call it first, before loading the engine or
        /// contacting the server.
        /// </summary>
        private void Authenticate(string engineId)
        {
            AuthorizationServices authorizationServices = new AuthorizationServices(_WebApiContext);
            AuthorizationDC authorizationDC = authorizationServices.GetPredictionsAuthorization(new Guid(engineId));
            authorizationServices.CheckAuthorization(authorizationDC, AccessType.ViewAccess);
        }

        public string Train(string engineId)
        {
            Authenticate(engineId);

            prediction_engines engine = _WebApiContext.PredictionRepository.Find(new Guid(engineId));

            string response = PredictionServerCommunicator.Train(engine);

            return response;
        }

        public void SendTrainingData(string engineId, string postData)
        {
            Authenticate(engineId);

            prediction_engines engine = _WebApiContext.PredictionRepository.Find(new Guid(engineId));

            PredictionServerCommunicator.SendTrainingData(engine, postData);
        }

        public void ClearTrainingData(string engineId)
        {
            Authenticate(engineId);

            prediction_engines engine = _WebApiContext.PredictionRepository.Find(new Guid(engineId));

            PredictionServerCommunicator.ClearTrainingData(engine);
        }

        /// <summary>
        /// Only the engine's type is passed to the server here, whereas the training calls pass the
        /// whole record.
        /// </summary>
        public PredictionDC GetPrediction(string engineId, string predictionData)
        {
            Authenticate(engineId);

            prediction_engines engine = _WebApiContext.PredictionRepository.Find(new Guid(engineId));

            PredictionDC predictionDC = PredictionServerCommunicator.GetPrediction(engine.type, predictionData);

            return predictionDC;
        }
    }
}
