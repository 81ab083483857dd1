/*
 * Holds an optional due date and a priority byte for a task action.
 */
using System;


namespace FormsModel.DomainServices
{
    public class TaskActionParams
    {
        public DateTime? dueDate;
        public byte priority;
    }
}
