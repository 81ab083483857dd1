using System;

namespace Obnevio.LicenseManager.LMO
{
   /// <summary>
   /// The LicenseUsageErrorInfo class contains more information on LicenseUsageException's, and can be used to rectify the problem.
   /// </summary>
   public class LicenseUsageErrorInfo
   {
      private LicenseManagerService.LicenseUsageErrorInfo m_Info;

      internal LicenseUsageErrorInfo(LicenseManagerService.LicenseUsageErrorInfo info)
      {
         m_Info = info;
      }

      /// <summary>
      /// The Uuid of the license resource that caused the LicenseUsageException.
      /// </summary>
      public Guid ResourceUuid
      {
         get
         {
            return m_Info.ResourceUuid;
         }
      }

      /// <summary>
      /// The Uuid of the license block that was the source for the exceeding allocation.
      /// </summary>
      public Guid LicenseBlockUuid
      {
         get
         {
            return m_Info.LicenseBlockUuid;
         }
      }

      /// <summary>
      /// The number of licenses currently allocated.
      /// </summary>
      public int AllocatedAmount
      {
         get
         {
            return m_Info.AllocatedAmount;
         }
      }

      /// <summary>
      /// How many licenses exist.
      /// </summary>
      public int LicensedAmount
      {
         get
         {
            return m_Info.LicensedAmount;
         }
      }

      /// <summary>
      /// What the container bearing the license block (if any) contains.  For host licensing, this is the host name.  For group licensing, this is the group name, etc.
      /// </summary>
      public string ContextHint
      {
         get
         {
            return m_Info.ContextHint;
         }
      }

      /// <summary>
      /// The friendly name of the resource.  For example, Annotator Core or Document Management.
      /// </summary>
      public string ResourceNameHint
      {
         get
         {
            return m_Info.ResourceNameHint;
         }
      }
   }
}
