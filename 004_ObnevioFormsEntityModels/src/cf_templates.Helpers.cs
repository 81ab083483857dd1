/*
 * Looks up an email template by its type in the context's cf_templates set, and stages new
 * templates there for the caller to commit.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public partial class cf_templates
    {
        /// <summary>
        /// The email template of the type (the first one stored).
        /// </summary>
        public static cf_templates GetEmailTemplate(IEntityContext appContext, EmailTemplateType type)
        {
            // The enum is cast to int before the query because templates_type is stored as an int.
            // When several templates share the type, ordering by id makes the lowest id win; null
            // comes back when none has it.
            int templateType = (int)type;
            return EntityModelHelper.GetEntityContext(appContext).cf_templates.Where(t => t.templates_type == templateType).OrderBy(t => t.id).FirstOrDefault();
        }

        public void Add(IEntityContext appContext)
        {
            EntityModelHelper.GetEntityContext(appContext).cf_templates.Add(this);
        }
    }
}
