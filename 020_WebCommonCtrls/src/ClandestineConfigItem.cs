/*
 * Builds a connection string once and caches it in the caller's ref variable. An appSettings flag,
 * keyed by ConnectionStrings plus the item name, selects what gets decrypted with DataProtection
 * before use: password fields, or with the encrypted2 value also user-id fields. The source text
 * comes from the connectionStrings section when section is ConnectionStringSettings, and from the
 * appSettings key named by section otherwise.
 */
namespace WebCommonCtrls
{
    using System;
    using System.Configuration;

    public class ClandestineConfigItem
    {
        /// <summary>
        /// A non-null CachedValue is returned unchanged, so later calls skip every configuration
        /// lookup; pass a variable set to null to force a rebuild.
        /// </summary>
        public static string DecryptConnectionString(ref string CachedValue, string reqitem, string section)
        {
            // replace both name and userid/password inside connection string;
            if (CachedValue == null)
            {
                string encrypted = ConfigurationManager.AppSettings[@"ConnectionStrings" + reqitem];
                if (encrypted == "encrypted" || encrypted == "encrypted2")
                {
                    String newValue = "";
                    String serVar = "";
                    if (section == "ConnectionStringSettings")
                        serVar = ConfigurationManager.ConnectionStrings[reqitem].ConnectionString;
                    else
                        serVar = ConfigurationManager.AppSettings[section];
                    foreach (string part in serVar.Split(new char[] { ';' }))
                    {
                        // Keys match case-insensitively by prefix, and the length checks require
                        // at least one character after the prefix. Example: with encrypted2,
                        // Server=s;User ID=abc;Password=xyz decrypts abc and xyz and keeps
                        // Server=s as it is.
                        if ((part.Length > 8) && (String.Compare(part.Substring(0, 8), "password", true) == 0) ||
                            (part.Length > 3) && (String.Compare(part.Substring(0, 3), "pwd", true) == 0) ||
                            ((encrypted == "encrypted2") && ((part.Length > 7) && (String.Compare(part.Substring(0, 7), "user id", true) == 0) ||
                            ((part.Length > 3)&& ( String.Compare(part.Substring(0, 3), "UID", true) == 0 )))
                            ))
                        {
                            int index = part.IndexOf('=');
                            // A matching part with no equals sign is left out of the result.
                            if (index > -1)
                            {
                                newValue += part.Substring(0, index + 1);
                                newValue += DataProtection.Decrypt(part.Substring(index + 1)) + ";";
                            }
                        }
                        else
                        {
                            newValue += part + ";";
                        }
                    }
                    // Removes the semicolon appended after the last part.
                    CachedValue = newValue.Remove(newValue.Length - 1, 1);
                }
                else
                {
                    // find the 'basic' ADO.NET memory connection string and replace
                    // that with our appsettings version
                    if (section == "ConnectionStringSettings")
                        CachedValue = "name = FormsEntities";
                    else
                        CachedValue = ConfigurationManager.AppSettings[section]; 
                }
            }
            return CachedValue;
        }
    }
}
