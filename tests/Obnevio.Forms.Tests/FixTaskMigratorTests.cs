/*
 * Checks that FixTaskMigrator.FixDueDateVariable turns a user task's due-date variable path into a
 * dataset attribute id. It uses a map keyed by attribute id, where each entry carries a member and
 * its dataset row. A plain path is matched against the mapped members, and a path with a double
 * slash reaches a member of the first member's associated entity. An unknown name at either level
 * gives 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FormsMigration.Forms103_104;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// 007's FixTaskMigrator (10.3 -> 10.4, run by 010's upgrade for each user task with a due-date variable): the task's
    /// due-date variable path is resolved to the attribute id of the process's dataset row, as the upgrade maps the rows.
    /// </summary>
    public class FixTaskMigratorTests
    {
        /// <summary>
        /// Only the two top-level members are keyed, by their attribute ids 10 and 11. The nested
        /// member due, with attribute 12, can be reached only through invoice's entity, so a result
        /// of 12 proves the nested lookup ran.
        /// </summary>
        private static Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>> AttributeMap()
        {
            var due = new member { name = "due", cf_bp_dataset = new List<cf_bp_dataset> { new cf_bp_dataset { attribute_id = 12 } } };
            var invoice = new member
            {
                name = "invoice",
                entity_associated = new entity { members = new List<member> { due } },
                cf_bp_dataset = new List<cf_bp_dataset> { new cf_bp_dataset { attribute_id = 11 } }
            };
            var deadline = new member { name = "deadline", cf_bp_dataset = new List<cf_bp_dataset> { new cf_bp_dataset { attribute_id = 10 } } };
            return new Dictionary<int, Tuple<member, cf_bp_dataset, bool, int>>
            {
                [10] = Tuple.Create(deadline, deadline.cf_bp_dataset.First(), false, 0),
                [11] = Tuple.Create(invoice, invoice.cf_bp_dataset.First(), false, 0),
            };
        }

        [Fact]
        public void ADueDateVariableResolvesToItsDatasetAttributeAtTopLevelAndInsideACollection()
        {
            Assert.Equal(10, FixTaskMigrator.FixDueDateVariable(new UserTask { DueDateVariable = "{/dataset/deadline}" }, AttributeMap()));
            // The path goes from invoice to due. The result is due's own 12, not invoice's 11.
            Assert.Equal(12, FixTaskMigrator.FixDueDateVariable(new UserTask { DueDateVariable = "{/dataset/invoice//due}" }, AttributeMap()));
        }

        [Fact]
        public void AnUnknownVariableOrMemberGivesNoAttribute()
        {
            Assert.Equal(0, FixTaskMigrator.FixDueDateVariable(new UserTask { DueDateVariable = "{/dataset/missing}" }, AttributeMap()));
            // invoice is found but its entity has no member named missing, so the result is 0
            // rather than invoice's 11.
            Assert.Equal(0, FixTaskMigrator.FixDueDateVariable(new UserTask { DueDateVariable = "{/dataset/invoice//missing}" }, AttributeMap()));
        }
    }
}
