/*
 * Exercises the LFHelper and AttachmentHelper calls used when a form's attachments and data are
 * saved to a repository, plus LinearRegressionHelper. The constructor writes a repositories.xml
 * under the test folder that describes two repositories on localhost: one with retainFileExtension
 * and imageConversionExtensions set, and one with neither. Each test logs a Session into one of
 * them. Attachments are first stored in the database through AttachmentHelper, then read back in a
 * separate context and imported into a repository folder, and the new entry id is recorded on the
 * attachment row. Dispose removes each repository's folder under the store path.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.EntityModels;
using Obnevio.RepositoryAccess;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The members of LFHelper and AttachmentHelper that the save of a form to the repository calls
    /// (SaveFormToObnevioStrategy, SaveToObnevioParameters), over the repository stand-in and the MariaDB database
    /// (FORMS_DB_* as RepositoryTests); the regression the heat map's accumulation rate rests on.
    /// </summary>
    public class CommonUtilsMembersTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets fresh repository names and
        /// its folders and documents do not collide with other tests.
        /// </summary>
        private readonly RepositoryRegistration _Repository = new RepositoryRegistration("localhost", "Forms" + Guid.NewGuid().ToString("N"));
        private readonly RepositoryRegistration _PlainRepository = new RepositoryRegistration("localhost", "Plain" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Folder next to the test binaries that holds repositories.xml, plus one folder per server
        /// and repository, which Dispose deletes.
        /// </summary>
        private readonly string _StorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RepositoryStandIn");

        public CommonUtilsMembersTests()
        {
            Directory.CreateDirectory(_StorePath);
            // Local helper that builds one repository element with the given extra attributes, an
            // account named formsagent, and volume 1 named DEFAULT, which the tests pass as the
            // volume name.
            XElement Repository(string name, params object[] settings) => new XElement("repository", new XAttribute("name", name), settings,
                new XElement("account", new XAttribute("name", "formsagent"), new XAttribute("password", "s3cret")),
                new XElement("volume", new XAttribute("id", 1), new XAttribute("name", "DEFAULT")));
            // The extension setting mixes case, spacing and a leading dot;
            // GetImgConvertionExtensions returns tif and XML, so the list is split at semicolons,
            // trimmed, stripped of the dot, and keeps its case.
            new XElement("repositories", new XElement("server", new XAttribute("name", "localhost"),
                Repository(_Repository.Name, new XAttribute("retainFileExtension", "true"), new XAttribute("imageConversionExtensions", "tif; .XML")),
                Repository(_PlainRepository.Name)))
                .Save(Path.Combine(_StorePath, "repositories.xml"));
        }

        public void Dispose()
        {
            // Only the two repository folders are removed; repositories.xml stays and is rewritten
            // by the next instance's constructor.
            foreach (var name in new[] { _Repository.Name, _PlainRepository.Name })
            {
                var folder = Path.Combine(_StorePath, "localhost", name);
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Stores the text as a database attachment in its own context, disposed before returning,
        /// so each caller reads the row back fresh by the returned attachment_id.
        /// </summary>
        private static int SaveAttachment(string fileName, string text)
        {
            using (var context = NewContext())
            using (var data = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                var attachment = new cf_bp_attachment_data { file_name = fileName, storage_type = (int)StorageType.Database };
                AttachmentHelper.Instance.SaveAttachmentAndAddInDB(context, attachment, data);
                return attachment.attachment_id;
            }
        }

        [Fact]
        public void AnAttachmentSavedToTheRepositoryBecomesADocumentWhoseEntryIdItsRecordKeeps()
        {
            int attachmentId = SaveAttachment("receipt.pdf", "%PDF receipt");
            DocumentInfo document;
            cf_bp_attachment_data attachment;
            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            using (var saveContext = NewContext())
            {
                attachment = cf_bp_attachment_data.GetAttachmentById(saveContext, attachmentId);
                FolderInfo folder = LFHelper.Current.TryGetFolderByPath(session, null, @"\Forms\Attachments", "DEFAULT");
                // Example: the name Receipt with the extension .pdf becomes Receipt.pdf in the
                // folder, and checkedOut comes back false. The import also sets the new document's
                // id on attachment.lf_entry_id in memory.
                document = new LFHelper(saveContext).TryImportAttachment(session, attachment, folder, "DEFAULT", "Receipt", ".pdf", false, out bool checkedOut);
                Assert.False(checkedOut);
                Assert.Equal(@"\Forms\Attachments\Receipt.pdf", document.Path);
                Assert.Equal("%PDF receipt", Encoding.UTF8.GetString(document.ReadElectronicFile()));
                Assert.Equal(document.Id, attachment.lf_entry_id);
            }
            // UpdateAttachmentLfEntryId writes that in-memory id, and a fresh context on the last
            // line reads it back from the database.
            using (var updateContext = NewContext())
            {
                AttachmentHelper.Instance.UpdateAttachmentLfEntryId(updateContext, attachment);
            }
            Assert.Equal(document.Id, cf_bp_attachment_data.GetAttachmentById(NewContext(), attachmentId).lf_entry_id);
        }

        [Fact]
        public void ADeletedAttachmentIsNotSaved()
        {
            int attachmentId = SaveAttachment("gone.txt", "gone");
            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            using (var context = NewContext())
            {
                var attachment = cf_bp_attachment_data.GetAttachmentById(context, attachmentId);
                // Marked deleted in memory only, without a commit; TryImportAttachment still
                // returns null, leaves lf_entry_id unset, and creates no entry at the path.
                attachment.is_deleted = true;
                FolderInfo folder = LFHelper.Current.TryGetFolderByPath(session, null, @"\Forms", "DEFAULT");
                Assert.Null(new LFHelper(context).TryImportAttachment(session, attachment, folder, "DEFAULT", "Gone", ".txt", false, out _));
                Assert.Null(attachment.lf_entry_id);
                Assert.Null(Entry.TryGetEntryInfo(@"\Forms\Gone.txt", session));
            }
        }

        [Fact]
        public void TheRepositorySettingsDecideTheExtensionAndWhetherTheDataXmlBecomesTextPages()
        {
            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            {
                // These are the first repository's settings. The check for xml ignores case
                // because the stored entry is XML.
                Assert.True(LFHelper.Current.GetRetainFileExt(session));
                Assert.Equal(new[] { "tif", "XML" }, LFHelper.Current.GetImgConvertionExtensions(session));
                Assert.Contains("xml", LFHelper.Current.GetImgConvertionExtensions(session), StringComparer.OrdinalIgnoreCase);

                FolderInfo folder = LFHelper.Current.TryGetFolderByPath(session, null, @"\Forms", "DEFAULT");
                // ImportTxt writes the stream as the document's text: a fresh lookup by id reads
                // the XML back unchanged, while ReadElectronicFile gives null.
                DocumentInfo document = LFHelper.Current.CreateNewLFDocument(session, "Order- XML", folder, false, "DEFAULT", ".xml", false, out _);
                using (var xml = new MemoryStream(Encoding.UTF8.GetBytes("<data><total>12</total></data>")))
                {
                    LFHelper.Current.ImportTxt(document, xml);
                }
                Assert.Equal("<data><total>12</total></data>", ((DocumentInfo)Entry.GetEntryInfo(document.Id, session)).ReadText());
                Assert.Null(document.ReadElectronicFile());
            }
            // The second repository sets neither attribute, so the extension is not retained and
            // the conversion list is empty rather than null.
            using (var session = Session.LogIn(_PlainRepository, "formsagent", "s3cret"))
            {
                Assert.False(LFHelper.Current.GetRetainFileExt(session));
                Assert.Empty(LFHelper.Current.GetImgConvertionExtensions(session));
            }
        }

        [Fact]
        public void TheRegressionFitsTheLineThroughThePointsAndRefusesTooFewPoints()
        {
            // Example: y = 3, 5, 7, 9 over x = 1..4 lies on y = 1 + 2x, so the coefficients are
            // the intercept 1, then the slope 2, compared to nine decimals.
            var x = new[] { 1d, 2, 3, 4 }.ToList();
            var coefficients = LinearRegressionHelper.GetRegressionCoefficients(x, new[] { 3d, 5, 7, 9 }.ToList(), 1);
            Assert.Equal(1, coefficients[0], 9);
            Assert.Equal(2, coefficients[1], 9);

            // Least squares for y = 1, 3, 2, 4: both means are 2.5, Sxy = 4 and Sxx = 5, so the
            // slope is 0.8 and the intercept is 2.5 − 0.8·2.5 = 0.5.
            var scattered = LinearRegressionHelper.GetRegressionCoefficients(x, new[] { 1d, 3, 2, 4 }.ToList(), 1);
            Assert.Equal(0.5, scattered[0], 9);
            Assert.Equal(0.8, scattered[1], 9);

            // A single point cannot fix a degree-one line, and the call throws ArgumentException.
            Assert.Throws<ArgumentException>(() => LinearRegressionHelper.GetRegressionCoefficients(new[] { 1d }.ToList(), new[] { 2d }.ToList(), 1));
        }
    }
}
