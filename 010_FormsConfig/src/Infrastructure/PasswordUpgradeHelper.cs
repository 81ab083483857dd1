/*
 * Moves stored secrets from an older encryption scheme to the current one. CheckEncryptionKey
 * reads the current key from the options table, or creates and stores one if none exists.
 * UpdatePassword loads that key into LFEncryptionProvider and stops if the process allows only
 * FIPS algorithms. It also returns early once a completion option has been written. Otherwise it
 * decrypts each stored secret with the old provider and re-encrypts it with the new one. All row
 * changes are committed with a single SaveChanges, and only after that is the completion option
 * set. The only state the methods share is the connection string, since each method opens and
 * disposes its own context.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Forms.Persistence.EntityFramework.Repositories;
using System;
using System.Linq;
using System.Security.Cryptography;
using FormsConfig.Util;
using WebCommonCtrls;

namespace FormsConfig.Infrastructure
{
    public class PasswordUpgradeHelper
    {
        /// <summary>
        /// Connection string for every FormsConfigContext this class opens, set once by the
        /// constructor.
        /// </summary>
        private string entityConnectionString;

        public PasswordUpgradeHelper(string entityConnectionString)
        {
            // Null and empty are both rejected, so later context creation never gets an empty
            // string from here.
            if(string.IsNullOrEmpty(entityConnectionString))
            {
                throw new ArgumentException(nameof(entityConnectionString));
            }

            this.entityConnectionString = entityConnectionString;
        }

        /// <summary>
        /// Returns the raw key bytes, either decoded from the stored option or freshly generated.
        /// If the option is missing or empty, a new key is generated, stored as base64 and returned
        /// as raw bytes, so later calls decode that same stored key.
        /// </summary>
        public byte[] CheckEncryptionKey()
        {
            using (var dbcontext = new FormsConfigContext(this.entityConnectionString))
            {
                var optionDao = new OptionRepository(dbcontext);
                var base64EncryptionKey = optionDao.GetFormsOptions(OptionKeys.EncryptionKey);
                if (string.IsNullOrEmpty(base64EncryptionKey))
                {
                    var encryptionKey = SymmetricEncryption.GenerateEncryptionKey();
                    optionDao.SetFormsOptions(OptionKeys.EncryptionKey, Convert.ToBase64String(encryptionKey), true);
                    return encryptionKey;
                }
                else
                {
                    return Convert.FromBase64String(base64EncryptionKey);
                }
            }
        }

        public void UpdatePassword()
        {
            // The key is loaded before the FIPS check and before any row is read, so every Encrypt
            // call below uses the stored key.
            LFEncryptionProvider.InitEncryptionKey(this.CheckEncryptionKey());

            // If this is true, the method throws before opening its own context, and no secret is
            // changed.
            if (CryptoConfig.AllowOnlyFipsAlgorithms)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.FIPSError);
            }

            using (var dbcontext = new FormsConfigContext(this.entityConnectionString))
            {
                var context = dbcontext.GetEntityContext();
                var optionDao = new OptionRepository(dbcontext);
                // The completion option is written only after a successful SaveChanges. While it
                // is present, any later run returns without touching rows, which keeps already
                // upgraded values from being decrypted again with the old key.
                var isEncryptAllPwd = optionDao.GetFormsOptions(OptionKeys.IsAllPasswordEncrypted);
                if (!string.IsNullOrEmpty(isEncryptAllPwd))
                {
                    return;
                }

                // The login-type user rows use old key 1 and plain Encrypt. Every catch in this
                // method logs the failing row with its id and continues, so one bad value leaves
                // that row unchanged and does not stop the rest.
                foreach (cf_users user in context.cf_users.Where(u => u.user_type == UserType.User
                    || u.user_type == UserType.RemoteUser
                    || u.user_type == UserType.CloudUser
                    || u.user_type == UserType.AzureADB2CUser
                    || u.user_type == UserType.AzureADUser
                    || u.user_type == UserType.Microsoft365B2BUser))
                {
                    try
                    {
                        var pwd = user.password;
                        // Rows whose password is null or exactly equals the literal "******" are
                        // skipped and left as they are.
                        if (pwd != null && user.password != "******")
                        {
                            var pwdInPlainText = LFOldEncryptionProvider.DecryptByKey1(pwd);
                            user.password = LFEncryptionProvider.Encrypt(pwdInPlainText);
                        }
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("User: " + user.user_id));
                    }
                }
                // Role rows are decrypted with old key 2 and re-encrypted with a salt.
                foreach (cf_users user in context.cf_users.Where(u => u.user_type == UserType.Role || u.user_type == UserType.RemoteRole))
                {
                    try
                    {
                        var pwd = user.password;
                        // A null salt marks a role that has not been converted yet. Once a role is
                        // converted, its salt is set, so it is skipped on any later pass.
                        if (pwd != null && user.salt == null)
                        {
                            var pwdInPlainText = LFOldEncryptionProvider.DecryptByKey2(pwd);
                            user.password = LFEncryptionProvider.PasswordBasedEncrypt(pwdInPlainText, out var salt);
                            // The salt produced by PasswordBasedEncrypt is stored next to the
                            // ciphertext.
                            user.salt = salt;
                        }
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("User: " + user.user_id));
                    }
                }
                try
                {
                    // The email settings are upgraded inside their own try, so a failure there is
                    // logged and the remaining tables are still processed.
                    var setting = cf_settings.GetSettingsConfig(dbcontext);
                    UpdateXmlSetting(setting);
                }
                catch (Exception e)
                {
                    FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("Settings"));
                }
                // Account and password are upgraded separately with old key 1. If the account
                // fails, the catch skips this row's password too.
                foreach (cf_lfdb scriptInfo in context.cf_lfdb)
                {
                    try
                    {
                        if (scriptInfo.savetolf_account != null)
                        {
                            string accountInPlainText = LFOldEncryptionProvider.DecryptByKey1(scriptInfo.savetolf_account);
                            scriptInfo.savetolf_account = LFEncryptionProvider.Encrypt(accountInPlainText);
                        }

                        if (scriptInfo.savetolf_password != null)
                        {
                            string passwordInPlainText = LFOldEncryptionProvider.DecryptByKey1(scriptInfo.savetolf_password);
                            scriptInfo.savetolf_password = LFEncryptionProvider.Encrypt(passwordInPlainText);
                        }
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("LfDb: " + scriptInfo.lf_datasource));
                    }
                }
                // Only submissions of the cf_form_submissions type are visited, and their draft
                // passwords use old key 2.
                var submissions = context.cf_submissions.OfType<cf_form_submissions>();
                if (submissions != null)
                {
                    foreach (cf_form_submissions submission in submissions)
                    {
                        try
                        {
                            var pwd = submission.draft_pwd;
                            if (pwd != null)
                            {
                                string pwdInPlainText = LFOldEncryptionProvider.DecryptByKey2(pwd);
                                submission.draft_pwd = LFEncryptionProvider.Encrypt(pwdInPlainText);
                            }
                        }
                        catch (Exception e)
                        {
                            FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("Submission: " + submission.submission_id));
                        }
                    }
                }
                // External database passwords are upgraded with old key 2 when they are not null.
                foreach (cf_external_databases externalDatabase in context.cf_external_databases)
                {
                    try
                    {
                        var pwd = externalDatabase.password;
                        if (pwd != null)
                        {
                            string passwordInPlainText = LFOldEncryptionProvider.DecryptByKey2(pwd);
                            externalDatabase.password = LFEncryptionProvider.Encrypt(passwordInPlainText);
                        }
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("External database: " + externalDatabase.database_id));
                    }
                }
                // LDAP profile auth_data is upgraded with old key 2 when it is not null.
                foreach (cf_ldap_server_profiles profile in context.cf_ldap_server_profiles)
                {
                    try
                    {
                        var pwd = profile.auth_data;
                        if (pwd != null)
                        {
                            string passwordInPlainText = LFOldEncryptionProvider.DecryptByKey2(pwd);
                            profile.auth_data = LFEncryptionProvider.Encrypt(passwordInPlainText);
                        }
                    }
                    catch (Exception e)
                    {
                        FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("Ldap Profile: " + profile.profile_id));
                    }
                }
                var profiles = context.cf_bp_lfrepo_profiles;
                if (profiles != null)
                {
                    foreach (cf_bp_lfrepo_profiles profile in profiles)
                    {
                        try
                        {
                            var pwd = profile.password;
                            // Null and empty passwords are left alone. A whitespace-only value
                            // such as "   " trims to "", so it is set to null and not decrypted.
                            if (!string.IsNullOrEmpty(pwd))
                            {
                                if (string.IsNullOrEmpty(pwd.Trim()))
                                {
                                    // empty string is no need for encryption.
                                    profile.password = null;
                                    // This continue leaves the try block and moves to the next
                                    // profile.
                                    continue;
                                }
                                string passwordInPlainText = LFOldEncryptionProvider.DecryptByKey2(pwd);
                                profile.password = LFEncryptionProvider.Encrypt(passwordInPlainText);
                            }
                        }
                        catch (Exception e)
                        {
                            FormsLoggingService.Current.HandleError(dbcontext, CymeTixExceptionFactory.Current.NewExceptionToLog(e).AddDataToError("Lf repository Profile: " + profile.id));
                        }
                    }
                }
                // One save commits every change made above. If it throws, the completion option
                // below is not written.
                context.SaveChanges();
                // Writing this value makes the check near the top of the method return early on
                // any later call.
                optionDao.SetFormsOptions(OptionKeys.IsAllPasswordEncrypted, "1", true);
            }
        }

        /// <summary>
        /// Re-encrypts both email passwords held in the serialized settings text with old key 1. A
        /// null entity is ignored. Only non-empty passwords are converted, and the whole setting is
        /// serialized back into the entity either way.
        /// </summary>
        private void UpdateXmlSetting(cf_settings entity)
        {
            if (entity != null)
            {
                var param = EmailParam.Deserialize(entity.setting);
                if (!string.IsNullOrEmpty(param.EmailPassword))
                {
                    // Decrypting with the old provider and encrypting with the new one happen in a
                    // single expression, so the plain text is never stored in a variable.
                    var pwd = LFEncryptionProvider.Encrypt(LFOldEncryptionProvider.DecryptByKey1(param.EmailPassword));
                    param.EmailPassword = pwd;
                }
                if (!string.IsNullOrEmpty(param.ApprovalEmailPassword))
                {
                    var pwd = LFEncryptionProvider.Encrypt(LFOldEncryptionProvider.DecryptByKey1(param.ApprovalEmailPassword));
                    param.ApprovalEmailPassword = pwd;
                }
                entity.setting = EmailParam.Serialize(param);
            }
        }
    }
}
