namespace Obnevio.LicenseManager.LMO
{
   /// <summary>
   /// Contains attributes about a user or group.
   /// </summary>
   public class MemberAttributes
   {
      private LicenseManagerService.MemberAttributes m_MemberAttributes;

      /// <summary>
      /// Gets the SID of the user or group
      /// </summary>
      public string SIDString { get { return m_MemberAttributes.SIDString; } }
      /// <summary>
      /// Gets the name of the user or group.  This may consist of a long, short, domain\user, or computer\user format.
      /// </summary>
      public string Name { get { return m_MemberAttributes.Name; } }
      /// <summary>
      /// Gets the type of account class
      /// </summary>
      public AccountType AccountType { get { return (AccountType)m_MemberAttributes.AccountType; } }

      internal MemberAttributes(LicenseManagerService.MemberAttributes memberAttributes)
      {
         m_MemberAttributes = memberAttributes;
      }
   }
}
