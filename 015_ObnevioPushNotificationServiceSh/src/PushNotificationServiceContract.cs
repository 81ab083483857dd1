/*
 * Declares the WCF service contract for push notifications together with its request, response and
 * enum types. A client registers with a user id, client type, device and application, and receives
 * a token, hub details and an expiry. Validate resolves a token back to a Sid and client type.
 * Unregister takes the same request shape as Register, and Notify sends a batch of
 * NotificationContract records without waiting for a reply.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Obnevio.PushNotificationService.SharedContracts
{
   /// <summary>
   /// No explicit values, so Unspecified is 0 and is what an unset ClientType field carries.
   /// </summary>
   [DataContract]
   public enum ClientType
   {
      [EnumMember]
      Unspecified,
      [EnumMember]
      Mobile,
      [EnumMember]
      Pad,
      [EnumMember]
      Browser,
      [EnumMember]
      Native,
      [EnumMember]
      MobileAndroid,
      [EnumMember]
      MobileIos,
      [EnumMember]
      MobileWindows
   }

   /// <summary>
   /// The contract name is "Application", and each member's wire value is set explicitly to the
   /// same text as its name. Renaming a C# member therefore leaves the serialized form unchanged as
   /// long as the Value strings stay the same.
   /// </summary>
   [DataContract(Name = "Application")]
   public enum RegisteredApplication
   {
      [EnumMember(Value = "CymeTix")]CymeTix,
      [EnumMember(Value = "Forms")]Forms,
      [EnumMember(Value = "ObnevioForms")]ObnevioForms,
      [EnumMember(Value = "FormsServerAppName")]FormsServerAppName,
   }

   /// <summary>
   /// ProtectionLevel.None means the contract itself requires neither signing nor encryption of
   /// messages. Any protection comes from the binding.
   /// </summary>
   [ServiceContract(ProtectionLevel = System.Net.Security.ProtectionLevel.None)]
   public interface IPushNotificationService
   {
      [OperationContract]
      PushServiceRegisterResponse Register(PushServiceRegisterRequest registerData);

      [OperationContract]
      bool Unregister(PushServiceRegisterRequest registerData);

      [OperationContract]
      PushServiceValidationResponse Validate(PushServiceValidationRequest validationData);

      /// <summary>
      /// One-way, so the caller gets no return value and no service fault back. The call completes
      /// once the message is sent.
      /// </summary>
      [OperationContract(IsOneWay = true)]
      void Notify(NotificationContracts notificationData);
   }

   [DataContract]
   public class PushServiceRegisterResponse
   {
      [DataMember]
      public string Sid
      {
         get;
         set;
      }

      [DataMember]
      public string HubAddress
      {
         get;
         set;
      }

      [DataMember]
      public string HubName
      {
         get;
         set;
      }

      [DataMember]
      public string GroupName
      {
         get;
         set;
      }

      [DataMember]
      public string Token
      {
         get;
         set;
      }

      [DataMember]
      public RegisteredApplication Application
      {
         get;
         set;
      }

      [DataMember]
      public DateTime ExpirationDate
      {
         get;
         set;
      }
   }

   /// <summary>
   /// Register and Unregister both take this type, so the two operations identify a registration by
   /// the same fields.
   /// </summary>
   [DataContract]
   public class PushServiceRegisterRequest
   {
      [DataMember]
      public string Sid
      {
         get;
         set;
      }

      [DataMember]
      public string UserName
      {
         get;
         set;
      }

      [DataMember]
      public ClientType ClientType
      {
         get;
         set;
      }

      [DataMember]
      public string DeviceId
      {
         get;
         set;
      }

      [DataMember]
      public string DeviceName
      {
         get;
         set;
      }

      [DataMember]
      public RegisteredApplication Application
      {
         get;
         set;
      }

      [DataMember]
      public string GroupName
      {
         get;
         set;
      }
   }

   /// <summary>
   /// Holds only the token. Validate answers with the Sid and ClientType that the token maps to.
   /// </summary>
   [DataContract]
   public class PushServiceValidationRequest
   {
      [DataMember]
      public string Token
      {
         get;
         set;
      }
   }

   [DataContract]
   public class PushServiceValidationResponse
   {
      [DataMember]
      public string Token
      {
         get;
         set;
      }

      [DataMember]
      public string Sid
      {
         get;
         set;
      }

      [DataMember]
      public ClientType ClientType
      {
         get;
         set;
      }
   }
}
