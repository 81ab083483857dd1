/*
 * A single push notification record, and a list type for sending several records in one message,
 * both marked for WCF data-contract serialization.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.PushNotificationService.SharedContracts
{
   /// <summary>
   /// CollectionDataContract makes the serializer treat this List subclass as a plain repeated
   /// collection, with NotificationContract declared as its item type.
   /// </summary>
   [CollectionDataContract]
   [KnownType(typeof(NotificationContract))]
   public class NotificationContracts : System.Collections.Generic.List<NotificationContract>
   {
   }

   [DataContract]
   public class NotificationContract
   {
      [DataMember]
      public Guid Id
      {
         get;
         set;
      }
      
      [DataMember]
      public string RecipientSid
      {
         get;
         set;
      }

      [DataMember]
      public string Application
      {
         get;
         set;
      }

      [DataMember]
      public string Topic
      {
         get;
         set;
      }

      [DataMember]
      public string Message
      {
         get;
         set;
      }

      [DataMember]
      public DateTime DateNotified
      {
         get;
         set;
      }

      [DataMember]
      public string Group
      {
         get;
         set;
      }
   }
}
