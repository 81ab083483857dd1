/*
 * Looks up string resources by key through static read-only properties, one for each STR_TZ_
 * entry. Each getter passes its own fixed key and the shared resourceCulture to
 * ResourceManager.GetString and returns the result unchanged. Nothing is cached or checked here,
 * so every read repeats the lookup and uses whatever resourceCulture holds at that moment. The
 * properties do not depend on each other and may be read in any order. Only the key literals tie
 * these getters to the stored entries, so each must match its entry character for character.
 */
namespace FormsResource.Properties {
    public partial class Resources {
        
        /// <summary>
        /// The compiler checks the property name but not the key literal inside it. A key that
        /// doesn't match a stored entry shows up only at runtime, when this getter hands back
        /// whatever the lookup yields. The getter adds no fallback or default, so a null result
        /// reaches the caller unchanged.
        /// </summary>
        public static string STR_TZ_FLE_STANDARD_TIME {
            get {
                // resourceCulture is read on every call rather than captured once. If it changes
                // between two reads of this property, the second read asks for the entry in the
                // new culture. Neither this getter nor any other in the class keeps the earlier
                // result.
                return ResourceManager.GetString("STR_TZ_FLE_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and STR_TZ_ID_GEORGIAN_STANDARD_TIME further down are different literals, so
        /// they name two separate entries. Editing the stored text of one never changes what the
        /// other property returns.
        /// </summary>
        public static string STR_TZ_GEORGIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_GEORGIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every getter here is static and has no parameters, so callers read it as
        /// Resources.STR_TZ_GMT_STANDARD_TIME without making an instance. All callers share the one
        /// ResourceManager and the one resourceCulture that the getters read.
        /// </summary>
        public static string STR_TZ_GMT_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_GMT_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: with resourceCulture set to a culture whose resources hold an entry named
        /// STR_TZ_GREENLAND_STANDARD_TIME, this returns that entry's text as stored. The result
        /// depends only on this key and that culture, never on which other properties were read
        /// first.
        /// </summary>
        public static string STR_TZ_GREENLAND_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_GREENLAND_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_GREENWICH_STANDARD_TIME and STR_TZ_GMT_STANDARD_TIME pass different keys. Each
        /// returns its own entry, even where a caller treats the two as related.
        /// </summary>
        public static string STR_TZ_GREENWICH_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_GREENWICH_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// In every getter in this class the property name and the key literal are identical, so a
        /// search for either one finds both the accessor and the key. Keeping them identical when
        /// adding a getter preserves that.
        /// </summary>
        public static string STR_TZ_GTB_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_GTB_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the seven getters whose keys lack the ID_ segment. Each of the seven
        /// has a counterpart with STR_TZ_ID_ further down, and each pair reads two independent
        /// entries.
        /// </summary>
        public static string STR_TZ_HAWAIIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_HAWAIIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here on every key begins with STR_TZ_ID_. There is no setter, so callers cannot
        /// replace the text. Changing what this returns means editing the stored entry for this
        /// key, not this code.
        /// </summary>
        public static string STR_TZ_ID_AFGHANISTAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AFGHANISTAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_ID_ALASKAN_DAYLIGHT_TIME and the STANDARD getter below it read separate entries.
        /// Nothing here chooses between them from a date or offset, so that choice rests entirely
        /// with the caller.
        /// </summary>
        public static string STR_TZ_ID_ALASKAN_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ALASKAN_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ALASKAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ALASKAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// ARAB, ARABIAN and ARABIC differ only at the end. Each getter passes its full literal,
        /// and a key has to match exactly, so none of the three is returned in place of another.
        /// </summary>
        public static string STR_TZ_ID_ARAB_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ARAB_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ARABIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ARABIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ARABIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ARABIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The stored text is returned exactly as the lookup gives it. This getter does no
        /// trimming, formatting or substitution, so any such work falls to the caller.
        /// </summary>
        public static string STR_TZ_ID_ARGENTINA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ARGENTINA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ATLANTIC_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ATLANTIC_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ATLANTIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ATLANTIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_AUS_CENTRAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AUS_CENTRAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Because each getter is a separate static property, several can be read in one expression
        /// in any order. Each read does its own independent lookup with the current
        /// resourceCulture.
        /// </summary>
        public static string STR_TZ_ID_AUS_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AUS_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_AZERBAIJAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AZERBAIJAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The alternate form here is named SUMMER, not DAYLIGHT, and the key is matched literally.
        /// A caller has to use this exact property, since a DAYLIGHT spelling of the same name
        /// would be a different key.
        /// </summary>
        public static string STR_TZ_ID_AZERBAIJAN_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AZERBAIJAN_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_AZORES_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AZORES_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_AZORES_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_AZORES_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_BAHIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_BAHIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_BANGLADESH_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_BANGLADESH_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both the property name and the key end in TIIME. Code that refers to this value must use
        /// that spelling to compile, and the lookup finds only an entry stored under this exact
        /// key.
        /// </summary>
        public static string STR_TZ_ID_BELARUS_STANDARD_TIIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_BELARUS_STANDARD_TIIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_BRITISH_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_BRITISH_SUMMER_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Adding a further resource follows the same three parts: a public static string property,
        /// a getter and one GetString call whose literal equals both the property name and the
        /// stored entry name.
        /// </summary>
        public static string STR_TZ_ID_CANADA_CENTRAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CANADA_CENTRAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CAPE_VERDE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CAPE_VERDE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CAUCASUS_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CAUCASUS_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CEN_AUSTRALIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CEN_AUSTRALIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_AMERICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_AMERICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_BRAZILIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_BRAZILIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This SUMMER getter and STR_TZ_ID_CENTRAL_BRAZILIAN_STANDARD_TIME above it read separate
        /// entries. Reading one never triggers or affects the lookup of the other.
        /// </summary>
        public static string STR_TZ_ID_CENTRAL_BRAZILIAN_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_BRAZILIAN_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Here _MEXICO comes at the end of the key, while STR_TZ_ID_EASTERN_DAYLIGHT_MEXICO_TIME
        /// puts it before TIME. Code that builds key names by pattern instead of using these
        /// properties must follow each spelling as it stands.
        /// </summary>
        public static string STR_TZ_ID_CENTRAL_DAYLIGHT_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_DAYLIGHT_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_EUROPE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_EUROPE_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// CENTRAL_EUROPE and CENTRAL_EUROPEAN give four separate keys, each in a STANDARD and a
        /// SUMMER form. Each property reads only its own entry, and the shorter name is never
        /// treated as a prefix of the longer.
        /// </summary>
        public static string STR_TZ_ID_CENTRAL_EUROPE_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_EUROPE_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_EUROPEAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_EUROPEAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_EUROPEAN_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_EUROPEAN_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_ID_CENTRAL_STANDARD_TIME and STR_TZ_ID_CENTRAL_STANDARD_TIME_MEXICO share a
        /// leading part but are whole, distinct keys. Looking up the shorter one never returns the
        /// entry with the suffix.
        /// </summary>
        public static string STR_TZ_ID_CENTRAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_CENTRAL_STANDARD_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CENTRAL_STANDARD_TIME_MEXICO", resourceCulture);
            }
        }
        
        /// <summary>
        /// If resourceCulture holds no entry for this key in the culture asked for, the getter
        /// still returns whatever GetString produces. It does not try another culture or key on its
        /// own.
        /// </summary>
        public static string STR_TZ_ID_CHINA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_CHINA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_DATELINE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_DATELINE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_E_AFRICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_E_AFRICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Segments such as E_ are part of the literal key and are passed through unchanged.
        /// Renaming the property would not change the key, which is the text actually used in the
        /// lookup.
        /// </summary>
        public static string STR_TZ_ID_E_AUSTRALIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_E_AUSTRALIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_E_EUROPE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_E_EUROPE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_E_EUROPE_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_E_EUROPE_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_E_SOUTH_AMERICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_E_SOUTH_AMERICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_E_SOUTH_AMERICA_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_E_SOUTH_AMERICA_SUMMER_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The MEXICO segment comes before TIME here, unlike the _MEXICO suffix on the CENTRAL,
        /// MOUNTAIN and PACIFIC keys. The lookup uses this spelling exactly.
        /// </summary>
        public static string STR_TZ_ID_EASTERN_DAYLIGHT_MEXICO_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_EASTERN_DAYLIGHT_MEXICO_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_EASTERN_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_EASTERN_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_EASTERN_STANDARD_MEXICO_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_EASTERN_STANDARD_MEXICO_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_EGYPT_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_EGYPT_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// No getter holds any state of its own. The only values shared between calls are
        /// ResourceManager and resourceCulture, which every property reads the same way.
        /// </summary>
        public static string STR_TZ_ID_EKATERINBURG_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_EKATERINBURG_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_FIJI_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_FIJI_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_FIJI_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_FIJI_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_FLE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_FLE_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_ID_FLE_SUMMER_TIME has no counterpart without ID_. Of the FLE keys, only the
        /// STANDARD form also exists without ID_, as STR_TZ_FLE_STANDARD_TIME at the top.
        /// </summary>
        public static string STR_TZ_ID_FLE_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_FLE_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_GEORGIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_GEORGIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_GMT_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_GMT_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_GREENLAND_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_GREENLAND_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_GREENWICH_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_GREENWICH_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_GTB_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_GTB_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// STR_TZ_ID_GTB_SUMMER_TIME pairs with the STANDARD getter just above it.
        /// STR_TZ_GTB_STANDARD_TIME near the top is a third, separate key.
        /// </summary>
        public static string STR_TZ_ID_GTB_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_GTB_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_HAWAIIAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_HAWAIIAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_INDIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_INDIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_IRAN_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_IRAN_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_IRAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_IRAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DAYLIGHT and STANDARD getters for ISRAEL read two entries. A caller that needs both
        /// must read both properties, since neither returns the other's text.
        /// </summary>
        public static string STR_TZ_ID_ISRAEL_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ISRAEL_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ISRAEL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ISRAEL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_JORDAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_JORDAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_JORDAN_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_JORDAN_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_KALININGRAD_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_KALININGRAD_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_KOREA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_KOREA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_LIBYA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_LIBYA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_LINE_ISLANDS_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_LINE_ISLANDS_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MAGADAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MAGADAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MAURITIUS_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MAURITIUS_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: reading STR_TZ_ID_MIDDLE_EAST_STANDARD_TIME passes the key
        /// "STR_TZ_ID_MIDDLE_EAST_STANDARD_TIME" with the current resourceCulture. The entry found
        /// for that pair is returned, or null if the lookup gives null.
        /// </summary>
        public static string STR_TZ_ID_MIDDLE_EAST_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MIDDLE_EAST_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MIDDLE_EAST_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MIDDLE_EAST_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MONTEVIDEO_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MONTEVIDEO_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MOROCCO_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MOROCCO_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MOROCCO_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MOROCCO_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MOUNTAIN_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MOUNTAIN_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// MOUNTAIN comes in four forms here: DAYLIGHT and STANDARD, each with and without the
        /// _MEXICO suffix. Each is its own key, so adding or editing one entry leaves the other
        /// three alone.
        /// </summary>
        public static string STR_TZ_ID_MOUNTAIN_DAYLIGHT_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MOUNTAIN_DAYLIGHT_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MOUNTAIN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MOUNTAIN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MOUNTAIN_STANDARD_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MOUNTAIN_STANDARD_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_MYANMAR_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_MYANMAR_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Single-letter segments such as N_ are kept in the key as written. The lookup matches the
        /// whole string, so N_CENTRAL_ASIA and CENTRAL_ASIA are unrelated entries.
        /// </summary>
        public static string STR_TZ_ID_N_CENTRAL_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_N_CENTRAL_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_NAMIBIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NAMIBIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_NEPAL_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NEPAL_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_NEW_ZEALAND_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NEW_ZEALAND_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_NEWFOUNDLAND_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NEWFOUNDLAND_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_NEWFOUNDLAND_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NEWFOUNDLAND_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// NORTH_ASIA_EAST and NORTH_ASIA share a leading part but are full, separate keys. The
        /// getter for one never reads the other's entry.
        /// </summary>
        public static string STR_TZ_ID_NORTH_ASIA_EAST_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NORTH_ASIA_EAST_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_NORTH_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_NORTH_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PACIFIC_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PACIFIC_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PACIFIC_DAYLIGHT_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PACIFIC_DAYLIGHT_TIME_MEXICO", resourceCulture);
            }
        }
        
