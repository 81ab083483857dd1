/*
 * Drives the configuration site's controller end to end against a live MariaDB server and a
 * license manager server fixture. The class fixture writes skeleton config files and the schema
 * script into the install folder, hosts the licensing service, and runs the database wizard once.
 * Every test then shares one new forms_site_ database, whose creation stops only at the licence
 * check. Tests reach that database either through controller actions or directly through
 * GeneralEntityContext, often rewriting cf_options rows (MigrateStep, the password flag, the
 * directory server) before calling UpgradeDatabase or the controller. Tests that call DatabaseInfo
 * directly call NewController first, which leaves the request context and configuration set for
 * them.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using FormsConfig.Controllers;
using FormsConfig.Infrastructure;
using Obnevio.Forms.CommonUtils.Attachments;
using Forms.Persistence.EntityFramework.Repositories;
using Newtonsoft.Json.Linq;
using Obnevio.Forms.EntityModels;
using Group = Obnevio.LicenseManager.LMO.Group;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The configuration site's install folder (under the test's base folder, the default install path) and a new
    /// Forms database that the site's wizard creates on MariaDB (the test user may create databases named forms_*).
    /// </summary>
    public class ConfigurationSiteFixture : IDisposable
    {
        // The licensing service, which the routing service hosts beside its own services (017).
        private readonly ServiceHost _licensing = new ServiceHost(typeof(LicensingServiceLib.LicensingService));
        /// <summary>
        /// Eight hex characters of a fresh GUID give each run its own name, such as
        /// forms_site_3f2a9c1b, within the forms_* names the test user may create.
        /// </summary>
        public readonly string DatabaseName = "forms_site_" + Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// Holds what SetDatabaseInfo threw in the constructor, or null if it returned normally;
        /// NewDatabaseIsCreatedSavedAndReady checks that it names the missing licence file.
        /// </summary>
        public readonly Exception SetRefusal;

        public ConfigurationSiteFixture()
        {
            // The test's base folder serves as the install root that the controller reads and
            // writes.
            string install = AppDomain.CurrentDomain.BaseDirectory;
            // Each of these four config files gets a minimal configuration with one appSettings
            // entry and empty connectionStrings and system.web sections; the routing host's file
            // later carries the new database name.
            foreach (var file in new[] { "Forms/Web.config", "Forms/API/Web.config", "Forms/bin/RoutingEngineServiceHost.exe.config", "Config/Web.config" })
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(install, file)));
                File.WriteAllText(Path.Combine(install, file), "<configuration><appSettings><add key=\"PublicError\" value=\"Try later\" /></appSettings><connectionStrings /><system.web /></configuration>");
            }
            string repo = install;
            while (!File.Exists(Path.Combine(repo, "db", "schema.sql"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            Directory.CreateDirectory(Path.Combine(install, "Forms", "SQL"));
            // Copies the schema script under the install folder's Forms/SQL; overwrite is true, so
            // a later run in the same folder replaces the earlier copy.
            File.Copy(Path.Combine(repo, "db", "schema.sql"), Path.Combine(install, "Forms", "SQL", "schema.sql"), true);
            // Opened before the wizard call so the licence query reaches a running service and
            // comes back as its refusal; the host stays open for every test in the class and is
            // closed in Dispose.
            _licensing.Open();
            // The database is created and saved; the settings reloaded after it ask the licence, which refuses (no licence).
            SetRefusal = Record.Exception(() => ConfigurationSiteTests.NewController().SetDatabaseInfo(NewDatabaseInfo()));
        }

        /// <summary>
        /// Closes only the licensing host; nothing here removes the created database.
        /// </summary>
        public void Dispose() => _licensing.Close();

        public DatabaseInfo NewDatabaseInfo() => new DatabaseInfo
        {
            DbmsType = DBMSType.MariaDB,
            ServerName = "127.0.0.1," + (Environment.GetEnvironmentVariable("FORMS_DB_PORT") ?? "3306"),
            AuthType = DBAuthType.Mixed,
            UserName = Environment.GetEnvironmentVariable("FORMS_DB_USER") ?? "forms",
            Password = Environment.GetEnvironmentVariable("FORMS_DB_PASSWORD") ?? "forms",
            DataBase = DatabaseName
        };
    }

    /// <summary>
    /// Both fixtures are shared by the whole class. Several tests rewrite cf_options rows in the
    /// one site database, so what a test finds there can depend on tests that ran before it.
    /// </summary>
    public class ConfigurationSiteTests : IClassFixture<ConfigurationSiteFixture>, IClassFixture<LicenseManagerServerFixture>
    {
        private readonly ConfigurationSiteFixture _site;
        private readonly LicenseManagerServerFixture _directory;

        public ConfigurationSiteTests(ConfigurationSiteFixture site, LicenseManagerServerFixture directory)
        {
            _site = site;
            _directory = directory;
        }

        /// <summary>
        /// Reuses the shared test connection string and changes only the database name; callers
        /// dispose the context with using.
        /// </summary>
        private GeneralEntityContext SiteDatabase() => new GeneralEntityContext(new FormsEntities(
            new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(TestDatabase.ConnectionString) { Database = _site.DatabaseName }.ConnectionString));

        /// <summary>The controller as MVC hands it a request: a signed-in administrator on the site's address.</summary>
        internal static ConfigurationController NewController()
        {
            // Mono's System.Web puts its web configuration in place of the program's when a request is made; the test
            // keeps reading its own settings (App.config), as the site reads its Web.config.
            var configSystem = typeof(System.Configuration.ConfigurationManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                .First(f => f.FieldType == typeof(System.Configuration.Internal.IInternalConfigSystem));
            // Read before the request context is built and written back right after it, undoing
            // the configuration swap that building the context makes.
            object programConfig = configSystem.GetValue(null);
            // A request to the site root with an empty query string, made by a user named admin
            // with an empty role list.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()))
            {
                User = new GenericPrincipal(new GenericIdentity("admin"), new string[0])
            };
            configSystem.SetValue(null, programConfig);
            var controller = new ConfigurationController();
            // The controller context wraps the same HttpContext with empty route data, so actions
            // that read the request or the user see this signed-in admin.
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            return controller;
        }

        [Fact]
        public void NewDatabaseIsCreatedSavedAndReady()
        {
            // The wizard failed only at the licence check, after the database had been created and
            // saved, so the rest of this test still finds it.
            Assert.Contains("LicenseFileNotFound", _site.SetRefusal.Message);
            // GetDbStatus answers with the enum's number as a string, hence the cast and ToString.
            // The site's own database reports ExistSaved, while the routing service's database in
            // the next test reports ExistNotSaved.
            Assert.Equal(((int)DBStatus.ExistSaved).ToString(), NewController().GetDbStatus(_site.NewDatabaseInfo()));
            // This file was written by the fixture with empty connectionStrings; it must now name
            // the new database.
            string routingConfig = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms", "bin", "RoutingEngineServiceHost.exe.config"));
            Assert.Contains("database=" + _site.DatabaseName, routingConfig);
            Assert.Contains(_site.DatabaseName, NewController().GetDataBaseList(_site.NewDatabaseInfo()));
            var connection = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(TestDatabase.ConnectionString) { Database = _site.DatabaseName };
            using (var context = new GeneralEntityContext(new FormsEntities(connection.ConnectionString)))
            {
                // The created database's UUID option is compared as text against one fixed value,
                // not a generated one.
                Assert.Equal("BBF78DF1-79D2-4CBE-BEDF-CC36925AF1A6", context.GetEntityContext().cf_options.Single(o => o.optionname == "UUID").optionvalue);
            }
        }

        [Fact]
        public void TheRoutingServicesDatabaseCanBeChosen()
        {
            // The database that scripts/db-start.sh loads from db/schema.sql, as the routing service uses it.
            var database = _site.NewDatabaseInfo();
            // FORMS_DB_NAME, or forms when it is unset, names a database that already exists but
            // is not the one saved in the site's configuration.
            database.DataBase = Environment.GetEnvironmentVariable("FORMS_DB_NAME") ?? "forms";
            Assert.Equal(((int)DBStatus.ExistNotSaved).ToString(), NewController().GetDbStatus(database));
        }

        [Fact]
        public void NeedsUpgradeClearsOnceThePasswordsAreUpgraded()
        {
            using (var context = SiteDatabase())
            {
                var db = context.GetEntityContext();
                // Removing the IsAllPasswordEncrypted option is what makes the database report
                // NeedUpgrade below; after a successful upgrade, the controller's JSON shows the
                // flag cleared.
                db.cf_options.RemoveRange(db.cf_options.Where(o => o.optionname == "IsAllPasswordEncrypted"));
                context.Commit();
            }
            // The returned controller is discarded; the call leaves the request context and
            // configuration in place for the DatabaseInfo calls that follow.
            NewController();
            Assert.True(new DatabaseInfo(_site.NewDatabaseInfo()).GetDatabaseInfo().NeedUpgrade);
            Assert.Equal(DBUpgradeType.Success, new DatabaseInfo(_site.NewDatabaseInfo()).UpgradeDatabase());
            Assert.Contains("\"NeedUpgrade\":false", NewController().GetDatabaseInfo());
        }

        [Fact]
        public void EmailSettingsAreSavedAndShown()
        {
            // Every step uses a new controller, so the value read back has to come from storage
            // and not from an earlier controller's fields.
            NewController().GetEmailConfig();
            var email = new EmailInfo { SMTPServer = "127.0.0.1", EmailPort = 2525, EmailSender = "forms@example.org", SMTPClientTimeout = 30 };
            NewController().SetEmailConfig(email);
            Assert.Contains("\"SMTPServer\":\"127.0.0.1\"", NewController().GetEmailConfig());
        }

        [Fact]
        public void TemplateIsSaved()
        {
            // As with the email settings, the read, the write and the read-back each use a
            // separate controller.
            NewController().GetTemplateConfig();
            var template = new EmailTemplate { Type = EmailTemplateType.Draft, Subject = "Saved: your form", Body = "<p>Kept</p>" };
            NewController().SetTemplateConfig(new[] { template });
            Assert.Contains("Saved: your form", NewController().GetTemplateConfig());
        }

        [Fact]
        public void TemplateChangedBackIsSaved()
        {
            // The same template is saved, changed, then saved again with its first subject. The
            // last read must show that first subject, so a save matching an earlier value must
            // still be written.
            var first = new EmailTemplate { Type = EmailTemplateType.FormSubmission, Subject = "Received once", Body = "<p>Kept</p>" };
            NewController().SetTemplateConfig(new[] { first });
            NewController().GetTemplateConfig();
            NewController().SetTemplateConfig(new[] { new EmailTemplate { Type = EmailTemplateType.FormSubmission, Subject = "Received twice", Body = "<p>Kept</p>" } });
            NewController().SetTemplateConfig(new[] { first });
            Assert.Contains("Received once", NewController().GetTemplateConfig());
        }

        [Fact]
        public void VolumeIsTestedAddedAndDeleted()
        {
            // A unique temp folder; the path with -missing appended is never created.
            string folder = Path.Combine(Path.GetTempPath(), "forms-volume-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var missing = new VolumeInfoDC { VolumeName = "missing", VolumePath = folder + "-missing" };
            // For a path that does not exist, TestVolume returns the status itself, and Volume
            // puts the same status name into its content.
            Assert.Equal(FolderValidationStatus.FolderNotExist, NewController().TestVolume(missing));
            Assert.Contains("FolderNotExist", NewController().Volume(missing).Content);
            // An existing folder passes the site's checks; the routing service, which must reach it too, is not running.
            var refusal = Assert.Throws<Obnevio.Forms.CommonUtils.Exceptions.CymeTixException>(() => NewController().TestVolume(new VolumeInfoDC { VolumeName = "v", VolumePath = folder }));
            Assert.Contains("CommWithRoutingEngineFailed", refusal.Message);

            var connection = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(TestDatabase.ConnectionString) { Database = _site.DatabaseName };
            int volumeId;
            using (var context = new GeneralEntityContext(new FormsEntities(connection.ConnectionString)))
            {
                // Written straight to the database rather than through the site, whose check above
                // cannot pass here; AddOrUpdate returns the saved row with its new volume_id.
                volumeId = cf_volumes.AddOrUpdate(context, new cf_volumes { volume_name = "v", volume_path = folder }).volume_id;
            }
            // Volumes lists the row by its path; DeleteVolume, given the id, removes it from that
            // list.
            Assert.Contains(folder, NewController().Volumes().Content);
            NewController().DeleteVolume(volumeId);
            Assert.DoesNotContain(folder, NewController().Volumes().Content);
        }

        [Fact]
        public void UpgradeFromAnOlderStepRunsItsMigration()
        {
            var connection = new MySql.Data.MySqlClient.MySqlConnectionStringBuilder(TestDatabase.ConnectionString) { Database = _site.DatabaseName };
            // Opens a new context on each call, so a value the upgrade wrote is read fresh; the
            // result is null when the option does not exist.
            Func<string, string> option = name =>
            {
                using (var context = new GeneralEntityContext(new FormsEntities(connection.ConnectionString)))
                {
                    return context.GetEntityContext().cf_options.Where(o => o.optionname == name).Select(o => o.optionvalue).FirstOrDefault();
                }
            };
            using (var context = new GeneralEntityContext(new FormsEntities(connection.ConnectionString)))
            {
                var options = context.GetEntityContext().cf_options;
                // Putting MigrateStep back to 19 makes the upgrade run the steps after it. The
                // added option is the input that the 10.4.3 step splits: "--javascript-delay 2500
                // --page-size A4" becomes AdditionalWksTimeout 2500 and PagingSize A4.
                options.Single(o => o.optionname == "MigrateStep").optionvalue = "19";
                options.Add(new cf_options { optionname = "WatermarkJavascriptDelay", optionvalue = "--javascript-delay 2500 --page-size A4" });
                context.Commit();
            }

            // The upgrade as the controller's background thread runs it (the settings it reloads after it ask the licence,
            // which refuses): the 10.4.0 -> 10.4.3 step moves the PDF options into options of their own.
            NewController();
            Assert.Equal(DBUpgradeType.Success, new DatabaseInfo(_site.NewDatabaseInfo()).UpgradeDatabase());
            Assert.Equal("2500", option("AdditionalWksTimeout"));
            Assert.Equal("A4", option("PagingSize"));
            // The step counter ends at 21, and the upgrade returns Success.
            Assert.Equal("21", option("MigrateStep"));
        }

        [Fact]
        public void AnOracleDatabaseIsReachedThroughItsOdbcDriver()
        {
            // The settings go through the copy constructor, and SQLConnectionString is read from
            // the copy; no server is contacted. The driver name is wrapped in braces, so Oracle in
            // OraClient becomes {Oracle in OraClient}, which DbConnectionStringBuilder parses back
            // as the Driver key.
            var oracle = new DatabaseInfo(new DatabaseInfo { DbmsType = DBMSType.Oracle, OracleODBCDriver = "Oracle in OraClient", ServerName = "orcl", UserName = "forms", Password = "forms" });
            Assert.Equal("{Oracle in OraClient}", new DbConnectionStringBuilder { ConnectionString = oracle.SQLConnectionString }["Driver"]);
        }

        [Fact]
        public void TheHighContrastThemeWritesItsApproveAndRejectLabelsInAColourOtherThanTheirBackground()
        {
            using (var context = SiteDatabase())
            {
                // For each of the two buttons, the theme JSON's background and text colours must
                // differ, and the theme's CSS rule for the submit input must use that same JSON
                // text colour, so JSON and CSS agree.
                var theme = context.GetEntityContext().cf_theme.Single(t => t.name == "THM_HIGH_CONTRAST_MODE");
                var json = JObject.Parse(theme.json);
                foreach (string button in new[] { "Approve", "Reject" })
                {
                    Assert.NotEqual((string)json[button + "ButtonBg"], (string)json[button + "ButtonColor"]);
                    Assert.Contains("input." + button + "[type='submit'] {color:" + json[button + "ButtonColor"] + ";", theme.css);
                }
            }
        }

        [Fact]
        public void PaymentIsRefusedWithoutTheLicenceFeature()
        {
            // Without a licence file the controller surfaces the licence service's fault;
            // ThrowsAny also accepts subclasses such as a typed FaultException.
            var refusal = Assert.ThrowsAny<FaultException>(() => NewController().SetPaymentConfig(new PaymentInfo { Name = "gateway" }));
            Assert.Contains("LicenseFileNotFound", refusal.Message);
        }

        [Fact]
        public void SignInTabListsTheDirectoryGroupsAndSignsInToIt()
        {
            using (var context = SiteDatabase())
            {
                // Saves the fixture's host as the LFDSServer option, pointing the site at the
                // directory server the fixture runs.
                new OptionRepository(context).SetLFDSServer(_directory.Host);
            }
            // A group is registered through a session from the fixture's Login, so the site has a
            // known name to list.
            Group group = Group.Create(_directory.Login());
            group.Name = "Site approvers";
            group.Register();

            // LfdsDatabase names the realm to sign in to. An unknown realm makes ValidateLFDS
            // answer with IsLFDSserverValid false rather than throwing.
            var auth = new UserAuthInfo { LfdsDatabase = LicenseManagerServerFixture.Realm };
            Assert.Contains("\"Site approvers\"", NewController().GetAllViewableGroups(auth));
            Assert.True((bool)JObject.Parse(NewController().ValidateLFDS(auth))["IsLFDSserverValid"]);
            Assert.False((bool)JObject.Parse(NewController().ValidateLFDS(new UserAuthInfo { LfdsDatabase = "NoSuchRealm" }))["IsLFDSserverValid"]);
        }

        [Fact]
        public void WithoutTheDirectoryOptionTheSiteSignsInToTheLicenseManagerItsConfigNames()
        {
            using (var context = SiteDatabase())
            {
                var db = context.GetEntityContext();
                // With the LFDSServer option removed, the same realm must still validate through
                // the server the site's configuration names.
                db.cf_options.RemoveRange(db.cf_options.Where(o => o.optionname == "LFDSServer"));
                context.Commit();
            }
            var auth = new UserAuthInfo { LfdsDatabase = LicenseManagerServerFixture.Realm };
            Assert.True((bool)JObject.Parse(NewController().ValidateLFDS(auth))["IsLFDSserverValid"]);
        }

        [Fact]
        public void UpgradeFrom911SplitsADatabaseLookupIntoAFillRuleForItsSelectAndTextFields()
        {
            int formId;
            using (var context = SiteDatabase())
            {
                var db = context.GetEntityContext();
                // A single lookup rule on table orders of one external database, shared by all
                // three fields through their column mappings.
                var rule = new cf_lookup_rules { cf_external_datasources = new cf_external_dbtables { table_name = "orders", cf_external_databases = new cf_external_databases { sql_server = "127.0.0.1", sql_database = "ext" } } };
                // Field ids 1 to 3 of types select, text and checkbox; the loop maps each to
                // column c plus its id at a position equal to that id.
                var form = new cf_forms { name = "lookup", unique_id = Guid.NewGuid(), cf_fields = new[] { "select", "text", "checkbox" }.Select((type, i) => new cf_fields { field_id = i + 1, type = type, label = type }).ToList() };
                foreach (var field in form.cf_fields)
                {
                    field.cf_field_column_mapping.Add(new cf_lookup_parent_fields { cf_lookup_rules = rule, external_datasource_column = "c" + field.field_id, position = field.field_id });
                }
                db.cf_forms.Add(form);
                // MigrateStep 3 makes the upgrade begin at the step that splits lookups; the test
                // then expects the counter at 4.
                db.cf_options.Single(o => o.optionname == "MigrateStep").optionvalue = "3";
                context.Commit();
                formId = form.form_id;
            }

            NewController();
            // The 9.2 step after it runs SQL Server's own statements, which stop the upgrade on MariaDB (README).
            Assert.ThrowsAny<Exception>(() => new DatabaseInfo(_site.NewDatabaseInfo()).UpgradeDatabase());
            using (var context = SiteDatabase())
            {
                // Step 4 is recorded although the upgrade threw, so the lookup split had committed
                // before the later step failed.
                Assert.Equal("4", context.GetEntityContext().cf_options.Single(o => o.optionname == "MigrateStep").optionvalue);
                var rules = new Obnevio.Forms.CommonUtils.LookupServiceProvider(formId, context.GetEntityContext()).GetLookups();
                // The split yields two rules on the same data source. The first fills fields 1 and
                // 2 (select and text) from c1 and c2 and has no column matches. The second passes
                // all three fields, so the checkbox is passed but not filled.
                Assert.Equal(2, rules.Count);
                Assert.Equal(new[] { 1, 2 }, rules[0].FieldColumnMapping.Select(m => m.FieldId));
                Assert.Equal(new[] { "c1", "c2" }, rules[0].FieldColumnMapping.Select(m => m.Column));
                Assert.Empty(rules[0].ColumnMatches);
                Assert.Equal(new[] { 1, 2, 3 }, rules[1].FieldPassed);
                Assert.Equal(rules[1].DataSourceId, rules[0].DataSourceId);
            }
        }

        [Fact]
        public void UpgradeFrom911PassesOverAColumnMatchOnAFieldNoLongerOnTheForm()
        {
            int formId;
            string step;
            using (var context = SiteDatabase())
            {
                var db = context.GetEntityContext();
                var rule = new cf_lookup_rules { cf_external_datasources = new cf_external_dbtables { table_name = "orders", cf_external_databases = new cf_external_databases { sql_server = "127.0.0.1", sql_database = "ext" } } };
                var form = new cf_forms { name = "lookup", unique_id = Guid.NewGuid(), cf_fields = new[] { new cf_fields { field_id = 1, type = "select", label = "select" } }.ToList() };
                form.cf_fields.Single().cf_field_column_mapping.Add(new cf_lookup_parent_fields { cf_lookup_rules = rule, external_datasource_column = "c1", position = 1 });
                db.cf_forms.Add(form);
                context.Commit();
                // A match on field 2, which was removed from the form.
                db.cf_field_column_mapping.Add(new cf_lookup_parent_fields { form_id = form.form_id, field_id = 2, cf_lookup_rules = rule, external_datasource_column = "c2", position = 2 });
                var option = db.cf_options.Single(o => o.optionname == "MigrateStep");
                // The current step is saved so the end of the test can put it back for the other
                // tests sharing the database.
                step = option.optionvalue;
                option.optionvalue = "3";
                context.Commit();
                formId = form.form_id;
            }

            NewController();
            Assert.ThrowsAny<Exception>(() => new DatabaseInfo(_site.NewDatabaseInfo()).UpgradeDatabase());
            using (var context = SiteDatabase())
            {
                var option = context.GetEntityContext().cf_options.Single(o => o.optionname == "MigrateStep");
                Assert.Equal("4", option.optionvalue);
                var rules = new Obnevio.Forms.CommonUtils.LookupServiceProvider(formId, context.GetEntityContext()).GetLookups();
                // Only field 1 is filled; field 2, absent from the form, is still among the fields
                // the second rule passes.
                Assert.Equal(new[] { 1 }, rules[0].FieldColumnMapping.Select(m => m.FieldId));
                Assert.Equal(new[] { 1, 2 }, rules[1].FieldPassed);
                // Restores the step saved at the start.
                option.optionvalue = step;
                context.Commit();
            }
        }
    }
}
