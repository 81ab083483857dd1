/*
 * Each property returns the resource entry whose key is the property's own name, as text looked up
 * through ResourceManager with resourceCulture. Nothing is cached here, so every read repeats the
 * lookup under whatever culture is set at that moment.
 */
namespace FormsResource.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string STR_NM_USR_ADD {
            get {
                // The key is a string literal matching the property name; renaming either one
                // alone makes the getter read a different entry. The culture is passed on every
                // call, so changing resourceCulture affects later reads without rebuilding
                // anything.
                return ResourceManager.GetString("STR_NM_USR_ADD", resourceCulture);
            }
        }
        
        public static string STR_NM_USR_MOD {
            get {
                return ResourceManager.GetString("STR_NM_USR_MOD", resourceCulture);
            }
        }
        
        public static string STR_NM_USRS_ADD {
            get {
                return ResourceManager.GetString("STR_NM_USRS_ADD", resourceCulture);
            }
        }
        
        public static string STR_NM_USRS_MOD {
            get {
                return ResourceManager.GetString("STR_NM_USRS_MOD", resourceCulture);
            }
        }
        
        public static string STR_NO_LF_SERVER_CONNECTION {
            get {
                return ResourceManager.GetString("STR_NO_LF_SERVER_CONNECTION", resourceCulture);
            }
        }
        
        public static string STR_NO_PRIORITY {
            get {
                return ResourceManager.GetString("STR_NO_PRIORITY", resourceCulture);
            }
        }
        
        public static string STR_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("STR_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string STR_NOTIFICATION_CHECK_DETAIL {
            get {
                return ResourceManager.GetString("STR_NOTIFICATION_CHECK_DETAIL", resourceCulture);
            }
        }
    }
}
