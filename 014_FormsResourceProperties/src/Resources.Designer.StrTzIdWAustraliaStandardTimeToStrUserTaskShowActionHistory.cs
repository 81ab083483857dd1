/*
 * Exposes stored text entries as static read-only string properties, each of which looks itself up
 * through ResourceManager.GetString with its own name as the key and the shared resourceCulture
 * value as the culture. No property caches its result or depends on another, so they can be read
 * in any order and any number of times. The only shared state is ResourceManager and
 * resourceCulture. Whatever culture resourceCulture holds when a property is read decides which
 * text that read gets, for every property alike. The entries run from time-zone labels through
 * upload, upgrade, user and task messages.
 */
namespace FormsResource.Properties {
    public partial class Resources {

        /// <summary>
        /// The key passed to GetString is a string literal typed separately from the property name,
        /// so the two match only because they are written the same. Renaming this property does not
        /// rename the key. Editing only the literal would make the property read a different entry.
        /// </summary>
        public static string STR_TZ_ID_W_AUSTRALIA_STANDARD_TIME {
            get {
                // Nothing is kept between calls. Each read does a new lookup, so a later change to
                // resourceCulture shows up on the next read of this property with no reset step.
                return ResourceManager.GetString("STR_TZ_ID_W_AUSTRALIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one returns exactly what GetString yields, with no check or
        /// default. A caller that needs fallback text when an entry cannot be found has to supply
        /// it itself.
        /// </summary>
        public static string STR_TZ_ID_W_CENTRAL_AFRICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_W_CENTRAL_AFRICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_ID_W_EUROPE_STANDARD_TIME and STR_TZ_W_EUROPE_STANDARD_TIME further down are two
        /// separate keys with separate lookups. They can carry different texts, and editing one
        /// entry leaves the other as it was.
        /// </summary>
        public static string STR_TZ_ID_W_EUROPE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_W_EUROPE_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key names summer time. Unlike its ID-form neighbours, no property below reads a
        /// matching STR_TZ_ key without the ID segment, so this getter is the one accessor here for
        /// that entry.
        /// </summary>
        public static string STR_TZ_ID_W_EUROPE_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_W_EUROPE_SUMMER_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys are compared as whole strings. The WEST_ spelling here and the W_ spelling of the
        /// entries above are unrelated lookups, so this key never resolves to a W_ entry or the
        /// reverse.
        /// </summary>
        public static string STR_TZ_ID_WEST_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_WEST_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every property passes the same shared resourceCulture as the culture argument. Switching
        /// it once changes the text returned by this getter and all the others together, not one at
        /// a time.
        /// </summary>
        public static string STR_TZ_ID_WEST_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_WEST_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property is static and has no setter, so callers can only read the looked-up text.
        /// To change what it returns, change the stored entry or the culture; the property cannot
        /// be assigned.
        /// </summary>
        public static string STR_TZ_ID_YAKUTSK_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_YAKUTSK_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the keys drop the ID segment. Reading STR_TZ_INDIA_STANDARD_TIME asks
        /// GetString only for "STR_TZ_INDIA_STANDARD_TIME", and no STR_TZ_ID_ form of the key is
        /// tried as a second attempt.
        /// </summary>
        public static string STR_TZ_INDIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_INDIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked trace: a read calls GetString("STR_TZ_IRAN_STANDARD_TIME", resourceCulture) once
        /// and returns its result directly. There is no second call, no trimming and no formatting
        /// between the lookup and the return.
        /// </summary>
        public static string STR_TZ_IRAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_IRAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ISRAEL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ISRAEL_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter only fetches a string. Nothing here turns the label into an offset or
        /// time-zone rules, so any link between this text and real clock behaviour is not made by
        /// this property.
        /// </summary>
        public static string STR_TZ_JORDAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_JORDAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each property does its own lookup. Filling a list with ten of these labels means ten
        /// separate GetString calls, one per property read, each using the resourceCulture of that
        /// moment.
        /// </summary>
        public static string STR_TZ_KALININGRAD_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_KALININGRAD_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_KOREA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_KOREA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_LIBYA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_LIBYA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_LINE_ISLANDS_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_LINE_ISLANDS_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_MAGADAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MAGADAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_MAURITIUS_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MAURITIUS_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_MIDDLE_EAST_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MIDDLE_EAST_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_MONTEVIDEO_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MONTEVIDEO_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_MOROCCO_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MOROCCO_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_MOUNTAIN_STANDARD_TIME and the _MEXICO key after it are distinct because the
        /// lookup matches the full key. The shorter key never stands in for the longer one, and
        /// this code does not split off the suffix or read it as a region.
        /// </summary>
        public static string STR_TZ_MOUNTAIN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MOUNTAIN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_MOUNTAIN_STANDARD_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_MOUNTAIN_STANDARD_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_MYANMAR_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_MYANMAR_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The N_ prefix here and the NORTH_ prefix on keys below are different strings. Each label
        /// is looked up only under the exact spelling written in its own getter.
        /// </summary>
        public static string STR_TZ_N_CENTRAL_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_N_CENTRAL_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_NAMIBIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_NAMIBIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each getter stands alone. Adding another time-zone label means adding one more property
        /// of this shape whose literal equals its name. No property here keeps a list of the others
        /// that would need updating.
        /// </summary>
        public static string STR_TZ_NEPAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_NEPAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_NEW_ZEALAND_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_NEW_ZEALAND_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_NEWFOUNDLAND_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_NEWFOUNDLAND_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and STR_TZ_NORTH_ASIA_STANDARD_TIME below share the STR_TZ_NORTH_ASIA_ start
        /// but differ after it. Matching is on the whole key, so neither read can return the
        /// other's text.
        /// </summary>
        public static string STR_TZ_NORTH_ASIA_EAST_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_NORTH_ASIA_EAST_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_NORTH_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_NORTH_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// PACIFIC_SA here and SA_PACIFIC further down hold the same words in a different order,
        /// which makes them two unrelated keys. Swapping the literal in either getter would make it
        /// read the other entry.
        /// </summary>
        public static string STR_TZ_PACIFIC_SA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_PACIFIC_SA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_PACIFIC_STANDARD_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_PACIFIC_STANDARD_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_PAKISTAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_PAKISTAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_PARAGUAY_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_PARAGUAY_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ROMANCE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ROMANCE_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses the RUSSIA_ stem while the next ones use RUSSIAN_. The getters keep those
        /// stems exactly as written, and a lookup under the other stem would be a different entry.
        /// </summary>
        public static string STR_TZ_RUSSIA_3_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_RUSSIA_3_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_RUSSIAN_10_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_RUSSIAN_10_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_RUSSIAN_11_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_RUSSIAN_11_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is spelled with TIIME, matching the property name. The stored entry must carry
        /// that same spelling, because a lookup using the TIME spelling is a different key and
        /// would not reach it.
        /// </summary>
        public static string STR_TZ_RUSSIAN_STANDARD_TIIME {
            get {
                return ResourceManager.GetString("STR_TZ_RUSSIAN_STANDARD_TIIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SA_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SA_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Word order is part of the key, so STR_TZ_SA_PACIFIC_STANDARD_TIME and
        /// STR_TZ_PACIFIC_SA_STANDARD_TIME are fetched and stored independently. Neither property
        /// can return the other's text.
        /// </summary>
        public static string STR_TZ_SA_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SA_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SA_WESTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SA_WESTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SAMOA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SAMOA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SE_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SE_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SINGAPORE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SINGAPORE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SOUTH_AFRICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SOUTH_AFRICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SRI_LANKA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SRI_LANKA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_SYRIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_SYRIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_TAIPEI_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_TAIPEI_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_TASMANIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_TASMANIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_TOKYO_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_TOKYO_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_TONGA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_TONGA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_TURKEY_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_TURKEY_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ULAANBAATAR_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ULAANBAATAR_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_US_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_US_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_US_MOUNTAIN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_US_MOUNTAIN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_UTC and the numbered keys after it are all separate entries. The digits in
        /// STR_TZ_UTC_02, STR_TZ_UTC_11 and STR_TZ_UTC_12 are only part of the key text; nothing
        /// here parses them as an offset.
        /// </summary>
        public static string STR_TZ_UTC {
            get {
                return ResourceManager.GetString("STR_TZ_UTC", resourceCulture);
            }
        }
        
        public static string STR_TZ_UTC_02 {
            get {
                return ResourceManager.GetString("STR_TZ_UTC_02", resourceCulture);
            }
        }
        
        public static string STR_TZ_UTC_11 {
            get {
                return ResourceManager.GetString("STR_TZ_UTC_11", resourceCulture);
            }
        }
        
        public static string STR_TZ_UTC_12 {
            get {
                return ResourceManager.GetString("STR_TZ_UTC_12", resourceCulture);
            }
        }
        
        public static string STR_TZ_VENEZUELA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_VENEZUELA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_VLADIVOSTOK_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_VLADIVOSTOK_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with STR_TZ_RUSSIAN_STANDARD_TIIME above, this key keeps the TIIME spelling in both
        /// the property name and the literal. Both must stay identical to the stored entry name for
        /// the lookup to find it.
        /// </summary>
        public static string STR_TZ_VOLGOGRAD_STANDARD_TIIME {
            get {
                return ResourceManager.GetString("STR_TZ_VOLGOGRAD_STANDARD_TIIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This reads STR_TZ_W_AUSTRALIA_STANDARD_TIME, a different key from the STR_TZ_ID_ form
        /// near the top. Code that needs both texts has to read both properties, since neither
        /// getter consults the other.
        /// </summary>
        public static string STR_TZ_W_AUSTRALIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_W_AUSTRALIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_W_CENTRAL_AFRICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_W_CENTRAL_AFRICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_W_EUROPE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_W_EUROPE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_WEST_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_WEST_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_WEST_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_WEST_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_YAKUTSK_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_YAKUTSK_STANDARD_TIME", resourceCulture);
            }
        }
        /// <summary>
        /// The time-zone keys end above, and the entries from here carry other labels and messages,
        /// with the same getter shape. The text comes back as stored with no formatting, so any
        /// value a message refers to must be inserted by the caller.
        /// </summary>
        public static string STR_UNABLE_TO_DELETE_VOLUME_BECAUSE_BP_USING {
            get {
                return ResourceManager.GetString("STR_UNABLE_TO_DELETE_VOLUME_BECAUSE_BP_USING", resourceCulture);
            }
        }
        
        public static string STR_UNABLE_TO_SAVE_DRAFT {
            get {
                return ResourceManager.GetString("STR_UNABLE_TO_SAVE_DRAFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_UNASSIGNED and STR_UNASSIGNED_TASKS are looked up separately. The shorter key does
        /// not act as a prefix search; it returns only its own entry.
        /// </summary>
        public static string STR_UNASSIGNED {
            get {
                return ResourceManager.GetString("STR_UNASSIGNED", resourceCulture);
            }
        }
        
        public static string STR_UNASSIGNED_TASKS {
            get {
                return ResourceManager.GetString("STR_UNASSIGNED_TASKS", resourceCulture);
            }
        }
        
        public static string STR_UNAUTHORIZED_LFDS_USER {
            get {
                return ResourceManager.GetString("STR_UNAUTHORIZED_LFDS_USER", resourceCulture);
            }
        }
        
        public static string STR_UNCLAIM {
            get {
                return ResourceManager.GetString("STR_UNCLAIM", resourceCulture);
            }
        }
        
        public static string STR_UNCLAIMED {
            get {
                return ResourceManager.GetString("STR_UNCLAIMED", resourceCulture);
            }
        }
        
        public static string STR_UNCLAIMED_TASKS {
            get {
                return ResourceManager.GetString("STR_UNCLAIMED_TASKS", resourceCulture);
            }
        }
        
        public static string STR_UNDERLINE {
            get {
                return ResourceManager.GetString("STR_UNDERLINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked example: if resourceCulture holds a culture when this is read, the call becomes
        /// GetString("STR_UNDO", that culture). Reading again after resourceCulture changes repeats
        /// the lookup under the new culture.
        /// </summary>
        public static string STR_UNDO {
            get {
                return ResourceManager.GetString("STR_UNDO", resourceCulture);
            }
        }
        
        public static string STR_UNHANDLED_ERROR_THROW_EVENT {
            get {
                return ResourceManager.GetString("STR_UNHANDLED_ERROR_THROW_EVENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STR_UNKNOWN group below shares a prefix, but each getter names its full key.
        /// STR_UNKNOWN_ERROR, STR_UNKNOWN_POLICY and the rest are independent entries that can be
        /// edited one at a time.
        /// </summary>
        public static string STR_UNKNOWN {
            get {
                return ResourceManager.GetString("STR_UNKNOWN", resourceCulture);
            }
        }
        
        public static string STR_UNKNOWN_ERROR {
            get {
                return ResourceManager.GetString("STR_UNKNOWN_ERROR", resourceCulture);
            }
        }
        
        public static string STR_UNKNOWN_POLICY {
            get {
                return ResourceManager.GetString("STR_UNKNOWN_POLICY", resourceCulture);
            }
        }
        
        public static string STR_UNKNOWN_SIZE {
            get {
                return ResourceManager.GetString("STR_UNKNOWN_SIZE", resourceCulture);
            }
        }
        
        public static string STR_UNKNOWN_TOOLTIP {
            get {
                return ResourceManager.GetString("STR_UNKNOWN_TOOLTIP", resourceCulture);
            }
        }
        
        public static string STR_UNPUBLISH {
            get {
                return ResourceManager.GetString("STR_UNPUBLISH", resourceCulture);
            }
        }
        
        public static string STR_UNPUBLISHED {
            get {
                return ResourceManager.GetString("STR_UNPUBLISHED", resourceCulture);
            }
        }
        
        public static string STR_UNPUBLISHING {
            get {
                return ResourceManager.GetString("STR_UNPUBLISHING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Long keys are matched character for character, like short ones. This literal must stay
        /// identical to the stored entry name, including every underscore, for the read to find its
        /// text.
        /// </summary>
        public static string STR_UNREFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION {
            get {
                return ResourceManager.GetString("STR_UNREFERENCED_FILE_RETENTION_TOTAL_LIMIT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string STR_UNREFERENCED_FILES {
            get {
                return ResourceManager.GetString("STR_UNREFERENCED_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_UNREFERENCED_STATS_INFO_TOTAL_COUNT and the _SIZE key after it differ only in the
        /// last word. An edit to the literal that changes that word quietly switches which entry
        /// the property returns.
        /// </summary>
        public static string STR_UNREFERENCED_STATS_INFO_TOTAL_COUNT {
            get {
                return ResourceManager.GetString("STR_UNREFERENCED_STATS_INFO_TOTAL_COUNT", resourceCulture);
            }
        }
        
        public static string STR_UNREFERENCED_STATS_INFO_TOTAL_SIZE {
            get {
                return ResourceManager.GetString("STR_UNREFERENCED_STATS_INFO_TOTAL_SIZE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three UNSUPPORT_BROWSER properties keep the UNSUPPORT form as written in their
        /// literals. The stored entries have to use exactly that text for these lookups to match.
        /// </summary>
        public static string STR_UNSUPPORT_BROWSER {
            get {
                return ResourceManager.GetString("STR_UNSUPPORT_BROWSER", resourceCulture);
            }
        }
        
        public static string STR_UNSUPPORT_BROWSER_ACTION {
            get {
                return ResourceManager.GetString("STR_UNSUPPORT_BROWSER_ACTION", resourceCulture);
            }
        }
        
        public static string STR_UNSUPPORT_BROWSER_DESC {
            get {
                return ResourceManager.GetString("STR_UNSUPPORT_BROWSER_DESC", resourceCulture);
            }
        }
        
        public static string STR_UNTITLED {
            get {
                return ResourceManager.GetString("STR_UNTITLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_UNUSED_VARIABLES and STR_UNUSED_VARS are two keys with two lookups, not aliases.
        /// Their texts are kept apart, and code reading one will not see edits made to the other.
        /// </summary>
        public static string STR_UNUSED_VARIABLES {
            get {
                return ResourceManager.GetString("STR_UNUSED_VARIABLES", resourceCulture);
            }
        }
        
        public static string STR_UNUSED_VARS {
            get {
                return ResourceManager.GetString("STR_UNUSED_VARS", resourceCulture);
            }
        }
        
        public static string STR_UPDATE {
            get {
                return ResourceManager.GetString("STR_UPDATE", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_DATA {
            get {
                return ResourceManager.GetString("STR_UPDATE_DATA", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_EMAIL {
            get {
                return ResourceManager.GetString("STR_UPDATE_EMAIL", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_EMAIL_TO {
            get {
                return ResourceManager.GetString("STR_UPDATE_EMAIL_TO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WRN_MSG part stays exactly as written in the key. The read returns whatever is
        /// stored under STR_UPDATE_EMAIL_WRN_MSG for the current resourceCulture, and the getter
        /// adds nothing to it.
        /// </summary>
        public static string STR_UPDATE_EMAIL_WRN_MSG {
            get {
                return ResourceManager.GetString("STR_UPDATE_EMAIL_WRN_MSG", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_FILTER_SUCCESS {
            get {
                return ResourceManager.GetString("STR_UPDATE_FILTER_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_LANDING_SUCCESS {
            get {
                return ResourceManager.GetString("STR_UPDATE_LANDING_SUCCESS", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_LIC_IN_TIME {
            get {
                return ResourceManager.GetString("STR_UPDATE_LIC_IN_TIME", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_LIC_LATER {
            get {
                return ResourceManager.GetString("STR_UPDATE_LIC_LATER", resourceCulture);
            }
        }
        
        public static string STR_UPDATE_VARIABLE_VALUE {
            get {
                return ResourceManager.GetString("STR_UPDATE_VARIABLE_VALUE", resourceCulture);
            }
        }
        
        public static string STR_UPGRADE {
            get {
                return ResourceManager.GetString("STR_UPGRADE", resourceCulture);
            }
        }
        
        public static string STR_UPGRADE_DISMISS {
            get {
                return ResourceManager.GetString("STR_UPGRADE_DISMISS", resourceCulture);
            }
        }
        
        public static string STR_UPGRADE_TITLE {
            get {
                return ResourceManager.GetString("STR_UPGRADE_TITLE", resourceCulture);
            }
        }
        
        public static string STR_UPGRADE_WAIT {
            get {
                return ResourceManager.GetString("STR_UPGRADE_WAIT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_UPGRADEVER_TITLE has no underscore between UPGRADE and VER, which makes it a key
        /// distinct from STR_UPGRADE_TITLE above. The two titles are stored and fetched
        /// independently.
        /// </summary>
        public static string STR_UPGRADEVER_TITLE {
            get {
                return ResourceManager.GetString("STR_UPGRADEVER_TITLE", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD {
            get {
                return ResourceManager.GetString("STR_UPLOAD", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_ANOTHER_FILE {
            get {
                return ResourceManager.GetString("STR_UPLOAD_ANOTHER_FILE", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_COMPLETE {
            get {
                return ResourceManager.GetString("STR_UPLOAD_COMPLETE", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_CSV {
            get {
                return ResourceManager.GetString("STR_UPLOAD_CSV", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label and description pairs such as STR_UPLOAD_PROCESS and STR_UPLOAD_PROCESS_DESC are
        /// fetched by separate reads. A caller that shows both makes two lookups, each using
        /// resourceCulture as it stands at that read.
        /// </summary>
        public static string STR_UPLOAD_PROCESS {
            get {
                return ResourceManager.GetString("STR_UPLOAD_PROCESS", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_PROCESS_DESC {
            get {
                return ResourceManager.GetString("STR_UPLOAD_PROCESS_DESC", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_PROCESS_DROPDOWN {
            get {
                return ResourceManager.GetString("STR_UPLOAD_PROCESS_DROPDOWN", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_SENDER_TIP {
            get {
                return ResourceManager.GetString("STR_UPLOAD_SENDER_TIP", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_TEAM {
            get {
                return ResourceManager.GetString("STR_UPLOAD_TEAM", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_TEAM_DESC {
            get {
                return ResourceManager.GetString("STR_UPLOAD_TEAM_DESC", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_USERS {
            get {
                return ResourceManager.GetString("STR_UPLOAD_USERS", resourceCulture);
            }
        }
        
        public static string STR_UPLOAD_USERS_DESC {
            get {
                return ResourceManager.GetString("STR_UPLOAD_USERS_DESC", resourceCulture);
            }
        }
        
        public static string STR_UPLOADED_PROCESSES {
            get {
                return ResourceManager.GetString("STR_UPLOADED_PROCESSES", resourceCulture);
            }
        }
        
        public static string STR_UPLOADING {
            get {
                return ResourceManager.GetString("STR_UPLOADING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns the text stored under STR_URL without checking its form. No parsing
        /// as an address happens here.
        /// </summary>
        public static string STR_URL {
            get {
                return ResourceManager.GetString("STR_URL", resourceCulture);
            }
        }
        
        public static string STR_URL_ANNEX {
            get {
                return ResourceManager.GetString("STR_URL_ANNEX", resourceCulture);
            }
        }
        
        public static string STR_URL_REDIRECT {
            get {
                return ResourceManager.GetString("STR_URL_REDIRECT", resourceCulture);
            }
        }
        
        public static string STR_USE_CURRENT_LOCATION {
            get {
                return ResourceManager.GetString("STR_USE_CURRENT_LOCATION", resourceCulture);
            }
        }
        
        public static string STR_USE_OBNEVIO_DIRECTORY_SERVER {
            get {
                return ResourceManager.GetString("STR_USE_OBNEVIO_DIRECTORY_SERVER", resourceCulture);
            }
        }
        
        public static string STR_USE_OBNEVIO_SERVER {
            get {
                return ResourceManager.GetString("STR_USE_OBNEVIO_SERVER", resourceCulture);
            }
        }
        
        public static string STR_USE_PARENT_VOLUME {
            get {
                return ResourceManager.GetString("STR_USE_PARENT_VOLUME", resourceCulture);
            }
        }
        
        public static string STR_USE_SSL_CONNECTION {
            get {
                return ResourceManager.GetString("STR_USE_SSL_CONNECTION", resourceCulture);
            }
        }
        
        public static string STR_USE_THE_FORM_CHANGE_PSW {
            get {
                return ResourceManager.GetString("STR_USE_THE_FORM_CHANGE_PSW", resourceCulture);
            }
        }
        
        public static string STR_USE_TIME_FOR_DUEDATE {
            get {
                return ResourceManager.GetString("STR_USE_TIME_FOR_DUEDATE", resourceCulture);
            }
        }
        
        public static string STR_USE_WINDOWS_AUTHENTICATION {
            get {
                return ResourceManager.GetString("STR_USE_WINDOWS_AUTHENTICATION", resourceCulture);
            }
        }
        
        public static string STR_USED_IN {
            get {
                return ResourceManager.GetString("STR_USED_IN", resourceCulture);
            }
        }
        
        public static string STR_USER {
            get {
                return ResourceManager.GetString("STR_USER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message text like this is returned as stored. If the entry contains format markers, they
        /// reach the caller untouched, because the getter does no string formatting of its own.
        /// </summary>
        public static string STR_USER_ALREADY_ADDED {
            get {
                return ResourceManager.GetString("STR_USER_ALREADY_ADDED", resourceCulture);
            }
        }
        
        public static string STR_USER_AUTHENTICATION_METHOD {
            get {
                return ResourceManager.GetString("STR_USER_AUTHENTICATION_METHOD", resourceCulture);
            }
        }
        
        public static string STR_USER_AUTHENTICATION_TITLE {
            get {
                return ResourceManager.GetString("STR_USER_AUTHENTICATION_TITLE", resourceCulture);
            }
        }
        
        public static string STR_USER_DELETED {
            get {
                return ResourceManager.GetString("STR_USER_DELETED", resourceCulture);
            }
        }
        
        public static string STR_USER_EMAIL_LABEL {
            get {
                return ResourceManager.GetString("STR_USER_EMAIL_LABEL", resourceCulture);
            }
        }
        
        public static string STR_USER_INFO {
            get {
                return ResourceManager.GetString("STR_USER_INFO", resourceCulture);
            }
        }
        
        public static string STR_USER_MANAGEMENT {
            get {
                return ResourceManager.GetString("STR_USER_MANAGEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_USER_NAME and STR_USER_NAME1 below are separate keys. The trailing 1 belongs to the
        /// key string, so the two can hold different texts and neither reads the other.
        /// </summary>
        public static string STR_USER_NAME {
            get {
                return ResourceManager.GetString("STR_USER_NAME", resourceCulture);
            }
        }
        
        public static string STR_USER_NAME1 {
            get {
                return ResourceManager.GetString("STR_USER_NAME1", resourceCulture);
            }
        }
        
        public static string STR_USER_NAMES {
            get {
                return ResourceManager.GetString("STR_USER_NAMES", resourceCulture);
            }
        }
        
        public static string STR_USER_NOT_PART_OF_AUTHORIZED_GROUP {
            get {
                return ResourceManager.GetString("STR_USER_NOT_PART_OF_AUTHORIZED_GROUP", resourceCulture);
            }
        }
        
        public static string STR_USER_OR_GROUP {
            get {
                return ResourceManager.GetString("STR_USER_OR_GROUP", resourceCulture);
            }
        }
        
        public static string STR_USER_REJECTED {
            get {
                return ResourceManager.GetString("STR_USER_REJECTED", resourceCulture);
            }
        }
        
        public static string STR_USER_ROLE {
            get {
                return ResourceManager.GetString("STR_USER_ROLE", resourceCulture);
            }
        }
        
        public static string STR_USER_ROLE_DESC {
            get {
                return ResourceManager.GetString("STR_USER_ROLE_DESC", resourceCulture);
            }
        }
        
        public static string STR_USER_SETTINGS_CAPITAL {
            get {
                return ResourceManager.GetString("STR_USER_SETTINGS_CAPITAL", resourceCulture);
            }
        }
        
        public static string STR_USER_SETTINGS_SAVE_SUCCEEDED {
            get {
                return ResourceManager.GetString("STR_USER_SETTINGS_SAVE_SUCCEEDED", resourceCulture);
            }
        }
        
        public static string STR_USER_SYNC_ALREADY_IN_PROGRESS {
            get {
                return ResourceManager.GetString("STR_USER_SYNC_ALREADY_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string STR_USER_SYNC_COMPLETE {
            get {
                return ResourceManager.GetString("STR_USER_SYNC_COMPLETE", resourceCulture);
            }
        }
        
        public static string STR_USER_SYNC_UTIL_DESC {
            get {
                return ResourceManager.GetString("STR_USER_SYNC_UTIL_DESC", resourceCulture);
            }
        }
        
        public static string STR_USER_SYNCHRONIZATION {
            get {
                return ResourceManager.GetString("STR_USER_SYNCHRONIZATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_USER_TASK is the shortest of the STR_USER_TASK keys that follow. Because lookups
        /// match whole keys, reading it never returns the text of STR_USER_TASK_DESC or any other
        /// longer key.
        /// </summary>
        public static string STR_USER_TASK {
            get {
                return ResourceManager.GetString("STR_USER_TASK", resourceCulture);
            }
        }
        
        public static string STR_USER_TASK_ACTION_HISTORY_ACCESS {
            get {
                return ResourceManager.GetString("STR_USER_TASK_ACTION_HISTORY_ACCESS", resourceCulture);
            }
        }
        
        public static string STR_USER_TASK_DESC {
            get {
                return ResourceManager.GetString("STR_USER_TASK_DESC", resourceCulture);
            }
        }
        
        public static string STR_USER_TASK_DISTRIBUTION {
            get {
                return ResourceManager.GetString("STR_USER_TASK_DISTRIBUTION", resourceCulture);
            }
        }
        
        public static string STR_USER_TASK_OVERVIEW {
            get {
                return ResourceManager.GetString("STR_USER_TASK_OVERVIEW", resourceCulture);
            }
        }
        
        public static string STR_USER_TASK_RUNTIME_ERROR {
            get {
                return ResourceManager.GetString("STR_USER_TASK_RUNTIME_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _S suffix is just part of the key. Reading this property asks GetString for
        /// "STR_USER_TASK_S" and nothing else, so its text is unrelated to STR_USER_TASK unless the
        /// stored entries happen to match.
        /// </summary>
        public static string STR_USER_TASK_S {
            get {
                return ResourceManager.GetString("STR_USER_TASK_S", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every other property here, this one makes one GetString call with its own name and
        /// resourceCulture and returns the result unchanged. Nothing is left behind after the read.
        /// </summary>
        public static string STR_USER_TASK_SHOW_ACTION_HISTORY {
            get {
                return ResourceManager.GetString("STR_USER_TASK_SHOW_ACTION_HISTORY", resourceCulture);
            }
        }
    }
}
