using System.Collections.Generic;
using System.Linq;

namespace Obnevio.LicenseManager.LMO
{
   /// <summary>
   /// The LicenseUpdateResult class contains information about the results from MasterLicense.Update().
   /// </summary>
   public class LicenseUpdateResult
   {
      private List<LicenseUsageErrorInfo> m_LicenseUsageErrorList;
      private MasterLicense m_NewMasterLicense;

      /// <summary>
      /// The LicenseUsageErrorInfo class contains more information on LicenseUsageException's, and can be used to rectify the problem.
      /// </summary>
      public List<LicenseUsageErrorInfo> LicenseUsageErrorList
      {
         get
         {
            return m_LicenseUsageErrorList;
         }
         set
         {
            m_LicenseUsageErrorList = value;
         }
      }
      /// <summary>
      /// If a product has been upgraded, and a new master license file is released, this will contain the new master license file.
      /// </summary>
      public MasterLicense NewMasterLicense
      {
         get
         {
            return m_NewMasterLicense;
         }
         set
         {
            m_NewMasterLicense = value;
         }
      }

      public LicenseUpdateResult()
      {

      }
   }
}
