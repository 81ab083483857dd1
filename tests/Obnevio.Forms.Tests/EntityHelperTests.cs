/*
 * Exercises static helpers on the entity classes against a real database reached through
 * TestDatabase.NewContext. The helpers cover setting rows, user matching and lookups, seeded
 * accounts, boundary-event filtering, reminder history and volume folders. Tests create their own
 * rows with names made unique by Unique, so they do not collide with rows already in the shared
 * database, and they commit before querying.
 */
using System;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The entity helpers the configuration site and the routing call, on the MariaDB database that
    /// scripts/db-start.sh starts and loads (settings FORMS_DB_* as there).
    /// </summary>
    public class EntityHelperTests
    {
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Appends the first 12 hex digits of a new GUID to the prefix, so "ann" becomes a
        /// 15-character name.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        private static cf_users AddUser(GeneralEntityContext context, string name, cf_roles role = null)
        {
            var user = new cf_users { username = name, sid = Unique("S-1-"), email = name + "@example.org", is_activated = 1, user_type = UserType.LocalUser };
            if (role != null)
            {
                user.cf_tenant_user_mapping = new[] { new cf_tenant_user_mapping { tenant_id = 0, cf_roles = role } };
            }
            context.GetPersistenceContext().cf_users.Add(user);
            context.Commit();
            return user;
        }

        [Fact]
        public void EachSettingKeepsItsOwnRowAcrossContexts()
        {
            string domain = Unique("dom"), sync = Unique("sync");
            using (var context = NewContext())
            {
                // The domain is written twice, and the read in a new context must return only the
                // second value.
                cf_settings.SetActiveDirDomain(context, "first");
                cf_settings.SetActiveDirDomain(context, domain);
                cf_settings.SetSyncConfig(context, sync);
                context.Commit();
            }

            using (var context = NewContext())
            {
                Assert.Equal(domain, cf_settings.GetActiveDirDomain(context).setting);
                Assert.Equal(sync, cf_settings.GetSyncConfig(context).setting);
                // The domain and the sync config are stored in different rows.
                Assert.NotEqual(cf_settings.GetActiveDirDomain(context).id, cf_settings.GetSyncConfig(context).id);
                cf_settings.SetEmailConfig(context, "<mail/>");
                // After SetEmailConfig, both getters return the very same object within this
                // context, because Assert.Same compares references.
                Assert.Same(cf_settings.GetEmailConfig(context), cf_settings.GetSettingsConfig(context));
            }
        }

        [Fact]
        public void AnImportedUserIsMatchedBySidThenByNameElseIsSystem()
        {
            using (var context = NewContext())
            {
                var user = AddUser(context, Unique("ann"));
                // A matching sid wins even when the name differs. Failing that, the username is
                // used. When neither matches, the built-in SYSTEM user is returned.
                Assert.Equal(user.user_id, cf_users.TryToMatchUser(context, user.sid, "someone else").user_id);
                Assert.Equal(user.user_id, cf_users.TryToMatchUser(context, "S-1-unknown", user.username).user_id);
                Assert.Equal((int)BuiltInUsers.SYSTEM, cf_users.TryToMatchUser(context, null, Unique("nobody")).user_id);
                // The lookup takes usernames but returns a map keyed by sid.
                Assert.Equal(user.email, cf_users.GetUserEmailsByFullName(context, new[] { user.username })[user.sid]);
                Assert.Equal(new[] { user.sid }, cf_users.GetSIDsFromUserName(context, user.username));
            }
        }

        [Fact]
        public void TheSeededAccountsAndTheFirstSystemAdministratorAreFound()
        {
            using (var context = NewContext())
            {
                // These usernames are the seeded accounts the database load creates.
                Assert.Equal("_dummyFirst$", cf_users.GetSingleDummyUser(context).username);
                Assert.Equal("_dummyAngent$", cf_users.GetSingleFormsAgent(context).username);
                Assert.Equal("_workflow", cf_users.GetSingleUserById(context, BuiltInUsers.WORKFLOW).username);
                Assert.Equal("System", BuiltInUsers.GetBuiltInUser(-5).ToString());
                var adminRole = cf_roles.GetSystemAdminRole(context);
                // The plain Basic User is added before the admin. The assertions only require that
                // the first system administrator found is not this plain user and holds a mapping
                // to the admin role, since seeded admins may also exist.
                var plain = AddUser(context, Unique("plain"), context.GetPersistenceContext().cf_roles.Single(r => r.role_name == "Basic User"));
                AddUser(context, Unique("admin"), adminRole);
                var admin = cf_users.GetFirstSysAdminUser(context);
                Assert.NotEqual(plain.user_id, admin.user_id);
                Assert.Contains(admin.cf_tenant_user_mapping, m => m.role_id == adminRole.role_id);
            }
        }

        [Fact]
        public void TheBoundaryEventsOfAStepAreFilteredByKind()
        {
            using (var context = NewContext())
            {
                var process = new cf_bp_processes { process_name = Unique("p"), cf_business_processes = new cf_business_processes { name = "b" } };
                // Step 1 is the task. Steps 2 and 3 are a timer and a signal attached to it, step
                // 4 is a deleted timer on it, and step 5 is a timer attached to step 9.
                process.cf_bp_steps = new[]
                {
                    new cf_bp_steps { step_id = 1, name = "task", step_type = "userTask" },
                    new cf_bp_steps { step_id = 2, name = "timer", step_type = "boundaryEvent", step_sub_type = "timer", attachedToRef = 1 },
                    new cf_bp_steps { step_id = 3, name = "signal", step_type = "boundaryEvent", step_sub_type = "signal", attachedToRef = 1 },
                    new cf_bp_steps { step_id = 4, name = "old", step_type = "boundaryEvent", step_sub_type = "timer", attachedToRef = 1, is_deleted = 1 },
                    new cf_bp_steps { step_id = 5, name = "other", step_type = "boundaryEvent", step_sub_type = "timer", attachedToRef = 9 },
                };
                context.GetPersistenceContext().cf_bp_processes.Add(process);
                context.Commit();

                // Joins the sorted names of step 1's boundary events of the given kind, so the
                // results compare as plain strings.
                string Names(BoundaryEvtType type) => string.Join(",", cf_bp_steps.GetBoundaryEventsByParentId(context, process.process_id, 1, type).Select(s => s.name).OrderBy(n => n));
                // Only "timer" comes back as interrupt: the signal is excluded, and so are the
                // deleted timer and the timer on step 9. SIGNAL gives only the signal, and All
                // gives both live events.
                Assert.Equal("timer", Names(BoundaryEvtType.interrupt));
                Assert.Equal("signal", Names(BoundaryEvtType.SIGNAL));
                Assert.Equal("signal,timer", Names(BoundaryEvtType.All));
                // Filters the process's in-memory steps by type, so only the user task comes back.
                Assert.Equal(new[] { "task" }, cf_bp_steps.GetTaskListNotDeleted(process, "userTask").Select(s => s.name));
            }
        }

        [Fact]
        public void AFailedReminderClosesItsHistoryEntryOnce()
        {
            using (var context = NewContext())
            {
                var process = new cf_bp_processes { process_name = Unique("r"), cf_business_processes = new cf_business_processes { name = "r" } };
                // The worker sits on step 3 and already has a running history row for that step.
                var worker = new cf_bp_worker_instances { cf_bp_main_instances = new cf_bp_main_instances { cf_bp_processes = process, title = "t" }, current_step_id = 3 };
                context.GetPersistenceContext().cf_bp_worker_instance_history.Add(new cf_bp_worker_instance_history { cf_bp_worker_instances = worker, step_id = 3, status = "running" });
                context.Commit();
                // Adds a reminder history entry for step 3; the following commit assigns its
                // history_id.
                var entry = worker.PreCreateHistoryForReminder(3);
                context.Commit();

                // Completing with false succeeds once and marks the entry "failed". A second
                // completion of the same entry returns false.
                Assert.True(cf_bp_worker_instance_history.CompleteHistoryForReminder(context, false, entry.history_id));
                context.Commit();
                Assert.Equal("failed", entry.status);
                Assert.False(cf_bp_worker_instance_history.CompleteHistoryForReminder(context, true, entry.history_id));
            }
        }

        [Fact]
        public void AVolumeIsStoredAndAnOverlappingFolderIsRefused()
        {
            string root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Unique("vol"));
            using (var context = NewContext())
            {
                // The volume is stored under a unique path inside the temp directory.
                var volume = cf_volumes.AddOrUpdate(context, new cf_volumes { volume_name = "a", volume_path = root });
                Assert.Equal(root, cf_volumes.GetVolume(context, volume.volume_id).volume_path);
                // A folder inside the volume and the volume's parent both count as overlapping.
                Assert.True(cf_volumes.CheckSubFolder(context, new cf_volumes { volume_path = System.IO.Path.Combine(root, "inner") }));
                Assert.True(cf_volumes.CheckSubFolder(context, new cf_volumes { volume_path = System.IO.Path.GetDirectoryName(root) }));
                // A sibling whose path only shares the volume's text as a prefix does not overlap,
                // and neither does the stored volume itself.
                Assert.False(cf_volumes.CheckSubFolder(context, new cf_volumes { volume_path = root + "-sibling" }));
                Assert.False(cf_volumes.CheckSubFolder(context, volume));
                // A trailing directory separator does not make two paths different folders.
                Assert.True(cf_volumes.CheckSameFolder(root, root + System.IO.Path.DirectorySeparatorChar));

                // After deletion, GetVolume returns null for the old id.
                cf_volumes.DeleteVolume(context, volume.volume_id);
                Assert.Null(cf_volumes.GetVolume(context, volume.volume_id));
            }
        }
    }
}