        /// <summary>
        /// PACIFIC_SA and SA_PACIFIC further down use the same words in a different order. They are
        /// different literals and so separate entries.
        /// </summary>
        public static string STR_TZ_ID_PACIFIC_SA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PACIFIC_SA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PACIFIC_STANDARD_TIME_MEXICO {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PACIFIC_STANDARD_TIME_MEXICO", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PAKISTAN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PAKISTAN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PARAGUAY_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PARAGUAY_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_PARAGUAY_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_PARAGUAY_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ROMANCE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ROMANCE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ROMANCE_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ROMANCE_SUMMER_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key begins RUSSIA_3, while the two that follow begin RUSSIAN_10 and RUSSIAN_11.
        /// Each getter passes its own literal, so each lookup depends on that exact spelling,
        /// digits included.
        /// </summary>
        public static string STR_TZ_ID_RUSSIA_3_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_RUSSIA_3_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_RUSSIAN_10_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_RUSSIAN_10_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_RUSSIAN_11_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_RUSSIAN_11_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the BELARUS key, this one ends in TIIME, in both the property name and the literal.
        /// Only an entry stored under that exact spelling is found.
        /// </summary>
        public static string STR_TZ_ID_RUSSIAN_STANDARD_TIIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_RUSSIAN_STANDARD_TIIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SA_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SA_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SA_PACIFIC_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SA_PACIFIC_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SA_WESTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SA_WESTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DAYLIGHT and STANDARD getters for SAMOA are independent. Reading them in either
        /// order gives the same two results for an unchanged resourceCulture.
        /// </summary>
        public static string STR_TZ_ID_SAMOA_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SAMOA_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SAMOA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SAMOA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SE_ASIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SE_ASIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SINGAPORE_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SINGAPORE_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SOUTH_AFRICA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SOUTH_AFRICA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SRI_LANKA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SRI_LANKA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SYRIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SYRIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_SYRIA_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_SYRIA_SUMMER_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading this property has no side effects on the other getters. It does not touch
        /// resourceCulture; it only reads it and hands it to GetString.
        /// </summary>
        public static string STR_TZ_ID_TAIPEI_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_TAIPEI_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_TASMANIA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_TASMANIA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_TOKYO_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_TOKYO_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_TONGA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_TONGA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_TURKEY_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_TURKEY_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_TURKEY_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_TURKEY_SUMMER_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ULAANBAATAR_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ULAANBAATAR_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_ULAANBAATAR_SUMMER_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_ULAANBAATAR_SUMMER_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// US_EASTERN keys are distinct from the EASTERN_ keys above. The getters share no key text
        /// beyond their common prefix, and a match must cover the whole string.
        /// </summary>
        public static string STR_TZ_ID_US_EASTERN_DAYLIGHT_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_US_EASTERN_DAYLIGHT_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_US_EASTERN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_US_EASTERN_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_US_MOUNTAIN_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_US_MOUNTAIN_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Example: reading STR_TZ_ID_UTC passes the key "STR_TZ_ID_UTC" only. It does not match
        /// STR_TZ_ID_UTC_02, _11 or _12, since keys are matched as whole strings and not as
        /// prefixes.
        /// </summary>
        public static string STR_TZ_ID_UTC {
            get {
                return ResourceManager.GetString("STR_TZ_ID_UTC", resourceCulture);
            }
        }
        
        /// <summary>
        /// The digits, leading zero included, are part of the key literal. A key built as
        /// STR_TZ_ID_UTC_2 would be a different string and would not reach this entry.
        /// </summary>
        public static string STR_TZ_ID_UTC_02 {
            get {
                return ResourceManager.GetString("STR_TZ_ID_UTC_02", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_UTC_11 {
            get {
                return ResourceManager.GetString("STR_TZ_ID_UTC_11", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_UTC_12 {
            get {
                return ResourceManager.GetString("STR_TZ_ID_UTC_12", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one returns type string with no conversion. Any parsing or
        /// formatting of the text is left to the code that reads the property.
        /// </summary>
        public static string STR_TZ_ID_VENEZUELA_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_VENEZUELA_STANDARD_TIME", resourceCulture);
            }
        }
        
        public static string STR_TZ_ID_VLADIVOSTOK_STANDARD_TIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_VLADIVOSTOK_STANDARD_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last accessor. Its key ends in TIIME as written, like the BELARUS and RUSSIAN_STANDARD
        /// keys, and is looked up in the current resourceCulture on every read with no caching.
        /// </summary>
        public static string STR_TZ_ID_VOLGOGRAD_STANDARD_TIIME {
            get {
                return ResourceManager.GetString("STR_TZ_ID_VOLGOGRAD_STANDARD_TIIME", resourceCulture);
            }
        }
    }
}
