namespace Obnevio.LicenseManager.LMO
{
   /// <summary>
   /// The SidAndName class contains the SID, name, and namespace of a security principal.
   /// </summary>
   public class SidAndName
   {
      private LicenseManagerService.SidAndName m_sidAndName;

      internal SidAndName(LicenseManagerService.SidAndName sidAndName)
      {
         m_sidAndName = sidAndName;
      }

      /// <summary>
      /// Gets the string representation of the Security ID (SID).
      /// </summary>
      public string SID
      {
         get { return m_sidAndName.SID; }
      }

      /// <summary>
      /// Gets the directory unique name.
      /// </summary>
      public string Name
      {
         get { return m_sidAndName.Name; }
      }

      /// <summary>
      /// Gets the namespace the principal belongs to.
      /// </summary>
      public string Namespace
      {
         get { return m_sidAndName.Namespace; }
      }

   }
}
