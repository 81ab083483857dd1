/*
 * Exercises the attachment helper against a live test database, with attachments stored either in
 * their database row or as files in a temporary volume folder. The tests save attachments, read
 * them back, remove them through a submission, soft-delete them, and delete them with instances
 * and a process. Each test builds its rows in one context, then checks the outcome through Find,
 * which opens a fresh context and so sees only committed rows. xUnit makes a new instance for
 * every test, so the constructor and Dispose run around each test, and each test gets its own
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Obnevio.Forms.CommonUtils.Attachments;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Attachments kept in the database and in a volume folder, on the MariaDB database of scripts/db-start.sh
    /// (settings FORMS_DB_* as EntityModelTests).
    /// </summary>
    public class AttachmentStorageTests : IDisposable
    {
        /// <summary>
        /// A new folder name for each test instance, so volume files of different tests never mix;
        /// NewVolume records it as the volume path.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "volume" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// GetField returns null if the field is renamed or stops being static, and SetValue on
        /// that null then throws before any test runs.
        /// </summary>
        public AttachmentStorageTests()
        {
            // The file storage finds a volume's folder through the program's own context: it goes to the test database.
            typeof(CymeTixEntities).GetField("ConnectionString", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, TestDatabase.ConnectionString);
        }

        /// <summary>
        /// Directory.Delete throws on a missing folder, so the check lets a test that never wrote a
        /// volume file end cleanly.
        /// </summary>
        public void Dispose()
        {
            if (Directory.Exists(_Folder))
            {
                Directory.Delete(_Folder, true);
            }
        }

        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// The volume row is committed at once, and volume_id is read after the commit so that it
        /// holds the stored key the attachments will refer to.
        /// </summary>
        private int NewVolume(IEntityContext context)
        {
            var volume = context.GetPersistenceContext().cf_volumes.Add(new cf_volumes { volume_path = _Folder });
            context.Commit();
            return volume.volume_id;
        }

        /// <summary>
        /// A volumeId of 0 means no volume and selects database storage, and any other id selects
        /// volume storage. Callers read attachment_id and file_unique_id from the returned object,
        /// so the tests rely on the save filling them in.
        /// </summary>
        private static cf_bp_attachment_data Save(IEntityContext context, string text, int volumeId = 0)
        {
            var attachment = new cf_bp_attachment_data { file_name = text + ".txt", volume_id = volumeId,
                storage_type = (int)(volumeId == 0 ? AttachmentStorageType.Database : AttachmentStorageType.Volume) };
            using (var data = new MemoryStream(Encoding.UTF8.GetBytes(text)))
            {
                AttachmentHelper.Instance.SaveAttachmentAndAddInDB(context, attachment, data);
            }
            return attachment;
        }

        /// <summary>
        /// StreamReader decodes as UTF-8 by default, which matches the bytes Save wrote. Disposing
        /// the reader also closes the helper's stream.
        /// </summary>
        private static string Read(cf_bp_attachment_data attachment)
        {
            using (var reader = new StreamReader(AttachmentHelper.Instance.GetAttachment(attachment)))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// A volume attachment's bytes are expected in a file named by its file_unique_id, directly
        /// in the volume folder.
        /// </summary>
        private string FileOf(cf_bp_attachment_data attachment) => Path.Combine(_Folder, attachment.file_unique_id.ToString());

        /// <summary>
        /// A new context for each lookup shows only committed rows and not entities cached by a
        /// test's own context. The tests expect null for a removed attachment.
        /// </summary>
        private static cf_bp_attachment_data Find(int id) => cf_bp_attachment_data.GetAttachmentById(NewContext(), id);

        /// <summary>
        /// Links the attachments to a new submission of the instance through a cf_bp_data row, then
        /// commits. The instance is stored along with this graph, which is how the tests create
        /// instances.
        /// </summary>
        private static cf_submissions Submit(IEntityContext context, cf_bp_main_instances instance, params cf_bp_attachment_data[] attachments)
        {
            var submission = new cf_form_submissions { cf_bp_main_instances = instance, process_id = instance.process_id, date_created = DateTime.UtcNow };
            var data = new cf_bp_data { cf_submissions = submission };
            attachments.ToList().ForEach(data.cf_bp_attachment_data.Add);
            context.GetPersistenceContext().cf_bp_data.Add(data);
            context.Commit();
            return submission;
        }

        [Fact]
        public void AnAttachmentIsReadBackFromTheDatabaseAndFromAVolume()
        {
            int inDatabase, inVolume;
            using (var context = NewContext())
            {
                inDatabase = Save(context, "kept in the database").attachment_id;
                var file = Save(context, "kept in a volume", NewVolume(context));
                inVolume = file.attachment_id;
                // The volume file holds the raw text bytes.
                Assert.Equal("kept in a volume", File.ReadAllText(FileOf(file)));
            }

            Assert.Equal("kept in the database", Read(Find(inDatabase)));
            // length counts bytes: "kept in the database" is 20 ASCII characters, so it is 20
            // UTF-8 bytes.
            Assert.Equal(20, Find(inDatabase).length);
            // A volume attachment keeps no bytes in its row, yet Read still returns its text from
            // the file.
            Assert.Null(Find(inVolume).attachment);
            Assert.Equal("kept in a volume", Read(Find(inVolume)));
        }

        [Fact]
        public void AnAttachmentRemovedByASubmissionGoesUnlessAnotherSubmissionHoldsIt()
        {
            cf_bp_attachment_data earlier, draftOnly, unsubmitted;
            int submissionId;
            using (var context = NewContext())
            {
                int volume = NewVolume(context);
                earlier = Save(context, "earlier", volume);
                draftOnly = Save(context, "draft", volume);
                unsubmitted = Save(context, "unsubmitted");
                var instance = new cf_bp_main_instances { title = "attachments" };
                // earlier belongs to a prior submission of the same instance, draftOnly only to
                // the submission that removes it, and unsubmitted to none.
                Submit(context, instance, earlier);
                var submission = Submit(context, instance, draftOnly);
                submissionId = submission.submission_id;
                AttachmentHelper.Instance.ProcessAttachmentToBeRemovedBySubmission(context,
                    new[] { earlier.attachment_id, draftOnly.attachment_id, unsubmitted.attachment_id }, submission);
                context.Commit();
            }

            // An attachment still held by an earlier submission is kept. It is only marked with
            // the id of the submission that removed it, and its bytes stay readable.
            Assert.Equal(submissionId, Find(earlier.attachment_id).deleted_on);
            Assert.Equal("earlier", Read(Find(earlier.attachment_id)));
            // Held by no other submission, draftOnly loses both its row and its file. unsubmitted,
            // in no submission at all, loses its row.
            Assert.Null(Find(draftOnly.attachment_id));
            Assert.False(File.Exists(FileOf(draftOnly)));
            Assert.Null(Find(unsubmitted.attachment_id));
        }

        [Fact]
        public void ASoftDeleteDropsTheBytesAndKeepsTheRecords()
        {
            cf_bp_attachment_data file, other, row;
            using (var context = NewContext())
            {
                int volume = NewVolume(context);
                file = Save(context, "file", volume);
                other = Save(context, "other", volume);
                row = Save(context, "row");
            }

            using (var context = NewContext())
            {
                // The list carries only ids, in new objects outside any context, so the helper has
                // to look up each attachment itself.
                var listed = new[] { file, row }.Select(a => new cf_bp_attachment_data { attachment_id = a.attachment_id }).ToList();
                // Result waits for the task. The 2 counts the listed attachments, one volume file
                // and one database row. No Commit follows, so the later checks show that the call
                // saves its own changes.
                Assert.Equal(2, AttachmentHelper.Instance.SoftDeleteAttachments(context, listed).Result);
            }

            // Soft delete removes the volume file and nulls a database row's bytes. Both rows
            // stay, with is_deleted set, and other, which was not listed, is untouched.
            Assert.False(File.Exists(FileOf(file)));
            Assert.True(Find(file.attachment_id).is_deleted);
            Assert.Null(Find(row.attachment_id).attachment);
            Assert.True(Find(row.attachment_id).is_deleted);
            Assert.False(Find(other.attachment_id).is_deleted);
            Assert.Equal("other", Read(Find(other.attachment_id)));
        }

        [Fact]
        public void DeletingInstancesOrAProcessRemovesOnlyTheAttachmentsTheyAloneHold()
        {
            cf_bp_attachment_data own, shared, elsewhere;
            int purged, bpId;
            using (var context = NewContext())
            {
                int volume = NewVolume(context);
                // The commit gives the process its bp_id, which the process clean-up uses later.
                var process = new cf_bp_processes { process_name = "attachments", cf_business_processes = new cf_business_processes { name = "attachments" } };
                context.GetPersistenceContext().cf_bp_processes.Add(process);
                context.Commit();
                bpId = process.bp_id.Value;
                var first = new cf_bp_main_instances { title = "purged", cf_bp_processes = process, process_id = process.process_id };
                var second = new cf_bp_main_instances { title = "kept", cf_bp_processes = process, process_id = process.process_id };
                own = Save(context, "own", volume);
                shared = Save(context, "shared", volume);
                elsewhere = Save(context, "elsewhere");
                // own is held only by the first instance, shared by both instances, and elsewhere
                // only by the second.
                Submit(context, first, own, shared);
                Submit(context, second, shared, elsewhere);
                // bp_instance_id is read after Submit's commit has stored the first instance.
                purged = first.bp_instance_id;
            }

            using (var context = NewContext())
            {
                // No Commit follows this call. Deleting the first instance removes only own, both
                // row and file; shared survives because the second instance still holds it.
                Assert.True(AttachmentHelper.Instance.DeleteAttachmentForInstances(context, new[] { purged }));
            }
            Assert.Null(Find(own.attachment_id));
            Assert.False(File.Exists(FileOf(own)));
            Assert.Equal("shared", Read(Find(shared.attachment_id)));
            Assert.NotNull(Find(elsewhere.attachment_id));

            using (var context = NewContext())
            {
                // Cleaning up the whole process removes what the second instance held: shared
                // together with its file, and elsewhere's row.
                AttachmentHelper.Instance.CleanUpAttachmentForProcess(context, bpId);
                context.Commit();
            }
            Assert.Null(Find(shared.attachment_id));
            Assert.False(File.Exists(FileOf(shared)));
            Assert.Null(Find(elsewhere.attachment_id));
        }
    }
}
