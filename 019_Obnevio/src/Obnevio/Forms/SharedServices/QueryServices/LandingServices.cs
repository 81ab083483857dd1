/*
 * Creates, lists, updates, deletes and converts landing records through the web API context given
 * to the constructor. Create and Update run the same input checks in the same order, then pass the
 * values through FindUniqueLandingFN, FindUniqueLandingName and ValidateJsonData before the entity
 * is stored or changed. Update, GetLandingById and DeleteLanding fetch the entity through
 * CheckExistingLanding, which also requires a logged-on user who is not a participant. Two
 * per-instance caches, one of entities and one of data contracts, are filled but not cleared by
 * this class, so a repeated id returns the same object.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.CommonUtils.Exceptions;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class LandingServices : ApiQueryServices
    {
        /// <summary>
        /// Used for list queries; this object is created with the service and shared by every Get
        /// call on it.
        /// </summary>
        private LandingQueryObject _LandingQueryObject = new LandingQueryObject();
        /// <summary>
        /// Keyed by landing_id; ConvertToDataContract returns an entry from here instead of
        /// building a new contract.
        /// </summary>
        private Dictionary<int, LandingDC> _landingCache = new Dictionary<int, LandingDC>();
        /// <summary>
        /// Entities already loaded by CheckExistingLanding, searched before the repository is
        /// queried.
        /// </summary>
        private List<landing> cachedLanding = new List<landing>();
        public const int LANDINGFRIENDLYNAME_MAX = 50;
        public const int LANDINGNAME_MAX = 200;

        public LandingServices(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
        }

        /// <summary>
        /// Checks run in a fixed order: caller permissions, blank friendly name, forbidden
        /// characters, blank full name, unset type. Only after all pass are the repository lookups
        /// for duplicates made.
        /// </summary>
        public landing Create(LandingDC landingDC)
        {
            // should check for user type(participant)
            if (_WebApiContext.UserRepository.IsParticipantUser(_WebApiContext.CurrentLogonUserStub.SID))
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FormsObjectAccessViolation);
            // A logged-on stub with no user object is rejected the same way as a participant.
            if (_WebApiContext.CurrentLogonUserStub.GetUserObject() == null)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FormsObjectAccessViolation);
            string FriendlyName = landingDC.FriendlyName;

            // newly generated landing friendly names get kicked out in middle-ware
            // but this check is supplemented here to catch hand-edited URLs
            if (string.IsNullOrWhiteSpace(FriendlyName)) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.LandingNoURLName);

            // Raiser AWP needs explicit checks for these characters in url, since they are ok for most servers but not for AWP/apache.
            string URLRestrictionString = @"[ #:.<>%/?+&*\\]";
            // The class matches any single character among space, # : . < > % / ? + & * and
            // backslash; for example "my-page" passes, while "my page" or "a.b" throws.
            if (Regex.IsMatch(FriendlyName, URLRestrictionString)) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPLandingURLPart);

            // landing full names can be anything but blank
            if (string.IsNullOrWhiteSpace(landingDC.Name))
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPLandingNoFullName);

            // landing types must be truly specified
            if (landingDC.Type == (int)LandingDCTypeValue.NotSet)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPLandingTypeInvalid);


            // Initializer order matters: a duplicate friendly name throws before the full name is
            // checked, and ValidateJsonData runs last, so its result may be an empty string when
            // the JSON is null or the type is not one it accepts.
            landing landing = new landing()
            {
                friendly_name = FindUniqueLandingFN(landingDC.FriendlyName),        // this checks for dupes
                name = FindUniqueLandingName(landingDC.Name),
                json_data = ValidateJsonData(landingDC.Type, landingDC.BpListJson)
            };

            // The entity is returned after the repository call, so callers can read values the
            // repository sets, such as its id.
            _WebApiContext.LandingRepository.InsertOrUpdate(landing);
            return landing;
        }

        public LandingDCListResponse Get(int limit, int offset, string sort)
        {
            var response = new LandingDCListResponse();
            response.LandingList = new LandingDCList();

            // limit is the number of records taken and offset the number skipped; no filter is
            // applied.
            IEnumerable<landing> LandingListQueryResult = GetLandingListQuery(limit, offset, sort);
            List<landing> landingList = LandingListQueryResult.ToList();

            foreach (var landing in landingList)
            {
                response.LandingList.Add(ConvertToDataContract(landing));
            }
            return response;
        }

        /// <summary>
        /// Validation matches Create except that no permission check happens until
        /// CheckExistingLanding runs after the input checks.
        /// </summary>
        public landing Update(int landingId, LandingDC landingDC)
        {
            // landing friendly names can not be blank
            if (string.IsNullOrWhiteSpace(landingDC.FriendlyName))
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.LandingNoURLName);

            // Raiser AWP needs explicit checks for these characters in url, since they are ok for most servers but not for AWP/apache.
            string URLRestrictionString = @"[ #:.<>%/?+&*\\]";
            if (Regex.IsMatch(landingDC.FriendlyName, URLRestrictionString))
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPLandingURLPart);

            // landing full names can be anything but blank
            if (string.IsNullOrWhiteSpace(landingDC.Name))
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPLandingNoFullName);

            // landing types must be truly specified
            if (landingDC.Type == (int)LandingDCTypeValue.NotSet)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.BPLandingTypeInvalid);

            landing landing = CheckExistingLanding(landingId);
            // Compared ignoring case so that only a real rename pays for the duplicate check:
            // stored "Home" with request "home" just takes the new casing, while request "About"
            // goes through FindUniqueLandingFN and throws if that name exists.
            if (landing.friendly_name.ToLower() != landingDC.FriendlyName.ToLower())
                landing.friendly_name = FindUniqueLandingFN(landingDC.FriendlyName);
            else
            if (landing.friendly_name != landingDC.FriendlyName)
                landing.friendly_name = landingDC.FriendlyName;

            // The duplicate check is done only on change; otherwise the landing's own name would
            // be found and reported as existing.
            if (landing.name != landingDC.Name)
            {
                landing.name = FindUniqueLandingName(landingDC.Name);
            }

            // Compared against the raw incoming string, so even an identical type with reformatted
            // JSON is revalidated and rewritten.
            if (landing.json_data != landingDC.BpListJson)
                landing.json_data = ValidateJsonData(landingDC.Type, landingDC.BpListJson);

            // Changes are made on the entity object returned by CheckExistingLanding; nothing in
            // this method calls the repository to save them.
            return landing;
        }

        public landing DeleteLanding(int landingId)
        {
            // Performs the same permission and existence checks as Update, throwing if the id is
            // negative or not found.
            var landing = CheckExistingLanding(landingId);
            _WebApiContext.LandingRepository.Delete(landing);
            return landing;
        }

        public virtual LandingDC ConvertToDataContract(landing landing)
        {
            // A cached contract is returned as is, even if the entity passed in has since changed.
            if (this._landingCache.Keys.Contains(landing.landing_id))
            {
                return _landingCache[landing.landing_id];
            }

            LandingDC landingDC = new LandingDC();

            landingDC.Id = landing.landing_id;
            landingDC.Name = landing.name;
            landingDC.FriendlyName = landing.friendly_name;
            landingDC.BpListJson = landing.json_data;
            this._landingCache.Add(landing.landing_id, landingDC);
            return landingDC;
        }

        // reads the landing type from the stored json and, for a process control landing,
        // collects the names and ids of the selected business processes that still exist.
        public int GetLandingTypeAndBpNamesById(string jsonStr, List<string> processNames, List<int> processIds)
        {
            // MaxJsonLength is raised so that a long stored bpList does not exceed the
            // serializer's default limit.
            JavaScriptSerializer js = new JavaScriptSerializer();
            js.MaxJsonLength = int.MaxValue;
            landingJson json = js.Deserialize<landingJson>(jsonStr);
            // A null result (for example from an empty string) yields type 0, and the caller's
            // lists are left untouched.
            if (json == null) return 0;
            if (json.type == (int)LandingDCTypeValue.ProcessControl && json.bpList != null)
            {
                foreach (landingSelectedBP BPIdInList in json.bpList)
                {
                    // Ids whose process no longer exists are skipped, so processNames and
                    // processIds are appended in pairs at the same index.
                    cf_business_processes bp = _WebApiContext.BusinessProcessRepository.Find(BPIdInList.id);
                    if (bp != null)
                    {
                        processNames.Add(bp.name);
                        processIds.Add(bp.bp_id);
                    }
                }
            }
            return json.type;
        }

        public landing GetLandingById(int id)
        {
            return CheckExistingLanding(id);
        }

        #region Actions
        /// <summary>
        /// Find a non-blank friendly name that is not duplicate for the landing page. If the suggested is invalid, will throw an exception
        /// </summary>
        /// <param name="hint">The friendly name hint, doesn't have to be blank</param>
        /// <returns>A unique name that could be used to identity a landing page</returns>
        private string FindUniqueLandingFN(string hint)
        {
            // The hint is returned unchanged; this method only rejects a name that a landing
            // already has and never generates an alternative.
            if (_WebApiContext.LandingRepository.GetFirstLandingByFriendlyName(hint) != null)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.LandingURLExists);
            return hint;
        }

        private string FindUniqueLandingName(string hint)
        {
            if (_WebApiContext.LandingRepository.GetFirstLandingByName(hint) != null)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.LandingFullNameExists);
            return hint;
        }
        /// <summary>
        /// Builds a fresh JSON object rather than storing the input, so only the type and the
        /// existing processes survive; the type comes from the parameter, not from the JSON.
        /// </summary>
        private string ValidateJsonData(int type, string jsonStr)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            js.MaxJsonLength = int.MaxValue;

            landingJson data = js.Deserialize<landingJson>(jsonStr);
            // Unparseable-to-object input such as null deserializes to null and is stored as an
            // empty string.
            if (data == null) return "";
            landingJson validJson = new landingJson();

            if (type == (int)LandingDCTypeValue.User ||
                type == (int)LandingDCTypeValue.UserUserSelect ||
                type == (int)LandingDCTypeValue.Default ||
                type == (int)LandingDCTypeValue.ProcessControl)
            {
                validJson.type = type;
                // Other accepted types keep no process list at all, even if the input contained
                // one.
                if (type == (int)LandingDCTypeValue.ProcessControl && data.bpList != null)
                {
                    foreach (landingSelectedBP e in data.bpList)
                    {
                        if (_WebApiContext.BusinessProcessRepository.Find(e.id) != null)
                        {
                            // The list is created only when the first existing process is found;
                            // for ProcessControl with ids [3, 9] where only 3 exists, entry 3 is
                            // kept, and if neither existed bpList stays null.
                            validJson.bpList = validJson.bpList ?? new List<landingSelectedBP>();
                            validJson.bpList.Add(e);
                        }
                    }
                }
                return js.Serialize(validJson);
            }
            else
            {
                // Types outside the four accepted values are stored as an empty string rather than
                // rejected.
                return "";
            }
        }

        private IEnumerable<landing> GetLandingListQuery(int recordQueriedCount, int recordSkippedCount, string sort)
        {
            // The sort parameter is read through dynamic, so SortKey and SortDirection are
            // resolved at runtime on the concrete object GetSortingMode returns.
            dynamic sortMode = GetSortingMode(sort);
            var landingListQueryResult = _LandingQueryObject.DoViewQuery(null, sortMode.SortKey, sortMode.SortDirection, recordQueriedCount, recordSkippedCount, _WebApiContext.AppContext);
            return landingListQueryResult;
        }

        /// <summary>
        /// Both branches sort by friendly_name; only the exact string "friendlyName_asc" gives
        /// ascending order, and any other value, including null, gives descending.
        /// </summary>
        private IQuerySortParameter GetSortingMode(string sortStr)
        {
            if (sortStr == "friendlyName_asc")
            {
                var modificationDateSortingDescending = new QuerySortParameter<landing, string>();
                // When medifying the Sortkey below, don't forget to modify the colum name in Landing.Get in LandingController.cs
                modificationDateSortingDescending.SortKey = t => t.friendly_name;
                modificationDateSortingDescending.SortDirection = SortDirection.Ascending;
                return modificationDateSortingDescending;
            }
            else
            {
                var modificationDateSortingDescending = new QuerySortParameter<landing, string>();
                // When medifying the Sortkey below, don't forget to modify the colum name in Landing.Get in LandingController.cs
                modificationDateSortingDescending.SortKey = t => t.friendly_name;
                modificationDateSortingDescending.SortDirection = SortDirection.Descending;
                return modificationDateSortingDescending;
            }
        }

        /// <summary>
        /// Permission checks come first so that an unauthorised caller gets an access violation
        /// even for an id that does not exist.
        /// </summary>
        private landing CheckExistingLanding(int landingId)
        {
            // should check for user type(participant)
            if (_WebApiContext.UserRepository.IsParticipantUser(_WebApiContext.CurrentLogonUserStub.SID)) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FormsObjectAccessViolation);
            if (_WebApiContext.CurrentLogonUserStub.GetUserObject() == null) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FormsObjectAccessViolation);

            // Zero is not rejected here; only negative ids fail this check.
            if (landingId < 0) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.LandingInvalidID);
            // The list is searched linearly, and a landing found in the repository is added so a
            // later call with the same id on this instance skips the repository.
            var landing = cachedLanding.FirstOrDefault(t => t.landing_id == landingId);
            if (landing == null)
            {
                landing = _WebApiContext.LandingRepository.Find(landingId);
                // The id is passed to the exception so the message can name the missing landing.
                if (landing == null) throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.LandingDoesNotExist, landingId);
                cachedLanding.Add(landing);
            }
            return landing;
        }
        #endregion Actions
    }
}
