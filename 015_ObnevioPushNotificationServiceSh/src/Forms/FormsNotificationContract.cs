/*
 * Defines the serializable shapes of Forms push notifications. They consist of a notification-kind
 * enum, records for users, teams, tasks and instances, and a parameters base class that writes its
 * subclass's kind onto the wire as a string. FormsTaskParameters bundles an event string with
 * current and previous task snapshots, the acting user and a comment. FormsTopic collects dotted
 * string keys for task and draft lifecycle events.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.PushNotificationService.SharedContracts.Forms
{
   /// <summary>
   /// Members start at 1, so the default value 0 of this enum matches no named kind.
   /// </summary>
   [DataContract]
   public enum FormsNotificationType
   {
      [EnumMember]
      Task = 1,
      [EnumMember]
      Instance = 2,
      [EnumMember]
      User = 3,
      [EnumMember]
      Team = 4
   }

   [DataContract]
   public class FormsUser
   {
      [DataMember]
      public string Sid { get; set; }
      [DataMember]
      public string DisplayName { get; set; }
      [DataMember]
      public string UserName { get; set; }
   }

   [DataContract]
   public class FormsTeam
   {
      [DataMember]
      public int Id { get; set; }
      [DataMember]
      public string Name { get; set; }
   }

   [DataContract]
   public class FormsTask
   {
      [DataMember]
      public string ResumeId { get; set; }
      /// <summary>
      /// Nullable, so a task record can be sent with or without a submission number.
      /// </summary>
      [DataMember]
      public Nullable<int> SubmissionId { get; set; }
      [DataMember]
      public int ResumeStatus { get; set; }
      [DataMember]
      public string StepName { get; set; }
      [DataMember]
      public string InstanceName { get; set; }
      [DataMember]
      public string BusinessProcessName { get; set; }
      [DataMember]
      public int Priority { get; set; }
      [DataMember]
      public Nullable<DateTime> DueDate { get; set; }
      [DataMember]
      public FormsUser TaskOwner { get; set; }
      [DataMember]
      public IEnumerable<FormsUser> Approvers { get; set; }
      [DataMember]
      public FormsTeam Team { get; set; }
      [DataMember]
      public Nullable<int> FormId { get; set; } // An integer uniquely identifying which of the task's potentially multiple forms prompted this notification. Null if no form prompted this notification.

   }

   public class FormsInstance
   {
      [DataMember]
      public string InstanceId { get; set; }
      [DataMember]
      public string InstanceName { get; set; }
   }

   /// <summary>
   /// Subclasses supply only _MessageType, and the base turns it into the serialized MessageType
   /// string, so each parameters type reports its kind without setting a field.
   /// </summary>
   [DataContract]
   public abstract class FormsPushServiceParameters
   {
      protected abstract FormsNotificationType _MessageType { get; }
      /// <summary>
      /// DataContractSerializer needs a setter on a data member, and this empty one meets that
      /// need. Any incoming value is dropped on deserialization, and the getter always recomputes
      /// the name from the subclass, for example "Task" for FormsTaskParameters.
      /// </summary>
      [DataMember]
      public string MessageType { get { return _MessageType.ToString(); } private set { } }
   }

   [DataContract]
   public class FormsTaskParameters : FormsPushServiceParameters
   {
      protected override FormsNotificationType _MessageType { get { return FormsNotificationType.Task; } }

      [DataMember]
      public string Event { get; set; }
      [DataMember]
      public FormsTask Task { get; set; }
      /// <summary>
      /// A second FormsTask snapshot alongside Task, so one message can carry a task's state both
      /// before and after the event.
      /// </summary>
      [DataMember]
      public FormsTask PreviousTask { get; set; }
      [DataMember]
      public FormsUser Actor { get; set; }
      [DataMember]
      public string Comment { get; set; }
   }

   /// <summary>
   /// Nested static classes group the keys by subject, so callers write FormsTopic.Task.NewTask.
   /// The values follow a "Subject.Action" pattern, for example "Task.Claim".
   /// </summary>
   public static class FormsTopic
   {
      public static class Task
      {
         public static string NewTask = "Task.New";
         public static string ClaimTask = "Task.Claim";
         public static string ReleaseTask = "Task.Release";
         public static string ReassignTask = "Task.Reassign";

         public static string SaveDraft = "Task.SaveDraft";
         public static string DeleteDraft = "Task.DeleteDraft";
         public static string ClaimDraft = "Task.ClaimDraft";
         public static string ReassignDraft = "Task.ReassignDraft";
         public static string CompleteDraft = "Task.CompleteDraft";
         public static string CancelDraft = "Task.CancelDraft";

         public static string CompleteTask = "Task.Complete";
         public static string CancelTask = "Task.Cancel";

         public static string EditDueDate = "Task.DueDateModified";
         public static string EditPriority = "Task.PriorityModified";
      }
   }
}
