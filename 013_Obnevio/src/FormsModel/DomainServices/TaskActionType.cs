/*
 * Lists the kinds of task edit: changing the priority and changing the due date.
 */
using EntityModels = Obnevio.Forms.EntityModels;

namespace FormsModel.DomainServices
{
    public enum TaskActionType : int
    {
        EditPriority = 1,
        EditDueDate = 2
    }
}
