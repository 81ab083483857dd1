/*
 * Two Windows Installer custom actions hand a security identifier along through session
 * properties. SetDU turns LOGON_DOMAIN and LOGON_USER into a SID string stored in SET_PERMS_SID.
 * SetPerm reads that property with SET_PERMS_FOLDER and grants the account an allow rule on the
 * folder and its immediate subfolders. SetDU must run before SetPerm in the same session, or
 * SET_PERMS_SID must be set some other way. Both actions catch every exception and return Success,
 * so failures show up only in the installer log.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Deployment.WindowsInstaller;

namespace VellaRel
{
    public class CustomActions
    {
        [CustomAction]
        public static ActionResult SetDU(Session session)
        {
            session.Log("Begin SetDU");
            // Success is returned whatever happens inside, because the helper swallows its own
            // exceptions.
            SetUserDomain_Perms(session);

            return ActionResult.Success;
        }

        [CustomAction]
        public static ActionResult SetPerm(Session session)
        {
            SetFolderPermissionsEx(session);
            return ActionResult.Success;
        }

        private static void SetUserDomain_Perms(Session session)
        {
            session.Log("Enter SetUserDomain_Perms");

            try
            {
                string domain = session["LOGON_DOMAIN"];
                string user = session["LOGON_USER"];

                session.Log($"LOGON_DOMAIN:{domain}");
                session.Log($"LOGON_USER:{user}");

                if (!string.IsNullOrEmpty(domain) && !string.IsNullOrEmpty(user))
                {
                    NTAccount acct = new NTAccount($"{domain}\\{user}");
                    // Translate throws IdentityNotMappedException when the account cannot be
                    // resolved. The catch below then logs it, and SET_PERMS_SID keeps whatever
                    // value it held before.
                    SecurityIdentifier sid = (SecurityIdentifier) acct.Translate(typeof(SecurityIdentifier));
                    string sidStr = sid.ToString();

                    session["SET_PERMS_SID"] = sidStr;
                    session.Log($"SET_PERMS_SID:{sidStr}");
                }
                else
                {
                    // Clearing the property makes SetPerm see an empty SID and skip the ACL
                    // change, instead of using a stale value.
                    session["SET_PERMS_SID"] = "";
                }
            }
            catch (Exception ex)
            {
                session.Log($"SetUserDomain_Perms failed: {ex.Message}");
                session.Log(ex.StackTrace);
            }

            session.Log("Exit SetUserDomain_Perms");
        }

        private static void SetFolderPermissionsEx(Session session)
        {
            try
            {
                session.Log("Enter SetFolderPermissionsEx");

                // Surrounding double quotes are stripped, so a quoted value such as "C:\Data"
                // becomes C:\Data before it is used as a path or parsed as a SID.
                string strFolder = session["SET_PERMS_FOLDER"].Trim('\"');
                string sidToken = session["SET_PERMS_SID"].Trim('\"');

                session.Log($"folder:{strFolder}");
                session.Log($"sid:{sidToken}");

                // if somehow the values did not exist, don't abort the installation by letting it crash in here somehow...
                if (!string.IsNullOrEmpty(strFolder) && !string.IsNullOrEmpty(sidToken))
                {
                    session.Log($"Has Folder + SID");

                    SecurityIdentifier securityIdentifier = new SecurityIdentifier(sidToken);
                    session.Log($"Got SecurityIdentifier");

                    DirectorySecurity directorySecurity = Directory.GetAccessControl(strFolder);
                    session.Log($"Got DirectorySecurity");

                    // ContainerInherit plus ObjectInherit with no propagation limits lets new
                    // files and subfolders under the folder inherit this rule. The granted rights
                    // leave out ChangePermissions and TakeOwnership.
                    FileSystemAccessRule accessRule =
                        new FileSystemAccessRule(
                            securityIdentifier
                            , FileSystemRights.ReadData
                                | FileSystemRights.WriteData
                                | FileSystemRights.AppendData
                                | FileSystemRights.ReadExtendedAttributes
                                | FileSystemRights.WriteExtendedAttributes
                                | FileSystemRights.ExecuteFile
                                | FileSystemRights.DeleteSubdirectoriesAndFiles
                                | FileSystemRights.ReadAttributes
                                | FileSystemRights.WriteAttributes
                                | FileSystemRights.Delete
                                | FileSystemRights.ReadPermissions
                            , InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit
                            , PropagationFlags.None
                            , AccessControlType.Allow);
                    // AddAccessRule may merge this rule with an existing allow rule for the same
                    // SID rather than adding a duplicate entry.
                    directorySecurity.AddAccessRule(accessRule);
                    session.Log($"Added Access Rule");

                    Directory.SetAccessControl(strFolder, directorySecurity);
                    session.Log($"Set Access Control");


                    DirectoryInfo info = new DirectoryInfo(strFolder);

                    // GetDirectories lists only direct children, so each first-level subfolder
                    // gets the rule explicitly. Deeper levels get it only through inheritance.
                    foreach (System.IO.DirectoryInfo dir in info.GetDirectories())
                    {
                        DirectorySecurity dirSecurity = Directory.GetAccessControl(dir.FullName);
                        dirSecurity.AddAccessRule(accessRule);
                        Directory.SetAccessControl(dir.FullName, dirSecurity);
                    }
                }
                else
                {
                    session.Log("some of the arguments are empty");
                }
            }
            catch (Exception ex)
            {
                // Nothing is rolled back here, so ACL changes already applied before the failure
                // stay in place.
                session.Log($"SetFolderPermissionsEx failed: {ex.Message}");
                session.Log(ex.StackTrace);
            }

            session.Log("Exit SetFolderPermissionsEx");
        }

    }
}
