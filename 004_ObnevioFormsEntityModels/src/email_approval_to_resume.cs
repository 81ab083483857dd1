/*
 * Holds one recorded action on a resume id: the action's name, plus an actor and time that may be
 * left empty.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    
    public class email_approval_to_resume : IAggregateRoot
    {
        public string resume_id { get; set; }
        public string action_name { get; set; }
        public Nullable<int> action_by { get; set; }
        public Nullable<System.DateTime> action_time { get; set; }
    }
}
