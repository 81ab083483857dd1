/*
 * Exercises saving to and reading from a document repository whose contents are described by a
 * repositories.xml written before each test. The constructor writes one server entry with a
 * freshly named repository holding an account, two volumes, two fields, a template and a link
 * type. Dispose deletes that repository's folder under the store path. Sessions open either from a
 * profile row saved by AddProfile and wrapped in DisposableObnevioSession, or by direct login,
 * which the tests use to check what an earlier session wrote. LFHelper.Current creates folders and
 * documents, sets template fields and imports files, and the convertors read the repository back
 * with display names chosen by the thread's UI culture.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing.Services;
using Obnevio.RepositoryAccess;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Saving to the document repository the way the save-to-repository job does: a session opened with a repository
    /// profile stored in the MariaDB database (as RepositoryTests reach it), then LFHelper, over the repository
    /// stand-in (stubs/RepositoryAccess) whose store lies under the tests' folder (App.config).
    /// </summary>
    public class RepositoryAccessTests : IDisposable
    {
        /// <summary>
        /// A fresh name per test instance gives each test its own repository folder, so folders and
        /// documents saved by one test never reach another.
        /// </summary>
        private readonly RepositoryRegistration _Repository = new RepositoryRegistration("localhost", "Forms" + Guid.NewGuid().ToString("N"));
        private readonly string _StorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RepositoryStandIn");

        public RepositoryAccessTests()
        {
            Directory.CreateDirectory(_StorePath);
            // Every test rewrites this file; only the repository name differs. ARCHIVE is
            // read-only, Due is a read-only multi-value date that the Invoice template requires,
            // and the LF:Name properties hold display names per language.
            new XElement("repositories", new XElement("server", new XAttribute("name", "localhost"),
                new XElement("repository", new XAttribute("name", _Repository.Name), new XAttribute("version", 1030),
                    new XElement("account", new XAttribute("name", "formsagent"), new XAttribute("password", "s3cret")),
                    new XElement("volume", new XAttribute("id", 1), new XAttribute("name", "DEFAULT")),
                    new XElement("volume", new XAttribute("id", 2), new XAttribute("name", "ARCHIVE"), new XAttribute("readOnly", true)),
                    new XElement("field", new XAttribute("id", 1), new XAttribute("name", "Amount"), new XAttribute("type", "String"),
                        new XElement("property", new XAttribute("name", "LF:Name"), "{\"en\":\"Total\",\"de\":\"Betrag\"}")),
                    new XElement("field", new XAttribute("id", 2), new XAttribute("name", "Due"), new XAttribute("type", "Date"), new XAttribute("multiValue", true), new XAttribute("readOnly", true)),
                    new XElement("template", new XAttribute("id", 1), new XAttribute("name", "Invoice"),
                        new XElement("field", new XAttribute("name", "Amount")), new XElement("field", new XAttribute("name", "Due"), new XAttribute("required", true)),
                        new XElement("property", new XAttribute("name", "LF:Name"), "{\"en-US\":\"Bill\",\"fr\":\"Facture\"}")),
                    new XElement("linkType", new XAttribute("id", 3), new XAttribute("source", "Invoice"), new XAttribute("target", "Receipt")))))
                .Save(Path.Combine(_StorePath, "repositories.xml"));
        }

        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>A process's repository profile for the test repository, its password stored encrypted.</summary>
        private int AddProfile(GeneralEntityContext context, string password)
        {
            // The key is installed first because Encrypt uses whichever key is installed when it
            // runs.
            LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
            var profile = new cf_bp_lfrepo_profiles
            {
                name = "Reports", server = "localhost", repository = _Repository.Name, username = "formsagent",
                password = LFEncryptionProvider.Encrypt(password), ssl = false
            };
            profile.Add(context);
            context.GetPersistenceContext().SaveChanges();
            // The id is read after SaveChanges, once the row is stored; callers pass it to
            // DisposableObnevioSession.
            return profile.id;
        }

        public void Dispose()
        {
            // Only this test's repository folder is removed; repositories.xml stays and is
            // overwritten by the next test.
            var repositoryFolder = Path.Combine(_StorePath, "localhost", _Repository.Name);
            if (Directory.Exists(repositoryFolder))
            {
                Directory.Delete(repositoryFolder, true);
            }
        }

        [Fact]
        public void AReportSavedToTheRepositoryIsFoundBackWithItsTemplateFieldsAndFile()
        {
            // A temporary CSV whose bytes are later compared with the stored electronic file; the
            // finally block deletes it even when an assertion fails.
            string report = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(report, "Process,Total\nInvoices,12\n");
            try
            {
                using (var context = NewContext())
                using (var disposableSession = new DisposableObnevioSession(AddProfile(context, "s3cret"), (int)LfProfileType.Process, context))
                {
                    Session session = disposableSession.CreateOrGetConnectionToProfile();
                    // Creates any missing folders of the path in DEFAULT and returns the last one.
                    FolderInfo folder = LFHelper.Current.TryGetFolderByPath(session, null, @"\Reports\2026", "DEFAULT");
                    // With overwrite off and no Snapshot in the folder yet, a new document is
                    // created, so it comes back not checked out.
                    DocumentInfo document = LFHelper.Current.CreateNewLFDocument(session, "Snapshot", folder, false, "DEFAULT", ".csv", true, out bool checkedOut);
                    Assert.False(checkedOut);
                    var values = document.GetFieldValues();
                    values["Amount"] = "12";
                    // Due is multi-valued, so it takes a list, and both dates must come back in
                    // the same order.
                    values["Due"] = new System.Collections.Generic.List<object> { new DateTime(2026, 12, 31), new DateTime(2027, 1, 15) };
                    LFHelper.Current.SetValueToTemplateField(document, "Invoice", values);
                    LFHelper.Current.TryImportDocument(document, report, LFHelper.TypeImport.CSV, false);
                }

                // A separate direct login reads back what the profile's session saved, showing
                // that it was stored and not only held by the first session.
                using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
                {
                    var found = Assert.IsType<DocumentInfo>(Entry.GetEntryInfo(@"\Reports\2026\Snapshot.csv", session));
                    Assert.Equal(@"\Reports\2026\Snapshot.csv", found.Path);
                    Assert.Equal("Invoice", found.TemplateName);
                    Assert.Equal("DEFAULT", found.VolumeName);
                    var values = found.GetFieldValues();
                    Assert.Equal("12", values["Amount"]);
                    Assert.Equal(new object[] { new DateTime(2026, 12, 31), new DateTime(2027, 1, 15) }, (System.Collections.IEnumerable)values["Due"]);
                    Assert.Equal(".csv", found.ElectronicFileExtension);
                    // The stored file must equal the imported CSV byte for byte.
                    Assert.Equal(File.ReadAllBytes(report), found.ReadElectronicFile());
                }
            }
            finally
            {
                File.Delete(report);
            }
        }

        [Fact]
        public void ASecondSaveReusesTheFoldersAndOverwritesOrNumbersTheDocument()
        {
            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            {
                FolderInfo folder = LFHelper.Current.TryGetFolderByPath(session, null, @"\Reports", "DEFAULT");
                DocumentInfo first = LFHelper.Current.CreateNewLFDocument(session, "Snapshot", folder, false, "DEFAULT", ".pdf", false, out _);
                // Importing with no file and NO_FORM leaves the document without an electronic
                // file.
                LFHelper.Current.TryImportDocument(first, null, LFHelper.TypeImport.NO_FORM, false);
                Assert.Null(first.ReadElectronicFile());

                // Forward slashes and a trailing separator name the same folder, so no second
                // Reports folder is created.
                FolderInfo again = LFHelper.Current.TryGetFolderByPath(session, null, @"/Reports/", "DEFAULT");
                Assert.Equal(folder.Id, again.Id);
                // A relative path resolves under the given parent, and with no volume given the
                // child takes DEFAULT.
                FolderInfo child = LFHelper.Current.TryGetFolderByPath(session, again, "Daily", null);
                Assert.Equal(@"\Reports\Daily", child.Path);
                Assert.Equal("DEFAULT", child.VolumeName);

                // Without overwrite, the taken name gets the suffix " (2)" and yields a new
                // document that is not checked out.
                DocumentInfo numbered = LFHelper.Current.CreateNewLFDocument(session, "Snapshot", folder, false, "DEFAULT", ".pdf", false, out bool numberedCheckedOut);
                Assert.Equal("Snapshot (2)", numbered.Name);
                Assert.False(numberedCheckedOut);

                // With overwrite, the existing document carrying the first's id is returned
                // checked out, and it stays so until CheckIn.
                DocumentInfo overwritten = LFHelper.Current.CreateNewLFDocument(session, "Snapshot", folder, true, "DEFAULT", ".pdf", false, out bool checkedOut);
                Assert.Equal(first.Id, overwritten.Id);
                Assert.True(checkedOut);
                Assert.True(overwritten.IsCheckedOut);
                overwritten.CheckIn();
                // Reading the entry again by id shows that the check-in was stored, not just set
                // on the object in hand.
                Assert.False(((DocumentInfo)Entry.GetEntryInfo(first.Id, session)).IsCheckedOut);
            }
        }

        [Fact]
        public void EverythingOfAProfilesRepositoryIsReadThroughTheConvertorsWithDisplayNamesInTheUsersLanguage()
        {
            var everything = new LfProfileEverythingDC();
            var factory = new LFConvertorFactory();
            // The UI culture is saved so the finally block can restore it for later tests on this
            // thread.
            var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // de-CH has no entry of its own, so Amount shows its de name. The Invoice template has
            // only en-US and fr, so its display name falls back to its name.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-CH");
            try
            {
                using (var context = NewContext())
                using (var disposableSession = new DisposableObnevioSession(AddProfile(context, "s3cret"), (int)LfProfileType.Process, context))
                {
                    Session session = disposableSession.CreateOrGetConnectionToProfile();
                    everything.VolumeList.GetAllDataFromDb(factory, session);
                    everything.TemplateList.GetAllDataFromDb(factory, session, null, null, null);
                    everything.DocRelationList.GetAllDataFromDb(factory, session);
                    // Only the name and displayName columns are requested, and the IDs come back
                    // as 0.
                    everything.AllFieldList.GetAllDataFromDb(factory, session, new[] { "name", "displayName" }, null);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = culture;
            }

            // Only DEFAULT is listed; the read-only ARCHIVE volume is left out.
            Assert.Equal("DEFAULT", everything.VolumeList.Single().Name);
            var template = everything.TemplateList.Single();
            Assert.Equal(new object[] { 1, "Invoice", "Invoice" }, new object[] { template.ID, template.Name, template.DisplayName });
            // HasEdit follows the field's readOnly flag and Required the template's required flag:
            // Amount is editable and optional, Due read-only and required. A localized name is
            // shown with the field name in brackets, and a field with no matching language shows
            // its bare name.
            Assert.Equal(new[] { "1 Amount Betrag (Amount) True False", "2 Due Due False True" },
                template.Fields.Select(f => $"{f.ID} {f.Name} {f.DisplayName} {f.HasEdit} {f.Required}"));
            var link = everything.DocRelationList.Single();
            Assert.Equal("3 Invoice Receipt", $"{link.ID} {link.Source} {link.Target}");
            Assert.Equal(new[] { "0 Amount Betrag (Amount)", "0 Due Due" }, everything.AllFieldList.Select(f => $"{f.ID} {f.Name} {f.DisplayName}"));
        }

        [Fact]
        public void AProfileTheRepositoryRefusesOrThatIsMissingOpensNoSession()
        {
            using (var context = NewContext())
            {
                // The stored password differs from the account's, so the repository refuses the
                // login.
                int refusedProfile = AddProfile(context, "wrong");
                using (var disposableSession = new DisposableObnevioSession(refusedProfile, (int)LfProfileType.Process, context))
                {
                    Assert.Throws<AccessDeniedException>(() => disposableSession.CreateOrGetConnectionToProfile());
                }

                // No profile has id -1, so retrieval fails with the information-incorrect error
                // code rather than with a login error.
                var missing = Assert.Throws<CymeTixException>(() => ObnevioSessionHelper.RetrieveConnectionFromProfileData(-1, (int)LfProfileType.Global, context));
                Assert.Equal(FormsErrorCode.E_STL_OBNEVIO_INFORMATION_INCORRECT, missing.ErrorCode);
            }
            // Neither failed attempt created the repository's folder under the store.
            Assert.False(Directory.Exists(Path.Combine(_StorePath, "localhost", _Repository.Name)));
        }
    }
}
